/*
 * Writes and reads chart points as a date-time X and a numeric Y joined by a separator, converting
 * between ZedGraph's XL date numbers and DateTime.
 */
using System;
using System.Globalization;
using System.IO;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	internal class DateDataSerializer : IDataSerializer
	{

		public void ExportDataPoint(TextWriter twData, PointPair DataPoint, string strSeparator)
		{
			DateTime d = XDate.XLDateToDateTime(DataPoint.X);
			// Four fractional-second digits keep 0.1 ms, so finer X detail is lost on a round
			// trip.
			twData.Write("{0:yyyy-MM-dd HH:mm:ss.ffff}{1}{2}", d, strSeparator, DataPoint.Y);
		}

		public bool ParseValue(string strXValue, string strYValue, out PointPair ParsedValue)
		{
			DateTime d;
			double x, y;
			// The date and Y are parsed with the current culture, as they are written.
			if (DateTime.TryParse(strXValue, out d) && double.TryParse(strYValue, out y))
			{
				x = XDate.DateTimeToXLDate(d);
				ParsedValue = new PointPair(x, y);
				return true;
			}

			ParsedValue = null;
			return false;
		}
	}
}
