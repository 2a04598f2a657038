/*
 * Drives the two plot controls the way the program feeds them. Brace-protocol messages are written
 * to a file, replayed through a SharedStreamSource connected to the plot, and checked against the
 * ZedGraph pane: points, colours, axis ranges, time tracking and marker symbols. Further tests
 * cover a CSV export read back by another plot in two cultures, the properties dialog opened from
 * the tool bar, and the parsing of series style strings. Every test instance makes its own
 * temporary folder, source manager and form. Play connects the replay source and then uses Pump to
 * run the message loop until the plot shows the expected series and the whole file has been read.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Reporting;
using ZENVAREL.SerialEngine;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    public class PlotTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test its own folder; Dispose removes it with everything in
        /// it.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "plot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly SerialSourceManager m_Sources;
        private readonly Form m_Form = new Form();

        public PlotTests()
        {
            Directory.CreateDirectory(m_Folder);
            // The plots hand their data to the UI thread through its synchronization context.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var services = new ServiceContainer();
            var factory = new SerialSourceFactory(new ProtocolManager(services));
            m_Sources = new SerialSourceManager(factory, services);
            // The replay source must be registered with the factory before CreateSource is called
            // for it; one creator makes a new source and the other also receives an id.
            factory.RegisterSource("SharedStream", p => new SharedStreamSource(p), (p, id) => new SharedStreamSource(p, id));
        }

        public void Dispose()
        {
            // The sources are shut down before the folder holding their replay files is deleted.
            m_Sources.Shutdown();
            m_Form.Dispose();
            Directory.Delete(m_Folder, true);
        }

        private T Show<T>() where T : ccPlotter, new()
        {
            // Dock fill and Show give the plot real handles and a size, so the pane is laid out
            // before data arrives.
            var plot = new T { Dock = DockStyle.Fill };
            m_Form.Controls.Add(plot);
            m_Form.Show();
            return plot;
        }

        private static GraphPane PaneOf(Control c)
        {
            return c is ZedGraphControl zgc ? zgc.GraphPane : c.Controls.Cast<Control>().Select(PaneOf).FirstOrDefault(p => p != null);
        }

        // Plays the brace messages from a file replay source that the plot is connected to, as the
        // program does, until the plot shows nSeries series.
        private void Play(ccPlotter plot, string strMessages, int nSeries)
        {
            string strFile = Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(strFile, strMessages);
            // Each call creates a new source, so calling Play twice on one plot switches the plot
            // to a second source.
            var source = (SharedStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(strFile, false);
            source.DataRate = 115200;
            plot.ChangeSource(source);
            Task.Run(() => source.ConnectAsync()).Wait();
            // Both conditions must hold: enough series are shown, and the source's position has
            // reached the end of the file.
            Pump(() => PaneOf(plot).CurveList.Count >= nSeries && source.Position >= source.FileSize);
            // fnDone is always false here, so this always runs the loop for 500 ms more.
            Pump(() => false, 500); // any message still on its way
        }

        private static void Pump(Func<bool> fnDone, int nTimeout = 5000)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (!fnDone() && sw.ElapsedMilliseconds < nTimeout)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Numbers are formatted in the current culture; both sides of each comparison use this
        /// method, so the comma decimal separator in the de-DE cases affects both equally.
        /// </summary>
        private static string Points(CurveItem ci)
        {
            return string.Join(";", Enumerable.Range(0, ci.Points.Count).Select(i => ci.Points[i].X + "," + ci.Points[i].Y));
        }

        [Fact]
        public void XYPlotMessagesReachTheXYPlot()
        {
            var plot = Show<ccScatterPlotter>();
            // The ":r" suffix makes Temp red. DATASTEP "0|0.5|10|20" yields (0,10) and (0.5,20): X
            // starts at 0 and steps by 0.5 for each Y value. XRANGE fixes the X scale at 0 to 10.
            Play(plot, "{XYPLOT|DATA|Temp:r|1|2.5|2|3.1}\r\n{XYPLOT|DATASTEP|Step|0|0.5|10|20}\r\n{XYPLOT|XRANGE|0,10}\r\n", 2);

            GraphPane pane = PaneOf(plot);
            Assert.Equal("1,2.5;2,3.1", Points(pane.CurveList["Temp"]));
            Assert.Equal(Color.Red.ToArgb(), pane.CurveList["Temp"].Color.ToArgb());
            Assert.Equal("0,10;0.5,20", Points(pane.CurveList["Step"]));
            Assert.Equal(new[] { 0.0, 10.0 }, new[] { pane.XAxis.Scale.Min, pane.XAxis.Scale.Max });
        }

        [Fact]
        public void TimePlotMessagesReachTheTimePlot()
        {
            var plot = Show<ccChart>();
            DateTime dtBefore = DateTime.Now;
            // "T" in place of a time stamps the point with the time it was handled, which 433
            // checks lies between dtBefore and now. ":b" makes Amps blue, and XRANGE fixes the X
            // scale, which stops time tracking.
            Play(plot, "{TIMEPLOT|DATA|Volts|T|1.5}\r\n{TIMEPLOT|DATA|Amps:b|2024-03-05 14:30:00|2|2024-03-05 14:30:01|3}\r\n" +
                       "{TIMEPLOT|XRANGE|2024-03-05 14:00:00,2024-03-05 15:00:00}\r\n", 2);

            GraphPane pane = PaneOf(plot);
            double xNow = pane.CurveList["Volts"].Points[0].X;
            // XDate turns DateTime values into the double X values the pane stores.
            Assert.InRange(xNow, XDate.DateTimeToXLDate(dtBefore), XDate.DateTimeToXLDate(DateTime.Now));
            Assert.Equal(XDate.DateTimeToXLDate(new DateTime(2024, 3, 5, 14, 30, 0)) + ",2;" + XDate.DateTimeToXLDate(new DateTime(2024, 3, 5, 14, 30, 1)) + ",3",
                         Points(pane.CurveList["Amps"]));
            Assert.Equal(Color.Blue.ToArgb(), pane.CurveList["Amps"].Color.ToArgb());
            Assert.False(plot.IsTrackingTime);
            Assert.Equal(new DateTime(2024, 3, 5, 15, 0, 0), XDate.XLDateToDateTime(pane.XAxis.Scale.Max));
        }

        // The data a plot exports (as a report does) is read back by another plot's import, also
        // in a culture whose decimal separator is a comma.
        [Theory]
        [InlineData(typeof(ccScatterPlotter), "{XYPLOT|DATA|A|1|2.5|2|-3}\r\n{XYPLOT|DATA|B|7|0.125}\r\n", "")]
        [InlineData(typeof(ccChart), "{TIMEPLOT|DATA|A|2024-03-05 14:30:00|2.5|2024-03-05 14:30:01.5|-3}\r\n{TIMEPLOT|DATA|B|2024-03-06 00:00:00|0.125}\r\n", "")]
        [InlineData(typeof(ccScatterPlotter), "{XYPLOT|DATA|A|1.5|2.5|2|-3}\r\n{XYPLOT|DATA|B|7|0.125}\r\n", "de-DE")]
        [InlineData(typeof(ccChart), "{TIMEPLOT|DATA|A|2024-03-05 14:30:00|2.5|2024-03-05 14:30:01.5|-3}\r\n{TIMEPLOT|DATA|B|2024-03-06 00:00:00|0.125}\r\n", "de-DE")]
        public void ExportedDataImportsBack(Type tPlot, string strMessages, string strCulture)
        {
            // tPlot is known only at run time, so the generic Show is closed over it by
            // reflection.
            var source = (ccPlotter)typeof(PlotTests).GetMethod(nameof(Show), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(tPlot).Invoke(this, null);
            Play(source, strMessages, 2);
            CultureInfo Culture = CultureInfo.CurrentCulture;
            // The culture is switched after Play, so only the export, the import and the Points
            // strings run under it; the finally restores the previous culture.
            if (strCulture != "") CultureInfo.CurrentCulture = new CultureInfo(strCulture);
            try
            {
                ((ccReportSettings)source.CreateReportPropertiesUI()).Format = FileNameTemplateProcessor.Csv;
                source.GenerateTo(new FileNameTemplateProcessor(m_Folder));
                string strExported = Path.Combine(m_Folder, "Graph 1.csv");

                var target = (ccPlotter)Activator.CreateInstance(tPlot);
                m_Form.Controls.Add(target);
                // The plot's private GetSerializer is called with a comma separator, and its Read
                // loads the exported file into the target plot.
                object serializer = typeof(ccPlotter).GetMethod("GetSerializer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { "," });
                using (var reader = new StreamReader(strExported))
                    serializer.GetType().GetMethod("Read").Invoke(serializer, new object[] { reader });

                GraphPane from = PaneOf(source), to = PaneOf(target);
                // The import must keep the series in the order A, B and the point lists must match
                // the source plot exactly.
                Assert.Equal(new[] { "A", "B" }, to.CurveList.Select(c => c.Label.Text));
                foreach (string strSeries in new[] { "A", "B" })
                    Assert.Equal(Points(from.CurveList[strSeries]), Points(to.CurveList[strSeries]));
            }
            finally
            {
                CultureInfo.CurrentCulture = Culture;
            }
        }

        // A style with only a marker changes the series' symbol and keeps its size.
        [Fact]
        public void MarkerOnlyStyleChangesTheSymbol()
        {
            var plot = Show<ccScatterPlotter>();
            Play(plot, "{XYPLOT|DATA|A|1|2}\r\n", 1);
            // The size of the default symbol is kept so the second message can be shown not to
            // change it.
            float fSize = ((LineItem)PaneOf(plot).CurveList["A"]).Symbol.Size;
            // ":D" carries only a marker; the series must switch to diamonds and keep its symbol
            // size.
            Play(plot, "{XYPLOT|DATA|A:D|3|4}\r\n", 1);
            Symbol symbol = ((LineItem)PaneOf(plot).CurveList["A"]).Symbol;
            Assert.Equal(SymbolType.Diamond, symbol.Type);
            Assert.Equal(fSize, symbol.Size);
        }

        // The tool bar's Properties button opens the plot settings; a title and a Y axis range set
        // there show on the plot.
        [Theory]
        [InlineData(typeof(ccScatterPlotter))]
        [InlineData(typeof(ccChart))]
        public void PropertiesDialogSetsTitleAndAxisRange(Type tPlot)
        {
            var plot = (ccPlotter)typeof(PlotTests).GetMethod(nameof(Show), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(tPlot).Invoke(this, null);
            // Registered before the click because the click opens a modal dialog, and the reply
            // runs from the dialog's idle loop.
            ProgramFixture.Answer<frmEditPlotProperties>(dlg =>
            {
                dlg.Controls.Find("txtTitle", true).Single().Text = "Volts";
                var yScale = (ZENVAREL.ccAxisScaleNumberic)dlg.Controls.Find("ccYScale", true).Single();
                // Turning off automatic scaling for both ends lets the fixed -5 to 5 range take
                // effect.
                yScale.MinAuto = yScale.MaxAuto = false;
                yScale.Min = -5;
                yScale.Max = 5;
                ((Button)dlg.AcceptButton).PerformClick();
            });
            ((ToolStripItem)typeof(ccPlotter).GetField("tsbProperties", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plot)).PerformClick();

            GraphPane pane = PaneOf(plot);
            Assert.Equal("Volts", pane.Title.Text);
            Assert.Equal(new[] { -5.0, 5.0 }, new[] { pane.YAxis.Scale.Min, pane.YAxis.Scale.Max });
        }

        /// <summary>
        /// Each row gives a style string and its parsed colour, line style, symbol, fill, line
        /// width and symbol size. For example, "bS5" gives blue, a solid line, filled squares, line
        /// width 1 and symbol size 5.
        /// </summary>
        [Theory]
        [InlineData("r-o", "Red Dash Circle unfilled line 1 symbol 5")]
        [InlineData("&FF8000:3", "ffff8000 Dot Circle unfilled line 3 symbol 5")]
        [InlineData("bS5", "Blue Solid Square filled line 1 symbol 5")]
        [InlineData("k2", "Black Solid Circle unfilled line 2 symbol 2")]
        [InlineData("g#3", "Green Solid Circle unfilled line 0 symbol 5")]
        public void SeriesStyleStringIsParsed(string strStyle, string strExpected)
        {
            var style = new SeriesStyle(strStyle);
            Assert.Equal(strExpected, string.Format("{0} {1} {2} {3} line {4} symbol {5}", style.LineColor.Name, style.LineStyle, style.SymbolType,
                style.FilledSymbol ? "filled" : "unfilled", style.LineWidth, style.SymbolSize));
        }
    }
}
