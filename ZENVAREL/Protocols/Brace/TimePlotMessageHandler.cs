using System;
using System.Collections.Generic;
using System.Globalization;

using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	/// <summary>
	/// Registered as a handler for messages whose command type is TIMEPLOT; the shared plot command
	/// parsing lives in PlotMessageHandler. A time is "T" for the time the message is processed,
	/// or a date and time such as "2024-03-05 14:30:00".
	/// </summary>
	[MLPTextMessageHandler]
	public class TimePlotMessageHandler : PlotMessageHandler<ITimePlot>
		{
		public TimePlotMessageHandler()
			: base("TIMEPLOT")
			{ }

		/// <summary>
		/// Expects "start,end" times in Data; anything else is ignored.
		/// </summary>
		protected override void ProcessSetXRange(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators, 2);
			if (astrElements.Length == 2 && TryParseTime(astrElements[0], out DateTime dtStart) && TryParseTime(astrElements[1], out DateTime dtEnd))
				DataContext.DataDestinations.Invoke<ITimePlot>((x) => x.SetXRange(DataContext, NewMessage.Channel, dtStart, dtEnd));
			}

		/// <summary>
		/// Data is a series description followed by time,value pairs, e.g. "Temp,T,21.5" gives
		/// one point at the current time. As for XYPLOT, the first pair that fails to parse ends
		/// the message and the pairs before it are sent.
		/// </summary>
		protected override void ProcessDataCommand(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators);
			if (astrElements.Length < 3)
				return;

			string strSeriesName;
			string strStyle;
			if (!ParseSeries(astrElements[0], out strSeriesName, out strStyle) || string.IsNullOrEmpty(strSeriesName))
				return;

			List<Tuple<DateTime, double>> NewData = new List<Tuple<DateTime, double>>();
			for (int i = 1; i < astrElements.Length - 1; i += 2)
				{
				if (!TryParseTime(astrElements[i], out DateTime dtX) ||
					!double.TryParse(astrElements[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out double dValueY))
					break;
				NewData.Add(new Tuple<DateTime, double>(dtX, dValueY));
				}

			if (NewData.Count > 0)
				DataContext.DataDestinations.Invoke<ITimePlot>((x) => x.Add(NewMessage.Channel, strSeriesName, NewData, strStyle));
			}

		/// <summary>
		/// Data is a series, a starting time, a step in seconds and then values, e.g.
		/// "S,T,0.5,10,20" gives (now, 10) and (now + 0.5 s, 20).
		/// </summary>
		protected override void ProcessDataStepCommand(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators);
			if (astrElements.Length < 4)
				return;

			string strSeriesName;
			string strStyle;
			if (!ParseSeries(astrElements[0], out strSeriesName, out strStyle) || string.IsNullOrEmpty(strSeriesName) ||
				!TryParseTime(astrElements[1], out DateTime dtX) ||
				!double.TryParse(astrElements[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double dStepSeconds))
				return;

			List<Tuple<DateTime, double>> NewData = new List<Tuple<DateTime, double>>();
			for (int i = 3; i < astrElements.Length; i += 1)
				{
				if (!double.TryParse(astrElements[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double dValueY))
					break;
				NewData.Add(new Tuple<DateTime, double>(dtX, dValueY));
				dtX = dtX.AddSeconds(dStepSeconds);
				}

			if (NewData.Count > 0)
				DataContext.DataDestinations.Invoke<ITimePlot>((x) => x.Add(NewMessage.Channel, strSeriesName, NewData, strStyle));
			}

		private static bool TryParseTime(string strTime, out DateTime dtTime)
			{
			if (string.Equals(strTime, "T", StringComparison.OrdinalIgnoreCase))
				{
				dtTime = DateTime.Now;
				return true;
				}
			return DateTime.TryParse(strTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dtTime);
			}
		}
	}
