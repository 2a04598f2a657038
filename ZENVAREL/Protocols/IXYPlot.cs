using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Defines additional command that can be issued for an XY Plot like x vs y.
	/// </summary>
	public interface IXYPlot : IPlot
		{
		/// <summary>
		/// Find the series for the given channel with the given name.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// This is the name shown in the series legend and may not be unique.
		/// This method is not case-sensitive.
		/// </remarks>
		IXYSeries FindXYSeries(IDataContext Context, string strChannel, string strName);

		/// <summary>
		/// Find the series for the given channel with the given ID.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// The ID is unique for each GUI element. An ID can be re-used after the
		/// element is deleted.
		/// </remarks>
		IXYSeries FindXYSeries(IDataContext Context, string strChannel, int Id);

		/// <summary>
		/// Fixes the x axis to the range dMin to dMax for the channel's plot.
		/// </summary>
		void SetXRange(IDataContext Context, string strChannel, double dMin, double dMax);

		/// <summary>
		/// Points are appended in list order to the named series; strStyle applies to the series
		/// style.
		/// </summary>
		void Add(string strChannel, string strSeriesName, List<Tuple<double, double>> NewData, string strStyle = null);
		}
	}
