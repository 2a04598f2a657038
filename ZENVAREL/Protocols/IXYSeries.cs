using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Interface defining a named data series in a plot.
	/// </summary>
	public interface IXYSeries : ISeries
		{
		/// <summary>
		/// Add a single data point to the end of the series.
		/// </summary>
		void Add(double dX, double dY);

		/// <summary>
		/// Add a block of values to the end of the series.
		/// </summary>
		void Add(IEnumerable<Tuple<double, double>> NewData);
		}
	}
