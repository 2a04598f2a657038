/*
 * Converts XY plot commands, which the base handler is given under the name "XYPLOT", into calls
 * on IXYPlot destinations of the message's data context. The X-range command takes a minimum and a
 * maximum. The data command takes a series description followed by X,Y pairs. The step command
 * takes a series description, a starting X, an X increment and a run of Y values. Numbers are
 * parsed with the invariant culture, so '.' is always the decimal point. Nothing is sent when the
 * data is empty, too short or gives no points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	[MLPTextMessageHandler]
	public class XYPlotMessageHandler : PlotMessageHandler<IXYPlot>
		{
		public XYPlotMessageHandler()
			: base("XYPLOT")
			{ }

		protected override void ProcessSetXRange(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			// With a limit of two, everything after the first separator is parsed as the maximum.
			// If either value fails to parse, the range is left unchanged.
			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators, 2);
			if (astrElements.Length == 2)
				{
				double dMin;
				double dMax;

				if (double.TryParse(astrElements[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dMin) &&
					double.TryParse(astrElements[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dMax))
					DataContext.DataDestinations.Invoke<IXYPlot>((x) => x.SetXRange(DataContext, NewMessage.Channel, dMin, dMax));
				}
			}

		protected override void ProcessDataCommand(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators);
			// At least three elements are needed: a series description and one X,Y pair.
			if (astrElements.Length < 3)
				return;

			string strSeriesName;
			string strStyle;
			if (!ParseSeries(astrElements[0], out strSeriesName, out strStyle))
				return;

			List<Tuple<double, double>> NewData = new List<Tuple<double, double>>();

			bool bSuccess = true;
			// Pairs are read from index 1 onward, and a final value without a partner is ignored.
			// The first bad pair stops the loop but keeps the points before it. For example, the
			// elements [S, 1, 2, 3, x, 5, 6] give only the point (1,2).
			for (int i = 1; (i < astrElements.Length - 1) && bSuccess; i += 2)
				{
				string strX = astrElements[i];
				string strY = astrElements[i + 1];

				double dValueX;
				double dValueY;
				bSuccess = double.TryParse(strX, NumberStyles.Float, CultureInfo.InvariantCulture, out dValueX);
				bSuccess &= double.TryParse(strY, NumberStyles.Float, CultureInfo.InvariantCulture, out dValueY);
				// An empty series name makes every pair fail, so the list stays empty and nothing
				// is sent.
				bSuccess &= !string.IsNullOrEmpty(strSeriesName);

				if (bSuccess)
					NewData.Add(new Tuple<double, double>(dValueX, dValueY));
				}

			if (NewData.Count > 0)
				DataContext.DataDestinations.Invoke<IXYPlot>((x) => x.Add(NewMessage.Channel, strSeriesName, NewData, strStyle));
			}

		protected override void ProcessDataStepCommand(MLPTextMessage NewMessage, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(NewMessage.Data))
				return;

			string[] astrElements = NewMessage.Data.Split(m_achDataSeparators);
			// At least four elements are needed: a series description, a starting X, an X
			// increment and one Y value.
			if (astrElements.Length < 4)
				return;

			string strSeriesName;
			string strStyle;
			if (!ParseSeries(astrElements[0], out strSeriesName, out strStyle))
				return;

			string strX0 = astrElements[1];
			string strXInc = astrElements[2];
			bool bSuccess;
			double dX0;
			bSuccess = double.TryParse(strX0, NumberStyles.Float, CultureInfo.InvariantCulture, out dX0);

			bSuccess &= !string.IsNullOrEmpty(strSeriesName);
			double dXInc;
			bSuccess &= double.TryParse(strXInc, NumberStyles.Float, CultureInfo.InvariantCulture, out dXInc);

			// A bad start, a bad increment or an empty series name drops the whole message.
			if (!bSuccess)
				return;

			List<Tuple<double, double>> NewData = new List<Tuple<double, double>>();
			// Each parsed Y takes the current X, and then X advances by the increment. The first Y
			// that fails to parse ends the run. For example, [S, 0, 0.5, 3, 4, x, 6] gives (0,3)
			// and (0.5,4).
			for (int i = 3; (i < astrElements.Length) && bSuccess; i += 1)
				{
				string strY = astrElements[i];
				double dValueY;
				bSuccess = double.TryParse(strY, NumberStyles.Float, CultureInfo.InvariantCulture, out dValueY);

				if (bSuccess)
					{
					NewData.Add(new Tuple<double, double>(dX0, dValueY));
					dX0 += dXInc;
					}
				}

			if (NewData.Count > 0)
				DataContext.DataDestinations.Invoke<IXYPlot>((x) => x.Add(NewMessage.Channel, strSeriesName, NewData, strStyle));
			}
		}
	}
