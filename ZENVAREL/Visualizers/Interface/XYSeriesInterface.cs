/*
 * Scatter series wrapper that adds raw double X,Y points to its curve on the UI thread and
 * requests a redraw.
 */
using System;
using System.Collections.Generic;
using ZedGraph;

namespace ZENVAREL.Visualizers.Interface
{
    class XYSeriesInterface : SeriesInterface, ZENVAREL.Protocols.IXYSeries
    {
        internal XYSeriesInterface(ccPlotter Visualizer, int nId, CurveItem Series) : base(Visualizer, nId, Series) 
        {
        }

        /// <summary>
        /// Single point, one redraw request per call.
        /// </summary>
        public void Add(double dX, double dY)
        {
            DoTaskOnUIThread(() =>
                                 {
                                     m_Series.AddPoint(dX, dY);
                                     m_Visualizer.InvalidateChart();
                                 });
        }

        /// <summary>
        /// Adds every pair inside one UI-thread delegate and invalidates once at the end, so a
        /// large batch causes a single redraw request.
        /// </summary>
        public void Add(IEnumerable<Tuple<double, double>> NewData)
        {
            DoTaskOnUIThread(() =>
                                 {
                                     foreach (var o in NewData)
                                     {
                                         m_Series.AddPoint(o.Item1, o.Item2);
                                     }
                                     m_Visualizer.InvalidateChart();
                                 });
        }
    }
}
