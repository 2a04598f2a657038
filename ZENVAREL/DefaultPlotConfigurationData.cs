/*
 * Holds a visualizer's plot defaults (summary table and legend flags, symbol size, line width,
 * dash style, visibility) and a style per series name, and reads and writes them as XML. A series
 * with no stored style gets one built from these defaults. Its color and symbol come from two
 * static rotating indexes that every instance shares. SaveState and LoadState persist those
 * indexes so the rotation can resume after a reload. Cursor lines use a separate fixed color and
 * dash palette picked by cursor number.
 */
using System;
using ZENVAREL.Visualizers;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using NLog;
using ZedGraph;

namespace ZENVAREL
{
	[VisualizerData("DefaultPlotConfigurationData")]
	public class DefaultPlotConfigurationData : VisualizerData
	{
		#region Constructor

		public DefaultPlotConfigurationData()
		{
		}

		#endregion Constructor

		#region State Serialization

		/// <summary>
		/// Writes the scalar settings as simple elements, then a series-styles element holding one
		/// style element per dictionary entry.
		/// </summary>
		public override void SaveState(XmlWriter xmlContainer, bool bTemplate)
		{
			xmlContainer.WriteElementString("show-summary-table", XmlConvert.ToString(m_bShowSummaryTable));
			xmlContainer.WriteElementString("show-legend", XmlConvert.ToString(m_bShowLegend));
			xmlContainer.WriteElementString("default-symbol-size", XmlConvert.ToString(m_fDefaultSymbolSize));
			xmlContainer.WriteElementString("default-line-width", XmlConvert.ToString(m_fDefaultLineWidth));
			xmlContainer.WriteElementString("default-dash-style", m_DefaultDashStyle.ToString());
			xmlContainer.WriteElementString("default-visibility", XmlConvert.ToString(m_bLineVisible));
			// These indexes are static, so the values written here reflect every instance's use of
			// the rotation, not just this one.
			xmlContainer.WriteElementString("next-color", XmlConvert.ToString(s_nNextColor));
			xmlContainer.WriteElementString("next-symbol", XmlConvert.ToString(s_nNextSymbol));

			// Each style element carries the series name as an attribute and the XmlSerializer
			// output as its first child, which is where LoadState reads it back.
			XmlSerializer styleSerializer = new XmlSerializer(typeof(SeriesStyle));
			xmlContainer.WriteStartElement("series-styles");
			foreach (string strSeriesName in m_DefaultSeriesStyles.Keys)
			{
				xmlContainer.WriteStartElement("style");
				xmlContainer.WriteAttributeString("name", strSeriesName);
				styleSerializer.Serialize(xmlContainer, m_DefaultSeriesStyles[strSeriesName]);
				xmlContainer.WriteEndElement();
				xmlContainer.Flush();
			}
			xmlContainer.WriteEndElement();
		}

