/*
 * Time series wrapper that converts each DateTime to ZedGraph's XDate double form before adding it
 * to the curve on the UI thread.
 */
using System;
using System.Collections.Generic;
using ZedGraph;

namespace ZENVAREL.Visualizers.Interface
{
    class TimeSeriesInterface : SeriesInterface, ZENVAREL.Protocols.ITimeSeries
    {
        internal TimeSeriesInterface(ccPlotter Visualizer, int nId, CurveItem Series)
            : base(Visualizer, nId, Series)
        {
        }

        /// <summary>
        /// Single point; the chart is invalidated after each call.
        /// </summary>
        public void Add(DateTime dtX, double dY)
        {
            DoTaskOnUIThread(() =>
                                 {
                                     var dtConv = XDate.DateTimeToXLDate(dtX);
                                     m_Series.AddPoint(dtConv, dY);
                                     m_Visualizer.InvalidateChart();
                                 });
        }

        /// <summary>
        /// The sequence is enumerated inside the UI-thread delegate, and the chart is invalidated
        /// once after all points rather than once per point.
        /// </summary>
        public void Add(IEnumerable<Tuple<DateTime, double>> NewData)
        {

            DoTaskOnUIThread(() =>
                                 {
                                     foreach (var o in NewData)
                                     {
                                         var dtConv = XDate.DateTimeToXLDate(o.Item1);
                                         m_Series.AddPoint(dtConv, o.Item2);
                                     }
                                     m_Visualizer.InvalidateChart();
                                 });
        }
    }
}
