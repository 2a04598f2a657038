using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Defines a command interface for interacting with a user interface element that defines a plot.
	/// </summary>
	public interface IPlot
		{
		/// <summary>
		/// Remove all data for the plot.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		void Clear(IDataContext Context, string strChannel);

		/// <summary>
		/// Remove data for selected series.
		/// </summary>
		/// <remarks>
		/// If Series is null, all series are removed.
		/// </remarks>
		void Clear(IDataContext Context, string strChannel, IEnumerable<string> Series);

		/// <summary>
		/// Sets the property of a plot. The valid set of values and properties depends on the type of plot.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		void SetProperty(IDataContext Context, string strChannel, string strProperty, string strValue);

		/// <summary>
		/// Sets several properties of a plot. The valid set of values and properties depends on the type of plot.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <param name="PropertyPairs">Pairs of property names and values.</param>
		void SetProperties(IDataContext Context, string strChannel, IEnumerable<System.Tuple<string, string>> PropertyPairs);

		/// <summary>
		/// Scale the Y axis to values between the given limits.
		/// </summary>
		void SetYRange(IDataContext Context, string strChannel, double dMin, double dMax);

		/// <summary>
		/// Scale the Y2 axis to values between the given limits.
		/// </summary>
		void SetY2Range(IDataContext Context, string strChannel, double dMin, double dMax);

		/// <summary>
		/// Select which axes are scaled to the observed data range when new data is added.
		/// </summary>
		void FitScaleToData(IDataContext Context, string strChannel, bool bAutoRangeX, bool bAutoRangeY, bool bAutoRangeY2);

		/// <summary>
		/// Set the horizontal position of a cursor. What this means depends on the type of plot.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <param name="strCursorName">Name of the cursor to move.</param>
		/// <param name="dPosition">Reference value for the cursor.</param>
		void SetCursorPosition(IDataContext Context, string strChannel, string strCursorName, double dPosition);

		/// <summary>
		/// Set the horizontal position of a cursor. What this means depends on the type of plot.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <param name="strCursorName">Name of the cursor to move.</param>
		void SetCursorPosition(IDataContext Context, string strChannel, string strCursorName, System.DateTime dtPosition);

		/// <summary>
		/// Show or hide the cursr from the plot area.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <param name="strCursorName">Name of the cursor to move.</param>
		void SetCursorVisibility(IDataContext Context, string strChannel, string strCursorName, bool bVisible);

		/// <summary>
		/// Find the series for the given channel with the given name.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// This is the name shown in the series legend and may not be unique.
		/// This method is not case-sensitive.
		/// </remarks>
		ISeries FindSeries(IDataContext Context, string strChannel, string strName);

		/// <summary>
		/// Find the series for the given channel with the given ID.
		/// </summary>
		/// <param name="strChannel">Name of the channel the plot is associated with. </param>
		/// <remarks>
		/// The ID is unique for each GUI element. An ID can be re-used after the
		/// element is deleted.
		/// </remarks>
		ISeries FindSeries(IDataContext Context, string strChannel, int Id);
		}
	}
