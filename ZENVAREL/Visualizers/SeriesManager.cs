/*
 * Wraps a ZedGraphControl so that curves are added to or removed from its current GraphPane
 * through one place that also raises events. Removal first drops the curve from the control's
 * selection and then from the curve list, and each event fires only after the list has changed,
 * with the control as sender. Nothing is repainted until Redraw invalidates the control.
 */
using System;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    public class SeriesManager
    {
        private ZedGraphControl m_Graph;

        public SeriesManager(ZedGraphControl graph)
        {
            m_Graph = graph ?? throw new ArgumentNullException("graph");
        }

        public event EventHandler<SeriesEventArgs>  SeriesAdded;
        public event EventHandler<SeriesEventArgs>  SeriesRemoved;
        public event EventHandler AllSeriesRemoved;

        public GraphPane GraphPane {
            get {
                return m_Graph.GraphPane;
            }
        }

        /// <summary>
        /// Returns the first curve whose label matches case-insensitively, or null if none does.
        /// </summary>
        public CurveItem Find(string strSeriesName)
        {
            return m_Graph.GraphPane.CurveList.Find( x => string.Equals(x.Label.Text, strSeriesName, StringComparison.OrdinalIgnoreCase) );
        }

        public void Add(CurveItem ciNew)
        {
            m_Graph.GraphPane.CurveList.Add( ciNew );

            EventHelper.Dispatch( SeriesAdded, m_Graph, () => new SeriesEventArgs(ciNew) );
        }

        public void Remove(CurveItem ciRemove)
        {
            m_Graph.Selection.RemoveFromSelection( m_Graph.MasterPane, ciRemove );
            m_Graph.GraphPane.CurveList.Remove( ciRemove );

            EventHelper.Dispatch( SeriesRemoved, m_Graph, () => new SeriesEventArgs(ciRemove) );
        }

        public void RemoveAll()
        {
            m_Graph.Selection.Clear();
            m_Graph.GraphPane.CurveList.Clear();

            EventHelper.Dispatch( AllSeriesRemoved, m_Graph );
        }

        public void    Redraw()
        {
            m_Graph.Invalidate();
        }
    }
}
