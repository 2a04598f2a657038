using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Interface defining a named data series in a plot.
	/// </summary>
	public interface ITimeSeries : ISeries
		{
		/// <summary>
		/// Add a single data point to the end of the series.
		/// </summary>
		void Add(DateTime dtX, double dY);

		/// <summary>
		/// Add a block of values to the end of the series.
		/// </summary>
		void Add(IEnumerable<Tuple<DateTime, double>> NewData);
		}
	}
