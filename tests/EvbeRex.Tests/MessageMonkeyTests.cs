/*
 * Tests the monkey's scripting: MonkeyEngine reads a script through a MonkeyText built by
 * reflection and hands the text to a LineProcessor, which writes to a recording replay source. One
 * TriggerManager per test is shared by the processor, by MessageMonkeyHandler and by the trigger
 * list, so an MKY message read from the replayed file can release a wait in the script. Writes
 * carry their time, so the delay commands can be measured. PumpUntil runs the test thread's queued
 * work until the engine stops or a time limit passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.ProtocolHandlers;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The monkey's engine and line processor sending to a file replay source, as ccMessageMonkey
    // joins them; MKY messages come back from the replayed file through MessageMonkeyHandler.
    public class MessageMonkeyTests : IDisposable
    {
        /// <summary>
        /// Collects the messages passed to ShowError, so a test can count the errors a script
        /// caused. ShowInfo messages are dropped.
        /// </summary>
        private class Errors : IErrorReporter
        {
            public readonly List<string> Shown = new List<string>();
            public void ShowError(string strMessage) => Shown.Add(strMessage);
            public void ShowInfo(string strMessage, bool bAddToHistory) { }
        }

        // What the replay source writes back, each write with the time it was made.
        private class RecordingStreamSource : SharedStreamSource
        {
            public readonly List<Tuple<long, string>> Writes = new List<Tuple<long, string>>();
            /// <summary>
            /// The clock starts when the source is made. Only the difference between two write
            /// times is used, so that starting point does not matter.
            /// </summary>
            public readonly Stopwatch Clock = Stopwatch.StartNew();
            public RecordingStreamSource(ProtocolManager pm) : base(pm) { }
            public RecordingStreamSource(ProtocolManager pm, int id) : base(pm, id) { }
            /// <summary>
            /// Each call adds one entry with its time. The gap test takes the first two entries as
            /// the text before a delay and the text after it.
            /// </summary>
            public override void Write(byte[] d, int o, int n) { lock (Writes) Writes.Add(Tuple.Create(Clock.ElapsedMilliseconds, Encoding.ASCII.GetString(d, o, n))); }
            public string Written { get { lock (Writes) return string.Concat(Writes.ConvertAll(w => w.Item2)); } }
        }

        private readonly string m_File = Path.GetTempFileName();
        private readonly SerialSourceManager m_Sources;
        private readonly Errors m_Errors = new Errors();
        /// <summary>
        /// Shared by the engine's line processor, the MKY handler and the trigger list, so a change
        /// made through one is seen by the others.
        /// </summary>
        private readonly TriggerManager m_Triggers = new TriggerManager();

        public MessageMonkeyTests()
        {
            // Installs a WinForms context on the test thread, so work posted to it from this
            // thread runs when PumpUntil calls DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var services = new ServiceContainer();
            var factory = new SerialSourceFactory(new ProtocolManager(services));
            m_Sources = new SerialSourceManager(factory, services);
            // With this registration, CreateSource in Connect returns a RecordingStreamSource.
            factory.RegisterSource("SharedStream", p => new RecordingStreamSource(p), (p, id) => new RecordingStreamSource(p, id));
        }

        public void Dispose()
        {
            m_Sources.Shutdown();
            File.Delete(m_File);
        }

        /// <summary>
        /// Unlike the panel tests, Connect does not wait for the file to be read. nDataRate sets
        /// how fast the replay goes.
        /// </summary>
        private RecordingStreamSource Connect(string strReplay, int nDataRate)
        {
            File.WriteAllText(m_File, strReplay);
            var source = (RecordingStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(m_File, false);
            source.DataRate = nDataRate;
            source.ConnectAsync().Wait();
            return source;
        }

        private MonkeyEngine Engine(RecordingStreamSource source, string strScript)
        {
            var processor = new LineProcessor(m_Triggers, new SerialSourceProvider { Source = source }, m_Errors);
            // MonkeyText is looked up by name in the engine's assembly and constructed with a
            // MonkeyMissive that holds the script.
            var text = (IMonkeyTextSource)Activator.CreateInstance(typeof(MonkeyEngine).Assembly.GetType("ZENVAREL.ProtocolHandlers.MonkeyText"),
                new MonkeyMissive { Content = strScript });
            // LineInterval is the pause the engine is given between lines, here 50 ms.
            return new MonkeyEngine(text, processor) { LineInterval = TimeSpan.FromMilliseconds(50) };
        }

        /// <summary>
        /// Done is checked before each 5 ms round. The method returns when Done is true or the time
        /// is up, and never fails on its own, so callers assert afterwards. Passing () =&gt; false
        /// makes it a plain wait.
        /// </summary>
        private static void PumpUntil(Func<bool> Done, int nMilliseconds)
        {
            var sw = Stopwatch.StartNew();
            while (!Done() && sw.ElapsedMilliseconds < nMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Row 1: {delay 0.3} pauses 300 ms between A and B, and the newline is not sent, giving
        /// "ABC". Row 2: the trigger commands send nothing, and the escape text backslash n becomes
        /// a real newline. Row 3: the unknown {bogus} and the {delay} with no argument each report
        /// one error, while the text around them is still sent.
        /// </summary>
        [Theory]
        [InlineData("A{delay 0.3}B\nC", "ABC", 300, 0)]
        [InlineData("X{clear-all-triggers}Y{clear-trigger go}\\n", "XY\n", 0, 0)]
        [InlineData("P{bogus}Q\n{delay}R", "PQR", 0, 2)]
        public void InlineCommandsShapeWhatIsSent(string strScript, string strExpected, int nMinimumGap, int nErrors)
        {
            var source = Connect("", 115200);
            var engine = Engine(source, strScript);

            engine.BeginSending();
            // 3000 ms is the limit; the assertions below show whether sending finished in time.
            PumpUntil(() => !engine.IsSending, 3000);

            Assert.Equal(strExpected, source.Written);
            Assert.Equal(nErrors, m_Errors.Shown.Count);
            if (nMinimumGap > 0)
            {
                // 20 ms of slack, so the second write must come at least 280 ms after the first
                // when the delay is 300 ms.
                Assert.True(source.Writes[1].Item1 - source.Writes[0].Item1 >= nMinimumGap - 20);
            }
        }

        /// <summary>
        /// The handler's selection includes only the default channel. An MKY message addressed to
        /// the channel "other" is therefore not applied, and the wait stays closed.
        /// </summary>
        [Theory]
        [InlineData("{MKY|TRG|go}", true)]
        [InlineData("{MKY:other|TRG|go}", false)]
        public void TriggerSetByMKYReleasesTheWait(string strMessage, bool bReleased)
        {
            // At 300 baud the padding delays the MKY message by about a second.
            var source = Connect(new string('.', 30) + strMessage + "\r\n", 300);
            var handler = (IMessageMonkey)Activator.CreateInstance(typeof(MonkeyEngine).Assembly.GetType("ZENVAREL.ProtocolHandlers.MessageMonkeyHandler"),
                m_Triggers, new ChannelSelection { IncludeAll = false, IncludeDefault = true });
            // Registers the handler to receive the IMessageMonkey data the source reads from the
            // replay.
            source.DataDestinations.Register<IMessageMonkey>(handler);
            var engine = Engine(source, "before{await-trigger go}after");

            engine.BeginSending();
            // 300 ms is well before the padded MKY message arrives, so only the text before the
            // wait can have been written.
            PumpUntil(() => false, 300);
            Assert.Equal("before", source.Written);

            PumpUntil(() => !engine.IsSending, 3000);
            // When the trigger is never set, the engine is still waiting when the 3000 ms run out,
            // and the output stays "before".
            Assert.Equal(bReleased ? "beforeafter" : "before", source.Written);
        }

        [Fact]
        public void RemovingATriggerThatIsNotThereChangesNothing()
        {
            m_Triggers.AddTrigger(new TriggerInfo("go"));
            int nRemoved = 0;
            m_Triggers.TriggerRemoved += (s, e) => ++nRemoved;

            // Removing a name that is not there raises no TriggerRemoved and leaves "go" in place.
            m_Triggers.RemoveTrigger("other");

            Assert.Equal((0, 1), (nRemoved, m_Triggers.Triggers.Count));
        }

        // The trigger list of the monkey's window empties when its manager goes.
        [Fact]
        public void TriggerListEmptiesWhenItsManagerIsTakenAway()
        {
            m_Triggers.AddTrigger(new TriggerInfo("go"));
            // Setting TriggerManager fills the list from the manager's triggers, here one row for
            // "go".
            var list = new ZENVAREL.Visualizers.ccTriggerManager { TriggerManager = m_Triggers };
            var rows = (ListView)list.Controls.Find("lvTriggers", true)[0];
            Assert.Equal(1, rows.Items.Count);

            // Setting null must clear the rows rather than leave the old manager's triggers
            // showing.
            list.TriggerManager = null;

            Assert.Equal(0, rows.Items.Count);
        }
    }
}
