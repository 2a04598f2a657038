using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// A plot whose x axis is time.
	/// </summary>
	public interface ITimePlot : IPlot
		{
		/// <summary>
		/// Find the series for the given channel with the given name.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// This is the name shown in the series legend and may not be unique.
		/// This method is not case-sensitive.
		/// </remarks>
		ITimeSeries FindTimeSeries(IDataContext Context, string strChannel, string strName);

		/// <summary>
		/// Find the series for the given channel with the given ID.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// The ID is unique for each GUI element. An ID can be re-used after the
		/// element is deleted.
		/// </remarks>
		ITimeSeries FindTimeSeries(IDataContext Context, string strChannel, int Id);

		/// <summary>
		/// Scale the axis to show all the data between the start and end points.
		/// </summary>
		void SetXRange(IDataContext Context, string strChannel, DateTime dtStart, DateTime dtEnd);

		/// <summary>
		/// The whole block goes to the named series and is created with strStyle when the series is
		/// new.
		/// </summary>
		void Add(string strChannel, string strSeriesName, List<Tuple<DateTime, double>> NewData, string strStyle = null);

		/// <summary>
		/// bEnable starts or pauses the live scrolling of the plot.
		/// </summary>
		void Run(string strChannel, bool bEnable);
		}
	}
