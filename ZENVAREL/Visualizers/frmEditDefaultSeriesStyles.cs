/*
 * Lets the user edit the default series styles, keyed by series name, that are used when a series
 * is created on any plot, and push them onto plots that already exist. The form loads clones of
 * the stored styles into an owner-drawn list, and each row carries its SeriesStyle in Tag. Add,
 * Edit and double-click go through frmEditSeriesProperties, and only OK writes the rows back into
 * the DefaultPlotConfigurationData, replacing what was there. The same file holds small value
 * types: DateTimePoint, ChartPosition and ScatterPosition, which turn a mouse point on a GraphPane
 * into graph-fraction and axis coordinates, and ImportResult, which PlotDataSerializer.Read fills.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Properties;
using ZENVAREL.Shell;
using ZENVAREL.Documentation;
using ZENVAREL.Content;
using ZENVAREL.Project;
using System.Drawing;
using ZedGraph;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ZENVAREL.Services;

namespace ZENVAREL.Visualizers
{
    public class frmEditDefaultSeriesStyles : Form
    {
        /// <summary>
        /// These are the stored defaults, and only bttnOK_Click writes to them; until then the rows
        /// hold clones.
        /// </summary>
        private readonly DefaultPlotConfigurationData m_DefaultConfiguration;
        private readonly IVisualizerManager m_VisualizerManager;

        private System.ComponentModel.IContainer components = null;
        private Button bttnOK;
        private Button bttnCancel;
        private ListView lvStyles;
        private ColumnHeader chSeries;
        private ColumnHeader chLine;
        private ColumnHeader chMarkerStyle;
        private ColumnHeader chAxis;
        private Button bttnAdd;
        private Button bttnEdit;
        private Button bttnDelete;
        private Button bttnUpdateAllPlots;
        private System.Windows.Forms.Label label1;
        private Button bttnHelp;

        /// <summary>
        /// Throws InvalidOperationException when the data store manager, the default plot
        /// configuration or the visualizer manager cannot be obtained.
        /// </summary>
        public frmEditDefaultSeriesStyles(IServiceProvider Services)
        {
            // Must run before AddStyle, which sizes each row from the column headers created here.
            InitializeComponent();
            this.ApplyDefaultIcon();

            // Ensure all input is correct
            IDataStoreManager dsm = Services.GetService<IDataStoreManager>();
            if (dsm == null)
            {
                throw new InvalidOperationException("No data store manager");
            }
            m_DefaultConfiguration = dsm.TryFindOrCreateDataStore<DefaultPlotConfigurationData>();
            if (m_DefaultConfiguration == null)
            {
                throw new InvalidOperationException("No default plot configuration");
            }
            m_VisualizerManager = Services.GetService<IVisualizerManager>();
            if (m_VisualizerManager == null)
            {
                throw new InvalidOperationException("No visualizer manager");
            }

            // Add all the default styles
            foreach (string strSeriesName in m_DefaultConfiguration.DefaultSeriesStyles.Keys)
            {
                // Clones let the rows be edited and then thrown away by Cancel without touching
                // the stored defaults.
                AddStyle(strSeriesName, m_DefaultConfiguration.DefaultSeriesStyles[strSeriesName].Clone());
            }
            // No row is selected yet, so Edit and Delete start disabled.
            UpdateControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.lvStyles = new System.Windows.Forms.ListView();
            this.chSeries = new System.Windows.Forms.ColumnHeader();
            this.chLine = new System.Windows.Forms.ColumnHeader();
            this.chMarkerStyle = new System.Windows.Forms.ColumnHeader();
            this.chAxis = new System.Windows.Forms.ColumnHeader();
            this.bttnAdd = new System.Windows.Forms.Button();
            this.bttnEdit = new System.Windows.Forms.Button();
            this.bttnDelete = new System.Windows.Forms.Button();
            this.bttnUpdateAllPlots = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(250, 323);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 7;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(331, 323);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 8;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // lvStyles
            // 
            this.lvStyles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvStyles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSeries,
            this.chLine,
            this.chMarkerStyle,
            this.chAxis});
            this.lvStyles.FullRowSelect = true;
            this.lvStyles.GridLines = true;
            this.lvStyles.HideSelection = false;
            this.lvStyles.Location = new System.Drawing.Point(12, 54);
            this.lvStyles.Name = "lvStyles";
            this.lvStyles.OwnerDraw = true;
            this.lvStyles.Size = new System.Drawing.Size(394, 263);
            this.lvStyles.TabIndex = 5;
            this.lvStyles.UseCompatibleStateImageBehavior = false;
            this.lvStyles.View = System.Windows.Forms.View.Details;
            this.lvStyles.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvStyles_DrawColumnHeader);
            this.lvStyles.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvStyles_DrawItem);
            this.lvStyles.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvStyles_DrawSubItem);
            this.lvStyles.SelectedIndexChanged += new System.EventHandler(this.lvStyles_SelectedIndexChanged);
            this.lvStyles.DoubleClick += new System.EventHandler(this.lvStyles_DoubleClick);
            // 
            // chSeries
            // 
            this.chSeries.Text = "Series Name";
            this.chSeries.Width = 120;
            // 
            // chLine
            // 
            this.chLine.Text = "Line Style";
            this.chLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chLine.Width = 80;
            // 
            // chMarkerStyle
            // 
            this.chMarkerStyle.Text = "Marker Style";
            this.chMarkerStyle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chMarkerStyle.Width = 80;
            // 
            // chAxis
            // 
            this.chAxis.Text = "Axis";
            this.chAxis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bttnAdd
            // 
            this.bttnAdd.Location = new System.Drawing.Point(12, 12);
            this.bttnAdd.Name = "bttnAdd";
            this.bttnAdd.Size = new System.Drawing.Size(75, 23);
            this.bttnAdd.TabIndex = 0;
            this.bttnAdd.Text = "Add";
            this.bttnAdd.UseVisualStyleBackColor = true;
            this.bttnAdd.Click += new System.EventHandler(this.bttnAdd_Click);
            // 
            // bttnEdit
            // 
            this.bttnEdit.Location = new System.Drawing.Point(93, 12);
            this.bttnEdit.Name = "bttnEdit";
            this.bttnEdit.Size = new System.Drawing.Size(75, 23);
            this.bttnEdit.TabIndex = 1;
            this.bttnEdit.Text = "Edit";
            this.bttnEdit.UseVisualStyleBackColor = true;
            this.bttnEdit.Click += new System.EventHandler(this.bttnEdit_Click);
            // 
            // bttnDelete
            // 
            this.bttnDelete.Location = new System.Drawing.Point(174, 12);
            this.bttnDelete.Name = "bttnDelete";
            this.bttnDelete.Size = new System.Drawing.Size(75, 23);
            this.bttnDelete.TabIndex = 2;
            this.bttnDelete.Text = "Delete";
            this.bttnDelete.UseVisualStyleBackColor = true;
            this.bttnDelete.Click += new System.EventHandler(this.bttnDelete_Click);
            // 
            // bttnUpdateAllPlots
            // 
            this.bttnUpdateAllPlots.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnUpdateAllPlots.Location = new System.Drawing.Point(307, 12);
            this.bttnUpdateAllPlots.Name = "bttnUpdateAllPlots";
            this.bttnUpdateAllPlots.Size = new System.Drawing.Size(99, 23);
            this.bttnUpdateAllPlots.TabIndex = 3;
            this.bttnUpdateAllPlots.Text = "Update Plots";
            this.bttnUpdateAllPlots.UseVisualStyleBackColor = true;
            this.bttnUpdateAllPlots.Click += new System.EventHandler(this.bttnUpdateAllPlots_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Default styles are used when a series is created on any plot.";
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(12, 323);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 6;
            this.bttnHelp.Text = "Help";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // frmEditDefaultSeriesStyles
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(418, 358);
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bttnDelete);
            this.Controls.Add(this.bttnUpdateAllPlots);
            this.Controls.Add(this.bttnEdit);
            this.Controls.Add(this.bttnAdd);
            this.Controls.Add(this.lvStyles);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditDefaultSeriesStyles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Default Series Styles Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateControls()
        {
            // Edit needs exactly one selected row, while Delete works on any number.
            bool fOneSelected = (lvStyles.SelectedItems.Count == 1);
            bool fAnySelected = (lvStyles.SelectedItems.Count > 0);

            bttnEdit.Enabled = fOneSelected;
            bttnDelete.Enabled = fAnySelected;
        }

        private void AddStyle(string strSeriesName, SeriesStyle Style)
        {
            ListViewItem lvi = new ListViewItem(strSeriesName);
            lvi.Tag = Style;
            // Pads the row with one empty cell per remaining column so SetAxisText can index the
            // axis column. The line and marker cells stay empty because lvStyles_DrawSubItem
            // paints them from the Tag.
            for (int nSubItem = 1; nSubItem < lvStyles.Columns.Count; nSubItem++)
            {
                lvi.SubItems.Add(string.Empty);
            }
            SetAxisText(lvi, Style);
            lvStyles.Items.Add(lvi);
        }

        private void SetAxisText(ListViewItem lvi, SeriesStyle Style)
        {
            // Any AxisIndex of zero or below reads as left and any positive one as right, e.g. 1
            // gives right and 0 gives left.
            lvi.SubItems[this.chAxis.Index].Text = (Style.AxisIndex <= 0) ? "left" : "right";
        }

        /// <summary>
        /// Changes the name, style and axis text of an existing row. The line and marker cells are
        /// repainted from the Tag by the owner-draw handler, hence the Invalidate.
        /// </summary>
        private void UpdateStyle(ListViewItem lviExisting, string strNewName, SeriesStyle style)
        {
            lviExisting.Text = strNewName;
            lviExisting.Tag = style;
            SetAxisText(lviExisting, style);
            lvStyles.Invalidate();
        }

        /// <summary>
        /// Opens the series editor on the row's name and style. On OK the row takes the returned
        /// name, style and axis.
        /// </summary>
        private void EditItem(ListViewItem lvi)
        {
            string strSeriesName = lvi.Text;
            SeriesStyle Style = (SeriesStyle)lvi.Tag;
            // The using block disposes the dialog once its result has been read.
            using (frmEditSeriesProperties frmEdit = new frmEditSeriesProperties(strSeriesName, Style))
            {
                if (frmEdit.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateStyle(lvi, frmEdit.SeriesName, frmEdit.Style);
                }
            }
            this.lvStyles.Invalidate();
        }

        private void lvStyles_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            SeriesStyle Style = e.Item.Tag as SeriesStyle;
            // The list view draws the name and axis columns from their text; the line and marker
            // columns are painted below.
            e.DrawDefault = (e.ColumnIndex == chAxis.Index) || (e.ColumnIndex == chSeries.Index);
            if (Style != null)
            {
                if (e.ColumnIndex == chLine.Index)
                {
                    // The sample line runs across the cell at mid-height with a 5-pixel margin on
                    // each side, using the series colour, width and dash style.
                    using (Pen penLine = new Pen(Style.LineColor, Style.LineWidth))
                    {
                        penLine.DashStyle = Style.LineStyle;
                        e.Graphics.DrawLine(penLine, e.Bounds.Left + 5, e.Bounds.Top + e.Bounds.Height / 2, e.Bounds.Right - 5, e.Bounds.Top + e.Bounds.Height / 2);
                    }
                }
                if (e.ColumnIndex == chMarkerStyle.Index)
                {
                    // A series without markers shows the SymNone resource text instead of a
                    // symbol.
                    if (Style.SymbolType == SymbolType.None)
                    {
                        using (Brush brush = new SolidBrush(this.ForeColor))
                        {
                            e.Graphics.DrawString(Properties.Resources.SymNone, this.Font, brush, e.Bounds);
                        }
                    }
                    else
                    {
                        // A ZedGraph Symbol is built only to borrow its path and drawing code. It
                        // is sized like the series' markers and drawn centred in the cell at scale
                        // 1.
                        Symbol symHelper = new Symbol(Style.SymbolType, Style.SymbolColor) {Size = Style.SymbolSize};
                        if (Style.FilledSymbol)
                        {
                            // Only filled styles get a fill in the series colour.
                            symHelper.Fill = new Fill(Style.SymbolColor);
                        }
                        using (GraphicsPath pathSymbol = symHelper.MakePath(e.Graphics, 1f))
                        {
                            using (Pen drawPen = new Pen(Style.SymbolColor))
                            {
                                using (Brush fillBrush = new SolidBrush(Style.SymbolColor))
                                {
                                    symHelper.DrawSymbol(e.Graphics, e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top + e.Bounds.Height / 2, pathSymbol, drawPen, fillBrush);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left empty because in Details view every cell is painted by lvStyles_DrawSubItem.
        /// </summary>
        private void lvStyles_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        private void lvStyles_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers need no custom look, so the list view draws them itself.
            e.DrawDefault = true;
        }

        private void bttnAdd_Click(object sender, EventArgs e)
        {
            // A null name and a new SeriesStyle open the editor on a blank entry.
            using (frmEditSeriesProperties frmEdit = new frmEditSeriesProperties(null, new SeriesStyle()))
            {
                if (frmEdit.ShowDialog(this) == DialogResult.OK)
                {
                    string strSeriesName = frmEdit.SeriesName;
                    SeriesStyle style = frmEdit.Style;
                    // If a row already has the chosen name, it is overwritten instead of a second
                    // row being added. The Count check avoids calling FindItemWithText with start
                    // index 0 on an empty list, where that index is out of range.
                    ListViewItem lviExisting = (lvStyles.Items.Count > 0) ? lvStyles.FindItemWithText(strSeriesName, false, 0, false) : null;
                    if (lviExisting != null)
                    {
                        UpdateStyle(lviExisting, strSeriesName, style);
                    }
                    else
                    {
                        AddStyle(strSeriesName, style);
                    }
                }
            }
        }

        private void bttnEdit_Click(object sender, EventArgs e)
        {
            if (lvStyles.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvStyles.SelectedItems[0];
                EditItem(lvi);
            }
        }

        private void bttnDelete_Click(object sender, EventArgs e)
        {
            // Removing the first selected item each time works because each removal shrinks
            // SelectedItems, unlike a foreach that would change the collection it walks.
            while (lvStyles.SelectedItems.Count > 0)
            {
                lvStyles.Items.Remove(lvStyles.SelectedItems[0]);
            }
            lvStyles.Invalidate();
        }

        private void lvStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void lvStyles_DoubleClick(object sender, EventArgs e)
        {
            // Double-click edits only when exactly one row is selected, like the Edit button.
            if (lvStyles.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvStyles.SelectedItems[0];
                EditItem(lvi);
            }
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            // The stored set is cleared first so deleted rows are dropped, then rebuilt from the
            // rows in list order. The dialog closes with OK through the button's DialogResult.
            m_DefaultConfiguration.DefaultSeriesStyles.Clear();
            foreach (ListViewItem lvi in lvStyles.Items)
            {
                SeriesStyle Style = (SeriesStyle)lvi.Tag;
                m_DefaultConfiguration.SetDefaultStyleFor(lvi.Text, Style);
            }
        }

        private void bttnUpdateAllPlots_Click(object sender, EventArgs e)
        {
            // First convert the styles into a dictionary
            Dictionary<string, SeriesStyle> dcStyles = new Dictionary<string, SeriesStyle>();
            foreach (ListViewItem lvi in lvStyles.Items)
            {
                string strSeriesName = lvi.Text;
                SeriesStyle Style = (SeriesStyle)lvi.Tag;
                // Assigning through the indexer means a later row with a duplicate name wins
                // instead of throwing.
                dcStyles[strSeriesName] = Style;
            }

            // Then visit each plot and the matching styles
            foreach (IVisualizerInstance viz in m_VisualizerManager.Visualizers)
            {
                // Only ccPlotter visualizers carry curves; other visualizer types are skipped.
                ccPlotter plt = viz as ccPlotter;
                if (plt != null)
                {
                    // Look for matching series
                    foreach (CurveItem ci in plt.GraphControl.GraphPane.CurveList)
                    {
                        string strLabel = ci.Label.Text;
                        SeriesStyle Style;
                        // Matching uses the exact label text with the dictionary's default,
                        // case-sensitive comparison. The styles are applied at once, whether or
                        // not the dialog later ends with OK, and the same SeriesStyle object goes
                        // to every curve that shares the label.
                        if (dcStyles.TryGetValue(strLabel, out Style))
                        {
                            Style.Apply(ci);
                        }
                    }
                    // Each plot is redrawn once, after all its curves are restyled.
                    plt.InvalidateChart();
                }
            }
        }

        private void bttnHelp_Click(object sender, EventArgs e)
        {
            // Asks the doc provider for the help topic on editing default plot styles.
            AppServices.Require<IDocProvider>(dp => dp.ShowHelp("Plotting", "DefaultPlotStyles", "EditDefaultStyles"));
        }

    }

    /// <summary>
    /// Class that stores a point in date time coordinates.
    /// </summary>
    public class DateTimePoint
    {
        public DateTime X { get; }

        public float Y { get; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DateTimePoint()
        {
            // MinValue and NaN mark a point that has no position yet.
            X = DateTime.MinValue;
            Y = float.NaN;
        }

        /// <summary>
        /// Normal constructor
        /// </summary>
        public DateTimePoint(DateTime dtX, float fY)
        {
            X = dtX;
            Y = fY;
        }

        /// <summary>
        /// Diagnostic converter.
        /// </summary>
        /// <returns>a human-readable string</returns>
        public override string ToString()
        {
            // The O format gives the round-trip date form, so the printed X can be parsed back
            // exactly.
            return string.Format("(X={0:O},Y={1})", X, Y);
        }
    }

    /// <summary>
    /// A class that describes the mouse position in the context of a graph pane.
    /// </summary>
    public class ChartPosition
    {
        /// <summary>
        /// The mouse button.
        /// </summary>
        public MouseButtons Button { get; }
        /// <summary>
        /// The mouse position in window coordinates.
        /// </summary>
        public Point Window { get; }
        /// <summary>
        /// The mouse position as a fraction of the graph area.
        /// </summary>
        public PointF GraphFraction { get; }
        /// <summary>
        /// The mouse position in the X and Y axis.
        /// </summary>
        public DateTimePoint Axis { get; }
        /// <summary>
        /// The mouse position in the second X and Y axis.
        /// </summary>
        public DateTimePoint Axis2 { get; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ChartPosition()
        {
            Window = new Point(int.MinValue);
            Button = MouseButtons.None;
            // NaN coordinates mark a position that was not taken from a pane.
            GraphFraction = new PointF(float.NaN, float.NaN);
            Axis = new DateTimePoint();
            Axis2 = new DateTimePoint();
        }

        /// <summary>
        /// Normal constructor
        /// </summary>
        public ChartPosition(GraphPane Pane, MouseButtons btn, Point ptMouse)
        {
            Button = btn;
            Window = ptMouse;
            RectangleF rectGraph = Pane.Chart.Rect;
            // Fractions are measured from the chart rectangle's left and bottom edges, so Y grows
            // upwards. With the rectangle at X 10, width 200, bottom 300 and height 200, a mouse
            // at (110, 250) gives (0.5, 0.25). Points outside the rectangle give values below 0 or
            // above 1.
            GraphFraction = new PointF((ptMouse.X - rectGraph.X) / rectGraph.Width, (rectGraph.Bottom - ptMouse.Y) / rectGraph.Height);
            double x, x2, y, y2;
            // ReverseTransform turns the pixel into data values on the primary and secondary X and
            // Y axes.
            Pane.ReverseTransform(ptMouse, out x, out x2, out y, out y2);
            // The X values are treated as ZedGraph XDate numbers and turned into DateTime; the Y
            // values are narrowed to float.
            Axis = new DateTimePoint(XDate.XLDateToDateTime(x), (float)y);
            Axis2 = new DateTimePoint(XDate.XLDateToDateTime(x2), (float)y2);
        }

        /// <summary>
        /// Diagnostic converter
        /// </summary>
        public override string ToString()
        {
            return Axis.ToString();
        }
    }

    /// <summary>
    /// A class that describes the mouse position in the context of a graph pane.
    /// </summary>
    public class ScatterPosition
    {
        /// <summary>
        /// The mouse button.
        /// </summary>
        public MouseButtons Button { get; }
        /// <summary>
        /// The mouse position in window coordinates.
        /// </summary>
        public Point Window { get; }
        /// <summary>
        /// The mouse position as a fraction of the graph area.
        /// </summary>
        public PointF GraphFraction { get; }
        /// <summary>
        /// The mouse position in the X and Y axis.
        /// </summary>
        public PointF Axis { get; }
        /// <summary>
        /// The mouse position in the second X and Y axis.
        /// </summary>
        public PointF Axis2 { get; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ScatterPosition()
        {
            Window = new Point(int.MinValue);
            Button = MouseButtons.None;
            GraphFraction = new PointF(float.NaN, float.NaN);
            Axis = new PointF(float.NaN, float.NaN);
            Axis2 = new PointF(float.NaN, float.NaN);
        }

        /// <summary>
        /// Normal constructor
        /// </summary>
        public ScatterPosition(GraphPane Pane, MouseButtons btn, Point ptMouse)
        {
            Button = btn;
            Window = ptMouse;
            RectangleF rectGraph = Pane.Chart.Rect;
            GraphFraction = new PointF((ptMouse.X - rectGraph.X) / rectGraph.Width, (rectGraph.Bottom - ptMouse.Y) / rectGraph.Height);
            double x, x2, y, y2;
            Pane.ReverseTransform(ptMouse, out x, out x2, out y, out y2);
            // Unlike ChartPosition, the X values stay plain numbers, narrowed to float along with
            // Y.
            Axis = new PointF((float)x, (float)y);
            Axis2 = new PointF((float)x2, (float)y2);
        }

        /// <summary>
        /// Diagnostic converter
        /// </summary>
        public override string ToString()
        {
            return Axis.ToString();
        }
    }

    public class ImportResult
    {
        /// <summary>
        /// Starts as Failed; PlotDataSerializer.Read sets Success only after reading the whole
        /// source.
        /// </summary>
        public ImportOutcome Outcome { get; set; } = ImportOutcome.Failed;

        /// <summary>
        /// Holds the series named in the imported header, both reused and newly created ones.
        /// </summary>
        public CurveList NewSeries { get; }

        public int PointsImported { get; set; }

        public ImportResult()
        {
            NewSeries = new CurveList();
        }

        public override string ToString()
        {
            // Either a failed outcome or an import that named no series gives the failure message,
            // even if Outcome is Success.
            if (Outcome == ImportOutcome.Failed || NewSeries.Count == 0)
            {
                return "Unable to import any data. Please check the file format.";
            }
            else
            {
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                foreach (CurveItem ci in NewSeries)
                {
                    names.Add(ci.Label.Text);
                }

                // Lists the series labels, separated by commas, after the total count of imported
                // points.
                return string.Format("Imported a total of {0} points into the series: {1}", PointsImported, string.Join(@", ", names));
            }
        }
    }
}
