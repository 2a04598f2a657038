/*
 * Helpers on ZedGraph cursors that turn a stored location into an axis value and pick the
 * indicator image for a cursor's orientation and unit.
 */
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	internal static class CursorExtensions
	{
		/// <summary>
		/// Chart-fraction locations are interpolated in linearized space, so non-linear scales map
		/// correctly; other units are returned as stored.
		/// </summary>
		public static double ResolveLocation(this CursorObj cursor, GraphPane gp)
		{
			if (cursor.CoordinateUnit == CoordType.ChartFraction)
			{
				if (cursor.Orientation == CursorOrientation.Vertical)
				{
					Scale sc = gp.XAxis.Scale;
					// 0 maps to Min and 1 to Max; on a linear 0 to 100 scale, 0.25 gives 25.
					return sc.DeLinearize(cursor.Location * (sc.Linearize(sc.Max) - sc.Linearize(sc.Min)) + sc.Linearize(sc.Min));
				}
				else // Horizontal
				{
					Scale sc = gp.YAxis.Scale;
					// Fractions grow downward here, so 0 maps to Max: on a 0 to 100 Y scale, 0.25
					// gives 0.25 * (0 - 100) + 100 = 75.
					return sc.DeLinearize(cursor.Location * (sc.Linearize(sc.Min) - sc.Linearize(sc.Max)) + sc.Linearize(sc.Max));
				}
			}
			else
			{
				return cursor.Location;
			}
		}

		/// <summary>
		/// Gets the image index of the indicator image used to show a CursorObj
		/// </summary>
		/// <param name="c">A curosrobj</param>
		/// <param name="ilCursors">The imagelist used to resolve the image index</param>
		/// <returns></returns>
		public static int GetCursorIndicatorImageIndex(this CursorObj c, ImageList ilCursors)
		{
			if (c.Orientation == CursorOrientation.Horizontal)
			{
				switch (c.CoordinateUnit)
				{
					case CoordType.ChartFraction:
						return ilCursors.Images.IndexOfKey("Cur_Horizontal_View");

					case CoordType.AxisXYScale:
						return ilCursors.Images.IndexOfKey("Cur_Horizontal_LeftScale");

					case CoordType.AxisXY2Scale:
						return ilCursors.Images.IndexOfKey("Cur_Horizontal_RightScale");

					default:
						return -1;

				}
			}
			else
			{
				// Vertical cursors have no Y2 image, so AxisXY2Scale returns -1 through the
				// default case.
				switch (c.CoordinateUnit)
				{
					case CoordType.ChartFraction:
						return ilCursors.Images.IndexOfKey("Cur_Vertical_View");

					case CoordType.AxisXYScale:
						return ilCursors.Images.IndexOfKey("Cur_Vertical_Scale");
					default:
						return -1;
				}
			}
		}

	}
}
