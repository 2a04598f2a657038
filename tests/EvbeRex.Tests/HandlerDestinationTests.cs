/*
 * Replays files of brace-delimited messages through a SharedStreamSource, built by a local factory
 * and manager. The tests check what a message monitor, record table or location list ends up
 * holding, or which commands a registered generic destination receives. The constructor installs a
 * Windows Forms synchronization context on the test thread so that posts made from the replay's
 * thread have a loop to run in. Play writes the messages to a uniquely named file and connects the
 * source to the visualizer. It then checks that cross-thread posts arrive, and pumps messages
 * until the test's condition holds and the whole file has been read. Pump caps every wait at five
 * seconds, so a stalled replay shows up as a failed assertion rather than a hang.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // MESSAGE, RECTBL, MAP and generic brace messages played by a file replay source reach the
    // visualizers connected to it through 022's own handlers.
    public class HandlerDestinationTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "handler-tests-" + Guid.NewGuid().ToString("N"));
        private readonly SerialSourceManager m_Sources;
        private readonly Form m_Form = new Form();

        public HandlerDestinationTests()
        {
            Directory.CreateDirectory(m_Folder);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var services = new ServiceContainer();
            var factory = new SerialSourceFactory(new ProtocolManager(services));
            m_Sources = new SerialSourceManager(factory, services);
            // Registers both ways to build a SharedStreamSource, a new one and one with a given
            // id; CreateSource in Play depends on this registration.
            factory.RegisterSource("SharedStream", p => new SharedStreamSource(p), (p, id) => new SharedStreamSource(p, id));
        }

        public void Dispose()
        {
            // Sources are shut down first, then the form, then the folder holding every replay and
            // log file.
            m_Sources.Shutdown();
            m_Form.Dispose();
            Directory.Delete(m_Folder, true);
        }

        private T Show<T>() where T : ccSerialVisualizer, new()
        {
            // Every visualizer goes on the one shared form, which is shown so its controls are
            // live while messages arrive.
            var vis = new T { Dock = DockStyle.Fill };
            m_Form.Controls.Add(vis);
            m_Form.Show();
            return vis;
        }

        // Plays the messages from a file to the visualizer (and any extra destination) until fnDone.
        private void Play(ccSerialVisualizer vis, string strMessages, Func<bool> fnDone, object Extra = null)
        {
            string strFile = Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(strFile, strMessages);
            var source = (SharedStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(strFile, false);
            // The data rate sets the replay's pace, and a high rate keeps it short.
            source.DataRate = 115200;
            // vis is null when only a generic destination is under test, and then no visualizer is
            // connected.
            vis?.ChangeSource(source);
            // Posts from the replay's thread reach this thread once its message queue is up; a post
            // that never arrives fails the test (xunit would wait for it without a limit).
            bool bReady = false;
            var ui = SynchronizationContext.Current;
            Task.Run(() => ui.Post(_ => bReady = true, null));
            Pump(() => bReady);
            Assert.True(bReady, "A post to the test's thread did not arrive");
            if (Extra is IGenericCommand cmd)
                source.DataDestinations.Register(cmd);
            // Connecting on a pool thread keeps ConnectAsync from capturing this thread's context,
            // which Wait blocks; a continuation posted back here could never run.
            Task.Run(() => source.ConnectAsync()).Wait();
            // Waiting also for the read position to reach the file size ensures trailing messages
            // were read after the condition is met, and DoEvents then runs the posts still queued.
            Pump(() => fnDone() && source.Position >= source.FileSize);
            Application.DoEvents();
        }

        private static void Pump(Func<bool> fnDone)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // The condition is checked before each pump, so a wait that is already satisfied
            // returns at once; otherwise it stops after 5000 ms.
            while (!fnDone() && sw.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void MessagesShowPerChannelAndTheLogFileHoldsTheLoggedLines()
        {
            var monitor = Show<ccMessageMonitor>();
            string strLog = Path.Combine(m_Folder, "log.txt");
            File.WriteAllText(strLog, "before\r\n");
            // Only A's lines between logfile and closefile reach the log, appended after the
            // existing "before", so B's "not logged" and A's "after close" stay out of it. B's
            // "gone" is absent because B|c follows it. The wait ends when the channel-less last
            // line appears.
            Play(monitor, "{MESSAGE:A|d|one}\r\n{MSG:B|clear}\r\n{MESSAGE:B|data|gone}\r\n{MESSAGE:B|c}\r\n" +
                          $"{{MESSAGE:A|logfile|{strLog}}}\r\n{{MESSAGE:A|d|two}}\r\n{{MESSAGE:B|d|not logged}}\r\n{{MESSAGE:A|w}}\r\n" +
                          "{MESSAGE:A|closefile}\r\n{MESSAGE:A|d|after close}\r\n{MESSAGE:B|v|said}\r\n{MESSAGE|d|no channel}\r\n",
                 () => monitor.GetChannelText("").Length > 0);

            Assert.Equal("one|two|after close|", monitor.GetChannelText("A").Replace(Environment.NewLine, "|"));
            Assert.Equal("not logged|said|", monitor.GetChannelText("B").Replace(Environment.NewLine, "|"));
            Assert.Equal("no channel|", monitor.GetChannelText("").Replace(Environment.NewLine, "|"));
            Assert.Equal(new[] { "before", "two" }, File.ReadAllLines(strLog));
        }

        [Fact]
        public void RecordTableCommandsAddSetAndClearRows()
        {
            var table = Show<ccRecordTable>();
            Play(table, "{RECTBL:T|ADD|a,b\\tc}\r\n{RECTBL:T|ADD|x,,z}\r\n{RECTBL:T|ADI|2,x,0=p,r,q}\r\n{RECTBL:T|SET|0|A,B}\r\n" +
                        "{RECTBL:T|STI|1|2=Y}\r\n{RECTBL:T|STC|3|1|f\\tar}\r\n{RECTBL:T|ADD|gone}\r\n{RECTBL:T|CLEAR|4}\r\n{RECTBL:U|ADD|u}\r\n{RECTBL:U|CLEAR}\r\n{RECTBL:V|ADD|end}\r\n",
                  () => table.GetRows("V").Count == 1);

            // SET replaces row 0, STI changes only the third cell of row 1 to give "x||Y", and STC
            // fills cell 1 of row 3 with a tab from the escaped \t. CLEAR with 4 leaves four rows,
            // dropping "gone"; a CLEAR with no count empties table U.
            Assert.Equal(new[] { "A|B", "x||Y", "q||p", "|f\tar" }, table.GetRows("T").Select(r => string.Join("|", r)));
            Assert.Empty(table.GetRows("U"));
        }

        [Fact]
        public void MapCommandsSetMoveAndClearNamedLocations()
        {
            var list = Show<ccLocationList>();
            Play(list, "{MAP|SET|Home|-43.5|172.6}\r\n{MAP|SET|Work|1|2}\r\n{MAP:C|SET|Boat|5|6}\r\n{MAP|SET|Home|-43.6|172.7}\r\n" +
                       "{MAP|CLEAR|Work}\r\n{MAP:C|SET|Car|7|8}\r\n{MAP:C|CLEAR}\r\n{MAP|SET|Last|0|0}\r\n",
                 () => list.Locations.Any(l => l[1] == "Last"));

            // The second SET of Home replaces its position rather than adding a row, and CLEAR
            // Work removes that name. Clearing channel C drops both Boat and Car. Locations on the
            // default channel carry an empty first field.
            Assert.Equal(new[] { "|Home|-43.6|172.7", "|Last|0|0" }, list.Locations.Select(l => string.Join("|", l)));
        }

        private class GenericCommands : IGenericCommand
        {
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Only the GEN context is accepted, so OTHER|go|2 never reaches Process.
            /// </summary>
            public bool SupportsContext(string strContext) => strContext == "GEN";
            /// <summary>
            /// Seen is locked here and in the test's wait condition because Process may be called
            /// on a thread other than the one checking it.
            /// </summary>
            public void Process(IDataContext Context, string strCommand, string strData) { lock (Seen) Seen.Add(strCommand + "=" + strData); }
        }

        [Fact]
        public void GenericCommandsReachDestinationsThatSupportTheirContext()
        {
            var cmds = new GenericCommands();
            Play(null, "{GEN|go|1}\r\n{OTHER|go|2}\r\n{GEN|stop|}\r\n", () => { lock (cmds.Seen) return cmds.Seen.Count == 2; }, cmds);
            // An empty data field after the last bar comes through as an empty string, giving
            // "stop=".
            Assert.Equal(new[] { "go=1", "stop=" }, cmds.Seen);
        }
    }
}
