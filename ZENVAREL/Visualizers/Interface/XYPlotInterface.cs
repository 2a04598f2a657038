/*
 * Scatter counterpart of the time plot: double X values are batched through a PlotCache<double>
 * into ccScatterPlotter.AddData on the UI thread, and other calls are forwarded after the channel
 * check.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Visualizers.Interface
{
    class XYPlotInterface : PlotInterface, ZENVAREL.Protocols.IXYPlot
    {
        internal XYPlotInterface(ccScatterPlotter Chart, IChannelFilter ChannelFilter = null)
        : base(Chart, ChannelFilter)
        {
            m_Cache = new PlotCache<double>(data =>
                                  {
                                      DoTaskOnUIThread(() => Visualizer.AddData(data));
                                  });
        }

        /// <summary>
        /// Same cast rule as FindTimeSeries: null stays null, and a wrapper that is not an
        /// IXYSeries throws InvalidCastException.
        /// </summary>
        public IXYSeries FindXYSeries(IDataContext Context, string strChannel, string strName)
        {
            return (IXYSeries)FindSeries(Context, strChannel, strName);
        }

        public IXYSeries FindXYSeries(IDataContext Context, string strChannel, int nId)
        {
            return (IXYSeries)FindSeries(Context, strChannel, nId);
        }

        protected ccScatterPlotter Visualizer => (ccScatterPlotter) m_Visualizer;

        /// <summary>
        /// Limits are passed straight to the scatter plotter's numeric X axis.
        /// </summary>
        public void SetXRange(IDataContext Context, string strChannel, double dMin, double dMax)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                                     {
                                         Visualizer.SetXRange(dMin,dMax); 
                                     });
            }
        }

        /// <summary>
        /// Queued in the cache; a null or empty style keeps any style already set for that series
        /// in the pending batch.
        /// </summary>
        public void Add(string strChannel, string strSeriesName, List<Tuple<double, double>> NewData, string strStyle = null)
        {
            if (IsActiveChannel(strChannel))
            {
                m_Cache.SendData(strSeriesName, NewData, strStyle);
            }
        }

        readonly PlotCache<double> m_Cache = null;
    }
}
