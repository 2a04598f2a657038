/*
 * A time-plot control built on ccPlotter that draws series of values against a date x-axis. While
 * tracking is on, a 200 ms timer resets the axis to the last m_tsTimeSpan ending now, so the view
 * scrolls with the clock. The run button toggles tracking, while a zoom or pan and SetXRange turn
 * it off and leave the axis where it was put. Incoming batches are added by series name, creating
 * any missing curve. The tracking flag and span are saved to and loaded from XML alongside the
 * base plotter's state.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

using ZENVAREL.Visualizers.Properties;
using ZENVAREL.Visualizers.Interface;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using IPControlLibrary.Controls;
using ZedGraph;

#endregion

namespace ZENVAREL.Visualizers
{
  /// <summary>
  /// Implements a time plot: series of values against the time they were measured. While the
  /// plot runs (tracking time) the x-axis shows the last TimeSpan up to now and scrolls with the
  /// clock; zooming or a fixed x range stops it.
  /// </summary>
  [InterfaceDesigner.InterfaceControlAttribute("VIS_Chart", "Chart", typeof(ZENVAREL.Visualizers.Properties.Resources))]
  [SerialVisualizerAttribute(strName: "VIS_Chart",
                             strIconResource: "Chart",
                             strCreationId: VisualizerId,
                             strResourceBaseName: "ZENVAREL.Visualizers.Properties.Resources",
                             LargeIconResource = "Chart48",
                             Description = "VIS_Chart_Description")]
  [Visualizer(VisualizerId, "Time Plot")]
  [VisualizerResource(typeof(Properties.Resources),
          Name = "VIS_Chart",
                                      Description = "VIS_Chart_Description",
                                      Icon = "TimePlot"
    )]
  [VisualizerDocumentation("https://www.plotting-tool.example/documentation/plotting/time-plot/")]
  public class ccChart : ccPlotter, IComponentWithValue
  {
    public const string VisualizerId = "Chart";

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Replaced on each click by UpdateLastClickPosition, which records the graph, the button and
    /// the location.
    /// </summary>
    private ChartPosition m_LastClickPosition = new ChartPosition();

    /// <summary>
    /// Width of the x-axis while tracking time.
    /// </summary>
    private TimeSpan m_tsTimeSpan = TimeSpan.FromMinutes(1);
    /// <summary>
    /// Starts true, so a new chart scrolls at once; the constructor copies this value to the run
    /// button and the timer.
    /// </summary>
    private bool m_bTrackingTime = true;
    private readonly Timer m_tmrTracking;

    public ccChart()
    {
      InitializeComponent();

      HelpPath = @"plotting/time-plot/";

      // RegisterDataHandlerInterfaces later casts this receiver to ITimePlot when it registers it
      // on a source.
      m_DataReceiver = new TimePlotInterface(this, this.ccChannelSelector.SelectedChannels);

      // Configure the chart
      Graph.XAxis.Type = AxisType.Date;
      Graph.XAxis.Title.Text = Resources.ChartXLabel;
      Graph.YAxis.Title.Text = Resources.ChartYLabel;
      Graph.Title.Text = Resources.ChartTitle;

      // The run button starts and pauses the scrolling of the time axis.
      RunButton.Visible = true;
      RunButton.Checked = m_bTrackingTime;
      RunButton.Click += (s, e) => ChartTracking(!IsTrackingTime);

      // Zooming or panning the time axis pauses tracking, so the view stays where the user put it.
      GraphControl.ZoomEvent += (s, o, n) => ChartTracking(false);

      // The timer belongs to components, so Dispose releases it. Each tick calls UpdateTimeAxis,
      // which does nothing unless tracking is on.
      m_tmrTracking = new Timer(components) { Interval = 200 };
      m_tmrTracking.Tick += (s, e) => UpdateTimeAxis();
      m_tmrTracking.Enabled = m_bTrackingTime;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ChartPosition LastClickPosition => m_LastClickPosition ?? new ChartPosition();

    /// <summary>
    /// True while the x-axis follows the clock.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsTrackingTime
    {
      get { return m_bTrackingTime; }
      set
      {
        // Keeps the flag, the run button's checked state and the timer's enabled state in step.
        // Turning tracking on moves the axis to now at once instead of waiting for the next tick.
        // Dirty is not set here; ChartTracking sets it.
        m_bTrackingTime = value;
        RunButton.Checked = value;
        m_tmrTracking.Enabled = value;
        if (value)
          UpdateTimeAxis();
      }
    }

    /// <summary>
    /// Starts (bEnable) or pauses the scrolling of the time axis.
    /// </summary>
    public void ChartTracking(bool bEnable)
    {
      // Dirty is set only when the state actually changes, so repeated zoom events while paused
      // leave the chart clean.
      if (bEnable != IsTrackingTime)
      {
        IsTrackingTime = bEnable;
        Dirty = true;
      }
    }

    /// <summary>
    /// Shows tsDuration of time on the x-axis: up to now while tracking, else ending at the
    /// current end of the axis.
    /// </summary>
    public void DoTimeZoom(TimeSpan tsDuration)
    {
      m_tsTimeSpan = tsDuration;
      ZedGraph.Scale oScale = Graph.XAxis.Scale;
      // With tracking on and a 30 s span, the axis becomes now-30s to now. With tracking off, a
      // current Max of 12:00:00 and a 10 min span, it becomes 11:50:00 to 12:00:00.
      DateTime dtEnd = IsTrackingTime ? DateTime.Now : XDate.XLDateToDateTime(oScale.Max);
      SetTimeAxis(dtEnd - tsDuration, dtEnd);
      Dirty = true;
    }

    protected override void RegisterDataHandlerInterfaces(SerialSource Source)
    {
      base.RegisterDataHandlerInterfaces(Source);
      Source.DataDestinations.Register<ITimePlot>((ITimePlot)m_DataReceiver);
    }

    internal override ISeries CreateSeriesWrapper(int Id)
    {
      // Returns null before the graph control exists or when Id is past the last curve.
      if (this.GraphControl.Created && Id < Graph.CurveList.Count)
      {
        CurveItem crv = Graph.CurveList[Id];
        return new TimeSeriesInterface(this, Id, crv);
      }

      return null;
    }

    internal override IDataSerializer GetDataSerializer()
    {
      return new DateDataSerializer();
    }

    /// <summary>
    /// Sets a fixed range on the time axis; the plot stops tracking time.
    /// </summary>
    internal void SetXRange(DateTime dtStart, DateTime dtEnd)
    {
      if (this.GraphControl.Created)
      {
        // Tracking is switched off before the range is set; otherwise the next timer tick would
        // replace the range with one ending now.
        IsTrackingTime = false;
        m_tsTimeSpan = dtEnd - dtStart;
        SetTimeAxis(dtStart, dtEnd);
      }
    }

    private void SetTimeAxis(DateTime dtStart, DateTime dtEnd)
    {
      ZedGraph.Scale oScale = Graph.XAxis.Scale;
      // Turning off auto min and max makes ZedGraph keep this range instead of rescaling the axis
      // to fit the data.
      oScale.MinAuto = false;
      oScale.MaxAuto = false;
      oScale.Min = XDate.DateTimeToXLDate(dtStart);
      oScale.Max = XDate.DateTimeToXLDate(dtEnd);
      InvalidateChart();
    }

    private void UpdateTimeAxis()
    {
      if (IsTrackingTime)
      {
        DateTime dtNow = DateTime.Now;
        SetTimeAxis(dtNow - m_tsTimeSpan, dtNow);
      }
    }

    #region Support Interface datasource processing

    internal void AddData(List<PlotDataCache<DateTime>> NewData)
    {
      // Batches that arrive before the control's handle exists are dropped, not queued.
      if (this.GraphControl.IsHandleCreated)
      {
        foreach (PlotDataCache<DateTime> pdc in NewData)
        {
          // A curve that isn't found by its label comes back null; the new series is then created
          // and fetched by the index CreateSeries returns.
          CurveItem ci = Graph.CurveList[pdc.SeriesName];
          if (null == ci)
          {
            int id = this.CreateSeries(pdc.SeriesName);
            ci = this.Graph.CurveList[id];
          }

          foreach (Tuple<DateTime, double> dp in pdc.Data)
          {
            ci.AddPoint(XDate.DateTimeToXLDate(dp.Item1), dp.Item2);
          }

          // A non-empty style string is applied again with every batch, after that batch's points
          // are added.
          if (!String.IsNullOrEmpty(pdc.Style))
          {
            SeriesStyle ss = new SeriesStyle(pdc.Style);
            ss.Apply(ci);
          }
        }

        InvalidateChart();
      }
    }
    #endregion

    public override void SaveState(XmlWriter xDoc, bool bTemplate)
    {
      base.SaveState(xDoc, bTemplate);
      // XmlConvert writes the span as an ISO 8601 duration, so the default one minute becomes
      // PT1M.
      xDoc.WriteElementString("track-time", XmlConvert.ToString(IsTrackingTime));
      xDoc.WriteElementString("time-span", XmlConvert.ToString(m_tsTimeSpan));
    }

    public override void LoadState(XmlNode xnSavedState)
    {
      base.LoadState(xnSavedState);

      // The span is read before the tracking flag, because setting IsTrackingTime to true redraws
      // the axis with m_tsTimeSpan at once. A missing element leaves the current value unchanged.
      XmlNode node = xnSavedState.SelectSingleNode("time-span/text()");
      if (node != null)
        m_tsTimeSpan = XmlConvert.ToTimeSpan(node.Value);

      node = xnSavedState.SelectSingleNode("track-time/text()");
      if (node != null)
        IsTrackingTime = XmlConvert.ToBoolean(node.Value);
    }

    protected override void UpdateLastClickPosition(MouseEventArgs e)
    {
      m_LastClickPosition = new ChartPosition(Graph, e.Button, e.Location);
    }

    #region IComponentWithValue Members

    string IComponentWithValue.Identity
    {
      get { return Site.Name; }
    }

    INamedValues IComponentWithValue.Value
    {
      get { return new ChartControlValues(this); }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Disposing components also stops and releases the tracking timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "ccChart";
      this.Size = new System.Drawing.Size(490, 348);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
