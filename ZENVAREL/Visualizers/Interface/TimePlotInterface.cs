/*
 * Time plot on a ccChart: Add routes DateTime points through a PlotCache so they reach the chart
 * in batches, while range, tracking and series lookups go to the UI thread directly after the
 * channel check.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Visualizers.Interface
{
    class TimePlotInterface : PlotInterface, ZENVAREL.Protocols.ITimePlot
    {
        internal TimePlotInterface(ZENVAREL.Visualizers.ccChart Chart, IChannelFilter ChannelFilter = null)
        : base(Chart, ChannelFilter)
        {
            // The cache calls this from its push task; each batch is handed to the chart's AddData
            // through DoTaskOnUIThread.
            m_Cache = new PlotCache<DateTime>(data =>
                                  {
                                      DoTaskOnUIThread(() => Visualizer.AddData(data));
                                  });
        }

        /// <summary>
        /// A null lookup result stays null through the cast, while a wrapper that is not an
        /// ITimeSeries throws InvalidCastException.
        /// </summary>
        public ITimeSeries FindTimeSeries(IDataContext Context,string strChannel, string strName)
        {
            return (ITimeSeries)FindSeries(Context, strChannel, strName);
        }

        public ITimeSeries FindTimeSeries(IDataContext Context,string strChannel, int nId)
        {
            return (ITimeSeries)FindSeries(Context, strChannel, nId);
        }

        protected ccChart Visualizer
        {
            get { return (ccChart)m_Visualizer; }
        }

        public void SetXRange(IDataContext Context, string strChannel, System.DateTime dtStart, System.DateTime dtEnd)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() =>
                                     {
                                         Visualizer.SetXRange(dtStart, dtEnd); 
                                     });
            }
        }

        /// <summary>
        /// Points are not drawn here; they are queued and reach the chart with the cache's next
        /// batch.
        /// </summary>
        public void Add(string strChannel, string strSeriesName, List<Tuple<DateTime, double>> NewData, string strStyle = null)
        {
            if (IsActiveChannel(strChannel))
            {
                m_Cache.SendData(strSeriesName, NewData, strStyle);
            }
        }

        /// <summary>
        /// bEnable switches the chart's tracking on or off.
        /// </summary>
        public void Run(string strChannel, bool bEnable)
        {
            if (IsActiveChannel(strChannel))
            {
                DoTaskOnUIThread(() => 
                { 
                    ((ccChart)m_Visualizer).ChartTracking(bEnable);
                });
            }
        }

        readonly PlotCache<DateTime> m_Cache = null;
    }
}
