/*
 * Keeps running statistics over the Y values of one plotted series: a count, a sum, an average, a
 * minimum and a maximum, plus a show flag and the series name. The constructor resets the totals
 * and folds in the first batch of points. Each later UpdateStats call adds its points to the same
 * totals. Because of this, the average, minimum and maximum always describe every point passed in
 * so far, not only the latest list.
 */
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Simple class used to keep track of series statistics.
    /// </summary>
    internal class PlotStats
    {
        private bool   m_bShow;
        private string m_strSeriesName;
	    private double m_dAverageValue;
	    private double m_dMinimumValue;
	    private double m_dMaximumValue;

        /// <summary>
        /// Running totals kept across UpdateStats calls, so the average divides the sum of all
        /// points seen by their count.
        /// </summary>
        private double m_dSum;
        private int    m_nPoints;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PlotStats(string strSeries, PointPairList Data)
        {
            this.m_bShow = true;
            m_strSeriesName = strSeries;
            m_nPoints = 0;
            m_dSum = 0;
            // The extremes start at the opposite ends of the double range so that the first Y
            // value replaces both; if no point ever arrives they stay at these values.
            m_dMinimumValue = double.MaxValue;
            m_dMaximumValue = double.MinValue;
            UpdateStats(Data);
        }

        /// <summary>
        /// Treats every point in Data as new, so passing a list that was already counted counts it
        /// again. For example, Y values 2 and 4 at construction and then 6 give count 3, sum 12,
        /// average 4, minimum 2 and maximum 6.
        /// </summary>
        public void UpdateStats(PointPairList Data)
        {
            m_nPoints += Data.Count;
            // Working from copies of the stored extremes lets new points widen the range without
            // resetting it.
            double fMinimum = m_dMinimumValue;
            double fMaximum = m_dMaximumValue;
            foreach (PointPair pt in Data)
            {
                m_dSum += pt.Y;
                if (pt.Y > fMaximum)
                {
                    fMaximum = pt.Y;
                }
                if (pt.Y < fMinimum)
                {
                    fMinimum = pt.Y;
                }
            }
            // With zero points in total the average is NaN rather than a division by zero.
            if (m_nPoints > 0)
            {
                AverageValue = m_dSum / m_nPoints;
            }
            else
            {
                AverageValue = double.NaN;
            }
            MinimumValue = fMinimum;
            MaximumValue = fMaximum;
        }

        public string SeriesName
        {
            get
            {
                return m_strSeriesName;
            }
        } 

        public double AverageValue
        {
            get
            {
                return m_dAverageValue;
            }
            set
            {
                if (AverageValue != value)
                {
                    m_dAverageValue = value;
                }
            }
        }

        public double MinimumValue
        {
            get
            {
                return m_dMinimumValue;
            }
            set
            {
                if (MinimumValue != value)
                {
                    m_dMinimumValue = value;
                }
            }
        }

        public double MaximumValue
        {
            get
            {
                return m_dMaximumValue;
            }
            set
            {
                if (MaximumValue != value)
                {
                    m_dMaximumValue = value;
                }
            }
        }

        public bool Show
        {
            get
            {
                return m_bShow;
            }
            set
            {
                if (m_bShow != value)
                {
                    m_bShow = value;
                }
            }
        }

    }
}
