// Stand-in for the date label helpers of the ZedGraph fork the plots were written for: which date/time fields a
// label needs to tell apart positions within a span of time, and the XDate format string that shows them.
using System.Collections.Generic;

namespace ZedGraph
{
	[System.Flags]
	public enum DateLabelFields
	{
		None = 0,
		Year = 1,
		Month = 2,
		Day = 4,
		Hour = 8,
		Minute = 16,
		Second = 32,
		Millisecond = 64,
	}

	public static class AutoDateLabelField
	{
		/// <summary>
		/// Adds to Fields those needed for a span of dSpan days: the wider the span, the coarser the fields
		/// (e.g. 3 days gives month, day, hour and minute; 30 minutes gives hour, minute and second).
		/// </summary>
		public static DateLabelFields SelectFields(double dSpan, DateLabelFields Fields)
		{
			if (dSpan >= 365)
				return Fields | DateLabelFields.Year | DateLabelFields.Month | DateLabelFields.Day;
			if (dSpan >= 1)
				return Fields | DateLabelFields.Month | DateLabelFields.Day | DateLabelFields.Hour | DateLabelFields.Minute;
			if (dSpan >= 1.0 / 24)
				return Fields | DateLabelFields.Hour | DateLabelFields.Minute;
			if (dSpan >= 1.0 / 1440)
				return Fields | DateLabelFields.Hour | DateLabelFields.Minute | DateLabelFields.Second;
			return Fields | DateLabelFields.Minute | DateLabelFields.Second | DateLabelFields.Millisecond;
		}

		/// <summary>
		/// A DateTime format string for the fields, e.g. Day|Hour|Minute gives "dd HH:mm".
		/// </summary>
		public static string CreateFormatString(DateLabelFields Fields)
		{
			var date = new List<string>();
			if (Fields.HasFlag(DateLabelFields.Year)) date.Add("yyyy");
			if (Fields.HasFlag(DateLabelFields.Month)) date.Add("MM");
			if (Fields.HasFlag(DateLabelFields.Day)) date.Add("dd");

			string strTime = string.Empty;
			if (Fields.HasFlag(DateLabelFields.Hour)) strTime = "HH";
			if (Fields.HasFlag(DateLabelFields.Minute)) strTime += (strTime.Length > 0 ? ":" : string.Empty) + "mm";
			if (Fields.HasFlag(DateLabelFields.Second)) strTime += (strTime.Length > 0 ? ":" : string.Empty) + "ss";
			if (Fields.HasFlag(DateLabelFields.Millisecond)) strTime += (strTime.Length > 0 ? "." : string.Empty) + "fff";

			string strDate = string.Join("-", date);
			return (strDate + " " + strTime).Trim();
		}
	}
}
