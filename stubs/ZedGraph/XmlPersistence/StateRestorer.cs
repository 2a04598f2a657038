// Stand-in for ZedGraph.XmlPersistence of the ZedGraph fork the plots were written for: restores what StateWriter
// wrote into a GraphPane. Each part is optional; a missing element leaves that part of the pane as it is.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ZedGraph.XmlPersistence
{
	/// <summary>
	/// Reads saved pane settings back from child elements of the XmlNode given at construction, one
	/// Restore method per part, each returning unchanged when its element is absent, while a
	/// missing child leaves that one setting as it is, except in ReadFill, where missing children
	/// fall back to a white brush fill at angle 0, shown. Values are parsed with XmlConvert and
	/// Enum.Parse, so bad text throws midway, after earlier settings have been applied. Axis lists
	/// only grow, with untitled axes, to the saved count. RestoreCursors clears the pane's cursors,
	/// which first adds the cursor layer, and ReadAxis reads Axis.Scale again after setting the
	/// type.
	/// </summary>
	public class StateRestorer
	{
		private readonly XmlNode m_Node;

		public StateRestorer(XmlNode Node)
		{
			m_Node = Node ?? throw new ArgumentNullException(nameof(Node));
		}

		public void RestoreGraphPane(GraphPane Pane)
		{
			XmlNode xn = m_Node.SelectSingleNode("pane");
			if (xn == null)
				return;
			Pane.Fill = ReadFill(xn.SelectSingleNode("fill"), Pane.Fill);
			ReadBool(xn, "border-visible", b => Pane.Border.IsVisible = b);
		}

		public void RestoreLegend(GraphPane Pane)
		{
			XmlNode xn = m_Node.SelectSingleNode("legend");
			if (xn == null)
				return;
			ReadBool(xn, "visible", b => Pane.Legend.IsVisible = b);
			ReadText(xn, "position", s => Pane.Legend.Position = (LegendPos)Enum.Parse(typeof(LegendPos), s));
			ReadFont(xn.SelectSingleNode("font"), Pane.Legend.FontSpec);
		}

		public void RestoreTitle(GraphPane Pane)
		{
			ReadLabel(m_Node.SelectSingleNode("title"), Pane.Title);
		}

		public void RestoreXAxis(GraphPane Pane)
		{
			ReadAxis(m_Node.SelectSingleNode("x-axis"), Pane.XAxis);
		}

		public void RestoreYAxisCollection(GraphPane Pane)
		{
			XmlNodeList Axes = m_Node.SelectNodes("y-axes/axis");
			for (int i = 0; i < Axes.Count; i++)
			{
				if (i >= Pane.YAxisList.Count)
					Pane.YAxisList.Add(string.Empty);
				ReadAxis(Axes[i], Pane.YAxisList[i]);
			}
		}

		public void RestoreY2AxisCollection(GraphPane Pane)
		{
			XmlNodeList Axes = m_Node.SelectNodes("y2-axes/axis");
			for (int i = 0; i < Axes.Count; i++)
			{
				if (i >= Pane.Y2AxisList.Count)
					Pane.Y2AxisList.Add(string.Empty);
				ReadAxis(Axes[i], Pane.Y2AxisList[i]);
			}
		}

		public void RestoreChart(GraphPane Pane)
		{
			XmlNode xn = m_Node.SelectSingleNode("chart");
			if (xn == null)
				return;
			Pane.Chart.Fill = ReadFill(xn.SelectSingleNode("fill"), Pane.Chart.Fill);
			ReadBool(xn, "border-visible", b => Pane.Chart.Border.IsVisible = b);
		}

		/// <summary>
		/// The saved cursors replace the pane's cursors.
		/// </summary>
		public void RestoreCursors(GraphPane Pane)
		{
			XmlNode xn = m_Node.SelectSingleNode("cursors");
			if (xn == null)
				return;
			CursorObjList Cursors = Pane.Cursors();
			Cursors.Clear();
			foreach (XmlNode xnCursor in xn.SelectNodes("cursor"))
			{
				var Cursor = new CursorObj();
				ReadText(xnCursor, "name", s => Cursor.Name = s);
				ReadText(xnCursor, "location", s => Cursor.Location = XmlConvert.ToDouble(s));
				ReadText(xnCursor, "orientation", s => Cursor.Orientation = (CursorOrientation)Enum.Parse(typeof(CursorOrientation), s));
				ReadText(xnCursor, "unit", s => Cursor.CoordinateUnit = (CoordType)Enum.Parse(typeof(CoordType), s));
				XmlNode xnLine = xnCursor.SelectSingleNode("line");
				if (xnLine != null)
				{
					ReadText(xnLine, "color", s => Cursor.Line.Color = Color.FromArgb(XmlConvert.ToInt32(s)));
					ReadText(xnLine, "width", s => Cursor.Line.Width = XmlConvert.ToSingle(s));
					ReadText(xnLine, "style", s => Cursor.Line.Style = (DashStyle)Enum.Parse(typeof(DashStyle), s));
					ReadBool(xnLine, "visible", b => Cursor.Line.IsVisible = b);
				}
				Cursors.Add(Cursor);
			}
		}

		private void ReadAxis(XmlNode xn, Axis Axis)
		{
			if (xn == null)
				return;
			Scale Scale = Axis.Scale;
			ReadText(xn, "type", s => Axis.Type = (AxisType)Enum.Parse(typeof(AxisType), s));
			Scale = Axis.Scale; // a new type makes a new scale
			ReadBool(xn, "visible", b => Axis.IsVisible = b);
			ReadText(xn, "minimum", s => Scale.Min = XmlConvert.ToDouble(s));
			ReadText(xn, "maximum", s => Scale.Max = XmlConvert.ToDouble(s));
			ReadText(xn, "major-step", s => Scale.MajorStep = XmlConvert.ToDouble(s));
			ReadText(xn, "minor-step", s => Scale.MinorStep = XmlConvert.ToDouble(s));
			ReadText(xn, "major-unit", s => Scale.MajorUnit = (DateUnit)Enum.Parse(typeof(DateUnit), s));
			ReadText(xn, "minor-unit", s => Scale.MinorUnit = (DateUnit)Enum.Parse(typeof(DateUnit), s));
			ReadBool(xn, "minimum-auto", b => Scale.MinAuto = b);
			ReadBool(xn, "maximum-auto", b => Scale.MaxAuto = b);
			ReadBool(xn, "major-step-auto", b => Scale.MajorStepAuto = b);
			ReadBool(xn, "minor-step-auto", b => Scale.MinorStepAuto = b);
			ReadBool(xn, "format-auto", b => Scale.FormatAuto = b);
			if (!Scale.FormatAuto)
				ReadText(xn, "format", s => Scale.Format = s);
			ReadBool(xn, "major-grid", b => Axis.MajorGrid.IsVisible = b);
			ReadBool(xn, "minor-grid", b => Axis.MinorGrid.IsVisible = b);
			ReadText(xn, "grid-color", s => Axis.MajorGrid.Color = Color.FromArgb(XmlConvert.ToInt32(s)));
			ReadLabel(xn.SelectSingleNode("label"), Axis.Title);
		}

		private void ReadLabel(XmlNode xn, Label Label)
		{
			if (xn == null)
				return;
			ReadText(xn, "text", s => Label.Text = s);
			ReadBool(xn, "visible", b => Label.IsVisible = b);
			ReadFont(xn.SelectSingleNode("font"), Label.FontSpec);
		}

		private void ReadFont(XmlNode xn, FontSpec Font)
		{
			if (xn == null)
				return;
			ReadText(xn, "color", s => Font.FontColor = Color.FromArgb(XmlConvert.ToInt32(s)));
			ReadText(xn, "family", s => Font.Family = s);
			ReadBool(xn, "bold", b => Font.IsBold = b);
			ReadBool(xn, "italic", b => Font.IsItalic = b);
			ReadText(xn, "size", s => Font.Size = XmlConvert.ToSingle(s));
		}

		private Fill ReadFill(XmlNode xn, Fill Current)
		{
			if (xn == null)
				return Current;
			FillType Type = FillType.Brush;
			Color c1 = Color.White, c2 = Color.White;
			float fAngle = 0;
			bool bVisible = true;
			ReadText(xn, "type", s => Type = (FillType)Enum.Parse(typeof(FillType), s));
			ReadText(xn, "color-1", s => c1 = Color.FromArgb(XmlConvert.ToInt32(s)));
			ReadText(xn, "color-2", s => c2 = Color.FromArgb(XmlConvert.ToInt32(s)));
			ReadText(xn, "angle", s => fAngle = XmlConvert.ToSingle(s));
			ReadBool(xn, "visible", b => bVisible = b);

			Fill Result;
			if (Type == FillType.None)
				Result = new Fill { Type = FillType.None };
			else if (Type == FillType.Solid)
				Result = new Fill(c1);
			else
				Result = new Fill(c1, c2, fAngle);
			Result.IsVisible = bVisible;
			return Result;
		}

		private static void ReadText(XmlNode xn, string strName, Action<string> fnApply)
		{
			XmlNode xnValue = xn.SelectSingleNode(strName);
			if (xnValue != null)
				fnApply(xnValue.InnerText);
		}

		private static void ReadBool(XmlNode xn, string strName, Action<bool> fnApply)
		{
			ReadText(xn, strName, s => fnApply(XmlConvert.ToBoolean(s)));
		}
	}
}
