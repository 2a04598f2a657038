/*
 * Writes every curve of a SeriesManager's graph pane to delimited text and reads such text back
 * into series, as a table where each curve takes two columns, X then Y. The header row holds each
 * curve's label followed by an empty cell. Each data row holds one point per curve, with both
 * cells left empty where a curve is shorter. Single points are formatted and parsed by an
 * IDataSerializer. Read matches header names to existing series through the SeriesManager and
 * creates missing ones with default styles from the plot configuration.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
    class PlotDataSerializer
    {
        private readonly SeriesManager m_SeriesManager;

        private readonly IDataSerializer m_Serializer;

        /// <summary>
        /// May be null; CreateSeries then falls back to a new SeriesStyle.
        /// </summary>
        private readonly DefaultPlotConfigurationData m_PlotConfiguration;

        private readonly int m_nMaximumGraphPoints;

        private readonly string m_strSeparator = @",";

        public PlotDataSerializer(SeriesManager SeriesManager, IDataSerializer Serializer, DefaultPlotConfigurationData pcd, 
                                  int nMaximumGraphPoints, string strSeparator = null)
        {
            if (SeriesManager == null)
            {
                throw new ArgumentNullException(@"SeriesManager");
            }
            m_SeriesManager = SeriesManager;

            if (Serializer == null)
            {
                throw new ArgumentNullException(@"Serializer");
            }
            m_Serializer = Serializer;

            m_PlotConfiguration = pcd;
            m_nMaximumGraphPoints = nMaximumGraphPoints;
            // A null or empty separator keeps the comma default.
            if (!string.IsNullOrEmpty(strSeparator))
            {
                m_strSeparator = strSeparator;
            }
        }

        public void Write(TextWriter twData)
        {
            //Write table header
            bool fFirst = true;
            int nPlotLength = 0;
            string strSeparator = GetSeparator();
            // One pass writes the header and also finds the longest curve, which sets the number
            // of data rows. Two curves A and B give the header A,,B, so the names sit at the even
            // token positions Read expects.
            foreach (CurveItem ci in m_SeriesManager.GraphPane.CurveList)
            {
                if (nPlotLength < ci.NPts)
                {
                    nPlotLength = ci.NPts;
                }
                if (!fFirst)
                {
                    twData.Write(strSeparator);
                }
                else
                {
                    fFirst = false;
                }
                twData.Write(ci.Label.Text);
                twData.Write(strSeparator);
            }
            twData.WriteLine();

            //Write table data
            for (int nPoint = 0; nPoint < nPlotLength; nPoint++)
            {
                fFirst = true;
                foreach (CurveItem ci in m_SeriesManager.GraphPane.CurveList)
                {
                    if (!fFirst)
                    {
                        twData.Write(strSeparator);
                    }
                    else
                    {
                        fFirst = false;
                    }
                    // A curve with fewer points writes only a separator, which with the one before
                    // it leaves two empty cells, e.g. 1,2,, when the second curve has run out.
                    if (nPoint < ci.NPts)
                    {
                        PointPair ppValue = ci.Points[nPoint];
                        ExportDataPoint(twData, ppValue, strSeparator);
                    }
                    else
                    {
                        twData.Write(strSeparator);
                    }
                }
                twData.WriteLine();
            }
        }


        public ImportResult Read(TextReader trSource)
        {
            string[] strSeparator = new string[] { GetSeparator() };
            ImportResult result = new ImportResult();

            //split title row
            string strLine = trSource.ReadLine();
            // An empty source returns a result whose Outcome is still Failed.
            if (strLine == null)
            {
                return result;
            }

            string[] asTokens = strLine.Split(strSeparator, StringSplitOptions.None);
            // Names are read from every second token; an odd trailing token is dropped by the
            // integer division.
            int nTokens = asTokens.Length/2;
            for (int i = 0; i < nTokens; ++i)
            {
                CurveItem ci = GetCurve(asTokens[i*2]);
                result.NewSeries.Add(ci);
            }

            int nPointsRead = 0;
            while ((strLine = trSource.ReadLine()) != null)
            {
                asTokens = strLine.Split(strSeparator, StringSplitOptions.None);

                // Tokens are taken as X,Y pairs, with pair n feeding the n-th header series. Pairs
                // beyond the header are skipped, and so are pairs that fail to parse, such as the
                // empty cells written for short curves.
                for (int i = 0; i + 1 < asTokens.Length; i += 2)
                {
                    int nIndex = i/2;
                    if (nIndex < result.NewSeries.Count)
                    {
                        CurveItem ci = result.NewSeries[nIndex];
                        string strXValue = asTokens[i];
                        string strYValue = asTokens[i+1];
                        PointPair ppValue;
                        if (m_Serializer.ParseValue(strXValue, strYValue, out ppValue))
                        {
                            ci.AddPoint(ppValue);
                            nPointsRead++;
                        }
                    }
                }
            }
            // Success is set once all lines are read, even when no point parsed;
            // ImportResult.ToString still reports failure when no series was named.
            result.Outcome = ImportOutcome.Success;
            result.PointsImported = nPointsRead;
            return result;
        }

        private CurveItem GetCurve(string strSeriesName)
        {
            // A series already known by this name gets the imported points added after its
            // existing ones.
            CurveItem ciExisting = m_SeriesManager.Find(strSeriesName);
            if (ciExisting != null)
            {
                return ciExisting;
            }
            else
            {
                CurveItem ciNew = CreateSeries(strSeriesName);
                m_SeriesManager.Add(ciNew);
                return ciNew;
            }
        }

        private CurveItem CreateSeries(string strName)
        {
            SeriesStyle Style = (m_PlotConfiguration != null) ? m_PlotConfiguration.GetDefaultStyleFor(strName) : new SeriesStyle();
            // The RollingPointPairList holds at most m_nMaximumGraphPoints points, so a longer
            // import keeps the newest ones.
            LineItem li = new LineItem(strName, new RollingPointPairList(m_nMaximumGraphPoints), Style.LineColor, Style.SymbolType);
            Style.Apply(li);
            return li;
        }

        private string GetSeparator()
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            // If the configured separator equals the culture's decimal separator, the culture's
            // list separator is used instead, so a comma default in a culture that writes 1,5 does
            // not split numbers. Write and Read must therefore run under the same culture to
            // agree.
            return (m_strSeparator == nfi.NumberDecimalSeparator) ? CultureInfo.CurrentCulture.TextInfo.ListSeparator : m_strSeparator;
        }

        protected virtual void ExportDataPoint(TextWriter twData, PointPair DataPoint, string strSeparator)
        {
            m_Serializer.ExportDataPoint(twData, DataPoint, strSeparator);
        }
    }
}