		/// <summary>
		/// Every element is optional, and a missing one leaves the current value untouched. Text
		/// that XmlConvert cannot parse throws and stops the load partway through.
		/// </summary>
		public override void LoadState(XmlNode xnContainer)
		{
			XmlNode PlotDataNode = xnContainer.SelectSingleNode("show-summary-table/text()");
			if (null != PlotDataNode)
			{
				m_bShowSummaryTable = XmlConvert.ToBoolean(PlotDataNode.Value);
			}

			PlotDataNode = xnContainer.SelectSingleNode("show-legend/text()");
			if (null != PlotDataNode)
			{
				m_bShowLegend = XmlConvert.ToBoolean(PlotDataNode.Value);
			}

			PlotDataNode = xnContainer.SelectSingleNode("default-symbol-size/text()");
			if (null != PlotDataNode)
			{
				m_fDefaultSymbolSize = (float)XmlConvert.ToDouble(PlotDataNode.Value);
			}

			PlotDataNode = xnContainer.SelectSingleNode("default-line-width/text()");
			if (null != PlotDataNode)
			{
				m_fDefaultLineWidth = (float)XmlConvert.ToDouble(PlotDataNode.Value);
			}

			PlotDataNode = xnContainer.SelectSingleNode("default-dash-style/text()");
			if (null != PlotDataNode)
			{
				// If parsing fails, TryParse sets the out value to the enum's default,
				// DashStyle.Solid, instead of keeping the previous value.
				Enum.TryParse<DashStyle>(PlotDataNode.Value, out m_DefaultDashStyle);
			}

			PlotDataNode = xnContainer.SelectSingleNode("default-visibility/text()");
			if (null != PlotDataNode)
			{
				m_bLineVisible = XmlConvert.ToBoolean(PlotDataNode.Value);
			}

			PlotDataNode = xnContainer.SelectSingleNode("next-color/text()");
			if (null != PlotDataNode)
			{
				s_nNextColor = XmlConvert.ToInt32(PlotDataNode.Value);
			}
			// Resets an index past the palette end so GetNextColor cannot index beyond the array;
			// for example, a stored 9 with 8 colors becomes 0.
			if (s_nNextColor >= s_ColorValues.Length)
				s_nNextColor = 0;

			PlotDataNode = xnContainer.SelectSingleNode("next-symbol/text()");
			if (null != PlotDataNode)
			{
				s_nNextSymbol = XmlConvert.ToInt32(PlotDataNode.Value);
			}
			if (s_nNextSymbol >= s_SymbolValues.Length)
				s_nNextSymbol = 0;

			// Loaded styles are merged into the existing dictionary, and a name that is already
			// present is overwritten.
			XmlNodeList styleNodes = xnContainer.SelectNodes("series-styles/style");
			XmlSerializer seriesSerializer = new XmlSerializer(typeof(SeriesStyle));
			foreach (XmlNode SeriesNode in styleNodes)
			{
				// The name is stripped of non-printable characters, and a name that ends up empty
				// is skipped.
				var strSeriesName = global::StringExtensions.RemoveNonPrintableCharacters(SeriesNode.Attributes["name"].Value);
				if (!string.IsNullOrEmpty(strSeriesName))
				{
					using (XmlNodeReader styleReader = new XmlNodeReader(SeriesNode.ChildNodes[0]))
					{
						try
						{
							SeriesStyle Style = (SeriesStyle)seriesSerializer.Deserialize(styleReader);
							m_DefaultSeriesStyles[strSeriesName] = Style;
						}
						catch (InvalidOperationException iex)
						{
							// Logs the error and the offending style XML, then rethrows, so styles
							// loaded before this entry stay applied.
							Logger logger = NLog.LogManager.GetCurrentClassLogger();
							logger.Error(iex.Message, iex);
							logger.Info(SeriesNode.ChildNodes[0].OuterXml);

							throw;
						}
					}
				}
			}
		}

		#endregion State Serialization

		#region Public

		public override string DataId
		{
			get { return Id; }
		}

	    public const string Id = "DefaultPlotConfigurationData";

	    public bool ShowSummaryTable
		{
			get { return m_bShowSummaryTable; }
			set
			{
				if (m_bShowSummaryTable != value)
				{
					m_bShowSummaryTable = value;

				}
			}
		}

		public bool ShowLegend
		{
			get { return m_bShowLegend; }
			set
			{
				if (m_bShowLegend != value)
				{
					m_bShowLegend = value;
				}
			}
		}

		/// <summary>
		/// Returns the live dictionary, so changes made by callers are included in the next
		/// SaveState.
		/// </summary>
		public Dictionary<string, SeriesStyle> DefaultSeriesStyles
		{
			get
			{
				return m_DefaultSeriesStyles;
			}
		}

