// Stand-in for members of the ZedGraph fork the plots were written for that ZedGraph 5.2.1 keeps private or lacks:
// the angle of a gradient Fill (Fill.Angle) and drawing a symbol from a path the caller built.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

namespace ZedGraph
{
	public static class FillExtensions
	{
		private static readonly FieldInfo s_Angle = typeof(Fill).GetField("_angle", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>The gradient angle the fill was made with, in degrees.</summary>
		public static float Angle(this Fill Fill)
		{
			return (float)s_Angle.GetValue(Fill);
		}
	}

	public static class SymbolExtensions
	{
		/// <summary>Draws the symbol's path (made by MakePath) centred at x, y: filled with brush, outlined with pen.</summary>
		public static void DrawSymbol(this Symbol Symbol, Graphics g, int x, int y, GraphicsPath path, Pen pen, Brush brush)
		{
			if (!Symbol.IsVisible || Symbol.Type == SymbolType.None || path == null)
				return;
			GraphicsState state = g.Save();
			g.TranslateTransform(x, y);
			if (brush != null && Symbol.Fill.IsVisible && Symbol.Fill.Type != FillType.None)
				g.FillPath(brush, path);
			if (pen != null && Symbol.Border.IsVisible)
				g.DrawPath(pen, path);
			g.Restore(state);
		}
	}
}
