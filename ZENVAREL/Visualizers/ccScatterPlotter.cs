/*
 * An XY plot visualizer built on ccPlotter with a ZedGraph pane. The constructor creates an
 * XYPlotInterface over the selected channels. RegisterDataHandlerInterfaces registers that object
 * as the IXYPlot destination of a SerialSource. AddData appends batches of points to curves looked
 * up by name, creating any curve that is missing and applying an optional style.
 * CreateSeriesWrapper and SetXRange give access to single curves and to the x scale. Each mouse
 * click replaces a stored ScatterPosition, which is exposed through LastClickPosition.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ZENVAREL.Visualizers.Properties;
using ZENVAREL.Visualizers.Interface;
using ZENVAREL.Visualizers.InterfacePanel;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using IPControlLibrary.Controls;
using ZedGraph;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

#endregion

namespace ZENVAREL.Visualizers
{
  /// <summary>
  /// Implements a stock "ScatterPlotter" like visualizer
  /// </summary>
  [InterfaceDesigner.InterfaceControlAttribute("VIS_ScatterPlotter", "ScatterPlotter", typeof(ZENVAREL.Visualizers.Properties.Resources))]
  [SerialVisualizerAttribute(strName: "VIS_ScatterPlotter",
                                                                           strIconResource: "ScatterPlotter",
                                                                           strCreationId: VisualizerId,
                                      strResourceBaseName: "ZENVAREL.Visualizers.Properties.Resources",
                                      LargeIconResource = "Scatter48",
                                      Description = "VIS_Scatter_Description")]
  [Visualizer(VisualizerId, "XY Plot")]
  [VisualizerResource(typeof(Properties.Resources),
          Name = "VIS_ScatterPlotter",
                                      Description = "VIS_Scatter_Description",
                                      Icon = "XYPlot"
    )]
  [VisualizerDocumentation("https://www.plotting-tool.example/documentation/plotting/xy-plot/")]
  public class ccScatterPlotter : ccPlotter, IComponentWithValue
  {
    /// <summary>
    /// Used both as the creation id and as the Visualizer attribute id above.
    /// </summary>
    public const string VisualizerId = "ScatterPlotter";

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds a default position until UpdateLastClickPosition replaces it on a click.
    /// </summary>
    private ScatterPosition m_LastClickPosition = new ScatterPosition();


    public ccScatterPlotter()
    {
      InitializeComponent();

      HelpPath = @"plotting/xy-plot/";

      // RegisterDataHandlerInterfaces later casts this same object to IXYPlot, so the receiver
      // created here must implement that interface.
      m_DataReceiver = new XYPlotInterface(this, this.ccChannelSelector.SelectedChannels);

      // Configure the chart
      Graph.XAxis.Type = AxisType.Linear;
      Graph.XAxis.Title.Text = Resources.ScatterXLabel;
      Graph.YAxis.Title.Text = Resources.ScatterYLabel;
      Graph.Title.Text = Resources.ScatterTitle;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ScatterPosition LastClickPosition => m_LastClickPosition ?? new ScatterPosition();

    protected override string ExamplesFolder { get { return "XYPlot"; } }

    /// <summary>
    /// Overridden to allow us to consume <see cref="TextData"/> in the form "&channel,I,X,Y" format.
    /// </summary>
    protected override void RegisterDataHandlerInterfaces(SerialSource Source)
    {
      base.RegisterDataHandlerInterfaces(Source);
      // The base registrations come first, and this adds the IXYPlot destination on top of them.
      Source.DataDestinations.Register<IXYPlot>((IXYPlot)m_DataReceiver);
    }


    internal override ISeries CreateSeriesWrapper(int Id)
    {
      // Returns null when the chart control is not yet created or Id is past the end of the curve
      // list. For example, with 3 curves an Id of 3 gives null.
      if (this.zgcPlot.Created && Id < this.zgcPlot.GraphPane.CurveList.Count)
      {
        CurveItem crv = this.zgcPlot.GraphPane.CurveList[Id];
        return new XYSeriesInterface(this, Id, crv);
      }

      return null;
    }


    /// <summary>
    /// Sets a fixed range on the x-axis
    /// </summary>
    internal void SetXRange(double dMin, double dMax)
    {
      // If the chart is not created yet, nothing is stored and the range is not applied later.
      if (this.zgcPlot.Created)
      {
        ZedGraph.Scale oScale = this.zgcPlot.GraphPane.XAxis.Scale;
        // Turning off auto-scaling stops ZedGraph from recomputing the bounds from the data, so
        // the fixed range stays in place.
        oScale.MaxAuto = false;
        oScale.MinAuto = false;
        oScale.Min = dMin;
        oScale.Max = dMax;

        InvalidateChart();
      }
    }


    #region Support Interface datasource processing

    internal void AddData(List<PlotDataCache<double>> NewData)
    {
      // Data that arrives before the plot's window handle exists is not added.
      if (this.zgcPlot.IsHandleCreated)
      {
        foreach (PlotDataCache<double> pdc in NewData)
        {
          // Looks up a curve by its label. A null result means no curve with that name exists yet.
          CurveItem ci = this.zgcPlot.GraphPane.CurveList[pdc.SeriesName];
          if (null == ci)
          {
            // CreateSeries returns the index of the new curve in Graph.CurveList.
            int id = this.CreateSeries(pdc.SeriesName);
            ci = this.Graph.CurveList[id];
          }

          foreach (Tuple<double, double> dp in pdc.Data)
          {
            ci.AddPoint(dp.Item1, dp.Item2);
          }

          // Finally the style
          if (!String.IsNullOrEmpty(pdc.Style))
          {
            SeriesStyle ss = new SeriesStyle(pdc.Style);
            ss.Apply(ci);
          }
        }

        // Update Charts
        InvalidateChart();
      }
    }
    #endregion

    protected override void UpdateLastClickPosition(MouseEventArgs e)
    {
      m_LastClickPosition = new ScatterPosition(Graph, e.Button, e.Location);
    }


    #region IComponentWithValue Members

    string IComponentWithValue.Identity
    {
      // The identity is the name the control's Site gives it.
      get { return Site.Name; }
    }

    INamedValues IComponentWithValue.Value
    {
      // Builds a new ScatterControlValues over this control on every read.
      get { return new ScatterControlValues(this); }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }

    #endregion


    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "ccScatterPlotter";
      this.Size = new System.Drawing.Size(490, 348);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