		/// <summary>
		/// Assigns a style the first time a name is asked for and stores it. Later calls return the
		/// same instance, so the color and symbol rotation advances once per new name.
		/// </summary>
		public SeriesStyle GetDefaultStyleFor(string strSeriesName)
		{
			SeriesStyle Style;
			if (!m_DefaultSeriesStyles.TryGetValue(strSeriesName, out Style))
			{
				Style = GetNextStyle();
				SetDefaultStyleFor(strSeriesName, Style);
			}
			return Style;
		}

        public LineBase GetDefaultStyleForCursor(int nCursor)
        {
            // Each array is indexed by the cursor number modulo its length (7 colors, 2 dashes).
            // Cursor 3 gives color 3 with Dash, and cursor 9 gives color 2 with Dash.
            return new LineBase(s_CursorColors[nCursor % s_CursorColors.Length]) { Style = s_CursorDashs[nCursor % s_CursorDashs.Length] };
        }
		#endregion Public

		#region Private

		//default values
		private bool m_bShowSummaryTable;
		private bool m_bShowLegend = true;
		private readonly Dictionary<string, SeriesStyle> m_DefaultSeriesStyles = new Dictionary<string, SeriesStyle>();
		private float m_fDefaultSymbolSize = 4;
		private float m_fDefaultLineWidth = 1;

		private DashStyle m_DefaultDashStyle = DashStyle.Solid;
		private bool m_bLineVisible = true;
		/// <summary>
		/// Palettes for new series. Because color and symbol advance together, the pairs repeat
		/// every 24 new styles (8 colors and 6 symbols).
		/// </summary>
		private static Color[] s_ColorValues = new Color[] { Color.Red, Color.Lime, Color.Blue, Color.Black, Color.LightSeaGreen, Color.Cyan, Color.Gray, Color.DeepPink };
		private static SymbolType[] s_SymbolValues = new SymbolType[] { SymbolType.Circle, SymbolType.Diamond, SymbolType.HDash, SymbolType.Plus, SymbolType.Square, SymbolType.Star };

		private static int s_nNextColor = 0;
		private static int s_nNextSymbol = 0;

		/// <summary>
		/// The symbol takes the line's color, and the line style is always Solid here, whatever the
		/// stored default dash style is.
		/// </summary>
		private SeriesStyle GetNextStyle()
		{
			SeriesStyle Style = new SeriesStyle();
			Style.LineColor = GetNextColor();
			Style.SymbolColor = Style.LineColor;
			Style.SymbolSize = m_fDefaultSymbolSize;
			Style.LineWidth = m_fDefaultLineWidth;

			Style.LineStyle = DashStyle.Solid;
			Style.Visible = m_bLineVisible;

			Style.SymbolType = GetNextSymbol();

			return Style;
		}

		public void SetDefaultStyleFor(string strSeriesName, SeriesStyle Style)
		{
			m_DefaultSeriesStyles[strSeriesName] = Style;
		}

		private Color GetNextColor()
		{
			// Reads the entry at the current index, then advances and wraps: at index 7 it returns
			// DeepPink and the index becomes 8 % 8 = 0.
			Color NextColor = s_ColorValues[s_nNextColor++];
			s_nNextColor %= s_ColorValues.Length;
			return NextColor;
		}

		private SymbolType GetNextSymbol()
		{
			// Same read, advance and wrap as GetNextColor, over the six symbols.
			SymbolType NextSymbol = s_SymbolValues[s_nNextSymbol++];
			s_nNextSymbol %= s_SymbolValues.Length;
			return NextSymbol;
		}

        private static Color[] s_CursorColors = new Color[] {
                Color.FromArgb(135, 206, 250),
                Color.FromArgb(250, 135, 125),
                Color.FromArgb( 75, 135, 135),
                Color.FromArgb(250, 207, 135),
                Color.FromArgb(135, 125, 250),
                Color.FromArgb(192, 135, 250),
                Color.FromArgb(250, 135, 221)
        };
        private static DashStyle[] s_CursorDashs = new DashStyle[]
        {
            DashStyle.Solid,
            DashStyle.Dash
        };
	    #endregion Private
	}
}
