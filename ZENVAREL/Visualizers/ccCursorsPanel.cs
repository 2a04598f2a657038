/*
 * Lists the cursors of a ZedGraph pane in a checkable list view and lets the user add, edit,
 * reorder, hide and remove them. Setting Graph hooks the graph's cursor-edited, axis-change and
 * zoom events, then RefreshCursors rebuilds the list from the pane's cursor collection, which is
 * kept in m_Cursors. Each row's Tag holds its CursorObj, so edits, moves, visibility toggles and
 * removals act on the pane's collection and on the list together, and both keep the same order.
 * UpdateControls runs after each change to enable the buttons for the current selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// User control for displaying and manipulating ZedGraph cursors.
    /// Only designed to work with cursors in the first Y axis pane. 
    /// </summary>
    public partial class ccCursorsPanel : UserControl
    {
        /// <summary>
        /// Graph who's cursors we display.
        /// </summary>
        CursorGraphControl m_Graph;

        /// <summary>
        /// Default configuration used to style new cursors.
        /// </summary>
        private DefaultPlotConfigurationData m_DefaultConfiguration;

        /// <summary>
        /// Cursor reference to our graph pane.
        /// </summary>
        CursorObjList m_Cursors;

        public ccCursorsPanel()
        {
            InitializeComponent();
            // No graph is attached yet, so m_Cursors is null and nothing is selected, which leaves
            // every tool button disabled.
            UpdateControls();
        }

        /// <summary>
        /// when true the panel shows the edit tools
        /// </summary>
        public bool ShowEditControls
        {
            get
            {
                return pnlEdit.Visible;
            }
            set
            {
                pnlEdit.Visible = value;
            }
        }

        /// <summary>
        /// The old graph's handlers are removed before the new ones are added, so a replaced graph
        /// no longer updates this panel; assigning null only detaches the graph and empties the
        /// list.
        /// </summary>
        public CursorGraphControl Graph
        {
            get { return m_Graph; }

            set
            {
                // unhook old zgc events
                if (m_Graph != null)
                {
                    m_Graph.CursorEdited -= Graph_CursorEdited;
                    m_Graph.GraphPane.AxisChangeEvent -= GraphPane_AxisChangeEvent;
                    m_Graph.ZoomEvent -= Graph_ZoomEvent;
                }

                // set new zgc
                m_Graph = value;

                // hook events
                if (m_Graph != null)
                {
                    m_Graph.CursorEdited += Graph_CursorEdited;
                    m_Graph.GraphPane.AxisChangeEvent += GraphPane_AxisChangeEvent;
                    m_Graph.ZoomEvent += Graph_ZoomEvent;
                }

                RefreshCursors();
            }
        }

        /// <summary>
        /// Zooming and axis changes alter the axis range, and that changes the value shown for
        /// cursors placed in chart-fraction units even though the cursor objects themselves are
        /// untouched.
        /// </summary>
        private void Graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            RefreshRelativeCursorPositions();
        }
        private void GraphPane_AxisChangeEvent(GraphPane pane)
        {
            RefreshRelativeCursorPositions();
        }

        /// <summary>
        /// Clears every row, re-reads the pane's cursor collection (null when no graph is set) and
        /// adds one row per cursor in collection order, so a row's index matches its cursor's index
        /// in the pane.
        /// </summary>
        public void RefreshCursors()
        {
            lvCursors.Items.Clear();
            m_Cursors = m_Graph?.GraphPane.Cursors();
            if (m_Cursors != null)
            {
                foreach (CursorObj c in m_Cursors)
                {
                    AddCursorToListView(c);
                }
            }

            UpdateControls();
        }

        /// <summary>
        /// Only rows whose Tag is a CursorObj in ChartFraction units are re-formatted; all other
        /// rows keep their text.
        /// </summary>
        private void RefreshRelativeCursorPositions()
        {
            foreach (ListViewItem item in lvCursors.Items)
            {
                CursorObj co = item.Tag as CursorObj;
                if (co != null && co.CoordinateUnit == CoordType.ChartFraction)
                {
                    UpdatePosition(co, item);
                }
            }
        }

        /// <summary>
        /// When null, new cursors keep the line style they were created with.
        /// </summary>
        public DefaultPlotConfigurationData DefaultConfiguration
        {
            get
            {
                return m_DefaultConfiguration;
            }
            set
            {
                m_DefaultConfiguration = value;
            }
        }

        /// <summary>
        /// The first cell carries the check box (line visibility), the indicator image from
        /// ilCursors and the line colour as its background. Sub items add the name and the
        /// position, so the cells line up with chInfo, chName and chPosition. With
        /// UseItemStyleForSubItems off, the back colour stays on the first cell.
        /// </summary>
        private void AddCursorToListView(CursorObj c)
        {
            string strPosition = FormatPosition(c);

            ListViewItem lvi = new ListViewItem
            {
                Checked = c.Line.IsVisible,
                BackColor = c.Line.Color,
                ImageIndex = c.GetCursorIndicatorImageIndex(ilCursors),
                Tag = c,
                UseItemStyleForSubItems = false,
                ToolTipText = strPosition,
            };

            lvi.SubItems.Add(c.Name);
            lvi.SubItems.Add(strPosition);
            lvCursors.Items.Add(lvi);
        }

        /// <summary>
        /// Add needs a cursor collection, Edit needs exactly one selected row and Remove needs at
        /// least one. Move up and down need exactly one row that is not already at that end; for
        /// example, with 3 rows and index 2 selected, up is enabled and down is disabled.
        /// </summary>
        private void UpdateControls()
        {
            int cSelected = lvCursors.SelectedIndices.Count;
            bool bOneSelected = cSelected == 1;

            bttnAddCursor.Enabled = m_Cursors != null;
            bttnEditCursor.Enabled = cSelected == 1;
            bttnRemoveCursor.Enabled = cSelected > 0;

            if (bOneSelected)
            {
                int selIndex = lvCursors.SelectedIndices[0];
                bttnMoveUp.Enabled = selIndex != 0;
                bttnMoveDown.Enabled = selIndex != lvCursors.Items.Count - 1;
            }
            else
            {
                bttnMoveUp.Enabled = false;
                bttnMoveDown.Enabled = false;
            }
        }

        /// <summary>
        /// Matches by reference on each row's Tag and returns null for a cursor that has no row,
        /// such as one added to the pane after the last refresh.
        /// </summary>
        private ListViewItem FindItem(CursorObj cursor)
        {
            foreach (ListViewItem lvi in lvCursors.Items)
            {
                if (cursor == lvi.Tag)
                    return lvi;
            }

            return null;
        }

        /// <summary>
        /// Reads m_Graph directly, so a graph must be set.
        /// </summary>
        private bool XAxisIsDateScale()
        {
            return m_Graph.GraphPane.XAxis.Type == AxisType.Date;
        }

        /// <summary>
        /// For a vertical cursor on a date axis, the position is shown as a date string whose
        /// fields depend on the visible span and on how far the axis midpoint lies from the current
        /// time. Any other cursor shows the resolved location as a plain number.
        /// </summary>
        private string FormatPosition(CursorObj cursor)
        {
            // If the graph uses relative cursors interpret the position relative to the current axis
            var location = cursor.ResolveLocation(m_Graph.GraphPane);

            // If we're displaying a view cursor in a time plot, see how far away from the view they are and
            // if too far away, include the date in the cursor position.
            if (m_Graph != null && cursor.Orientation == CursorOrientation.Vertical && XAxisIsDateScale())
            {

                // Values are in days; for example, Min 45000.0 and Max 45000.5 give fullx 0.5 and
                // halfx 45000.25, and if now is 45010.0 then deltax is 9.75.
                double minTime = m_Graph.GraphPane.XAxis.Scale.Min;
                double maxTime = m_Graph.GraphPane.XAxis.Scale.Max;
                double curTime = XDate.DateTimeToXLDate(DateTime.Now);
                double halfx = (maxTime + minTime) / 2.0;
                double fullx = maxTime - minTime;
                double deltax = Math.Abs(halfx - curTime);

                // Fields are first picked for the visible span, then picked again for the distance
                // from now starting from those fields, and the result builds the format string.
                DateLabelFields overallFields = AutoDateLabelField.SelectFields(fullx, DateLabelFields.None);
                overallFields = AutoDateLabelField.SelectFields(deltax, overallFields);
                string strFormat = AutoDateLabelField.CreateFormatString(overallFields);
                return XDate.ToString(location, strFormat);
            }
            else
            {
                return location.ToString();
            }
        }

        /// <summary>
        /// The cell is found through chPosition.Index, so the designer's column order must match
        /// the sub-item order used in AddCursorToListView.
        /// </summary>
        private void UpdatePosition(CursorObj cursor, ListViewItem lvi)
        {
            string strPosition = FormatPosition(cursor);

            lvi.ToolTipText = strPosition;
            lvi.SubItems[chPosition.Index].Text = strPosition;
        }

        /// <summary>
        /// The dialog edits the cursor object in place. Only on OK does the row re-read its image,
        /// colour, check state and name from the cursor, after which the graph is redrawn.
        /// </summary>
        private void EditSelectedCursor()
        {
            if (lvCursors.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvCursors.SelectedItems[0];
                var c = lvi.Tag as CursorObj;

                using (var dlg = new frmEditCursor(c, XAxisIsDateScale()))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        lvi.ImageIndex = c.GetCursorIndicatorImageIndex(ilCursors);
                        lvi.BackColor = c.Line.Color;
                        lvi.Checked = c.Line.IsVisible;
                        lvi.SubItems[chName.Index].Text = c.Name;

                        // just update position in case edit changed the from absolute to relative.
                        UpdatePosition(c, lvi);

                        m_Graph.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Raised when the graph reports a cursor edit. Only the position cell changes, and cursors
        /// without a row are ignored.
        /// </summary>
        private void Graph_CursorEdited(ZedGraphControl sender, GraphPane pane, CursorObj cursor)
        {
            ListViewItem lvi = FindItem(cursor);
            if (lvi != null)
            {
                UpdatePosition(cursor, lvi);
            }
        }

        private void bttnAddCursor_Click(object sender, EventArgs e)
        {
            if (m_Cursors != null)
            {
                // The name comes only from the current count, so with 2 cursors the new one is
                // "Cursor 3"; after a removal a name can repeat.
                string strNewName = string.Format("Cursor {0}", m_Cursors.Count + 1);

                // new cursor is vertical, half way across the x axis in relative coordinates
                CursorObj newC = new CursorObj(0.5, CursorOrientation.Vertical)
                {
                    Name = strNewName,
                    CoordinateUnit = CoordType.ChartFraction,
                };

                if (m_DefaultConfiguration != null)
                {
                    // The style index is the count before adding, so the first cursor gets style 0
                    // and the second gets style 1.
                    newC.Line = m_DefaultConfiguration.GetDefaultStyleForCursor(m_Cursors.Count);
                }

                using (var dlg = new frmEditCursor(newC, XAxisIsDateScale()))
                {
                    // The cursor joins the pane and the list only on OK; on cancel it is
                    // discarded.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        m_Cursors.Add(newC);
                        AddCursorToListView(newC);
                        m_Graph.Refresh();
                    }
                }
            }

            UpdateControls();
        }

        private void bttnEditCursor_Click(object sender, EventArgs e)
        {
            EditSelectedCursor();
        }

        /// <summary>
        /// Removes the cursor and reinserts it one place earlier in both the pane's collection and
        /// the list, which relies on both having the same order; for example, the row at index 2
        /// moves to index 1.
        /// </summary>
        private void bttnMoveUp_Click(object sender, EventArgs e)
        {
            if (m_Graph != null && lvCursors.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvCursors.SelectedItems[0];
                var c = lvi.Tag as CursorObj;
                int newIndex = lvi.Index - 1;

                if (newIndex >= 0 && c != null)
                {
                    m_Graph.GraphPane.Cursors().Remove(c);
                    m_Graph.GraphPane.Cursors().Insert(newIndex, c);

                    lvCursors.Items.Remove(lvi);
                    lvCursors.Items.Insert(newIndex, lvi);
                }
            }

            UpdateControls();
        }

        private void bttnMoveDown_Click(object sender, EventArgs e)
        {
            if (m_Graph != null && lvCursors.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvCursors.SelectedItems[0];
                var c = lvi.Tag as CursorObj;
                int newIndex = lvi.Index + 1;

                // Bounds the move against the row count, so the last row cannot move down.
                if (newIndex < lvCursors.Items.Count && c != null)
                {
                    m_Graph.GraphPane.Cursors().Remove(c);
                    m_Graph.GraphPane.Cursors().Insert(newIndex, c);

                    lvCursors.Items.Remove(lvi);
                    lvCursors.Items.Insert(newIndex, lvi);
                }
            }

            UpdateControls();
        }

        private void bttnRemoveCursor_Click(object sender, EventArgs e)
        {
            // copy selected list items to an array so that we don't modify the selected items collection in the loop
            List<ListViewItem> selItems = new List<ListViewItem>(lvCursors.SelectedItems.Count);
            // Gathered first because removing rows changes SelectedItems while it is being
            // enumerated.
            foreach (ListViewItem lvi in lvCursors.SelectedItems)
            {
                selItems.Add(lvi);
            }

            foreach (ListViewItem lvi in selItems)
            {
                var c = lvi.Tag as CursorObj;
                if (c != null)
                {
                    m_Graph.GraphPane.Cursors().Remove(c);
                }

                // A row without a CursorObj tag is still removed from the list.
                lvCursors.Items.Remove(lvi);
            }

            UpdateControls();
        }

        private void lvCursors_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Ticking a row shows its cursor line and unticking hides it, then the graph is redrawn.
        /// </summary>
        private void lvCursors_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            var cur = e.Item.Tag as CursorObj;
            if (cur != null)
            {
                cur.Line.IsVisible = e.Item.Checked;
                m_Graph.Refresh();
            }
        }
    }
}
