/*
 * Runs the program's file transfer classes against a simulated device. Unlike the Connection
 * Manager tests, each instance builds its own service container, protocol manager, source factory
 * and source manager. The factory is registered so that every SharedStreamSource it creates is a
 * DeviceSource. Bytes the program writes go to DftDevice.Device, and the device's replies are fed
 * back in as received lines. Operations are queued on a DeviceFileTransferManager, and Run blocks
 * until they complete. Reporter and Plot collect the errors and diagnostic values that the tests
 * assert on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using ZENVAREL.Communications;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The program's transfer classes (DeviceFileTransferManager, FileSender, FileReceiver, the DFT
    // encoder and brace handler) on a source whose device is the stand-in from stubs/DftDevice.
    public class DeviceFileTransferTests : IDisposable
    {
        /// <summary>
        /// A source that replays a file for input but sends its output to the device instead of the
        /// file.
        /// </summary>
        private class DeviceSource : SharedStreamSource
        {
            /// <summary>
            /// Set after construction, because the factory creates the source without knowing the
            /// device.
            /// </summary>
            public DftDevice.Device Device;
            public DeviceSource(ProtocolManager pm) : base(pm) { }
            public DeviceSource(ProtocolManager pm, int id) : base(pm, id) { }
            public override void Write(byte[] d, int o, int n) => Device.Receive(d, o, n);
            /// <summary>
            /// Appends CR LF and passes the ASCII bytes to the source's data processor, as if the
            /// device's reply had arrived on the stream.
            /// </summary>
            public void FromDevice(string s) => ((IRawDataProcessor)DataProcessorManager).Process(Encoding.ASCII.GetBytes(s + "\r\n"));
        }

        private class Reporter : IErrorReporter
        {
            public readonly List<string> Errors = new List<string>();
            /// <summary>
            /// Locked so that reports arriving on another thread do not corrupt the list.
            /// </summary>
            public void ShowError(string m) { lock (Errors) Errors.Add(m); }
            public void ShowInfo(string m, bool b) { }
        }

        // The diagnostics plot: the last value of each series.
        private class Plot : ITimePlot
        {
            public readonly Dictionary<string, double> Last = new Dictionary<string, double>();
            /// <summary>
            /// Only the last value of each batch is kept, keyed by series name; the channel is
            /// ignored.
            /// </summary>
            public void Add(string ch, string name, List<Tuple<DateTime, double>> data, string style = null) { lock (Last) Last[name] = data.Last().Item2; }
            public ITimeSeries FindTimeSeries(IDataContext c, string ch, string n) => null;
            public ITimeSeries FindTimeSeries(IDataContext c, string ch, int id) => null;
            public void SetXRange(IDataContext c, string ch, DateTime a, DateTime b) { }
            public void Run(string ch, bool b) { }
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

        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "evberex-dft-" + Guid.NewGuid().ToString("N"));
        private readonly string m_DeviceDir, m_LocalDir;
        private readonly SerialSourceManager m_Sources;
        private readonly DeviceSource m_Source;
        private readonly Reporter m_Reporter = new Reporter();
        private readonly Plot m_Plot = new Plot();
        private readonly DeviceFileTransferManager m_Manager;
        /// <summary>
        /// The 300 bytes follow i * 37 + 11 cut to a byte. For example, i = 7 gives 270, which
        /// becomes 14. A chunk written at the wrong offset therefore changes the file's content.
        /// </summary>
        private readonly byte[] m_abyContent = Enumerable.Range(0, 300).Select(i => (byte)(i * 37 + 11)).ToArray();

        public DeviceFileTransferTests()
        {
            m_DeviceDir = Directory.CreateDirectory(Path.Combine(m_Dir, "device")).FullName;
            m_LocalDir = Directory.CreateDirectory(Path.Combine(m_Dir, "local")).FullName;
            // A plain SynchronizationContext runs posted callbacks on the thread pool, so code
            // that posts back to the context works without a UI message loop.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            var services = new ServiceContainer();
            var protocols = new ProtocolManager(services);
            var factory = new SerialSourceFactory(protocols);
            m_Sources = new SerialSourceManager(factory, services);
            // Both constructors are registered under "SharedStream", which is what makes the cast
            // to DeviceSource at 696 valid.
            factory.RegisterSource("SharedStream", p => new DeviceSource(p), (p, id) => new DeviceSource(p, id));

            // The replayed file is empty: everything the program receives comes from the device.
            string strEmpty = Path.Combine(m_Dir, "empty.txt");
            File.WriteAllText(strEmpty, "");
            m_Source = (DeviceSource)m_Sources.CreateSource<SharedStreamSource>();
            // The device is attached before ConnectAsync, so the transfer can never write to a
            // source without a device. The 64-byte buffer is the size the first test's chunk size
            // is calculated for.
            m_Source.Device = new DftDevice.Device(m_DeviceDir) { ReceiveBufferSize = 64, Reply = m_Source.FromDevice };
            m_Source.Path = new FilePath(strEmpty, false);
            m_Source.DataDestinations.Register<ITimePlot>(m_Plot);
            m_Source.ConnectAsync().Wait();
            // The manager sends every operation through this connected source.
            m_Manager = new DeviceFileTransferManager(m_Reporter) { DeviceStream = m_Source };
        }

        public void Dispose()
        {
            // The manager is disposed before the sources are shut down, and the folder is deleted
            // last.
            m_Manager.Dispose();
            m_Sources.Shutdown();
            Directory.Delete(m_Dir, true);
        }

        private void Run(params IFileOperation[] Operations)
        {
            // The count starts at the number of operations, and each completion event signals it
            // once. The handler is attached before anything is queued, so no completion can be
            // missed. Thirty seconds is allowed before the test fails.
            var done = new CountdownEvent(Operations.Length);
            EventHandler<RemoteOperationEventArgs> fn = (s, e) => done.Signal();
            m_Manager.FileOperationCompleted += fn;
            m_Manager.QueueFileOperations(Operations);
            Assert.True(done.Wait(30000), "operations did not finish");
            m_Manager.FileOperationCompleted -= fn;
        }

        /// <summary>
        /// Every fetched file is written under m_LocalDir with the given local name.
        /// </summary>
        private FileReceiver Receiver(string strName, string strLocal) =>
            new FileReceiver(new RemoteFile(strName, 0, DateTime.MinValue), m_Source.DefaultDataContext, Path.Combine(m_LocalDir, strLocal), m_Reporter, false);

        private static bool WaitFor(Func<bool> fnDone)
        {
            // Polls up to 200 times at 25 ms intervals, about 5 seconds in all, and then checks
            // one last time, so a condition that comes true during the final sleep still counts.
            for (int i = 0; i < 200 && !fnDone(); ++i) Thread.Sleep(25);
            return fnDone();
        }

        [Fact]
        public void AFileSentToTheDeviceAndFetchedBackArrivesWhole()
        {
            string strLocal = Path.Combine(m_LocalDir, "data.bin");
            File.WriteAllBytes(strLocal, m_abyContent);
            // The chunk size is calculated for the 64-byte device buffer, so every write request
            // fits in what the device can receive.
            int nChunk = DeviceFileTransferDestination.CalculateMaxDataSize("data.bin", m_abyContent.Length, 64);
            var send = new FileSender(strLocal, (uint)m_abyContent.Length, m_Source.DefaultDataContext, "data.bin", false, nChunk, m_Reporter);
            var fetch = Receiver("data.bin", "back.bin");

            // The send is queued ahead of the fetch, so the fetch reads back the file the send
            // just wrote to the device.
            Run(send, fetch);

            Assert.Equal(OperationState.Succeeded, send.Description.State);
            Assert.Equal(OperationState.Succeeded, fetch.Description.State);
            // The bytes are checked both in the device folder and in the fetched copy, so a fault
            // on either leg shows.
            Assert.Equal(m_abyContent, File.ReadAllBytes(Path.Combine(m_DeviceDir, "data.bin")));
            Assert.Equal(m_abyContent, File.ReadAllBytes(Path.Combine(m_LocalDir, "back.bin")));
            Assert.Empty(m_Reporter.Errors);
        }

        // The device changes a byte of its second block after making its checksum: the handler
        // rejects the block, the error is shown and counted on the diagnostics plot, and the
        // receiver asks for the block again, so the file still arrives whole.
        [Fact]
        public void ACorruptedChunkIsDetectedCountedAndFetchedAgain()
        {
            File.WriteAllBytes(Path.Combine(m_DeviceDir, "data.bin"), m_abyContent);
            m_Source.Device.CorruptBlocks = new[] { 2 };
            var fetch = Receiver("data.bin", "data.bin");

            Run(fetch);

            Assert.Equal(OperationState.Succeeded, fetch.Description.State);
            Assert.Equal(m_abyContent, File.ReadAllBytes(Path.Combine(m_LocalDir, "data.bin")));
            // The checksum mismatch is reported exactly once, even though the block is fetched
            // again.
            Assert.Equal(new[] { "Checksums don't match" }, m_Reporter.Errors);
            // After the retry, the checksum error counter ends at 1 and the protocol error counter
            // at 0.
            Assert.Equal(1, m_Plot.Last["Checksum errors"]);
            Assert.Equal(0, m_Plot.Last["Protocol errors"]);
        }

        // The largest chunk for a name and file length fills the device buffer with the write
        // request at the file's last address, and a chunk larger than it would not fit; a buffer
        // too small for one byte gives a result that says how much more is needed.
        [Theory]
        [InlineData("a.txt", 300, 30)]
        [InlineData("data.bin", 300, 64)]
        [InlineData("longname.csv", 70000, 30)]
        public void TheChunkSizeFitsTheDeviceReceiveBuffer(string strName, int nLength, int nBuffer)
        {
            var written = new List<string>();
            var context = new DataContext(new RecordingEndPoint(written), m_Source.DataDestinations);
            // A result above zero is the largest data size that fits; zero or below means the
            // buffer cannot carry even one byte.
            int nChunk = DeviceFileTransferDestination.CalculateMaxDataSize(strName, nLength, nBuffer);
            var encoder = new DeviceFileTransferDestination();

            if (nChunk > 0)
            {
                // Each request is written at the file's last address, nLength - 1, which gives the
                // longest address. The arrays are 3 bytes longer than the count, so only the count
                // decides how much is sent: nChunk must fit in the buffer, and nChunk + 1 must
                // not.
                encoder.SendFileContent(context, strName, nLength - 1, new byte[nChunk + 3], nChunk);
                encoder.SendFileContent(context, strName, nLength - 1, new byte[nChunk + 3], nChunk + 1);
                Assert.True(written[0].Length <= nBuffer, written[0]);
                Assert.True(written[1].Length > nBuffer, written[1]);
            }
            else
            {
                // The needed size is the buffer grown by 1 - nChunk bytes; for example, a result
                // of -2 with a 30-byte buffer gives 33. That size must allow exactly 3 bytes, and
                // one byte less must allow none.
                int nNeeded = nBuffer + 1 - nChunk;
                Assert.Equal(3, DeviceFileTransferDestination.CalculateMaxDataSize(strName, nLength, nNeeded));
                Assert.True(DeviceFileTransferDestination.CalculateMaxDataSize(strName, nLength, nNeeded - 1) <= 0);
            }
        }

        /// <summary>
        /// Records each write as ASCII text, so its length can be compared with the buffer size.
        /// </summary>
        private class RecordingEndPoint : IDataEndPoint
        {
            private readonly List<string> m_Written;
            public RecordingEndPoint(List<string> Written) { m_Written = Written; }
            public IEndPointAddress Address => null;
            public string DisplayName => "recorder";
            public bool Writeable => true;
            public void Write(byte[] d) => m_Written.Add(Encoding.ASCII.GetString(d));
            public bool Equals(IDataEndPoint other) => ReferenceEquals(this, other);
        }

        // Deleting one file takes it off the device and off the list; deleting all empties both.
        [Fact]
        public void DeletingOneThenAllDeviceFilesUpdatesTheList()
        {
            File.WriteAllText(Path.Combine(m_DeviceDir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(m_DeviceDir, "b.txt"), "bb");
            File.WriteAllText(Path.Combine(m_DeviceDir, "c.txt"), "ccc");
            m_Manager.RequestRemoteFilesList();
            // The file list arrives from the device asynchronously, so the test waits until all
            // three files are listed.
            Assert.True(WaitFor(() => m_Manager.Files.Count == 3));

            // The deleter is built from the entry the manager listed, not from a new RemoteFile.
            var delete = new FileDeleter(m_Manager.Files.Single(x => x.Name == "b.txt"), m_Source.DefaultDataContext);
            Run(delete);
            Assert.Equal(OperationState.Succeeded, delete.Description.State);
            Assert.Equal(new[] { "a.txt", "c.txt" }, m_Manager.Files.Select(x => x.Name).OrderBy(x => x));
            Assert.False(File.Exists(Path.Combine(m_DeviceDir, "b.txt")));

            var deleteAll = new DeleteAllDeviceFiles(m_Source.DefaultDataContext);
            Run(deleteAll);
            Assert.Equal(OperationState.Succeeded, deleteAll.Description.State);
            Assert.Empty(Directory.GetFiles(m_DeviceDir));
            // The device folder is already empty when Run returns, but the list is only emptied
            // later, so the test waits for it.
            Assert.True(WaitFor(() => m_Manager.Files.Count == 0));
        }

        // Cancelling the transfer in progress stops it and the next queued operation still runs; a
        // last block that arrives after the cancel is dropped and the transfer stays cancelled.
        [Fact]
        public void CancellingTheCurrentTransferLetsTheNextOneRun()
        {
            File.WriteAllBytes(Path.Combine(m_DeviceDir, "data.bin"), m_abyContent);
            File.WriteAllText(Path.Combine(m_DeviceDir, "small.txt"), "small");
            // One-byte blocks turn the 300-byte fetch into many round trips, so the cancel lands
            // while the transfer is still running.
            m_Source.Device.BlockSize = 1;
            var slow = Receiver("data.bin", "data.bin");
            var next = Receiver("small.txt", "small.txt");
            // The cancel is requested from inside a state change, once progress has passed 1.
            slow.Description.StateChanged += (s, e) => { if (slow.Description.Progress > 1) m_Manager.CancelCurrentOperation(); };

            Run(slow, next);

            Assert.Equal(OperationState.Failed_Cancelled, slow.Description.State);
            Assert.Equal(OperationState.Succeeded, next.Description.State);
            Assert.Equal("small", File.ReadAllText(Path.Combine(m_LocalDir, "small.txt")));

            // A block delivered directly after the cancel must leave the state at
            // Failed_Cancelled.
            slow.ReceivedData(0, new byte[] { 1 }, false);
            Assert.Equal(OperationState.Failed_Cancelled, slow.Description.State);
        }
    }
}
