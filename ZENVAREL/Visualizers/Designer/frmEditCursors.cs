/*
 * Dialog that edits a plot's cursor list on working copies and writes back only when OK is
 * pressed. Each cursor is copied into a list-view item whose Tag holds the copy. Add, Edit, Delete
 * and the visibility checkboxes change only those copies and the list view. On OK the original
 * list is cleared and refilled from the items in list-view order, wrapped in component-change
 * notifications so the designer records the change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;

using System.ComponentModel;
using System.ComponentModel.Design;
using ZENVAREL.Documentation;
using ZENVAREL.Shell;

namespace ZENVAREL.Visualizers.Designer
{
    public partial class frmEditCursors : Form
    {
        private readonly IDocProvider m_DocProvider;

        /// <summary>
        /// The caller's list, replaced wholesale only in bttnOK_Click.
        /// </summary>
        private readonly ZedGraph.CursorObjList m_Cursors;
        private readonly ccPlotter m_Visualizer;
        private readonly ZedGraph.GraphPane m_Graph;
        /// <summary>
        /// May be null; new cursors then keep the CursorObj default line.
        /// </summary>
        private readonly DefaultPlotConfigurationData m_DefaultConfiguration;

        public frmEditCursors(CursorObjList Cursors, ccPlotter Visualizer, IContainer DesignContainer)
        {
            m_Cursors = Cursors ?? throw new ArgumentNullException(nameof(Cursors));
            m_Visualizer = Visualizer ?? throw new ArgumentNullException(nameof(Visualizer));

            InitializeComponent();

            this.ApplyDefaultIcon();

            m_Graph = m_Visualizer.GraphControl.GraphPane;

            m_DefaultConfiguration = m_Visualizer.GetSharedData();

            m_DocProvider = ZENVAREL.Services.AppServices.GetService<IDocProvider>();

            // Runs after InitializeComponent because items need lvCursors and ilCursors created
            // there.
            PopulateCursorList();
        }

        private void PopulateCursorList()
        {
            lvCursors.Items.Clear();

            foreach (var cursor in m_Cursors)
            {
                // Copied so edits stay on the copy until OK; the line gets its own LineBase, while
                // Tag is shared with the original.
                var newCursor = new ZedGraph.CursorObj();

                newCursor.CoordinateUnit = cursor.CoordinateUnit;

                newCursor.Line = new LineBase(cursor.Line);

                newCursor.Location = cursor.Location;

                newCursor.Name = cursor.Name;

                newCursor.CoordinateUnit = cursor.CoordinateUnit;

                newCursor.Orientation = cursor.Orientation;

                newCursor.Tag = cursor.Tag;

                AddCursorToListView(newCursor);
            }

            UpdateControls();
        }

        private void AddCursorToListView(ZedGraph.CursorObj c)
        {
            var lvi = new ListViewItem();

            // The checkbox mirrors line visibility, and lvCursors_ItemChecked writes changes back
            // to the copy.
            lvi.Checked = c.Line.IsVisible;
            lvi.BackColor = c.Line.Color;
            lvi.ImageIndex = CursorExtensions.GetCursorIndicatorImageIndex(c, ilCursors);
            lvi.Tag = c;
            // Lets the line colour fill only the first cell while sub-items keep their own style.
            lvi.UseItemStyleForSubItems = false;

            // Sub-item 0 is the item itself, so name lands at index 1 and position at 2, matching
            // chName and chPosition.
            lvi.SubItems.Add(c.Name);
            lvi.SubItems.Add(FormatPosition(c));

            lvCursors.Items.Add(lvi);
        }

        private void UpdateControls()
        {
            var sel_count = lvCursors.SelectedIndices.Count;

            bttnAddCursor.Enabled = m_Cursors != null;
            // Edit needs exactly one selection; delete accepts several.
            bttnEditCursor.Enabled = 1 == sel_count;
            bttnRemoveCursor.Enabled = 0 < sel_count;
        }

        private void EditSelectedCursor()
        {
            if (1 == lvCursors.SelectedItems.Count)
            {
                var lvi = lvCursors.SelectedItems[0];

                var c = lvi.Tag as ZedGraph.CursorObj;

                // The dialog edits c in place, and after OK the row is refreshed from it.
                using (var frm = new frmEditCursor(c, XAxisIsDateScale()))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        lvi.ImageIndex = CursorExtensions.GetCursorIndicatorImageIndex(c, ilCursors);
                        lvi.Checked = c.Line.IsVisible;
                        lvi.SubItems[chName.Index].Text = c.Name;
                        lvi.SubItems[chPosition.Index].Text = FormatPosition(c);
                    }
                }
            }
        }

        /// <summary>
        /// Chart-fraction cursors show as a percentage, e.g. Location 0.25 gives "25.0%". Vertical
        /// cursors on a date x axis show as a date-time, and anything else uses the number's
        /// default string.
        /// </summary>
        private string FormatPosition(ZedGraph.CursorObj cursor)
        {
            if (cursor.CoordinateUnit == ZedGraph.CoordType.ChartFraction)
            {
                return string.Format("{0:0.0}%", 100.0 * cursor.Location);
            }
            else
            {
                double cursor_location = cursor.Location;

                if (null != m_Graph)
                {
                    if ((ZedGraph.CursorOrientation.Vertical == cursor.Orientation) && XAxisIsDateScale())
                        return ZedGraph.XDate.ToString(cursor_location, "yyyy-M-d H:m:s.FFFF");
                }

                return cursor_location.ToString();
            }
        }

        private bool XAxisIsDateScale()
        {
            var xaxis = m_Graph.XAxis;
            var bIsDateScale = ZedGraph.AxisType.Date == xaxis.Type;
            return bIsDateScale;
        }


        private void bttnAdd_Click(object sender, EventArgs e)
        {
            // With three items the new cursor is named Cursor 4; names are not checked, so after
            // deletions a name can repeat.
            string CursorName = string.Format("Cursor {0}", lvCursors.Items.Count + 1);

            // Starts as a vertical chart-fraction cursor halfway across the chart.
            var NewCursor = new ZedGraph.CursorObj(Value: 0.5, Orientation: CursorOrientation.Vertical)
            {
                Name = CursorName,
                CoordinateUnit = CoordType.ChartFraction
            };

            if (null != m_DefaultConfiguration)
            {
                // The current item count picks which default cursor style the new one gets.
                NewCursor.Line = m_DefaultConfiguration.GetDefaultStyleForCursor(lvCursors.Items.Count);
            }

            using (var frm = new frmEditCursor(NewCursor, XAxisIsDateScale()))
            {
                // Only an accepted dialog adds the cursor; cancelling discards it.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddCursorToListView(NewCursor);
                }
            }

            UpdateControls();
        }

        private void bttnEdit_Click(object sender, EventArgs e)
        {
            EditSelectedCursor();
        }

        private void bttnDelete_Click(object sender, EventArgs e)
        {
            // Selected items are copied first because removing items while enumerating
            // SelectedItems would change that collection.
            var toDelete = new List<ListViewItem>(lvCursors.SelectedItems.Count);

            foreach (ListViewItem selCursor in lvCursors.SelectedItems)
            {
                toDelete.Add(selCursor);
            }

            foreach (var cursor in toDelete)
            {
                lvCursors.Items.Remove(cursor);
            }

            UpdateControls();
        }

        private void lvCursors_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Performs the actual save to the Cursor objects 
        /// </summary>
        private void bttnOK_Click(object sender, EventArgs e)
        {
            // Site is null outside a designer, in which case no change notifications are raised.
            var changeService = (m_Visualizer.Site)?.GetService<IComponentChangeService>();
            if (null != changeService)
                changeService.OnComponentChanging(m_Visualizer, null);

            // Clearing and refilling in list order makes additions, deletions and order from the
            // dialog all take effect; the copies become the live cursors.
            m_Cursors.Clear();
            foreach (ListViewItem cursor in lvCursors.Items)
            {
                ZedGraph.CursorObj c = (ZedGraph.CursorObj)cursor.Tag;
                m_Cursors.Add(c);
            }

            if (null != changeService)
                changeService.OnComponentChanged(m_Visualizer, null, null, null);
        }

        private void lvCursors_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var cursor = e.Item.Tag as CursorObj;
            if (null != cursor)
            {
                // Updates the working copy only; the original list changes on OK.
                cursor.Line.IsVisible = e.Item.Checked;
            }
        }
    }
}
