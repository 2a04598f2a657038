/*
 * Hosts a ZedGraph plot with a toolbar, a cursor panel docked on its right and a summary table in
 * the lower split panel, and ties them to a serial data source, shared plot defaults, policies,
 * saved state and reporting. Series this class creates get a RollingPointPairList sized by
 * MaximumGraphPoints and a style taken from the shared DefaultPlotConfigurationData, and the
 * series it adds or removes go through the one SeriesManager that the summary table also reads.
 * Tool buttons funnel into SelectTool, which rewrites the control's zoom, pan, selection and
 * cursor-move flags and then calls UpdateControls to sync the checks and the split-button faces
 * with the remembered zoom and pan direction. SaveState writes named XML elements that LoadState
 * finds by name, and the saved splitter distance is held back until a Resize can apply it. Exports
 * go to raster images, metafiles or delimited text chosen by file extension, while GenerateTo does
 * the same for reports by the saved format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using IPControlLibrary;
using IPControlLibrary.Controls.Design;
using IPControlLibrary.Design;
using IPControlLibrary.Protocols;
using ZENVAREL.ErrorHandling;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.Protocols.UI;
using ZENVAREL.Reporting;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Services;
using ZENVAREL.SerialEngine;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers.Design;
using ZENVAREL.Visualizers.Designer;
using ZedGraph;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Visualizers.Policy;
using ZENVAREL.Persistence;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Controls;

namespace ZENVAREL.Visualizers
{
    [InstallationCategory("ZENVAREL.MLL")]
    public partial class ccPlotter : ZENVAREL.Visualizers.ccSerialVisualizer, ZENVAREL.Reporting.IReportProvider
    {
        /// <summary>
        /// Remembers which variant of zoom or pan was picked last, so the split button's face shows
        /// that variant and a click on the face repeats it.
        /// </summary>
        private enum EDirection {Both, Horizontal, Vertical};
        public const string PlotCategoryName = "Plot";

        #region Class Members

        /// <summary>
        /// Registered as the IPlot destination when a source attaches, and the same reference is
        /// handed to RemoveAllInterfaces when the source is released.
        /// </summary>
        protected IPlot m_DataReceiver = null;
        /// <summary>
        /// Shared plot defaults store; it is null until AttachSharedDataManager finds or creates
        /// one and again after DetachSharedDataManager, so each reader goes through GetSharedData
        /// and checks for null.
        /// </summary>
        private DefaultPlotConfigurationData m_SharedData = null;
        /// <summary>
        /// Replaced by a new instance when LoadState finds a "reporting" element; GenerateTo reads
        /// format, size, DPI, anti-aliasing and file name pattern from it.
        /// </summary>
        private ReportingSettings m_ReportSettings = new ReportingSettings();
        /// <summary>
        /// Splitter distance waiting to be applied; -1 means nothing is pending. LoadState fills it
        /// and ccPlotter_Resize applies it once the control is tall enough, then sets it back to
        /// -1.
        /// </summary>
        private int m_nTargetSplitterSize = -1;

        /// <summary>
        /// Used both as the field's starting value and in the DefaultValue attribute of
        /// MaximumGraphPoints, so the two stay in step.
        /// </summary>
        private const int DefaultMaximumNumberOfGraphPoints = 50000;
        /// <summary>
        /// Capacity given to each new RollingPointPairList in CreateSeries and the size
        /// ResizeSeriesLength rebuilds existing rolling lists to.
        /// </summary>
        private int m_nMaximumNumberOfGraphPoints = DefaultMaximumNumberOfGraphPoints;

        /// <summary>
        /// Each wrapper gets a getter and a setter lambda over the live GraphPane, so property
        /// editors read the current fill and a write redraws the control at once.
        /// </summary>
        private readonly EditableFill m_efChartBackground;
        private readonly EditableFill m_efChartForeground;

        /// <summary>
        /// Built in the constructor after InitializeComponent because it needs zgcPlot; the same
        /// instance is handed to the summary table, the series dialog and the data serializer.
        /// </summary>
        private readonly SeriesManager m_SeriesManager;

        /// <summary>
        /// Both start at Both, so before any zoom or pan variant is chosen the split buttons show
        /// the two-axis icons and a face click picks the plain Zoom or Pan tool.
        /// </summary>
        private EDirection m_LastZoomDirection = EDirection.Both;
        private EDirection m_LastPanDirection = EDirection.Both;

        //The current editing tool.
        private Tool m_CurrentTool = Tool.None;

        /// <summary>
        /// Passed to SendHelper.Send together with OnClickSend each time the plot is clicked.
        /// </summary>
        private ICommandProtocol m_CommandManager;

        #endregion

        /// <summary>
        /// The order below matters: controls must exist before the graph is styled, and the series
        /// manager must exist before the summary table and the tool selection use it.
        /// </summary>
        public ccPlotter()
        {
            // Creates every child control; each later line touches one of them.
            InitializeComponent();
            HelpPath = "plotting/";

            MainToolStrip = toolStrip1;
            AddControls(toolStrip1);

            // InitializeComponent sets AutoScaleMode to Font, and setting Font here stops it being
            // inherited from a parent, so scaling follows the system default font.
            Font = Control.DefaultFont;

            // Both lambdas go through the Graph property, which reads zgcPlot.GraphPane on each
            // call, so they act on whatever pane the control holds at that moment.
            m_efChartBackground = new EditableFill(() => Graph.Fill, value => { Graph.Fill = value; zgcPlot.Refresh(); }, this);
            m_efChartForeground = new EditableFill(() => Graph.Chart.Fill, value => { Graph.Chart.Fill = value; zgcPlot.Refresh(); }, this);

            //Show vertical gridlines by default.
            Graph.XAxis.MajorGrid.IsVisible = true;

            //Show horizontal gridlines by default.
            Graph.YAxis.MajorGrid.IsVisible = true;

            //Place y-axis ticks inside
            Graph.YAxis.MajorTic.IsOpposite = false;
            Graph.YAxis.MinorTic.IsOpposite = false;

            //Place y2-axis ticks inside
            Graph.Y2Axis.MajorTic.IsOpposite = false;
            Graph.Y2Axis.MinorTic.IsOpposite = false;

            //Specify light gray for the gridlines by default
            Graph.XAxis.MajorGrid.Color = Color.LightGray;
            Graph.YAxis.MajorGrid.Color = Color.LightGray;

            //Set background fill
            Graph.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 210), -45.0F);

            //Hold Shift to select an additional series
            zgcPlot.SelectAppendModifierKeys = Keys.Shift;

            //Don't show the cursor values until the user turns them on with a right-click of the mouse
            zgcPlot.IsShowCursorValues = false;

            //Allow zooming with mouse wheel
            zgcPlot.IsEnableWheelZoom = true;

            //Allow panning with the middle mouse button
            zgcPlot.PanButtons2 = MouseButtons.Middle;

            //Create the series manager that watches the graph.
            m_SeriesManager = new SeriesManager(zgcPlot);

            //Provide the series manager to the summary table.
            ccSummaryTable1.SeriesManager = m_SeriesManager;
             
            //Default tool is the selection tool.
            SelectTool(Tool.Select);

            // Syncs the toolbar checks and the zoom and pan faces with the Select tool chosen just
            // above.
            UpdateControls();
            SetDefaultSourceSelector(ccSourceSelector, ccChannelSelector);
            // tsbCursors starts unchecked in InitializeComponent, so this hides the cursor panel
            // at start and keeps the button and the panel in agreement.
            ShowCursorPanel = tsbCursors.Checked;
        }

        /// <summary>
        /// Command text sent through SendHelper each time the plot receives a mouse click; it
        /// starts as an empty string.
        /// </summary>
        [Category("Communications")]
        [Description("The message to send when the button is clicked")]
        [DefaultValue("")]
        [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [CommandName("On click send")]
        [MessageSource]
        public string OnClickSend { get; set; } = string.Empty;

        /// <summary>
        /// Finds or creates the DefaultPlotConfigurationData store and copies its summary-table and
        /// legend flags onto this plotter. Those setters write the same values back into the store
        /// and set Dirty, so attaching marks the plotter dirty even when nothing visible changes.
        /// </summary>
        protected override void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
        {
            m_SharedData = SharedDataManager.TryFindOrCreateDataStore<DefaultPlotConfigurationData>(null);

            //Apply some settings from shared data
            if (m_SharedData != null)
            {
                ShowSummaryTable = m_SharedData.ShowSummaryTable;
                ShowLegend = m_SharedData.ShowLegend;
            }

            // Assigned even when the lookup returned null, so the cursor panel never keeps a store
            // from an earlier attach.
            ccCursors.DefaultConfiguration = m_SharedData;
        }

        /// <summary>
        /// Clears the store before the base detaches, so later setter calls such as ShowLegend find
        /// null and no longer write defaults back.
        /// </summary>
        protected override void DetachSharedDataManager(IDataStoreContainer Manager)
        {
            m_SharedData = null;
            ccCursors.DefaultConfiguration = m_SharedData;
            base.DetachSharedDataManager(Manager);
        }

        /// <summary>
        /// Writes one element per setting; LoadState finds each by name, so a new element can go
        /// anywhere before the plot state without upsetting older saves.
        /// </summary>
        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            //Save the base class's state.
            base.SaveState(xDoc, bTemplate);

            //Save the show summary state.
            xDoc.WriteElementString("show-summary", XmlConvert.ToString(ShowSummaryTable));

            //Save the splitter settings.
            xDoc.WriteElementString("splitter-distance", XmlConvert.ToString(insideSplitContainer.SplitterDistance));

            //Save the limit summary to cursors setting.
            xDoc.WriteElementString("limit-summary-to-cursors", XmlConvert.ToString(ccSummaryTable1.LimitToCursors));
            // When Cursor1 is null the writer emits an empty element; on load "cursor-1/text()"
            // then finds no text node, so the summary table keeps whatever cursor it already had.
            xDoc.WriteElementString("cursor-1", ccSummaryTable1.Cursor1);
            xDoc.WriteElementString("cursor-2", ccSummaryTable1.Cursor2);

            //Save the channel selection
            ccChannelSelector.Save(xDoc);

            //Save the reporting settings
            xDoc.WriteStartElement("reporting");
            // Nested in its own "reporting" element so LoadState can hand exactly that node to the
            // ReportingSettings constructor.
            m_ReportSettings.Save(xDoc);
            xDoc.WriteEndElement();

            //Save the cursors display setting
            xDoc.WriteElementString("show-cursors", XmlConvert.ToString(ShowCursorPanel));

            //Save the state of the plot.
            xDoc.WriteElementString("max-data-points", XmlConvert.ToString(MaximumGraphPoints));
            // Saved last and as version 2; LoadState checks for version 2 first and falls back to
            // the version 1 reader.
            PlotStateWriter_V2 psc = new PlotStateWriter_V2(Graph, xDoc);
            psc.Save();
        }

        /// <summary>
        /// Each setting is applied only when its element is present, so an older save leaves
        /// missing settings at their current values; text that XmlConvert cannot parse throws and
        /// stops the load at that point.
        /// </summary>
        public override void LoadState(XmlNode xnSavedState)
        {
            //Let the base class load.
            base.LoadState(xnSavedState);

            XmlNode node;

            //Look for the show summary state.
            node = xnSavedState.SelectSingleNode("show-summary/text()");
            // ShowSummaryTable's setter also writes the value into the shared store and sets
            // Dirty.
            if (node != null) 
                ShowSummaryTable = XmlConvert.ToBoolean(node.Value);

            //Look for the limit all summaries to cursors state.
            node = xnSavedState.SelectSingleNode("limit-summary-to-cursors/text()");
            if (node != null)
                ccSummaryTable1.LimitToCursors = XmlConvert.ToBoolean(node.Value);
            node = xnSavedState.SelectSingleNode("cursor-1/text()");
            if (node != null)
                ccSummaryTable1.Cursor1 = node.Value;
            node = xnSavedState.SelectSingleNode("cursor-2/text()");
            if (node != null)
                ccSummaryTable1.Cursor2 = node.Value;

            //Look for ute splitter settings.
            node = xnSavedState.SelectSingleNode("splitter-distance/text()");
            // Not applied here because the control may not have its final height yet;
            // ccPlotter_Resize applies it once the split container can hold it.
            if (node != null)
                m_nTargetSplitterSize = XmlConvert.ToInt32(node.Value);

            //Look for the cursors visible setting.
            node = xnSavedState.SelectSingleNode("show-cursors/text()");
            if (node != null)
                ShowCursorPanel = XmlConvert.ToBoolean(node.Value);

            //Allow the channel selector to load.
            ccChannelSelector.Load(xnSavedState);

            //Look for and load the reporting settings
            node = xnSavedState.SelectSingleNode("reporting");
            // The whole settings object is replaced, so fields absent from the saved node take
            // whatever defaults that constructor gives them.
            if (node != null)
                m_ReportSettings = new ReportingSettings(node);

            //Look for a version 2 plot state
            IPlotStateReader psr = null;
            // Version 2 is preferred when both markers are present; when neither is found the
            // graph keeps its current curves and cursors.
            if (PlotStateReader_V2.ContainsState(xnSavedState))
                psr = new PlotStateReader_V2(Graph, xnSavedState);
            else if (PlotStateReader_V1.ContainsState(xnSavedState))
                psr = new PlotStateReader_V1(Graph, xnSavedState);

            if (psr != null)
            {
                psr.Load();
                // The cursor panel is refreshed right after the readers rebuild the graph, so it
                // lists the cursors that were just loaded.
                ccCursors.RefreshCursors();
            }

            //Look for max graph points
            node = xnSavedState.SelectSingleNode("max-data-points/text()");
            // Applied after the plot state, so curves the reader just built with rolling lists are
            // rebuilt to the saved capacity; for example a saved value of 20000 rebuilds each
            // rolling list whose capacity differs from 20000.
            if (node != null)
                MaximumGraphPoints = XmlConvert.ToInt32(node.Value);

            // One redraw after every setting and the graph state are in place.
            zgcPlot.Refresh();
        }

        /// <summary>
        /// Base policies go first; the plotter's own policy, looked up by ContentName, then shows
        /// or hides toolbar items and may force panel visibility and the starting tool.
        /// </summary>
        protected override void ApplyPolicies(IPolicyManager PolicyManager)
        {
            base.ApplyPolicies(PolicyManager);

            PlotterPolicyData policy;
            if (PolicyManager.TryGetPolicy(out policy, ContentName))
            {
                tsbEditSeriesProperties.Visible = !policy.HideEditSeriesProperties;
                tsbProperties.Visible = !policy.HideEditProperties;
                tsbSummary.Visible = !policy.HideShowSummaryTableButton;
                tsbRemoveAllSeries.Visible = !policy.HideRemoveAllSeriesButton;
                tsbDeleteSeries.Visible = !policy.HideRemoveSelectedSeriesButton;
                tsbLegend.Visible = !policy.HideLengendButton;
                tsmLimitSummaryToCursors.Visible = !policy.HideLimitSummaryToCursorsOption;
                ccCursors.ShowEditControls = !policy.HideCursorEditControls;
                tsbSelect.Visible = !policy.HideSelectionTool;
                tsbZoomMenu.Visible = !policy.HideZoomTool;
                tsbPanMenu.Visible = !policy.HidePanTool;
                tsbMoveCursors.Visible = !policy.HideMoveCursorTool;
                // Default means the policy does not pick a tool, so the current tool, Select after
                // construction, stays active.
                if (policy.DefaultTool != Visualizers.Tool.Default)
                    SelectTool(policy.DefaultTool);
                tsbZoomAll.Visible = !policy.HideZoomAllButton;
                tsbZoomBack.Visible = !policy.HideZoomBackButton;
                tsbSaveChartData.Visible = !policy.HideSaveChartDataButton;
                tsbCopyChart.Visible = !policy.HideCopyChartDataButton;
                tsbImportGraph.Visible = !policy.HideImportChartDataButton;

                // Ignore leaves the current visibility alone; Show or Hide goes through the
                // setter, which also updates the shared store and marks the plotter dirty.
                if (policy.ShowSummaryTable != VisibilityPolicy.Ignore)
                    ShowSummaryTable = (policy.ShowSummaryTable == VisibilityPolicy.Show) ? true : false;

                if (policy.ShowPlotLegend != VisibilityPolicy.Ignore)
                    ShowLegend = (policy.ShowPlotLegend == VisibilityPolicy.Show) ? true : false;

                if(policy.ShowCursorsPanel != VisibilityPolicy.Ignore)
                    ShowCursorPanel = (policy.ShowCursorsPanel == VisibilityPolicy.Show) ? true : false;

                // A Hide flag equal to the matching Show flag means the column disagrees with the
                // policy, so it is set only then. For example Hide true with Show true sets Show
                // to false, while Hide false with Show true changes nothing.
                if(policy.HidePointsSummaryColumn == ccSummaryTable1.ShowPointsSummaryColumn)
                    ccSummaryTable1.ShowPointsSummaryColumn = !policy.HidePointsSummaryColumn;

                if (policy.HideMaxPointsSummaryColumn == ccSummaryTable1.ShowMaxPointsSummaryColumn)
                    ccSummaryTable1.ShowMaxPointsSummaryColumn = !policy.HideMaxPointsSummaryColumn;

                if (policy.HidePointsInRangeSummaryColumn == ccSummaryTable1.ShowPointsInRangeSummaryColumn)
                    ccSummaryTable1.ShowPointsInRangeSummaryColumn = !policy.HidePointsInRangeSummaryColumn;

                if (policy.HideMinimumSummaryColumn == ccSummaryTable1.ShowMinimumSummaryColumn)
                    ccSummaryTable1.ShowMinimumSummaryColumn = !policy.HideMinimumSummaryColumn;

                if (policy.HideMaximumSummaryColumn == ccSummaryTable1.ShowMaximumSummaryColumn)
                    ccSummaryTable1.ShowMaximumSummaryColumn = !policy.HideMaximumSummaryColumn;

                if (policy.HideAverageSummaryColumn == ccSummaryTable1.ShowAverageSummaryColumn)
                    ccSummaryTable1.ShowAverageSummaryColumn = !policy.HideAverageSummaryColumn;

                if (policy.HideStdSummaryColumn == ccSummaryTable1.ShowStdSummaryColumn)
                    ccSummaryTable1.ShowStdSummaryColumn = !policy.HideStdSummaryColumn;

                if (policy.HideRMSSummaryColumn == ccSummaryTable1.ShowRMSSummaryColumn)
                    ccSummaryTable1.ShowRMSSummaryColumn = !policy.HideRMSSummaryColumn;

                if (policy.HideLastSummaryColumn == ccSummaryTable1.ShowLastSummaryColumn)
                    ccSummaryTable1.ShowLastSummaryColumn = !policy.HideLastSummaryColumn;
            }

            // Runs whether or not a plotter policy was found, so the source selector, channel
            // selector and their separator always follow the serial visualizer policy.
            ApplySerialVisualizerPolicy(PolicyManager, ccSourceSelector, ccChannelSelector, tssSourceSeparator);
        }

        /// <summary>
        /// Stores the new capacity for future series, then rebuilds each curve whose points are a
        /// RollingPointPairList of another capacity by copying the old points into a new list.
        /// Curves holding any other point list are left as they are. Shrinking keeps the newest
        /// points, since a rolling list overwrites its oldest entry when full: 30000 points copied
        /// into a 10000 list leave the last 10000.
        /// </summary>
        private void ResizeSeriesLength( int nMaximumGraphPoints)
        {
            //Resize existing series
            m_nMaximumNumberOfGraphPoints = nMaximumGraphPoints;
            foreach (CurveItem ci in Graph.CurveList)
            {
                RollingPointPairList rppl = ci.Points as RollingPointPairList;
                if (rppl != null && rppl.Capacity != nMaximumGraphPoints)
                {
                    RollingPointPairList replacementPoints = new RollingPointPairList(nMaximumGraphPoints);
                    replacementPoints.Add(rppl);
                    ci.Points = replacementPoints;
                }
            }
        }

        /// <summary>
        /// The setter rebuilds existing rolling series at once; series created later take the
        /// stored value through CreateSeries.
        /// </summary>
        [Category("Plot")]
        [Description("Set/get the maximum number of points in a series")]
        [DefaultValue(DefaultMaximumNumberOfGraphPoints)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaximumGraphPoints
        {
            get { return m_nMaximumNumberOfGraphPoints; }
            set
            {
                ResizeSeriesLength(value);
            }
        }


        /// <summary>
        /// Read-only view of the channel selector's current selection.
        /// </summary>
        [Category("Visualizer")]
        [Description("Selects channels that will be shown on the plot")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChannelSelection SelectedChannels
        {
            get { return ccChannelSelector.SelectedChannels; }
        }

        /// <summary>
        /// Read afresh from the control on each access rather than cached, so it follows any pane
        /// the control swaps in.
        /// </summary>
        protected GraphPane Graph
        {
            get { return zgcPlot.GraphPane; }
        }

        internal ZedGraphControl GraphControl
        {
            get { return zgcPlot; }
        }

        protected ToolStripButton RunButton
        {
            get { return tsbRun; }
        }

        /// <summary>
        /// Setting the legend also syncs the toolbar check, marks the plotter dirty and writes the
        /// value into the shared store, which is where AttachSharedDataManager reads it the next
        /// time a plotter attaches.
        /// </summary>
        [Category("Plot")]
        [Description("Controls whether the series legend is visible")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowLegend
        {
            get { return zgcPlot.GraphPane.Legend.IsVisible; }
            set 
            { 
                zgcPlot.GraphPane.Legend.IsVisible = value;
                tsbLegend.Checked = value;
                Dirty = true;

                //Apply to shared data
                DefaultPlotConfigurationData data = GetSharedData();
                if (data != null)
                    data.ShowLegend = value;
            }
        }

        /// <summary>
        /// Visibility is stored only as the collapse state of the lower split panel, so there is no
        /// separate field to keep in sync.
        /// </summary>
        [Category("Plot")]
        [Description("Controls whether the summary table, shown below the graph, is visible.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSummaryTable
        {
            get { return !insideSplitContainer.Panel2Collapsed; }
            set 
            {
                insideSplitContainer.Panel2Collapsed = !value;
                Dirty = true;

                //Apply to shared data
                DefaultPlotConfigurationData data = GetSharedData();
                if(data != null)
                    data.ShowSummaryTable = value;
            }
        }

        /// <summary>
        /// Unlike the legend and summary table setters, this one neither marks the plotter dirty
        /// nor writes to the shared store; SaveState keeps the value through the "show-cursors"
        /// element.
        /// </summary>
        [Category("Plot")]
        [Description("Controls whether the cursor panel is visible.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCursorPanel
        {
            get { return ccCursors.Visible; }
            set 
            {
                tsbCursors.Checked = value;
                ccCursors.Visible = value;
            }
        }

        /// <summary>
        /// Title and the axis properties return the live ZedGraph objects, so edits made through
        /// the property editor change the graph directly.
        /// </summary>
        [Category("Plot")]
        [Description("Edit the plot title")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(PlotPropertiesEditor), typeof(UITypeEditor))]
        public ZedGraph.Label Title
        {
            get { return Graph.Title; }
        }

        [Category("Plot")]
        [Description("Edit the x-axis")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(PlotPropertiesEditor), typeof(UITypeEditor))]
        public ZedGraph.XAxis XAxis
        {
            get { return Graph.XAxis; }
        }

        [Category("Plot")]
        [Description("Edit the y-axis")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(PlotPropertiesEditor), typeof(UITypeEditor))]
        public ZedGraph.YAxis YAxis
        {
            get { return Graph.YAxis; }
        }

        [Category("Plot")]
        [Description("Edit the chart background fill")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public EditableFill ChartBackground
        {
            get { return m_efChartBackground; }
        }

        [Category("Plot")]
        [Description("Edit the chart foreground fill")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public EditableFill ChartForeground
        {
            get { return m_efChartForeground; }
        }

        /// <summary>
        /// Returns the pane's cursor list, the same list FindCursor and BuildCursorMenu search.
        /// </summary>
        [Category("Plot")]
        [Description("Edit cursors")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor(typeof(Designer.CursorEditor), typeof(UITypeEditor))]
        public CursorObjList Cursors
        {
            get { return zgcPlot.GraphPane.Cursors(); }
        }

        /// <summary>
        /// Returns null while no shared data manager is attached; callers must check.
        /// </summary>
        internal DefaultPlotConfigurationData GetSharedData()
        {
            return m_SharedData;
        }

        /// <summary>
        /// A null source only refreshes the toolbar; a real one gets the data receiver registered
        /// and its IChannelTracker service handed to the channel selector.
        /// </summary>
        protected override void AttachToSource(SerialSource NewSource)
        {
            if (NewSource != null)
            {
                RegisterDataHandlerInterfaces(NewSource);
                ccChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<IChannelTracker>();
            }
            UpdateControls();
        }

        /// <summary>
        /// Undoes AttachToSource for a non-null source: removes the receiver's registrations and
        /// clears the channel tracker, then refreshes the toolbar either way.
        /// </summary>
        protected override void ReleaseSource(SerialSource Source)
        {
            if (Source != null)
            {
                Source.DataDestinations.RemoveAllInterfaces(m_DataReceiver);
                ccChannelSelector.ActiveChannelTracker = null;
            }
            UpdateControls();
        }

        /// <summary>
        /// Virtual so derived plotters can register the receiver under other interfaces as well as
        /// IPlot.
        /// </summary>
        protected virtual void RegisterDataHandlerInterfaces(SerialSource Source)
        {
            Source.DataDestinations.Register<IPlot>(m_DataReceiver);
        }

        /// <summary>
        /// Does nothing before the control's handle exists; otherwise recalculates axis scales with
        /// AxisChange and then queues a repaint.
        /// </summary>
        internal void InvalidateChart()
        {
            if (zgcPlot.Created)
            {
                zgcPlot.AxisChange();
                zgcPlot.Invalidate();
            }
        }

        /// <summary>
        /// The cursor is found by name without regard to case; a missing name raises a warning, and
        /// nothing at all happens while the control is not yet created.
        /// </summary>
        public void SetCursorPosition(string strCursorName, double dPosition)
        {
            if (zgcPlot.Created)
            {
                CursorObj cursor = FindCursor(strCursorName);
                if (cursor != null)
                {
                    cursor.Location = dPosition;
                    Dirty = true;
                    zgcPlot.Invalidate();
                }
                else
                    ShowWarning(string.Format("Cursor {0} not found. Can't set position.", strCursorName));
            }
        }

        /// <summary>
        /// Accepts a date only for a vertical cursor placed in data coordinates on a date X axis,
        /// because only there does an XDate value map to a position. The DateTime is turned into
        /// ZedGraph's XDate day number before it is stored as the location.
        /// </summary>
        public void SetCursorPosition(string strCursorName, DateTime dtPosition)
        {
            if (zgcPlot.Created)
            {
                CursorObj cursor = FindCursor(strCursorName);
                if (cursor != null)
                {
                    if (cursor.Orientation == CursorOrientation.Vertical && cursor.CoordinateUnit != CoordType.ChartFraction && Graph.XAxis.Type == AxisType.Date)
                    {
                        cursor.Location = XDate.DateTimeToXLDate(dtPosition);
                        Dirty = true;
                        zgcPlot.Invalidate();
                    }
                    else
                        ShowWarning(string.Format("Cursor {0} is not on a date axis. Can't set position.", strCursorName));
                }
                else
                    ShowWarning(string.Format("Cursor {0} not found. Can't set position.", strCursorName));
            }
        }

        /// <summary>
        /// Hides or shows only the cursor's line; the cursor stays in the list and can still be
        /// found by name.
        /// </summary>
        public void SetCursorVisibility(string strCursorName, bool bVisible )
        {
            if (zgcPlot.Created)
            {
                CursorObj cursor = FindCursor(strCursorName);
                if (cursor != null)
                {
                    cursor.Line.IsVisible = bVisible;
                    Dirty = true;
                    zgcPlot.Invalidate();
                }
                else
                    ShowWarning(string.Format("Cursor {0} not found. Can't set visibility.", strCursorName));
            }
        }

        //Finds a cursor by name - case insensitive for convenience.
        private CursorObj FindCursor(string strCursorName)
        {
            // With duplicate names the first match in list order wins; a null name matches only a
            // cursor whose Name is null.
            return zgcPlot.GraphPane.Cursors().FirstOrDefault(x => string.Equals(strCursorName, x.Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Each pair goes through SetGraphProperty, so each one marks the plotter dirty and queues
        /// its own repaint.
        /// </summary>
        public void SetGraphProperties( IEnumerable<Tuple<string,string>> PropertyPairs)
        {
            if (zgcPlot.Created)
                foreach (Tuple<string, string> prop in PropertyPairs)
                    SetGraphProperty(prop.Item1, prop.Item2);
        }

        public void SetGraphProperty( string strProperty, string strValue )
        {
            if (zgcPlot.Created && Graph != null)
            {
                // Keys are lower-cased first, so "Title" and "TITLE" both set the title; a key
                // that matches no case changes nothing but still marks the plotter dirty and
                // repaints.
                switch (strProperty.ToLower())
                {
                    case "title":
                        Graph.Title.Text = strValue;
                        break;
                    case "x-label":
                        Graph.XAxis.Title.Text = strValue;
                        break;
                    case "y-label":
                        Graph.YAxis.Title.Text = strValue;
                        break;
                    case "y-visible": //0 == false for any length string. 1 == true for any length string.
                        // For example "" and "1" show the axis, "0" and "0.5" hide it, and "false"
                        // shows it because only the first character is tested.
                        Graph.YAxis.IsVisible = (string.IsNullOrEmpty(strValue) || strValue[0] != '0');
                        break;
                    case "y2-visible":
                        Graph.Y2Axis.IsVisible = (string.IsNullOrEmpty(strValue) || strValue[0] != '0');
                        break;
                    case "y2-label":
                        Graph.Y2Axis.Title.Text = strValue;
                        break;
                }
                Dirty = true;
                zgcPlot.Invalidate();                
            }
        }

        /// <summary>
        /// Removes series with the provided IDs from the graph.
        /// </summary>
        public void RemoveSeries(IEnumerable<string> SeriesToRemove)
        {
            // A null collection throws, while null or empty ids and ids with no matching curve are
            // skipped without error.
            if (SeriesToRemove == null) throw new ArgumentNullException("SeriesToRemove");

            foreach (string id in SeriesToRemove)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    // Looks the curve up by its label through the CurveList string indexer.
                    CurveItem ci = zgcPlot?.GraphPane?.CurveList[id];
                    if (ci != null)
                        m_SeriesManager.Remove(ci);
                }
            }

            // One redraw after the whole batch rather than one per removed series.
            m_SeriesManager.Redraw();
        }

        /// <summary>
        /// Ignored until the control's handle exists.
        /// </summary>
        public void RemoveAllSeries()
        {
            if (zgcPlot.Created)
            {
                m_SeriesManager.RemoveAll();
                m_SeriesManager.Redraw();
            }
        }

        /// <summary>
        /// The base plotter returns null; a derived plotter returns a wrapper for the curve at the
        /// given CurveList index.
        /// </summary>
        internal virtual ISeries CreateSeriesWrapper(int Id)
        {
            return null;
        }

        /// <summary>
        /// Finds the curve by label, creates it when missing, then wraps it by index; returns null
        /// while the control is not created.
        /// </summary>
        internal ISeries CreateSeriesWrapper(string strName)
        {
            if (zgcPlot.Created)
            {
                int iSeries = zgcPlot.GraphPane.CurveList.IndexOf(strName);

                // if the curve doesn't exist, create a new one
                if (iSeries < 0)
                    iSeries = CreateSeries(strName);

                return CreateSeriesWrapper(iSeries);
            }
            else
                return null;
        }

        /// <summary>
        /// The style comes from the shared store keyed by series name, or from a fresh SeriesStyle
        /// when no store is attached. The returned index is the last position in CurveList, which
        /// is where the new curve sits when the manager appends it.
        /// </summary>
        protected int CreateSeries(string strName)
        {
            DefaultPlotConfigurationData share = GetSharedData();
            SeriesStyle defaultStyle = (share != null) ? share.GetDefaultStyleFor(strName) : new SeriesStyle();

            // Each new curve gets a rolling list sized by MaximumGraphPoints, so
            // ResizeSeriesLength can later resize it.
            LineItem Curve = new LineItem(strName, new RollingPointPairList(MaximumGraphPoints), defaultStyle.LineColor, defaultStyle.SymbolType);
            defaultStyle.Apply(Curve);
            m_SeriesManager.Add(Curve);

            return Graph.CurveList.Count - 1;
        }

        /// <summary>
        /// Sets both ends of the Y scale and refreshes through InvalidateChart; ignored until the
        /// control is created.
        /// </summary>
        internal void SetYRange(double dMin, double dMax)
        {
            if (zgcPlot.Created)
            {
                zgcPlot.GraphPane.YAxis.Scale.Min = dMin;
                zgcPlot.GraphPane.YAxis.Scale.Max = dMax;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Same as SetYRange but for the secondary Y axis.
        /// </summary>
        internal void SetY2Range( double dMin, double dMax)
        {
            if (zgcPlot.Created)
            {
                zgcPlot.GraphPane.Y2Axis.Scale.Min = dMin;
                zgcPlot.GraphPane.Y2Axis.Scale.Max = dMax;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Each requested axis gets its scale state cached, is switched to automatic ranging, the
        /// pane recomputes all ranges once with AxisChange, and the cache then restores the axis.
        /// For example FitScaleToData(true, false, false) refits only the X axis and leaves both Y
        /// ranges where they were.
        /// </summary>
        internal void FitScaleToData(bool bAutoRangeX, bool bAutoRangeY, bool bAutoRangeY2)
        {
            AutoScaleCache xCache = bAutoRangeX ? new AutoScaleCache(zgcPlot.GraphPane.XAxis) : null;
            AutoScaleCache yCache = bAutoRangeY ? new AutoScaleCache(zgcPlot.GraphPane.YAxis) : null;
            AutoScaleCache y2Cache = bAutoRangeY2 ? new AutoScaleCache(zgcPlot.GraphPane.Y2Axis) : null;

            xCache?.AutoAll();
            yCache?.AutoAll();
            y2Cache?.AutoAll();

            //Update the axes
            zgcPlot.GraphPane.AxisChange();

            xCache?.Restore();
            yCache?.Restore();
            y2Cache?.Restore();

            //Make it look new
            InvalidateChart();
        }
#region GUI Actions

        /// <summary>
        /// Derives every tool check from m_CurrentTool, except Select, which is read back from the
        /// control's selection flag that SelectTool sets, and then refreshes both split-button
        /// faces.
        /// </summary>
        private void UpdateControls()
        {
            tsbZoom.Checked = m_CurrentTool == Tool.Zoom;
            tsbZoomHorizontal.Checked = m_CurrentTool == Tool.ZoomHorizontal;
            tsbZoomVertical.Checked = m_CurrentTool == Tool.ZoomVertical;
            tsbSelect.Checked = zgcPlot.IsEnableSelection;
            tsbPan.Checked = m_CurrentTool == Tool.Pan;
            tsbPanHorizontal.Checked = m_CurrentTool == Tool.PanHorizontal;
            tsbPanVertical.Checked = m_CurrentTool == Tool.PanVertical;
            tsbMoveCursors.Checked = m_CurrentTool == Tool.MoveCursors;
            
            UpdateZoomMenu();
            UpdatePanMenu();
        }

        /// <summary>
        /// The face always shows the remembered zoom direction but is checked only when that very
        /// variant is the current tool; for example with last zoom Horizontal and the Pan tool
        /// active, the face shows the horizontal icon unchecked.
        /// </summary>
        private void UpdateZoomMenu()
        {
            switch (m_LastZoomDirection)
            {
                case EDirection.Both:
                    tsbZoomMenu.Image = Properties.Resources.ZoomHS;
                    tsbZoomMenu.Text = Properties.Resources.ZoomBoth;
                    tsbZoomMenu.ToolTipText = Properties.Resources.ZoomBoth;
                    tsbZoomMenu.Checked = tsbZoom.Checked;
                    break;
                case EDirection.Horizontal:
                    tsbZoomMenu.Image = Properties.Resources.ZoomH;
                    tsbZoomMenu.Text = Properties.Resources.ZoomHorizontal;
                    tsbZoomMenu.ToolTipText = Properties.Resources.ZoomHorizontal;
                    tsbZoomMenu.Checked = tsbZoomHorizontal.Checked;
                    break;
                case EDirection.Vertical:
                    tsbZoomMenu.Image = Properties.Resources.ZoomV;
                    tsbZoomMenu.Text = Properties.Resources.ZoomVertical;
                    tsbZoomMenu.ToolTipText = Properties.Resources.ZoomVertical;
                    tsbZoomMenu.Checked = tsbZoomVertical.Checked;
                    break;
            }
        }

        /// <summary>
        /// Mirrors UpdateZoomMenu for the pan split button, using the remembered pan direction.
        /// </summary>
        private void UpdatePanMenu()
        {
            switch (m_LastPanDirection)
            {
                case EDirection.Both:
                    tsbPanMenu.Image = Properties.Resources.Pan;
                    tsbPanMenu.Text = Properties.Resources.PanBoth;
                    tsbPanMenu.ToolTipText = Properties.Resources.PanBoth;
                    tsbPanMenu.Checked = tsbPan.Checked;
                    break;
                case EDirection.Horizontal:
                    tsbPanMenu.Image = Properties.Resources.PanHorizontal1;
                    tsbPanMenu.Text = Properties.Resources.PanHorizontal;
                    tsbPanMenu.ToolTipText = Properties.Resources.PanHorizontal;
                    tsbPanMenu.Checked = tsbPanHorizontal.Checked;
                    break;
                case EDirection.Vertical:
                    tsbPanMenu.Image = Properties.Resources.PanVertical1;
                    tsbPanMenu.Text = Properties.Resources.PanVertical;
                    tsbPanMenu.ToolTipText = Properties.Resources.PanVertical;
                    tsbPanMenu.Checked = tsbPanVertical.Checked;
                    break;
            }
        }

        /// <summary>
        /// The left button zooms only under a zoom tool and pans only under a pan tool; the
        /// direction flags just block one axis. For example ZoomVertical turns horizontal zoom off,
        /// gives the left button to zoom and takes it from pan. Middle-button panning set in the
        /// constructor and wheel zoom are untouched, so both work under every tool.
        /// </summary>
        private void SelectTool(Tool Tool)
        {
            m_CurrentTool = Tool;

            bool bZoom = Tool == Tool.Zoom || Tool == Tool.ZoomHorizontal || Tool == Tool.ZoomVertical;

            zgcPlot.IsEnableHZoom = !(Tool == Tool.ZoomVertical);
            zgcPlot.IsEnableVZoom = !(Tool == Tool.ZoomHorizontal);
            zgcPlot.ZoomButtons = bZoom ? MouseButtons.Left : MouseButtons.None;
            bool bPan = Tool == Tool.Pan || Tool == Tool.PanVertical || Tool == Tool.PanHorizontal;
            zgcPlot.IsEnableVPan = !(Tool == Tool.PanHorizontal);
            zgcPlot.IsEnableHPan = !(Tool == Tool.PanVertical);
            zgcPlot.PanButtons = bPan ? MouseButtons.Left : MouseButtons.None;
            zgcPlot.IsEnableSelection = Tool == Tool.Select;
            zgcPlot.IsEnableHCursorMove = Tool == Tool.MoveCursors;
            zgcPlot.IsEnableVCursorMove = Tool == Tool.MoveCursors;

            // Select and MoveCursors match no case, so the remembered zoom and pan directions stay
            // as they were.
            switch (Tool)
            {
                    //Remember the zoom direction
                case Tool.Zoom:
                    m_LastZoomDirection = EDirection.Both;
                    break;
                case Tool.ZoomHorizontal:
                    m_LastZoomDirection = EDirection.Horizontal;
                    break;
                case Tool.ZoomVertical:
                    m_LastZoomDirection = EDirection.Vertical;
                    break;

                //Remember the pan direction
                case Tool.Pan:
                    m_LastPanDirection = EDirection.Both;
                    break;
                case Tool.PanHorizontal:
                    m_LastPanDirection = EDirection.Horizontal;
                    break;
                case Tool.PanVertical:
                    m_LastPanDirection = EDirection.Vertical;
                    break;
            }

            // Refreshes the checks and faces after the flags and remembered directions are in
            // place.
            UpdateControls();
        }

        /// <summary>
        /// Dispatches on the lower-cased extension; an extension not listed, including a path with
        /// none, throws ApplicationException.
        /// </summary>
        private void SaveChart(string strPath)
        {
            string strExtension = Path.GetExtension(strPath).ToLower();
            switch (strExtension)
            {
                case ".bmp":
                    SaveChartImage(ImageFormat.Bmp, strPath);
                    break;
                case ".gif":
                    SaveChartImage(ImageFormat.Gif, strPath);
                    break;
                case ".jpg":
                case ".jpeg":
                    SaveChartImage(ImageFormat.Jpeg, strPath);
                    break;
                case ".png":
                    SaveChartImage(ImageFormat.Png, strPath);
                    break;
                case ".tif":
                case ".tiff":
                    SaveChartImage(ImageFormat.Tiff, strPath);
                    break;
                case ".wmf":
                    SaveChartImage(ImageFormat.Wmf, strPath);
                    break;
                case ".emf":
                    SaveChartImage(ImageFormat.Emf, strPath);
                    break;
                case ".txt":
                case ".csv":
                    SaveChartData(strPath);
                    break;
                default:
                    throw new ApplicationException(string.Format("File format {0} is not supported", strExtension));
            }
        }

        /// <summary>
        /// Raster formats are rendered as a bitmap of the whole master pane, encoded into memory
        /// and copied into the new file; WMF and EMF are rendered as a metafile. A format in
        /// neither group writes nothing.
        /// </summary>
        private void SaveChartImage(ImageFormat Format, string strFilePath)
        {
            if (Format.Equals(ImageFormat.Bmp) || 
                Format.Equals(ImageFormat.Gif) || 
                Format.Equals(ImageFormat.Jpeg) || 
                Format.Equals(ImageFormat.Png) || 
                Format.Equals(ImageFormat.Tiff))
            {
                using (Bitmap bmp = zgcPlot.MasterPane.GetImage())
                {
                    using (MemoryStream stream = new MemoryStream())
                    using (Stream fs = new FileStream(strFilePath, System.IO.FileMode.Create))
                    {
                        bmp.Save(stream, Format);
                        stream.Position = 0;
                        stream.CopyTo(fs);
                    }
                }
            }
            else if (Format.Equals(ImageFormat.Wmf) || Format.Equals(ImageFormat.Emf))
            {
                using (System.Drawing.Imaging.Metafile metaFile = zgcPlot.MasterPane.GetMetafile())
                {
                    metaFile.Save(strFilePath, Format);
                }
            }
        }

        /// <summary>
        /// A .txt path, in any case, gets tab separators and every other path gets commas, matching
        /// the rule the import button uses to read files back.
        /// </summary>
        private void SaveChartData(string strPath)
        {
            string strExtension = Path.GetExtension(strPath);
            string strSeparator = ",";
            if (string.Equals(strExtension, ".txt", StringComparison.OrdinalIgnoreCase))
                strSeparator = "\t";

            // Each time a point (x, y) is plotted, save it to the StreamWriter
            using (FileStream fs = new FileStream(strPath, System.IO.FileMode.Create, FileAccess.Write))
            using (StreamWriter sw = new StreamWriter(fs))
                GetSerializer(strSeparator).Write(sw);
        }

        /// <summary>
        /// Builds a serializer over the series manager, value serializer, shared store and point
        /// limit; the clipboard copy passes no separator.
        /// </summary>
        private PlotDataSerializer GetSerializer(string strSeparator = null)
        {
            return new PlotDataSerializer(m_SeriesManager, GetDataSerializer(), GetSharedData(), MaximumGraphPoints, strSeparator);
        }

        /// <summary>
        /// Virtual so a derived plotter can supply a serializer for its own value type; the base
        /// writes numbers.
        /// </summary>
        internal virtual IDataSerializer GetDataSerializer()
        {
            return new NumericDataSerializer();
        }

        #endregion

        /// <summary>
        /// The save dialog's filter comes from resources, and the chosen extension decides image or
        /// data output in SaveChart.
        /// </summary>
        private void tsbSaveChartData_Click(object sender, EventArgs e)
        {
            if (sfnExportData.ShowDialog(this) == DialogResult.OK)
            {
                SaveChart(sfnExportData.FileName);
            }
        }

        /// <summary>
        /// Serializes all series into memory and then places the text on the clipboard in one call.
        /// </summary>
        private void tsbCopyData_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            using (TextWriter tw = new StringWriter(sb))
                GetSerializer().Write(tw);

            ClipboardExtensions.SafelySetText(sb.ToString());
        }

        /// <summary>
        /// Clipboard failures surface as ExternalException and are sent to the error reporting
        /// service instead of escaping the handler.
        /// </summary>
        private void tsmCopyChartImage_Click(object sender, EventArgs e)
        {
            try
            {
                GraphControl.Copy(false);
            }
            catch (ExternalException ex)
            {
                AppServices.Expect<IErrorReportingEngine>(re => re.Report(ex, true));
            }
        }

        /// <summary>
        /// The separator is picked from the file extension the same way SaveChartData picks it;
        /// after reading, ZoomAll resets the axes to the new data and the serializer's result is
        /// shown to the user.
        /// </summary>
        private void tsbImportGraph_Click(object sender, EventArgs e)
        {
            if (ofnImportData.ShowDialog(this) == DialogResult.OK)
            {
                string strExtension = Path.GetExtension(ofnImportData.FileName);
                string strSeparator = ",";
                if (string.Equals(strExtension, ".txt", StringComparison.OrdinalIgnoreCase))
                    strSeparator = "\t";

                using (Stream file = ofnImportData.OpenFile())
                using (StreamReader reader = new StreamReader(file))
                {
                    ImportResult result = GetSerializer(strSeparator).Read(reader);
                    ZoomAll(); //Update axes, otherwise you'll see some funky scaling.
                    MessageBox.Show(this, result.ToString(), "Imported Data", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// The button does not toggle its own check, so the handler flips the panel from the
        /// current check state and the ShowCursorPanel setter updates the check.
        /// </summary>
        private void tsbCursors_Click(object sender, EventArgs e)
        {
            ShowCursorPanel = !tsbCursors.Checked;
        }

        /// <summary>
        /// Rebuilt on each opening so the cursor submenus list the vertical cursors that exist
        /// right now. Limiting is enabled only when there is at least one vertical cursor; the
        /// first submenu's result is enough because both scan the same cursors.
        /// </summary>
        private void tsbSummary_DropDownOpening(object sender, EventArgs e)
        {
            tsmShowSummaryTable.Checked = ShowSummaryTable;
            bool bHaveCursors = BuildCursorMenu(tsmSummaryLimitCursor1, ccSummaryTable1.Cursor1, strCursorName => ccSummaryTable1.Cursor1 = strCursorName);
            BuildCursorMenu(tsmSummaryLimitCursor2, ccSummaryTable1.Cursor2, strCursorName => ccSummaryTable1.Cursor2 = strCursorName);
            tsmLimitSummaryToCursors.Checked = ccSummaryTable1.LimitToCursors;
            tsmLimitSummaryToCursors.Enabled = bHaveCursors;
        }

        /// <summary>
        /// Clears the submenu, adds one item per vertical cursor with the current one checked by a
        /// case-insensitive name match, and stores the setter in each item's Tag. Disables the
        /// parent item and returns false when no vertical cursor exists.
        /// </summary>
        private bool BuildCursorMenu(ToolStripMenuItem tsm, string strCurrentCursor, Action<string> fnSetCursor)
        {
            if (tsm.DropDown == null)
                tsm.DropDown = new ToolStripDropDown();
            else
                tsm.DropDown.Items.Clear();

            bool bHasCursors = false;

            foreach (CursorObj cursor in Graph.Cursors())
                if (cursor.Orientation == CursorOrientation.Vertical)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(cursor.Name)
                    {
                        Checked = string.Equals(cursor.Name, strCurrentCursor, StringComparison.OrdinalIgnoreCase),
                        Tag = fnSetCursor
                    };
                    item.Click += tsmCursor_Click;
                    tsm.DropDownItems.Add(item);
                    bHasCursors = true;
                }

            tsm.Enabled = bHasCursors;
            return bHasCursors;
        }

        /// <summary>
        /// Calls the setter stored in the Tag with the item's text, which is the cursor name;
        /// clicking the cursor already chosen just sets it again.
        /// </summary>
        private void tsmCursor_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ((Action<string>)item.Tag).Invoke(item.Text);
        }

        private void tsmShowSummaryTable_Click(object sender, EventArgs e)
        {
            ShowSummaryTable = !ShowSummaryTable;
        }

        private void tsmCopySummaryData_Click(object sender, EventArgs e)
        {
            ccSummaryTable1.CopyToClipboard();
        }

        private void tsmLimitSummaryToCursors_Click(object sender, EventArgs e)
        {
            ccSummaryTable1.LimitToCursors = !ccSummaryTable1.LimitToCursors;
        }

        /// <summary>
        /// The plotter is marked dirty after the dialog closes, whatever way it was closed.
        /// </summary>
        private void tsbProperties_Click(object sender, EventArgs e)
        {
            using (frmEditPlotProperties dlg = new frmEditPlotProperties(this))
            {
                dlg.ShowDialog(this);
                Dirty = true;
            }
        }

        /// <summary>
        /// The check is flipped here and ShowLegend sets it again to the same value, so the legend,
        /// the button and the shared store end up agreeing.
        /// </summary>
        private void tsbLegend_Click(object sender, EventArgs e)
        {
            tsbLegend.Checked = !tsbLegend.Checked;
            ShowLegend = tsbLegend.Checked;
            zgcPlot.Invalidate();
        }

        /// <summary>
        /// Returns the pane to its full, unzoomed scale and repaints.
        /// </summary>
        private void ZoomAll()
        {
            zgcPlot.RestoreScale(zgcPlot.GraphPane);
            zgcPlot.Invalidate();
        }

        private void tsbZoomAll_Click(object sender, EventArgs e)
        {
            ZoomAll();
        }

        /// <summary>
        /// Steps back one saved zoom state of the pane and repaints.
        /// </summary>
        private void tsbZoomBack_Click(object sender, EventArgs e)
        {
            zgcPlot.ZoomOut(zgcPlot.GraphPane);
            zgcPlot.Invalidate();
        }

        private void tsbSelect_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.Select);
        }

        private void tsbZoom_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.Zoom);
        }

        private void tsbZoomHorizontal_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.ZoomHorizontal);
        }

        private void tsbZoomVertical_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.ZoomVertical);
        }

        /// <summary>
        /// A click on the button face repeats the last chosen zoom variant by routing to that
        /// variant's handler.
        /// </summary>
        private void tsbZoomMenu_ButtonClick(object sender, EventArgs e)
        {
            switch (m_LastZoomDirection)
            {
                case EDirection.Both:
                    tsbZoom_Click(sender, e);
                    break;
                case EDirection.Horizontal:
                    tsbZoomHorizontal_Click(sender, e);
                    break;
                case EDirection.Vertical:
                    tsbZoomVertical_Click(sender, e);
                    break;
            }
        }

        private void tsbPan_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.Pan);
        }

        private void tsbPanHorizontal_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.PanHorizontal);
        }

        private void tsbPanVertical_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.PanVertical);
        }

        private void tsbMoveCursors_Click(object sender, EventArgs e)
        {
            SelectTool(Tool.MoveCursors);
        }

        /// <summary>
        /// A click on the button face repeats the last chosen pan variant by routing to that
        /// variant's handler.
        /// </summary>
        private void tsbPanMenu_ButtonClick(object sender, EventArgs e)
        {
            switch (m_LastPanDirection)
            {
                case EDirection.Both:
                    tsbPan_Click(sender, e);
                    break;
                case EDirection.Horizontal:
                    tsbPanHorizontal_Click(sender, e);
                    break;
                case EDirection.Vertical:
                    tsbPanVertical_Click(sender, e);
                    break;
            }
        }

        private void tsbRemoveSeries_Click(object sender, EventArgs e)
        {
            DeleteSelectedSeries();
        }

        /// <summary>
        /// No selection shows a hint and stops; one selected series is named in the confirmation
        /// and several are counted. Removal happens only on Yes, followed by a single redraw.
        /// </summary>
        private void DeleteSelectedSeries()
        {
            string strConfirm;
            int nSelectedCount = zgcPlot.Selection.Count;
            if (nSelectedCount == 0)
            {
                MessageBox.Show(this, Properties.Resources.msgSelectASeries, Properties.Resources.ttlRemoveSeries, MessageBoxButtons.OK);
                return;
            }
            else if(nSelectedCount == 1)
                strConfirm = string.Format(Properties.Resources.msgConfirmRemoveSeries, zgcPlot.Selection[0].Label.Text);
            else
                strConfirm = string.Format(Properties.Resources.msgConfirmRemoveMultipleSeries, nSelectedCount);

            if (MessageBox.Show(this, strConfirm, Properties.Resources.ttlRemoveSeries, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Need to make a copy of the list of curves, because we modify the underlying collection in the next step.
                foreach (CurveItem ci in new List<CurveItem>(zgcPlot.Selection))
                    m_SeriesManager.Remove(ci);

                m_SeriesManager.Redraw();
            }
        }

        private void tsbRemoveAllSeries_Click(object sender, EventArgs e)
        {
            // Holding Shift skips the confirmation, because the short-circuit OR never shows the
            // message box once the Shift test is true.
            if ((ModifierKeys.HasFlag(Keys.Shift) ||
               MessageBox.Show(this, Properties.Resources.msgConfirmRemoveAllSeries, Properties.Resources.ttlRemoveSeries, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
               == DialogResult.Yes))
            {
                RemoveAllSeries();
            }
        }

        /// <summary>
        /// Editing works on exactly one selected series; zero or several show a message instead.
        /// </summary>
        private void tsbSeriesProperties_Click(object sender, EventArgs e)
        {
            int nSelectedCount = zgcPlot.Selection.Count;
            if (nSelectedCount == 1)
                EditSeriesProperties(zgcPlot.Selection[0]);
            else if (nSelectedCount == 0)
                MessageBox.Show(this, Properties.Resources.msgSelectASeries, Properties.Resources.ttlEditSeries, MessageBoxButtons.OK);
            else if (nSelectedCount > 1)
                MessageBox.Show(this, Properties.Resources.msgSelectASingleSeries, Properties.Resources.ttlEditSeries, MessageBoxButtons.OK);
        }

        /// <summary>
        /// The default-styles item and its separator are shown only when the feature manager from
        /// the Site reports the feature available. The menu is rebuilt on each opening with one
        /// item per curve placed above the separator; for example three curves give items 0 to 2,
        /// then the separator, then the default-styles item. With no curves a disabled "No series"
        /// item takes their place.
        /// </summary>
        private void tsbEditSeriesProperties_DropDownOpening(object sender, System.EventArgs e)
        {
            bool bAllowEditingDefaultPlotStyles = false;
            Site.Optionally<IFeatureManager>(fm =>
            {
                bAllowEditingDefaultPlotStyles = fm.Available("MLP");
            });

            tsmEditDefaultSeriesStyles.Visible = bAllowEditingDefaultPlotStyles;
            tsmSeriesSeparator.Visible = bAllowEditingDefaultPlotStyles;

            while (!ReferenceEquals(tsbEditSeriesProperties.DropDownItems[0], tsmSeriesSeparator) && tsbEditSeriesProperties.DropDownItems.Count > 0)
                tsbEditSeriesProperties.DropDownItems.RemoveAt(0); //Remove all items but the last separator and menu.
            int iInsert = 0;
            foreach (CurveItem ci in zgcPlot.GraphPane.CurveList)
            {
                //Create a new menu item.
                ToolStripMenuItem tsmSeries = new ToolStripMenuItem(ci.Label.Text)
                {
                    Tag = ci,
                    ToolTipText = "Edit " + ci.Label.Text + " series properties"
                };
                tsmSeries.Click += tsmSeries_Click;
                tsbEditSeriesProperties.DropDownItems.Insert(iInsert++, tsmSeries);
            }

            if (iInsert == 0)
            {
                ToolStripMenuItem tsmNoSeries = new ToolStripMenuItem("No series")
                {
                    ToolTipText = "Edit series properties",
                    Enabled = false
                };
                tsbEditSeriesProperties.DropDownItems.Insert(iInsert, tsmNoSeries);
            }
        }
        /// <summary>
        /// The Tag holds the curve the item was built for.
        /// </summary>
        private void tsmSeries_Click(object sender, EventArgs e)
        {
            //Give the users the ability to edit series properties
            //using a dialog.
            CurveItem ci = (CurveItem)((ToolStripMenuItem)sender).Tag;
            EditSeriesProperties(ci);
        }

        /// <summary>
        /// The default-styles dialog receives this control's Site.
        /// </summary>
        private void tsmEditDefaultSeriesStyles_Click(object sender, EventArgs e)
        {
            using (frmEditDefaultSeriesStyles dlgEdit = new frmEditDefaultSeriesStyles(Site))
                dlgEdit.ShowDialog(this);
        }

        /// <summary>
        /// After the dialog closes, the curve's current style is stored in the shared store under
        /// its label, so CreateSeries gives that style to any later series created with the same
        /// name.
        /// </summary>
        private void EditSeriesProperties(CurveItem item)
        {
            using (frmEditSeriesProperties dlgEdit = new frmEditSeriesProperties(item, m_SeriesManager))
            {
                dlgEdit.ShowDialog(this);
                Dirty = true;
                DefaultPlotConfigurationData shared = GetSharedData();
                if (shared != null)
                    shared.SetDefaultStyleFor(item.Label.Text, new SeriesStyle(item));
            }
        }

        #region Reporting
        /// <summary>
        /// Marks the plotter dirty as soon as the settings editor is created, whether or not the
        /// user changes anything.
        /// </summary>
        public Control CreateReportPropertiesUI()
        {
            Dirty = true;
            return new ccReportSettings(m_ReportSettings);
        }

        /// <summary>
        /// Explicit interface members that forward to the base visualizer's ContentName and
        /// ReportEnabled.
        /// </summary>
        string IReportProvider.ContentName
        {
            get { return ContentName; }
            set { ContentName = value; }
        }

        bool IReportProvider.ReportEnabled
        {
            get { return base.ReportEnabled; }
            set { base.ReportEnabled = value; }
        }

        /// <summary>
        /// The output path is the settings' file name pattern plus the extension for the format,
        /// resolved by the template processor. Raster formats use the settings' width, height, DPI
        /// and anti-aliasing; CSV and tab formats go through SaveChartData, which picks its
        /// separator from the resolved extension, so tab output needs a .txt extension.
        /// </summary>
        public void GenerateTo(FileNameTemplateProcessor TemplateProcessor)
        {
            string strPath = TemplateProcessor.ResolvePath(m_ReportSettings.FileNamePattern + TemplateProcessor.ExtensionFor(m_ReportSettings.Format));
            if (m_ReportSettings.Format.Equals(ImageFormat.Bmp) ||
                m_ReportSettings.Format.Equals(ImageFormat.Gif) ||
                m_ReportSettings.Format.Equals(ImageFormat.Jpeg) ||
                m_ReportSettings.Format.Equals(ImageFormat.Png) ||
                m_ReportSettings.Format.Equals(ImageFormat.Tiff))
            {
                using (Bitmap bmp = zgcPlot.MasterPane.GetImage(m_ReportSettings.Width, m_ReportSettings.Height, m_ReportSettings.DPI, m_ReportSettings.AntiAlias))
                {
                    using (MemoryStream stream = new MemoryStream())
                    using (Stream fs = new FileStream(strPath, System.IO.FileMode.Create))
                    {
                        bmp.Save(stream, m_ReportSettings.Format);
                        stream.Position = 0;
                        stream.CopyTo(fs);
                    }
                }
            }
            else if (m_ReportSettings.Format.Equals(ImageFormat.Wmf) || m_ReportSettings.Format.Equals(ImageFormat.Emf))
            {
                using (Metafile metaFile = zgcPlot.MasterPane.GetMetafile(m_ReportSettings.Width, m_ReportSettings.Height, m_ReportSettings.AntiAlias))
                {
                    metaFile.Save(strPath, m_ReportSettings.Format);
                }
            }
            else if (m_ReportSettings.Format.Equals(FileNameTemplateProcessor.Csv) || m_ReportSettings.Format.Equals(FileNameTemplateProcessor.TabSeparated))
                SaveChartData(strPath);
        }
        #endregion

        /// <summary>
        /// Applies a splitter distance loaded from state once it fits. Height is the whole control,
        /// toolbar included; for example a target of 300 with Panel1MinSize 25 and Panel2MinSize 25
        /// needs a Height of at least 325. If the split container does not accept the exact value,
        /// or throws InvalidOperationException, the target is kept and tried again on the next
        /// resize.
        /// </summary>
        private void ccPlotter_Resize(object sender, EventArgs e)
        {
            if (m_nTargetSplitterSize != -1 &&
                m_nTargetSplitterSize != insideSplitContainer.SplitterDistance &&
                insideSplitContainer.Panel1MinSize < m_nTargetSplitterSize &&
                m_nTargetSplitterSize <= (Height - insideSplitContainer.Panel2MinSize))
            {
                try
                {
                    insideSplitContainer.SplitterDistance = m_nTargetSplitterSize;
                    if (m_nTargetSplitterSize == insideSplitContainer.SplitterDistance)
                        m_nTargetSplitterSize = -1;
                }
                catch (InvalidOperationException)
                { }
                
            }
        }

        /// <summary>
        /// Rebuilt on each opening with one item per curve; choosing an item deletes that series at
        /// once with no confirmation. With no curves a disabled "No series" item is shown.
        /// </summary>
        private void tsbDeleteSeries_DropDownOpening(object sender, EventArgs e)
        {
            while (tsbDeleteSeries.DropDownItems.Count > 0)
                tsbDeleteSeries.DropDownItems.RemoveAt(0); //Remove everything
            int iInsert = 0;
            foreach (CurveItem ci in zgcPlot.GraphPane.CurveList)
            {
                //Create a new menu item.
                ToolStripMenuItem tsmSeries = new ToolStripMenuItem(ci.Label.Text)
                {
                    Tag = ci,
                    ToolTipText = "Delete " + ci.Label.Text
                };
                tsmSeries.Click += tsmDeleteSeries_Click;
                tsbDeleteSeries.DropDownItems.Insert(iInsert++, tsmSeries);
            }

            if (iInsert == 0)
            {
                ToolStripMenuItem tsmNoSeries = new ToolStripMenuItem("No series")
                {
                    ToolTipText = "Delete series",
                    Enabled = false
                };
                tsbDeleteSeries.DropDownItems.Insert(iInsert, tsmNoSeries);
            }
        }
        private void tsmDeleteSeries_Click(object sender, EventArgs e)
        {
            CurveItem ci = (CurveItem)((ToolStripMenuItem)sender).Tag;
            DeleteSeries(ci);
        }

        /// <summary>
        /// Removes one curve through the series manager and redraws.
        /// </summary>
        private void DeleteSeries(CurveItem ci)
        {
            m_SeriesManager.Remove(ci);
            m_SeriesManager.Redraw();
        }

        /// <summary>
        /// Records the click position first so a derived plotter has it before the OnClickSend
        /// command goes out.
        /// </summary>
        private void zgcPlot_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateLastClickPosition(e);

            //Send the OnClickCommand?
            SendHelper.Send(OnClickSend, m_CommandManager, Site);
        }

        /// <summary>
        /// Does nothing here; derived plotters override it to keep the last clicked position.
        /// </summary>
        protected virtual void UpdateLastClickPosition(MouseEventArgs e) { }
    }
}
