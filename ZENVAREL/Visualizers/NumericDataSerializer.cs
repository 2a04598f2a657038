using ZENVAREL.Visualizers.Properties;
using System.Globalization;
using System.IO;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    class NumericDataSerializer : IDataSerializer
    {
        /// <summary>
        /// Writes X, the separator and Y with no line end. The caller adds the separators between
        /// series and the line breaks.
        /// </summary>
        public void ExportDataPoint(TextWriter twData, PointPair DataPoint, string strSeparator)
        {
            twData.Write("{0}{1}{2}", DataPoint.X, strSeparator, DataPoint.Y);
        }

        public bool ParseValue(string strXValue, string strYValue, out PointPair ParsedValue)
        {
            double x, y;
            // Both values must parse, and are read with the current culture, as they are written.
            // On failure ParsedValue is null.
            if (double.TryParse(strXValue, out x) && double.TryParse(strYValue, out y))
            {
                ParsedValue = new PointPair(x, y);
                return true;
            }
            ParsedValue = null;
            return false;
        }
    }
}
