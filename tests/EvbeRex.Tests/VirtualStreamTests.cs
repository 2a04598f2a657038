/*
 * Tests the text stream player of the virtual stream manager. Most tests use their own
 * SerialSourceManager holding a RecordingSource, whose data path keeps each block as a string. The
 * constructor binds the stream to that source by Id, Play starts it and Dispose stops it. The
 * editor test instead goes through the main form's services and a SharedStreamSource on a temp
 * file, with Plot recording each y value it is handed and when. Every wait polls with a bound and
 * leaves the verdict to the assertions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SimulatedStreams.Streams;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Services;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The virtual stream manager: its editor as the main window's Tools menu reaches it, and the text
    // stream's player feeding a source.
    public class VirtualStreamTests : IDisposable
    {
        // An XY plot as the program's plots are registered on their source: the y values it gets and
        // when.
        private class Plot : IXYPlot
        {
            /// <summary>
            /// Started with the object, so timestamps count milliseconds from the plot's creation;
            /// only differences between points are checked.
            /// </summary>
            private readonly Stopwatch m_Clock = Stopwatch.StartNew();
            public readonly List<Tuple<double, long>> Points = new List<Tuple<double, long>>();
            public void Add(string ch, string s, List<Tuple<double, double>> data, string style = null)
            {
                // Keeps each point's y value (Item2) with its arrival time. The player calls this
                // while the test reads, hence the lock.
                lock (Points) Points.AddRange(data.Select(p => Tuple.Create(p.Item2, m_Clock.ElapsedMilliseconds)));
            }
            /// <summary>
            /// A copy taken under the lock, so callers can enumerate it while points keep arriving.
            /// </summary>
            public List<Tuple<double, long>> Received { get { lock (Points) return Points.ToList(); } }
            /// <summary>
            /// The remaining members do nothing or find nothing; the tests use only Add.
            /// </summary>
            public IXYSeries FindXYSeries(IDataContext c, string ch, string n) => null;
            public IXYSeries FindXYSeries(IDataContext c, string ch, int id) => null;
            public void SetXRange(IDataContext c, string ch, double a, double b) { }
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

        // A source whose data path records each block it is given.
        private class RecordingSource : SerialSource
        {
            /// <summary>
            /// Serves as both the processor manager and the raw processor, so every block handed to
            /// the source's data path lands in Blocks.
            /// </summary>
            private class Recorder : IDataProcessorManager, IRawDataProcessor
            {
                public readonly List<string> Blocks = new List<string>();
                public IDataContext DefaultDataContext => null;
                /// <summary>
                /// Each call decodes its block as ASCII into one list entry, so block boundaries
                /// stay visible.
                /// </summary>
                public void Process(byte[] d) { lock (Blocks) Blocks.Add(Encoding.ASCII.GetString(d)); }
                public void Dispose() { }
            }
            private readonly Recorder m_Recorder = new Recorder();
            private bool m_bConnected;
            public RecordingSource() : base("Test", null, "Test") { }
            /// <summary>
            /// A copy under the recorder's lock, since the player may still be adding.
            /// </summary>
            public List<string> Blocks { get { lock (m_Recorder.Blocks) return m_Recorder.Blocks.ToList(); } }
            public override bool IsConnected => m_bConnected;
            public override string PortDisplayName => "";
            protected override IDataProcessorManager DataProcessorManager => m_Recorder;
            /// <summary>
            /// Connecting only sets the flag and opens nothing, so ConnectAsync and closing just
            /// flip IsConnected.
            /// </summary>
            protected override Task OpenConnectionAsync(CancellationToken ct) { m_bConnected = true; return Task.CompletedTask; }
            protected override void CloseConnection() => m_bConnected = false;
        }

        /// <summary>
        /// Built on its own service container, apart from the main form's, so these tests leave the
        /// program's sources alone.
        /// </summary>
        private readonly SerialSourceManager m_Sources = new SerialSourceManager(new SerialSourceFactory(new ProtocolManager(new ServiceContainer())), null);
        private readonly RecordingSource m_Source = new RecordingSource();
        private readonly TextStream m_Stream = new TextStream();
        /// <summary>
        /// GetTempFileName creates the empty file; Dispose deletes it whether or not a test used
        /// it.
        /// </summary>
        private readonly string m_File = Path.GetTempFileName();
        /// <summary>
        /// Set by Play, so Dispose stops only a stream that was started.
        /// </summary>
        private bool m_bPlaying;

        public VirtualStreamTests()
        {
            m_Sources.AddSource(m_Source);
            // The stream names its source by Id, so Start needs a manager that holds this source.
            m_Stream.SupportedSource = m_Source.Id;
        }

        private void Play()
        {
            m_Stream.Start(m_Sources);
            m_bPlaying = true;
        }

        public void Dispose()
        {
            if (m_bPlaying) m_Stream.Stop();
            File.Delete(m_File);
        }

        private static T Find<T>(Control parent, string strName) where T : Control => (T)parent.Controls.Find(strName, true).Single();

        /// <summary>
        /// Polls up to 250 times with 20 ms sleeps, about five seconds. A timeout is silent and
        /// left to the assertions.
        /// </summary>
        private static void WaitFor(Func<bool> fnDone)
        {
            for (int i = 0; i < 250 && !fnDone(); ++i) Thread.Sleep(20);
        }

        /// <summary>
        /// Works through the editor: add a stream, write a line, insert a delay at the caret, write
        /// a second line, turn on looping, then choose the file source. The plot must see 1, 2,
        /// then 1 again from the loop, with about a second between the first two and no pause from
        /// the end back to the start. Removing the stream must stop further points.
        /// </summary>
        [Fact]
        public void EditVirtualSourcesPlaysATextStreamIntoItsSourceWithThePauseLoopsAndStopsWhenRemoved()
        {
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var site = ((frmMain)ZENVAREL.GardeRa.Application.Context.MainForm).Site;
            var sources = (SerialSourceManager)site.GetService(typeof(SerialSourceManager));
            var file = (SharedStreamSource)sources.AddSource(new SharedStreamSource((ProtocolManager)site.GetService(typeof(ProtocolManager))));
            file.Path = new FilePath(m_File, false);
            var plot = new Plot();
            // Registered as an IXYPlot destination of the source, so XYPLOT DATA lines reach its
            // Add.
            file.DataDestinations.Register<IXYPlot>(plot);
            file.ConnectAsync().Wait();
            ((IVirtualStreamManagerEditor)site.GetService(typeof(IVirtualStreamManagerEditor))).EditSources();
            Form editor = Application.OpenForms.Cast<Form>().Single(f => f.Name == "frmVirtualStreamManager");
            try
            {
                Find<Button>(editor, "bttnAddStream").PerformClick();
                var content = Find<TextBox>(editor, "txtContent");
                content.Text = "{XYPLOT|DATA|V|0|1}\r\n";
                // Moves the caret to the end, where the delay button inserts its command, between
                // the two lines.
                content.SelectionStart = content.TextLength;
                Find<Button>(editor, "bttnInsertDelay").PerformClick();
                content.AppendText("{XYPLOT|DATA|V|0|2}\r\n");
                Find<CheckBox>(editor, "chkLoop").Checked = true;
                Find<ComboBox>(editor, "cbSource").SelectedItem = file;

                WaitFor(() => plot.Received.Count >= 3);
                var points = plot.Received;
                Assert.Equal(new[] { 1.0, 2.0, 1.0 }, points.Take(3).Select(p => p.Item1));
                // The inserted delay shows up as at least 990 ms between the first two points.
                Assert.InRange(points[1].Item2 - points[0].Item2, 990, 2000);
                // Looping back to the start adds no delay.
                Assert.InRange(points[2].Item2 - points[1].Item2, 0, 500);

                Find<Button>(editor, "bttnRemoveStream").PerformClick();
                Assert.Empty(Find<ListBox>(editor, "lbStreams").Items);
                int nCount = plot.Received.Count;
                // Waits longer than the delay, so a player still running would have added a point.
                Thread.Sleep(1300);
                Assert.Equal(nCount, plot.Received.Count);
            }
            finally
            {
                // The editor is closed and the file source removed from the main form's manager
                // even when an assertion fails.
                editor.Close();
                sources.RemoveSource(file);
            }
        }

        // Blocks hold BlockSize characters at most and end at a command, which is never sent.
        [Theory]
        [InlineData("abcdefghij", 4, "abcd|efgh|ij")]
        [InlineData("abc\u001Bdelay 10.defgh", 4, "abc|defg|h")]
        [InlineData("ab\u001Bbeep.cd\u001Bdelay", 4, "ab|cd")]
        public void TheStreamDeliversBlocksOfItsBlockSizeWithoutItsCommands(string strContent, int nBlockSize, string strBlocks)
        {
            m_Stream.Content = strContent;
            m_Stream.BlockSize = nBlockSize;
            m_Source.ConnectAsync().Wait();
            Play();

            // Reaching MaxPosition doesn't mean the last block has been processed, hence the extra
            // 100 ms.
            WaitFor(() => m_Stream.Position == m_Stream.MaxPosition);
            Thread.Sleep(100);

            Assert.Equal(strBlocks, string.Join("|", m_Source.Blocks));
        }

        [Fact]
        public void TheDelayCommandPausesTheStreamForItsMilliseconds()
        {
            // One character, a 700 ms delay command, then one more. The 650 to 1500 ms window
            // allows for polling steps and scheduling.
            m_Stream.Content = "a\u001Bdelay 700.b";
            m_Source.ConnectAsync().Wait();
            var clock = Stopwatch.StartNew();
            Play();

            WaitFor(() => m_Source.Blocks.Count == 1);
            // Taken when the first block is seen, so the difference below measures the delay
            // alone.
            long lFirst = clock.ElapsedMilliseconds;
            WaitFor(() => m_Source.Blocks.Count == 2);

            Assert.Equal(new[] { "a", "b" }, m_Source.Blocks);
            Assert.InRange(clock.ElapsedMilliseconds - lFirst, 650, 1500);
        }

        // Nothing is taken while the source is disconnected; at the end the stream waits there, and
        // plays on from a position moved back.
        [Fact]
        public void TheStreamWaitsForItsSourceToConnectAndAtItsEndForANewPosition()
        {
            m_Stream.Content = "abc";
            // Played before the source connects: after 250 ms nothing has been delivered and the
            // position hasn't moved.
            Play();
            Thread.Sleep(250);
            Assert.Empty(m_Source.Blocks);
            Assert.Equal(0, m_Stream.Position);

            // Once connected, the content goes out as one block; the extra wait shows nothing more
            // is sent at the end.
            m_Source.ConnectAsync().Wait();
            WaitFor(() => m_Source.Blocks.Count == 1);
            Thread.Sleep(250);
            Assert.Equal(new[] { "abc" }, m_Source.Blocks);

            // Moving the position back to 1 makes the waiting stream send the rest again, bc.
            m_Stream.Position = 1;
            WaitFor(() => m_Source.Blocks.Count == 2);
            Assert.Equal(new[] { "abc", "bc" }, m_Source.Blocks);
        }
    }
}
