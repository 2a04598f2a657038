// Stand-in for the cursor additions of the ZedGraph fork the plots were written for (ZedGraph 5.2.1 from NuGet has
// no cursors): named vertical/horizontal lines kept per GraphPane (GraphPane.Cursors() here), drawn with the pane.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ZedGraph
{
	public enum CursorOrientation { Horizontal, Vertical }

	/// <summary>
	/// A line across the chart. Location is in CoordinateUnit: ChartFraction (0..1 across the chart; from the top for a
	/// horizontal cursor), AxisXYScale (x value, or left y value for a horizontal cursor) or AxisXY2Scale (right y value).
	/// </summary>
	public class CursorObj
	{
		public CursorObj() : this(0.5, CursorOrientation.Vertical) { }

		public CursorObj(double Value, CursorOrientation Orientation)
		{
			Location = Value;
			this.Orientation = Orientation;
		}

		public string Name { get; set; } = string.Empty;
		public double Location { get; set; }
		public CursorOrientation Orientation { get; set; }
		public CoordType CoordinateUnit { get; set; } = CoordType.ChartFraction;
		public LineBase Line { get; set; } = new LineBase(Color.Black);
		public object Tag { get; set; }

		/// <summary>Pixel position of the cursor line in the pane's chart rectangle.</summary>
		public float ToPixel(GraphPane Pane)
		{
			RectangleF rc = Pane.Chart.Rect;
			if (CoordinateUnit == CoordType.ChartFraction)
				return Orientation == CursorOrientation.Vertical ? rc.Left + (float)Location * rc.Width : rc.Top + (float)Location * rc.Height;
			if (Orientation == CursorOrientation.Vertical)
				return Pane.XAxis.Scale.Transform(Location);
			return (CoordinateUnit == CoordType.AxisXY2Scale ? (Axis)Pane.Y2Axis : Pane.YAxis).Scale.Transform(Location);
		}

		/// <summary>Moves the cursor to a pixel position, kept in its own unit.</summary>
		public void MoveToPixel(GraphPane Pane, float fPixel)
		{
			RectangleF rc = Pane.Chart.Rect;
			if (CoordinateUnit == CoordType.ChartFraction)
				Location = Orientation == CursorOrientation.Vertical ? (fPixel - rc.Left) / rc.Width : (fPixel - rc.Top) / rc.Height;
			else if (Orientation == CursorOrientation.Vertical)
				Location = Pane.XAxis.Scale.ReverseTransform(fPixel);
			else
				Location = (CoordinateUnit == CoordType.AxisXY2Scale ? (Axis)Pane.Y2Axis : Pane.YAxis).Scale.ReverseTransform(fPixel);
		}

		internal void Draw(Graphics g, GraphPane Pane, float fScaleFactor)
		{
			if (Line == null || !Line.IsVisible)
				return;
			RectangleF rc = Pane.Chart.Rect;
			float fPos = ToPixel(Pane);
			using (Pen pen = Line.GetPen(Pane, fScaleFactor))
			{
				if (Orientation == CursorOrientation.Vertical && fPos >= rc.Left && fPos <= rc.Right)
					g.DrawLine(pen, fPos, rc.Top, fPos, rc.Bottom);
				else if (Orientation == CursorOrientation.Horizontal && fPos >= rc.Top && fPos <= rc.Bottom)
					g.DrawLine(pen, rc.Left, fPos, rc.Right, fPos);
			}
		}
	}

	public class CursorObjList : List<CursorObj>
	{
	}

	public static class GraphPaneCursorExtensions
	{
		private static readonly ConditionalWeakTable<GraphPane, CursorObjList> s_Cursors = new ConditionalWeakTable<GraphPane, CursorObjList>();

		/// <summary>
		/// The pane's cursors (the fork's GraphPane.Cursors). The first call puts a drawing layer in the pane's
		/// GraphObjList, so the cursors are drawn in front of the data on screen and in images.
		/// </summary>
		public static CursorObjList Cursors(this GraphPane Pane)
		{
			return s_Cursors.GetValue(Pane, p =>
			{
				var list = new CursorObjList();
				p.GraphObjList.Add(new CursorLayer(list));
				return list;
			});
		}

		private class CursorLayer : GraphObj
		{
			private readonly CursorObjList m_Cursors;

			public CursorLayer(CursorObjList Cursors)
			{
				m_Cursors = Cursors;
				ZOrder = ZOrder.A_InFront;
				IsClippedToChartRect = true;
			}

			public override void Draw(Graphics g, PaneBase pane, float scaleFactor)
			{
				if (pane is GraphPane gp)
					foreach (CursorObj c in m_Cursors)
						c.Draw(g, gp, scaleFactor);
			}

			public override bool PointInBox(PointF pt, PaneBase pane, Graphics g, float scaleFactor)
			{
				return false;
			}

			public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor, out string shape, out string coords)
			{
				shape = string.Empty;
				coords = string.Empty;
			}
		}
	}
}
