/*
 * Computes summary statistics of the Y values in a point list, counting only points whose X lies
 * within an inclusive range fixed at construction. Calculate makes one pass that accumulates the
 * count, sum, sum of squares, minimum, maximum and last in-range value, then stores the results in
 * the properties, which keep the values from the most recent call. Statistics over zero in-range
 * points come out as NaN.
 */
using System;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    public class SeriesStatsCalculator
    {
        private double  m_dLowerXLimit, m_dUpperXLimit;

        public const int  UnlimitedPoints = -1;

        /// <summary>
        /// The defaults cover every finite X. The limits may be given in either order: (5, 2)
        /// becomes 2..5. A point whose X is NaN never falls in range.
        /// </summary>
        public SeriesStatsCalculator(double dX1 = double.MinValue, double dX2 = double.MaxValue)
        {
            m_dLowerXLimit = Math.Min(dX1, dX2);
            m_dUpperXLimit = Math.Max(dX1, dX2);
        }

        public void Calculate(IPointList Data)
        {
            int iPointsInRange = 0;
            double dblSum = 0.0;
            double dblSumSq = 0.0;
            double dblMinimum = Double.MaxValue;
            double dblMaximum = Double.MinValue;
            // Ends as the Y of the last in-range point in list order.
            double dLast = Double.NaN;

            for(int i = 0; i < Data.Count; ++i)
            {
                var pt = Data[i];

                if (m_dLowerXLimit <= pt.X  &&  pt.X <= m_dUpperXLimit)
                {
                    dLast = pt.Y;
                    iPointsInRange++;
                    dblSum += dLast;
                    dblSumSq += dLast * dLast;

                    if (dLast < dblMinimum) dblMinimum = dLast;
                    if (dLast > dblMaximum) dblMaximum = dLast;
                }
            }

            TotalPoints = Data.Count;
            // Only a RollingPointPairList has a fixed capacity; any other list reports
            // UnlimitedPoints (-1).
            RollingPointPairList rpl = Data as RollingPointPairList;
            if(rpl != null)
            {
                MaximumPoints = rpl.Capacity;
            }
            else
            {
                MaximumPoints = UnlimitedPoints;
            }
            
            if (iPointsInRange > 0)
            {
                // For example, Y values 3 and 4 give sqrt(25 / 2), which is about 3.54.
                RootMeanSquare = Math.Sqrt(dblSumSq / iPointsInRange);
            }
            else
            {
                RootMeanSquare = Double.NaN;
            }

            if (iPointsInRange > 2)                             // No point in std.deviation unless we have at least 3 data points
            {
                int     iN           = iPointsInRange;
                double  dblAverage   = dblSum / iN;
                // Population variance is computed as the mean of the squares minus the square of
                // the mean, clamped at 0 against rounding. For example, 1, 2, 3 gives 14/3 - 4 =
                // 0.667, so the deviation is about 0.816.
                double  dblVariance  = Math.Max(0.0, dblSumSq / iN - dblAverage * dblAverage);
                StandardDeviation    = Math.Sqrt( dblVariance );
            }
            else
            {
                StandardDeviation = Double.NaN;
            }

            PointsInRange = iPointsInRange;
            Sum = iPointsInRange > 0 ? dblSum : Double.NaN;
            Minimum = iPointsInRange > 0 ? dblMinimum : Double.NaN;
            Maximum = iPointsInRange > 0 ? dblMaximum : Double.NaN;
            Average = iPointsInRange > 0 ? dblSum / iPointsInRange : Double.NaN;
            Last = iPointsInRange > 0 ? dLast : Double.NaN;
        }

        /// <summary>
        /// The results are plain settable properties and hold default values until Calculate runs.
        /// </summary>
        public int     TotalPoints       { get; set; }
        public int     PointsInRange     { get; set; }
        public int     MaximumPoints     { get; set; }
        public double  Sum               { get; set; }
        public double  Minimum           { get; set; }
        public double  Maximum           { get; set; }
        public double  Average           { get; set; }
        public double  StandardDeviation { get; set; }
        public double  RootMeanSquare    { get; set; }
        public double  Last              { get; set; }
    }
}
