/*
 * Wraps one ZedGraph curve behind the ISeries interface. Every property read and write and every
 * style change runs through DoTaskOnUIThread, and each change calls InvalidateChart so the plotter
 * redraws. Subclasses add the point-adding methods for their X type.
 */
using System;
using System.Drawing;
using ZENVAREL.Protocols;

namespace ZENVAREL.Visualizers.Interface
{
    class SeriesInterface : UIThreadAdapter, ZENVAREL.Protocols.ISeries
    {
        /// <summary>
        /// The id is stored as given and is what Id returns; only the plotter and the curve are
        /// checked for null.
        /// </summary>
        internal SeriesInterface(ccPlotter Visualizer, int nId, ZedGraph.CurveItem Series)
        {
            if (Visualizer == null)
            {
                throw new ArgumentNullException("Visualizer");
            }
            m_Visualizer = Visualizer;

            if (Series == null)
            {
                throw new ArgumentNullException("Series");
            }
            m_Series = Series;
            m_nId = nId;
        }

        public int Id
        {
            get { return m_nId; }
        }

        public string Name
        {
            get 
            {
                return DoTaskOnUIThread(() => m_Series.Label.Text);
            }

            set
            {
                DoTaskOnUIThread(() =>
                                     {
                                         m_Series.Label.Text = value;
                                         m_Visualizer.InvalidateChart();
                                     });
            }
        }

        public bool Visible
        {
            get 
            {
                return DoTaskOnUIThread(() => m_Series.IsVisible);
            }
            
            set
            {
                DoTaskOnUIThread(() => 
                                     {
                                    m_Series.IsVisible = value;
                                    m_Visualizer.InvalidateChart();
                                     });
            }
        }

        /// <summary>
        /// Builds the style from the text description and applies it whole to the curve.
        /// </summary>
        public void ApplyStyle(string strStyleDescription)
        {
            DoTaskOnUIThread(() =>
            {
                var oStyle = new SeriesStyle(strStyleDescription);
                oStyle.Apply(m_Series);
                m_Visualizer.InvalidateChart();
            });
        }

        /// <summary>
        /// Starts from a SeriesStyle read from the current curve, so applying it back changes only
        /// the symbol colour; ApplyLineColour does the same for the line colour.
        /// </summary>
        public void ApplySymbolColour(Color clr)
        {
            DoTaskOnUIThread(() =>
            {
                var oStyle = new SeriesStyle(m_Series);
                oStyle.SymbolColor = clr;
                oStyle.Apply(m_Series);
                m_Visualizer.InvalidateChart();
            });
        }

        public void ApplyLineColour(Color clr)
        {
            DoTaskOnUIThread(() =>
            {
                var oStyle = new SeriesStyle(m_Series);
                oStyle.LineColor = clr;
                oStyle.Apply(m_Series);
                m_Visualizer.InvalidateChart();
            });
        }

        /// <summary>
        /// Drops the oldest points from the start of the curve once it holds more than 11000, down
        /// to 10000, so trimming comes in bursts rather than on every new point: with 11001 points,
        /// 1001 are removed; with 11000, none are.
        /// </summary>
        protected void RationalizePoints()
        {
            var iCurve = m_Series.Points;
            const int MAX_POINTS = 10000;
            const int MAX_POINTS_THRESHOLD = 11000;

            if (iCurve.Count > MAX_POINTS_THRESHOLD)
            {
                while (m_Series.NPts > MAX_POINTS)
                {
                    m_Series.RemovePoint(0);
                }
            }
        }

        protected readonly ZedGraph.CurveItem m_Series = null;
        protected readonly int m_nId = 0;
        protected readonly ccPlotter m_Visualizer = null;
    }
}
