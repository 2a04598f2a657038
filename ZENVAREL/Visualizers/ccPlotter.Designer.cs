namespace ZENVAREL.Visualizers
{
    partial class ccPlotter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccPlotter));
            this.insideSplitContainer = new System.Windows.Forms.SplitContainer();
            this.zgcPlot = new ZedGraph.CursorGraphControl();
            this.ccCursors = new ZENVAREL.Visualizers.ccCursorsPanel();
            this.ccSummaryTable1 = new ZENVAREL.Visualizers.ccSummaryTable();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.ccChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
            this.tssSourceSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSummary = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmShowSummaryTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopySummaryData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLimitSummaryToCursors = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSummaryLimitCursor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSummaryLimitCursor2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbLegend = new System.Windows.Forms.ToolStripButton();
            this.tsbCursors = new System.Windows.Forms.ToolStripButton();
            this.tsbRun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProperties = new System.Windows.Forms.ToolStripButton();
            this.tsbEditSeriesProperties = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmSeriesSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditDefaultSeriesStyles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDeleteSeries = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbRemoveAllSeries = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSelect = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomMenu = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
            this.tsbZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbZoomHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbZoomVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPanMenu = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
            this.tsbPan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPanHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPanVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbMoveCursors = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbZoomAll = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSaveChartData = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyChart = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmCopyChartData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopyChartImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbImportGraph = new System.Windows.Forms.ToolStripButton();
            this.afaToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sdfToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sfnExportData = new System.Windows.Forms.SaveFileDialog();
            this.ofnImportData = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.insideSplitContainer)).BeginInit();
            this.insideSplitContainer.Panel1.SuspendLayout();
            this.insideSplitContainer.Panel2.SuspendLayout();
            this.insideSplitContainer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // insideSplitContainer
            // 
            this.insideSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insideSplitContainer.Location = new System.Drawing.Point(0, 25);
            this.insideSplitContainer.Name = "insideSplitContainer";
            this.insideSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // insideSplitContainer.Panel1
            // 
            this.insideSplitContainer.Panel1.Controls.Add(this.zgcPlot);
            this.insideSplitContainer.Panel1.Controls.Add(this.ccCursors);
            // 
            // insideSplitContainer.Panel2
            // 
            this.insideSplitContainer.Panel2.Controls.Add(this.ccSummaryTable1);
            this.insideSplitContainer.Size = new System.Drawing.Size(787, 459);
            this.insideSplitContainer.SplitterDistance = 338;
            this.insideSplitContainer.TabIndex = 0;
            // 
            // zgcPlot
            // 
            this.zgcPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgcPlot.IsEnableHPan = false;
            this.zgcPlot.IsEnableHZoom = false;
            this.zgcPlot.IsEnableVPan = false;
            this.zgcPlot.IsEnableVZoom = false;
            this.zgcPlot.IsScrollY2 = true;
            this.zgcPlot.IsShowPointValues = true;
            this.zgcPlot.IsZoomOnMouseCenter = true;
            this.zgcPlot.Location = new System.Drawing.Point(0, 0);
            this.zgcPlot.Name = "zgcPlot";
            this.zgcPlot.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zgcPlot.ScrollGrace = 0;
            this.zgcPlot.ScrollMaxX = 0;
            this.zgcPlot.ScrollMaxY = 0;
            this.zgcPlot.ScrollMaxY2 = 0;
            this.zgcPlot.ScrollMinX = 0;
            this.zgcPlot.ScrollMinY = 0;
            this.zgcPlot.ScrollMinY2 = 0;
            this.zgcPlot.SelectAppendModifierKeys = System.Windows.Forms.Keys.None;
            this.zgcPlot.SelectModifierKeys = System.Windows.Forms.Keys.None;
            this.zgcPlot.Size = new System.Drawing.Size(584, 338);
            this.zgcPlot.TabIndex = 0;
            this.zgcPlot.UseExtendedPrintDialog = true;
            this.zgcPlot.MouseClick += new System.Windows.Forms.MouseEventHandler(this.zgcPlot_MouseClick);
            // 
            // ccCursors
            // 
            this.ccCursors.DefaultConfiguration = null;
            this.ccCursors.Dock = System.Windows.Forms.DockStyle.Right;
            this.ccCursors.Graph = this.zgcPlot;
            this.ccCursors.Location = new System.Drawing.Point(584, 0);
            this.ccCursors.Name = "ccCursors";
            this.ccCursors.Padding = new System.Windows.Forms.Padding(3);
            this.ccCursors.ShowEditControls = true;
            this.ccCursors.Size = new System.Drawing.Size(203, 338);
            this.ccCursors.TabIndex = 1;
            // 
            // ccSummaryTable1
            // 
            this.ccSummaryTable1.Cursor1 = null;
            this.ccSummaryTable1.Cursor2 = null;
            this.ccSummaryTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccSummaryTable1.LimitToCursors = false;
            this.ccSummaryTable1.Location = new System.Drawing.Point(0, 0);
            this.ccSummaryTable1.Name = "ccSummaryTable1";
            this.ccSummaryTable1.Size = new System.Drawing.Size(787, 117);
            this.ccSummaryTable1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.ccChannelSelector,
            this.tssSourceSeparator,
            this.tsbSummary,
            this.tsbLegend,
            this.tsbCursors,
            this.tsbRun,
            this.toolStripSeparator1,
            this.tsbProperties,
            this.tsbEditSeriesProperties,
            this.tsbDeleteSeries,
            this.tsbRemoveAllSeries,
            this.toolStripSeparator3,
            this.tsbSelect,
            this.tsbZoomMenu,
            this.tsbPanMenu,
            this.tsbMoveCursors,
            this.toolStripSeparator2,
            this.tsbZoomAll,
            this.tsbZoomBack,
            this.toolStripSeparator5,
            this.tsbSaveChartData,
            this.tsbCopyChart,
            this.tsbImportGraph});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(787, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "tsTools";
            // 
            // ccSourceSelector
            // 
            this.ccSourceSelector.AllowSelection = true;
            this.ccSourceSelector.Enabled = false;
            this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccSourceSelector.Name = "tsbSources";
            this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector.Tag = ((int)(-1));
            this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";            
            // 
            // ccChannelSelector
            // 
            this.ccChannelSelector.ActiveChannelTracker = null;
            this.ccChannelSelector.AllowChannelSelection = true;
            this.ccChannelSelector.Enabled = false;
            this.ccChannelSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccChannelSelector.Name = "ccChannelSelector";
            this.ccChannelSelector.Size = new System.Drawing.Size(100, 22);
            // 
            // tssSourceSeparator
            // 
            this.tssSourceSeparator.Name = "tssSourceSeparator";
            this.tssSourceSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSummary
            // 
            this.tsbSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSummary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShowSummaryTable,
            this.tsmCopySummaryData,
            this.toolStripMenuItem1,
            this.tsmLimitSummaryToCursors,
            this.tsmSummaryLimitCursor1,
            this.tsmSummaryLimitCursor2});
            this.tsbSummary.Image = global::ZENVAREL.Visualizers.Properties.Resources.Table;
            this.tsbSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSummary.Name = "tsbSummary";
            this.tsbSummary.Size = new System.Drawing.Size(29, 22);
            this.tsbSummary.Text = "Summary table";
            this.tsbSummary.DropDownOpening += new System.EventHandler(this.tsbSummary_DropDownOpening);
            // 
            // tsmShowSummaryTable
            // 
            this.tsmShowSummaryTable.Checked = true;
            this.tsmShowSummaryTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmShowSummaryTable.Name = "tsmShowSummaryTable";
            this.tsmShowSummaryTable.Size = new System.Drawing.Size(209, 22);
            this.tsmShowSummaryTable.Text = "Show summary table";
            this.tsmShowSummaryTable.Click += new System.EventHandler(this.tsmShowSummaryTable_Click);
            // 
            // tsmCopySummaryData
            // 
            this.tsmCopySummaryData.Name = "tsmCopySummaryData";
            this.tsmCopySummaryData.Size = new System.Drawing.Size(209, 22);
            this.tsmCopySummaryData.Text = "Copy summary data";
            this.tsmCopySummaryData.Click += new System.EventHandler(this.tsmCopySummaryData_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmLimitSummaryToCursors
            // 
            this.tsmLimitSummaryToCursors.Name = "tsmLimitSummaryToCursors";
            this.tsmLimitSummaryToCursors.Size = new System.Drawing.Size(209, 22);
            this.tsmLimitSummaryToCursors.Text = "Limit summary to cursors";
            this.tsmLimitSummaryToCursors.Click += new System.EventHandler(this.tsmLimitSummaryToCursors_Click);
            // 
            // tsmSummaryLimitCursor1
            // 
            this.tsmSummaryLimitCursor1.Name = "tsmSummaryLimitCursor1";
            this.tsmSummaryLimitCursor1.Size = new System.Drawing.Size(209, 22);
            this.tsmSummaryLimitCursor1.Text = "Cursor 1";
            // 
            // tsmSummaryLimitCursor2
            // 
            this.tsmSummaryLimitCursor2.Name = "tsmSummaryLimitCursor2";
            this.tsmSummaryLimitCursor2.Size = new System.Drawing.Size(209, 22);
            this.tsmSummaryLimitCursor2.Text = "Cursor 2";
            // 
            // tsbLegend
            // 
            this.tsbLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend.Image = global::ZENVAREL.Visualizers.Properties.Resources.Legend;
            this.tsbLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend.Name = "tsbLegend";
            this.tsbLegend.Size = new System.Drawing.Size(23, 22);
            this.tsbLegend.Text = "Show legend";
            this.tsbLegend.Click += new System.EventHandler(this.tsbLegend_Click);
            // 
            // tsbCursors
            // 
            this.tsbCursors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCursors.Image = global::ZENVAREL.Visualizers.Properties.Resources.Cursors;
            this.tsbCursors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCursors.Name = "tsbCursors";
            this.tsbCursors.Size = new System.Drawing.Size(23, 22);
            this.tsbCursors.Text = "Cursors";
            this.tsbCursors.ToolTipText = "View cursors panel";
            this.tsbCursors.Click += new System.EventHandler(this.tsbCursors_Click);
            // 
            // tsbRun
            // 
            this.tsbRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRun.Image = global::ZENVAREL.Visualizers.Properties.Resources.Run;
            this.tsbRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRun.Name = "tsbRun";
            this.tsbRun.Size = new System.Drawing.Size(23, 22);
            this.tsbRun.Text = "Run";
            this.tsbRun.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbProperties
            // 
            this.tsbProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbProperties.Image = global::ZENVAREL.Visualizers.Properties.Resources.EditGraphProperties;
            this.tsbProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProperties.Name = "tsbProperties";
            this.tsbProperties.Size = new System.Drawing.Size(23, 22);
            this.tsbProperties.Text = "Properties";
            this.tsbProperties.Click += new System.EventHandler(this.tsbProperties_Click);
            // 
            // tsbEditSeriesProperties
            // 
            this.tsbEditSeriesProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditSeriesProperties.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSeriesSeparator,
            this.tsmEditDefaultSeriesStyles});
            this.tsbEditSeriesProperties.Image = global::ZENVAREL.Visualizers.Properties.Resources.EditSeriesProperties;
            this.tsbEditSeriesProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditSeriesProperties.Name = "tsbEditSeriesProperties";
            this.tsbEditSeriesProperties.Size = new System.Drawing.Size(32, 22);
            this.tsbEditSeriesProperties.Text = "Edit series properties";
            this.tsbEditSeriesProperties.ButtonClick += new System.EventHandler(this.tsbSeriesProperties_Click);
            this.tsbEditSeriesProperties.DropDownOpening += new System.EventHandler(this.tsbEditSeriesProperties_DropDownOpening);
            // 
            // tsmSeriesSeparator
            // 
            this.tsmSeriesSeparator.Name = "tsmSeriesSeparator";
            this.tsmSeriesSeparator.Size = new System.Drawing.Size(235, 6);
            // 
            // tsmEditDefaultSeriesStyles
            // 
            this.tsmEditDefaultSeriesStyles.Name = "tsmEditDefaultSeriesStyles";
            this.tsmEditDefaultSeriesStyles.Size = new System.Drawing.Size(238, 22);
            this.tsmEditDefaultSeriesStyles.Text = "Edit Global Default Series Styles";
            this.tsmEditDefaultSeriesStyles.Click += new System.EventHandler(this.tsmEditDefaultSeriesStyles_Click);
            // 
            // tsbDeleteSeries
            // 
            this.tsbDeleteSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteSeries.Image = global::ZENVAREL.Visualizers.Properties.Resources.imgRemoveSeries;
            this.tsbDeleteSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSeries.Name = "tsbDeleteSeries";
            this.tsbDeleteSeries.Size = new System.Drawing.Size(32, 22);
            this.tsbDeleteSeries.Text = "Delete series";
            this.tsbDeleteSeries.ButtonClick += new System.EventHandler(this.tsbRemoveSeries_Click);
            this.tsbDeleteSeries.DropDownOpening += new System.EventHandler(this.tsbDeleteSeries_DropDownOpening);
            // 
            // tsbRemoveAllSeries
            // 
            this.tsbRemoveAllSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveAllSeries.Image = global::ZENVAREL.Visualizers.Properties.Resources.RemoveAllSeries;
            this.tsbRemoveAllSeries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveAllSeries.Name = "tsbRemoveAllSeries";
            this.tsbRemoveAllSeries.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveAllSeries.Text = "Remove all series";
            this.tsbRemoveAllSeries.Click += new System.EventHandler(this.tsbRemoveAllSeries_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSelect
            // 
            this.tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelect.Image = global::ZENVAREL.Visualizers.Properties.Resources.Select;
            this.tsbSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelect.Name = "tsbSelect";
            this.tsbSelect.Size = new System.Drawing.Size(23, 22);
            this.tsbSelect.Text = "Select";
            this.tsbSelect.Click += new System.EventHandler(this.tsbSelect_Click);
            // 
            // tsbZoomMenu
            // 
            this.tsbZoomMenu.Checked = false;
            this.tsbZoomMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZoom,
            this.tsbZoomHorizontal,
            this.tsbZoomVertical});
            this.tsbZoomMenu.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomHS;
            this.tsbZoomMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomMenu.Name = "tsbZoomMenu";
            this.tsbZoomMenu.Size = new System.Drawing.Size(32, 22);
            this.tsbZoomMenu.Text = "Zoom";
            this.tsbZoomMenu.ButtonClick += new System.EventHandler(this.tsbZoomMenu_ButtonClick);
            // 
            // tsbZoom
            // 
            this.tsbZoom.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomHS;
            this.tsbZoom.Name = "tsbZoom";
            this.tsbZoom.Size = new System.Drawing.Size(164, 22);
            this.tsbZoom.Text = "Zoom";
            this.tsbZoom.Click += new System.EventHandler(this.tsbZoom_Click);
            // 
            // tsbZoomHorizontal
            // 
            this.tsbZoomHorizontal.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomH;
            this.tsbZoomHorizontal.Name = "tsbZoomHorizontal";
            this.tsbZoomHorizontal.Size = new System.Drawing.Size(164, 22);
            this.tsbZoomHorizontal.Text = "Horizontal Zoom";
            this.tsbZoomHorizontal.Click += new System.EventHandler(this.tsbZoomHorizontal_Click);
            // 
            // tsbZoomVertical
            // 
            this.tsbZoomVertical.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomV;
            this.tsbZoomVertical.Name = "tsbZoomVertical";
            this.tsbZoomVertical.Size = new System.Drawing.Size(164, 22);
            this.tsbZoomVertical.Text = "Vertical Zoom";
            this.tsbZoomVertical.Click += new System.EventHandler(this.tsbZoomVertical_Click);
            // 
            // tsbPanMenu
            // 
            this.tsbPanMenu.Checked = false;
            this.tsbPanMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPan,
            this.tsbPanHorizontal,
            this.tsbPanVertical});
            this.tsbPanMenu.Image = global::ZENVAREL.Visualizers.Properties.Resources.Pan;
            this.tsbPanMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanMenu.Name = "tsbPanMenu";
            this.tsbPanMenu.Size = new System.Drawing.Size(32, 22);
            this.tsbPanMenu.Text = "Pan";
            this.tsbPanMenu.ButtonClick += new System.EventHandler(this.tsbPanMenu_ButtonClick);
            // 
            // tsbPan
            // 
            this.tsbPan.Image = global::ZENVAREL.Visualizers.Properties.Resources.Pan;
            this.tsbPan.Name = "tsbPan";
            this.tsbPan.Size = new System.Drawing.Size(152, 22);
            this.tsbPan.Text = "Pan";
            this.tsbPan.Click += new System.EventHandler(this.tsbPan_Click);
            // 
            // tsbPanHorizontal
            // 
            this.tsbPanHorizontal.Image = global::ZENVAREL.Visualizers.Properties.Resources.PanHorizontal1;
            this.tsbPanHorizontal.Name = "tsbPanHorizontal";
            this.tsbPanHorizontal.Size = new System.Drawing.Size(152, 22);
            this.tsbPanHorizontal.Text = "Pan Horizontal";
            this.tsbPanHorizontal.Click += new System.EventHandler(this.tsbPanHorizontal_Click);
            // 
            // tsbPanVertical
            // 
            this.tsbPanVertical.Image = global::ZENVAREL.Visualizers.Properties.Resources.PanVertical1;
            this.tsbPanVertical.Name = "tsbPanVertical";
            this.tsbPanVertical.Size = new System.Drawing.Size(152, 22);
            this.tsbPanVertical.Text = "Pan Vertical";
            this.tsbPanVertical.Click += new System.EventHandler(this.tsbPanVertical_Click);
            // 
            // tsbMoveCursors
            // 
            this.tsbMoveCursors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMoveCursors.Image = global::ZENVAREL.Visualizers.Properties.Resources.MoveCursors;
            this.tsbMoveCursors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveCursors.Name = "tsbMoveCursors";
            this.tsbMoveCursors.Size = new System.Drawing.Size(23, 22);
            this.tsbMoveCursors.Text = "Move cursors";
            this.tsbMoveCursors.Click += new System.EventHandler(this.tsbMoveCursors_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbZoomAll
            // 
            this.tsbZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomAll.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomAll;
            this.tsbZoomAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomAll.Name = "tsbZoomAll";
            this.tsbZoomAll.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomAll.Text = "Zoom all";
            this.tsbZoomAll.Click += new System.EventHandler(this.tsbZoomAll_Click);
            // 
            // tsbZoomBack
            // 
            this.tsbZoomBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomBack.Image = global::ZENVAREL.Visualizers.Properties.Resources.ZoomBack;
            this.tsbZoomBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomBack.Name = "tsbZoomBack";
            this.tsbZoomBack.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomBack.Text = "Zoom back";
            this.tsbZoomBack.Click += new System.EventHandler(this.tsbZoomBack_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSaveChartData
            // 
            this.tsbSaveChartData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveChartData.Image = global::ZENVAREL.Visualizers.Properties.Resources.SaveData;
            this.tsbSaveChartData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveChartData.Name = "tsbSaveChartData";
            this.tsbSaveChartData.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveChartData.Text = "Save Chart Data";
            this.tsbSaveChartData.Click += new System.EventHandler(this.tsbSaveChartData_Click);
            // 
            // tsbCopyChart
            // 
            this.tsbCopyChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyChart.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCopyChartData,
            this.tsmCopyChartImage});
            this.tsbCopyChart.Image = global::ZENVAREL.Visualizers.Properties.Resources.CopyData;
            this.tsbCopyChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyChart.Name = "tsbCopyChart";
            this.tsbCopyChart.Size = new System.Drawing.Size(29, 22);
            this.tsbCopyChart.Text = "Copy";
            this.tsbCopyChart.ToolTipText = "Copy chart";
            // 
            // tsmCopyChartData
            // 
            this.tsmCopyChartData.Name = "tsmCopyChartData";
            this.tsmCopyChartData.Size = new System.Drawing.Size(168, 22);
            this.tsmCopyChartData.Text = "Copy chart data";
            this.tsmCopyChartData.Click += new System.EventHandler(this.tsbCopyData_Click);
            // 
            // tsmCopyChartImage
            // 
            this.tsmCopyChartImage.Name = "tsmCopyChartImage";
            this.tsmCopyChartImage.Size = new System.Drawing.Size(168, 22);
            this.tsmCopyChartImage.Text = "Copy chart image";
            this.tsmCopyChartImage.Click += new System.EventHandler(this.tsmCopyChartImage_Click);
            // 
            // tsbImportGraph
            // 
            this.tsbImportGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImportGraph.Image = global::ZENVAREL.Visualizers.Properties.Resources.ImportGraphData;
            this.tsbImportGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImportGraph.Name = "tsbImportGraph";
            this.tsbImportGraph.Size = new System.Drawing.Size(23, 22);
            this.tsbImportGraph.Text = "Import Graph Data";
            this.tsbImportGraph.ToolTipText = "Import data from a previously saved graph";
            this.tsbImportGraph.Click += new System.EventHandler(this.tsbImportGraph_Click);
            // 
            // afaToolStripButton
            // 
            this.afaToolStripButton.Name = "afaToolStripButton";
            this.afaToolStripButton.Size = new System.Drawing.Size(27, 19);
            this.afaToolStripButton.Text = "afa";
            // 
            // sdfToolStripButton
            // 
            this.sdfToolStripButton.Name = "sdfToolStripButton";
            this.sdfToolStripButton.Size = new System.Drawing.Size(27, 19);
            this.sdfToolStripButton.Text = "sdf";
            // 
            // sfnExportData
            // 
            this.sfnExportData.DefaultExt = "csv";
            this.sfnExportData.Filter = resources.GetString("sfnExportData.Filter");
            // 
            // ofnImportData
            // 
            this.ofnImportData.DefaultExt = "csv";
            this.ofnImportData.Filter = "Comma separated values (*.csv)|*.csv|Tab separated values (*.txt)|*.txt";
            this.ofnImportData.Title = "Select File to Import";
            // 
            // ccPlotter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.insideSplitContainer);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ccPlotter";
            this.Size = new System.Drawing.Size(787, 484);
            this.Resize += new System.EventHandler(this.ccPlotter_Resize);
            this.insideSplitContainer.Panel1.ResumeLayout(false);
            this.insideSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.insideSplitContainer)).EndInit();
            this.insideSplitContainer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected ZedGraph.CursorGraphControl zgcPlot;
        private System.Windows.Forms.SplitContainer insideSplitContainer;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
        private System.Windows.Forms.ToolStripButton tsbProperties;
        private System.Windows.Forms.ToolStripButton tsbLegend;
        private System.Windows.Forms.ToolStripButton tsbSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbZoomAll;
        private System.Windows.Forms.ToolStripButton tsbZoomBack;
        private System.Windows.Forms.ToolStripMenuItem tsbZoom;
        private System.Windows.Forms.ToolStripMenuItem tsbZoomHorizontal;
        private System.Windows.Forms.ToolStripMenuItem tsbZoomVertical;
        private ZENVAREL.Controls.ToolStripCheckedSplitButton tsbPanMenu;
        private System.Windows.Forms.ToolStripMenuItem tsbPan;
        private System.Windows.Forms.ToolStripMenuItem tsbPanHorizontal;
        private System.Windows.Forms.ToolStripMenuItem tsbPanVertical;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator tssSourceSeparator;
        private System.Windows.Forms.ToolStripButton tsbRun;
        private System.Windows.Forms.ToolStripButton tsbRemoveAllSeries;
        private System.Windows.Forms.ToolStripButton afaToolStripButton;
        private System.Windows.Forms.ToolStripButton sdfToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbSaveChartData;
        private System.Windows.Forms.SaveFileDialog sfnExportData;
        protected ZENVAREL.Protocols.UI.ccMultiChannelSelector ccChannelSelector;
        protected ZENVAREL.Controls.ToolStripCheckedSplitButton tsbZoomMenu;
        private System.Windows.Forms.ToolStripButton tsbImportGraph;
        private System.Windows.Forms.OpenFileDialog ofnImportData;
        private System.Windows.Forms.ToolStripDropDownButton tsbCopyChart;
        private System.Windows.Forms.ToolStripMenuItem tsmCopyChartData;
        private System.Windows.Forms.ToolStripMenuItem tsmCopyChartImage;
        private System.Windows.Forms.ToolStripButton tsbCursors;
        private ccCursorsPanel ccCursors;
        private System.Windows.Forms.ToolStripButton tsbMoveCursors;
        private System.Windows.Forms.ToolStripDropDownButton tsbSummary;
        private System.Windows.Forms.ToolStripMenuItem tsmShowSummaryTable;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmLimitSummaryToCursors;
        private System.Windows.Forms.ToolStripMenuItem tsmSummaryLimitCursor1;
        private System.Windows.Forms.ToolStripMenuItem tsmSummaryLimitCursor2;
        private ccSummaryTable ccSummaryTable1;
        private System.Windows.Forms.ToolStripMenuItem tsmCopySummaryData;
        private System.Windows.Forms.ToolStripSplitButton tsbEditSeriesProperties;
        private System.Windows.Forms.ToolStripSeparator tsmSeriesSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsmEditDefaultSeriesStyles;
        private System.Windows.Forms.ToolStripSplitButton tsbDeleteSeries;
    }
}
