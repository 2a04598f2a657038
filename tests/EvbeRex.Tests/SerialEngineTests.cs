/*
 * Drives the serial engine end to end by replaying a temp file through a SharedStreamSource whose
 * writes are captured, with small test doubles as the data destinations. The constructor wires a
 * ProtocolManager, a SerialSourceFactory and a SerialSourceManager, registering the error sink
 * globally and RecordingStreamSource as the shared-stream type. Replay writes the frames, creates
 * a source, registers the given destinations, connects it and waits until the file has been
 * consumed. Tests then inspect what the doubles received, what the source wrote back and which
 * errors were raised. One test checks StreamViewBuffer on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.SerialEngine;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    /// <summary>
    /// xUnit builds a fresh instance per test, so each test gets its own temp file, error sink and
    /// source manager; Dispose shuts the manager down first, then deletes the file.
    /// </summary>
    public class SerialEngineTests : IDisposable
    {
        // An XY plot as the program's plots are: registered as IPlot, filtering by ChannelSelection.
        private class Plot : IXYPlot
        {
            /// <summary>
            /// With IncludeAll off and IncludeDefault on, only default-channel frames pass
            /// IncludeChannel, so the frame addressed to "other" is expected to be dropped.
            /// </summary>
            public readonly ChannelSelection Channels = new ChannelSelection { IncludeAll = false, IncludeDefault = true };
            public readonly List<string> Received = new List<string>();
            public void Add(string strChannel, string strSeries, List<Tuple<double, double>> Data, string strStyle = null)
            {
                // Series "Bad" makes this destination throw, so a test can see the engine report
                // the failure to the error destination and keep dispatching later frames.
                if (strSeries == "Bad") throw new FormatException("bad frame");
                if (Channels.IncludeChannel(strChannel))
                    Received.Add(strSeries + ":" + string.Join(";", Data.Select(p => p.Item1 + "," + p.Item2)));
            }
            public IXYSeries FindXYSeries(IDataContext c, string ch, string n) => null;
            public IXYSeries FindXYSeries(IDataContext c, string ch, int id) => null;
            /// <summary>
            /// X ranges are recorded as "xrange a b" in the same list, so their order relative to
            /// data frames can be checked.
            /// </summary>
            public void SetXRange(IDataContext c, string ch, double a, double b) => Received.Add("xrange " + a + " " + b);
            public void Clear(IDataContext c, string ch) { }
            public void Clear(IDataContext c, string ch, IEnumerable<string> s) { }
            public void SetProperty(IDataContext c, string ch, string p, string v) { }
            public void SetProperties(IDataContext c, string ch, IEnumerable<Tuple<string, string>> p) { }
            public void SetYRange(IDataContext c, string ch, double a, double b) { }
            public void SetY2Range(IDataContext c, string ch, double a, double b) { }
            public void FitScaleToData(IDataContext c, string ch, bool x, bool y, bool y2) { }
            public void SetCursorPosition(IDataContext c, string ch, string n, double p) { }
            public void SetCursorPosition(IDataContext c, string ch, string n, DateTime p) { }
            public void SetCursorVisibility(IDataContext c, string ch, string n, bool v) { }
            public ISeries FindSeries(IDataContext c, string ch, string n) => null;
            public ISeries FindSeries(IDataContext c, string ch, int id) => null;
        }

        private class Panel : IUICommandHandler
        {
            public ResponseFormat ResponseFormat => ResponseFormat.BraceProtocol;
            /// <summary>
            /// Answers only the name "x", with "42"; any other name gets null.
            /// </summary>
            public string Get(IDataContext c, ref string ch, string name, string fmt) => name == "x" ? "42" : null;
            public void Set(IDataContext c, string ch, string n, string v) { }
            public void Set(IDataContext c, string ch, IEnumerable<Tuple<string, string>> d) { }
            public void SendLibraryMessage(IDataContext c, string ch, string cmd) { }
            public void ExecuteCommand(IDataContext c, string ch, string cmd) { }
        }

        private class Errors : IErrorDestination
        {
            public readonly List<string> Raised = new List<string>();
            /// <summary>
            /// The lock serializes additions from whichever thread reports an error.
            /// </summary>
            public void RaiseError(IDataContext c, string m) { lock (Raised) Raised.Add(m); }
        }

        // The replay source with what it writes back captured (the file itself is read-only).
        private class RecordingStreamSource : SharedStreamSource
        {
            public readonly MemoryStream Written = new MemoryStream();
            public RecordingStreamSource(ProtocolManager pm) : base(pm) { }
            public RecordingStreamSource(ProtocolManager pm, int id) : base(pm, id) { }
            /// <summary>
            /// Keeps what the engine sends back, such as UI replies, in memory instead of writing
            /// to the replay file; the lock serializes concurrent writers.
            /// </summary>
            public override void Write(byte[] d, int o, int n) { lock (Written) Written.Write(d, o, n); }
        }

        private readonly string m_File = Path.GetTempFileName();
        private readonly Errors m_Errors = new Errors();
        private readonly SerialSourceManager m_Sources;

        public SerialEngineTests()
        {
            // A plain SynchronizationContext runs posted callbacks on the thread pool, so work the
            // engine posts proceeds without a message loop on the test thread.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            var services = new ServiceContainer();
            var protocols = new ProtocolManager(services);
            // The error sink is a global handler, which is where the bad-frame test expects a
            // destination's exception to be reported.
            protocols.GlobalDataHandlers.Register<IErrorDestination>(m_Errors, (string)null);
            var factory = new SerialSourceFactory(protocols);
            m_Sources = new SerialSourceManager(factory, services);
            // Both creators build RecordingStreamSource, which is why Replay can cast what
            // CreateSource<SharedStreamSource> returns.
            factory.RegisterSource("SharedStream", p => new RecordingStreamSource(p), (p, id) => new RecordingStreamSource(p, id));
        }

        public void Dispose()
        {
            m_Sources.Shutdown();
            File.Delete(m_File);
        }

        private RecordingStreamSource Replay(string strContent, params object[] Destinations)
        {
            File.WriteAllText(m_File, strContent);
            var source = (RecordingStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(m_File, false);
            source.DataRate = 115200;
            foreach (var d in Destinations)
            {
                // An object implementing both interfaces is registered under both.
                if (d is IPlot plot) source.DataDestinations.Register<IPlot>(plot);
                if (d is IUICommandHandler ui) source.DataDestinations.Register<IUICommandHandler>(ui);
            }
            source.ConnectAsync().Wait();
            // Polls every 50 ms for at most 100 rounds (about 5 s) until the read position reaches
            // the file size; the extra 300 ms lets frames already read be dispatched before the
            // test asserts.
            for (int i = 0; i < 100 && source.Position < source.FileSize; ++i) Thread.Sleep(50);
            Thread.Sleep(300);
            return source;
        }

        [Fact]
        public void XYPlotDataReachesThePlotAndOtherChannelsAreFilteredOut()
        {
            var plot = new Plot();
            // Three frames: data on the default channel, data addressed to "other", and an X
            // range.
            var source = Replay("{XYPLOT|DATA|Temp|1|2.5|2|3.1}\r\n{XYPLOT:other|DATA|Hidden|1|1}\r\n{XYPLOT|XRANGE|0,10}\r\n", plot);

            // The "other" frame is missing, and the two remaining entries arrive in file order.
            Assert.Equal(new[] { "Temp:1,2.5;2,3.1", "xrange 0 10" }, plot.Received);
            var tracker = (IChannelTracker)source.Services.GetService(typeof(IChannelTracker));
            // Though filtered out of the plot, the "other" channel is still recorded by the
            // source's channel tracker.
            Assert.Contains(tracker.CreateDescriptors(), d => d.Id == "other");
        }

        [Fact]
        public void UIGetIsAnsweredBackThroughTheSource()
        {
            var source = Replay("{UI|GET|x}\r\n", new Panel());
            // The GET for "x" is answered with "42" by the Panel, and the reply, in the brace
            // protocol the Panel declares, is exactly what the source wrote.
            Assert.Equal("{UI|set|x=42}", Encoding.ASCII.GetString(source.Written.ToArray()).Trim());
        }

        [Fact]
        public void BadFrameIsReportedAndTheNextFrameStillArrives()
        {
            var plot = new Plot();
            Replay("{XYPLOT|DATA|Bad|1|2}\r\n{XYPLOT|DATA|After|5|6}\r\n", plot);

            // The exception message reaches the error sink, and the frame after the failing one is
            // still delivered to the plot.
            Assert.Contains(m_Errors.Raised, e => e.Contains("bad frame"));
            Assert.Equal(new[] { "After:5,6" }, plot.Received);
        }

        // A full stream view with no line feed keeps the newest bytes of its one line.
        [Fact]
        public void FullStreamViewWithoutLineFeedsKeepsTheNewestBytes()
        {
            var buffer = new ZENVAREL.Controls.Stream.StreamViewBuffer(4, 4, 4);
            // Six bytes with no line feed are appended; only the last four, "cdef", are expected
            // to remain on the first line.
            buffer.Append("abcdef", ZENVAREL.Controls.Stream.SerialData.DataDirection.Received);

            // Room for eight entries, more than the line holds here; GetLineData returns how many
            // it filled.
            var data = new ZENVAREL.Controls.Stream.SerialData[8];
            int nCount = buffer.GetLineData(0, 0, data);
            Assert.Equal("cdef", new string(data.Take(nCount).Select(d => (char)d.Data).ToArray()));
        }
    }
}
