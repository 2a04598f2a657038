/*
 * Carries the ZedGraph curve that a SeriesManager event refers to, and refuses null.
 */
using System;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    public class SeriesEventArgs : EventArgs
    {
        public CurveItem Series { get; }

        public SeriesEventArgs(CurveItem ci)
        {
            Series = ci ?? throw new ArgumentNullException("ci");
        }
    }
}
