// Stand-in for ZedGraph.XmlPersistence of the ZedGraph fork the plots were written for: writes the parts of a
// GraphPane a user can change (pane and chart fills, legend, title, axes, cursors) as XML that StateRestorer reads.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ZedGraph.XmlPersistence
{
	/// <summary>
	/// Writes pane settings through the XmlWriter given at construction, each public Write method
	/// emitting one element whose children hold XmlConvert text, enum names and colours as ARGB
	/// integers, under the names StateRestorer reads. The caller chooses which parts are written,
	/// in what order and under what root, and nothing here closes the writer. A LinearGradientBrush
	/// with exactly two interpolation colours supplies both fill colours in place of Fill.Color and
	/// SecondaryValueGradientColor, and the angle comes from Fill.Angle(), read through reflection.
	/// WriteCursors calls Cursors(), so writing a pane that had no cursors adds the cursor layer to
	/// its GraphObjList.
	/// </summary>
	public class StateWriter
	{
		private readonly XmlWriter m_Writer;

		public StateWriter(XmlWriter Writer)
		{
			m_Writer = Writer ?? throw new ArgumentNullException(nameof(Writer));
		}

		public void WriteGraphPane(GraphPane Pane)
		{
			m_Writer.WriteStartElement("pane");
			WriteFill("fill", Pane.Fill);
			m_Writer.WriteElementString("border-visible", XmlConvert.ToString(Pane.Border.IsVisible));
			m_Writer.WriteEndElement();
		}

		public void WriteLegend(GraphPane Pane)
		{
			m_Writer.WriteStartElement("legend");
			m_Writer.WriteElementString("visible", XmlConvert.ToString(Pane.Legend.IsVisible));
			m_Writer.WriteElementString("position", Pane.Legend.Position.ToString());
			WriteFont(Pane.Legend.FontSpec);
			m_Writer.WriteEndElement();
		}

		public void WriteTitle(GraphPane Pane)
		{
			WriteLabel("title", Pane.Title);
		}

		public void WriteXAxis(GraphPane Pane)
		{
			WriteAxis("x-axis", Pane.XAxis);
		}

		public void WriteYAxisList(GraphPane Pane)
		{
			m_Writer.WriteStartElement("y-axes");
			foreach (YAxis Axis in Pane.YAxisList)
				WriteAxis("axis", Axis);
			m_Writer.WriteEndElement();
		}

		public void WriteY2AxisList(GraphPane Pane)
		{
			m_Writer.WriteStartElement("y2-axes");
			foreach (Y2Axis Axis in Pane.Y2AxisList)
				WriteAxis("axis", Axis);
			m_Writer.WriteEndElement();
		}

		public void WriteChart(GraphPane Pane)
		{
			m_Writer.WriteStartElement("chart");
			WriteFill("fill", Pane.Chart.Fill);
			m_Writer.WriteElementString("border-visible", XmlConvert.ToString(Pane.Chart.Border.IsVisible));
			m_Writer.WriteEndElement();
		}

		public void WriteCursors(GraphPane Pane)
		{
			m_Writer.WriteStartElement("cursors");
			foreach (CursorObj Cursor in Pane.Cursors())
			{
				m_Writer.WriteStartElement("cursor");
				m_Writer.WriteElementString("name", Cursor.Name ?? string.Empty);
				m_Writer.WriteElementString("location", XmlConvert.ToString(Cursor.Location));
				m_Writer.WriteElementString("orientation", Cursor.Orientation.ToString());
				m_Writer.WriteElementString("unit", Cursor.CoordinateUnit.ToString());
				WriteLine(Cursor.Line);
				m_Writer.WriteEndElement();
			}
			m_Writer.WriteEndElement();
		}

		private void WriteAxis(string strElement, Axis Axis)
		{
			m_Writer.WriteStartElement(strElement);
			m_Writer.WriteElementString("type", Axis.Type.ToString());
			m_Writer.WriteElementString("visible", XmlConvert.ToString(Axis.IsVisible));
			Scale Scale = Axis.Scale;
			m_Writer.WriteElementString("minimum", XmlConvert.ToString(Scale.Min));
			m_Writer.WriteElementString("maximum", XmlConvert.ToString(Scale.Max));
			m_Writer.WriteElementString("major-step", XmlConvert.ToString(Scale.MajorStep));
			m_Writer.WriteElementString("minor-step", XmlConvert.ToString(Scale.MinorStep));
			m_Writer.WriteElementString("major-unit", Scale.MajorUnit.ToString());
			m_Writer.WriteElementString("minor-unit", Scale.MinorUnit.ToString());
			m_Writer.WriteElementString("minimum-auto", XmlConvert.ToString(Scale.MinAuto));
			m_Writer.WriteElementString("maximum-auto", XmlConvert.ToString(Scale.MaxAuto));
			m_Writer.WriteElementString("major-step-auto", XmlConvert.ToString(Scale.MajorStepAuto));
			m_Writer.WriteElementString("minor-step-auto", XmlConvert.ToString(Scale.MinorStepAuto));
			m_Writer.WriteElementString("format-auto", XmlConvert.ToString(Scale.FormatAuto));
			m_Writer.WriteElementString("format", Scale.Format ?? string.Empty);
			m_Writer.WriteElementString("major-grid", XmlConvert.ToString(Axis.MajorGrid.IsVisible));
			m_Writer.WriteElementString("minor-grid", XmlConvert.ToString(Axis.MinorGrid.IsVisible));
			m_Writer.WriteElementString("grid-color", XmlConvert.ToString(Axis.MajorGrid.Color.ToArgb()));
			WriteLabel("label", Axis.Title);
			m_Writer.WriteEndElement();
		}

		private void WriteLabel(string strElement, Label Label)
		{
			m_Writer.WriteStartElement(strElement);
			m_Writer.WriteElementString("text", Label.Text ?? string.Empty);
			m_Writer.WriteElementString("visible", XmlConvert.ToString(Label.IsVisible));
			WriteFont(Label.FontSpec);
			m_Writer.WriteEndElement();
		}

		private void WriteFont(FontSpec Font)
		{
			m_Writer.WriteStartElement("font");
			m_Writer.WriteElementString("color", XmlConvert.ToString(Font.FontColor.ToArgb()));
			m_Writer.WriteElementString("family", Font.Family);
			m_Writer.WriteElementString("bold", XmlConvert.ToString(Font.IsBold));
			m_Writer.WriteElementString("italic", XmlConvert.ToString(Font.IsItalic));
			m_Writer.WriteElementString("size", XmlConvert.ToString(Font.Size));
			m_Writer.WriteEndElement();
		}

		private void WriteFill(string strElement, Fill Fill)
		{
			Color c1 = Fill.Color, c2 = Fill.SecondaryValueGradientColor;
			if (Fill.Brush is LinearGradientBrush Brush && Brush.InterpolationColors.Colors.Length == 2)
			{
				c1 = Brush.InterpolationColors.Colors[0];
				c2 = Brush.InterpolationColors.Colors[1];
			}
			m_Writer.WriteStartElement(strElement);
			m_Writer.WriteElementString("type", Fill.Type.ToString());
			m_Writer.WriteElementString("visible", XmlConvert.ToString(Fill.IsVisible));
			m_Writer.WriteElementString("color-1", XmlConvert.ToString(c1.ToArgb()));
			m_Writer.WriteElementString("color-2", XmlConvert.ToString(c2.ToArgb()));
			m_Writer.WriteElementString("angle", XmlConvert.ToString(Fill.Angle()));
			m_Writer.WriteEndElement();
		}

		private void WriteLine(LineBase Line)
		{
			m_Writer.WriteStartElement("line");
			m_Writer.WriteElementString("color", XmlConvert.ToString(Line.Color.ToArgb()));
			m_Writer.WriteElementString("width", XmlConvert.ToString(Line.Width));
			m_Writer.WriteElementString("style", Line.Style.ToString());
			m_Writer.WriteElementString("visible", XmlConvert.ToString(Line.IsVisible));
			m_Writer.WriteEndElement();
		}
	}
}
