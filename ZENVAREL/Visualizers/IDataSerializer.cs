using System.IO;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    internal interface IDataSerializer
    {
        /// <summary>
        /// Writes a single data point to twData, with strSeparator between its values.
        /// </summary>
        void ExportDataPoint(TextWriter twData, PointPair DataPoint, string strSeparator);
        /// <summary>
        /// Parse an X value and a Y value to generate the data point which results.
        /// </summary>
        /// <param name="strXValue">The raw represention of the x value.</param>
        /// <param name="strYValue">The raw representation of the y value.</param>
        /// <param name="ParsedValue">Returns the final parsed double-precision floating point point-pair representing both values.</param>
        /// <returns>True if parsing succeeded, False otherwise.</returns>
        bool ParseValue(string strXValue, string strYValue, out PointPair ParsedValue);
    }
}
