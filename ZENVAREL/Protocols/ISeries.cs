using System.Drawing;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Interface defining a named data series in a plot.
	/// </summary>
	public interface ISeries
		{
		/// <summary>
		/// Unique within its GUI element, though an id may be reused once the series is deleted.
		/// </summary>
		int Id { get; }
		/// <summary>
		/// The legend name, which may not be unique.
		/// </summary>
		string Name { get; set; }
		bool Visible { get; set; }

		/// <summary>
		/// Change the rendering style of the items in the series.
		/// </summary>
		/// <param name="strStyleDescription">Styling is defined by a colour string followed by a shape string.</param>
		void ApplyStyle(string strStyleDescription);

		/// <summary>
		/// Change the rendering colour of the items in the series.
		/// </summary>
		/// <param name="clr">New colour for the series symbols.</param>
		void ApplySymbolColour(Color clr);

		/// <summary>
		/// Change the rendering colour of the items in the series.
		/// </summary>
		/// <param name="clr">New colour for the series line.</param>
		void ApplyLineColour(Color clr);
		}
	}
