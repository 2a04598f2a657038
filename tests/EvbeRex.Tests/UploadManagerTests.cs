/*
 * Exercises the Upload Manager's steps through the running program's main window: each test adds
 * steps to the shared UploadManagerData, finds the editor the hosted manager made for each, runs
 * them, and checks the log, the editors' result text and the AvrBoardStandIn's memories. The
 * constructor installs a WindowsForms synchronization context, clears steps left in the shared
 * store and points the programmer settings at avrdude; StartBoard starts the board and loads a
 * template that reaches it. Since output and reports are posted to this thread, waits pump the
 * message loop through PumpUntil instead of blocking. Other tests build command lines and ID files
 * directly or run shell scripts as external programs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AvrBoard;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Programmers;
using ZENVAREL.Programmers.AVRDude;
using ZENVAREL.Programmers.Test;
using ZENVAREL.Project;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The Upload Manager as the program hosts it (application object, window manager, shared
    // UploadManagerData, device templates); avrdude (Debian's package) programs the AVR board
    // stand-in through its arduino programmer on net:127.0.0.1, chosen through a device template.
    public class UploadManagerTests : IDisposable
    {
        private const string AvrDude = "/usr/bin/avrdude";
        /// <summary>
        /// A fresh folder per test instance holds templates, scripts and generated files; Dispose
        /// deletes it with everything in it.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "evberex-upload-" + Guid.NewGuid().ToString("N"));
        private readonly frmMain m_Main;
        private readonly IVisualizerHostWindowManager m_Windows;
        private readonly DeviceTemplateManager m_Templates;
        /// <summary>
        /// Only tests that call StartBoard set this, hence the null-conditional dispose.
        /// </summary>
        private AvrBoardStandIn m_Board;

        public UploadManagerTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(m_Dir);
            // Sets the application id only if none has been set yet, so later instances keep the
            // first one.
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            // The main form is the one the running application context owns, so all tests share
            // it, its services and its data stores.
            m_Main = (frmMain)ZENVAREL.GardeRa.Application.Context.MainForm;
            m_Windows = (IVisualizerHostWindowManager)m_Main.Site.GetService(typeof(IVisualizerHostWindowManager));
            m_Templates = (DeviceTemplateManager)AppServices.GetService<IDeviceTemplateManager>();
            // Steps left by an earlier test stay in the shared store, which outlives each test, so
            // they are removed here and again in Dispose.
            foreach (IProgrammingInfo Step in Data.UploadData.ToList())
                Data.Remove(Step);
            // The main window isn't shown here: the log and the step panels, which output and
            // device reports are posted to, get their window handles as a shown window's would.
            _ = Manager.Controls.Find("txtLog", true).Single().Handle;
            // Points the programmer settings at the system avrdude and its configuration; the
            // command lines built later start with this -C path.
            ZENVAREL.Programmers.Properties.Settings.Default["AVRDudePath"] = AvrDude;
            ZENVAREL.Programmers.Properties.Settings.Default["AVRDudeConfigPath"] = "/etc/avrdude.conf";
        }

        public void Dispose()
        {
            m_Board?.Dispose();
            foreach (IProgrammingInfo Step in Data.UploadData.ToList())
                Data.Remove(Step);
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Pumps Windows Forms messages every 5 ms until Done is true or the time runs out; it does
        /// not fail on timeout, so callers assert the outcome themselves.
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

        // The stand-in board and a template whose programmer reaches it.
        private void StartBoard(byte[] abySignature = null)
        {
            // Fails early with the install hint when avrdude is missing, rather than with a later
            // programming error.
            Assert.True(File.Exists(AvrDude), "avrdude is not installed at " + AvrDude + " (apt-get install -y avrdude)");
            m_Board = new AvrBoardStandIn(0, abySignature);
            m_Board.Start();
            string strTemplates = Path.Combine(m_Dir, "CustomDeviceTemplates.xml");
            File.WriteAllText(strTemplates,
                "<device-templates><programmers><programmer id='stand-in'><protocol>arduino</protocol><port>net:127.0.0.1:" + m_Board.Port + "</port></programmer></programmers>" +
                "<devices><device id='uno-stand-in'><name>Uno stand-in</name><part>m328p</part><programmer><device id='stand-in' /></programmer></device></devices></device-templates>");
            // Loaded into the application's own template manager, so the steps' programmer
            // selection can resolve these ids.
            m_Templates.LoadTemplates(strTemplates);
        }

        // The hosted Upload Manager (a new one after a project is opened) and its shared data.
        private ccUploadManager2 Manager => (ccUploadManager2)m_Windows.NewHostedVisualizer(ccUploadManager2.VisualizerId).Visualizer;
        private UploadManagerData Data => ((IDataStoreContainer)m_Main.Site.GetService(typeof(IDataStoreContainer))).TryFindOrCreateDataStore<UploadManagerData>();

        private ProgrammerSelection StandIn => new ProgrammerSelection("stand-in", "uno-stand-in", "net:127.0.0.1:" + m_Board.Port);

        /// <summary>
        /// Appending to the shared data makes the hosted manager create an editor for the step;
        /// Single requires exactly one editor bound to that object, and its handle is forced for
        /// the same reason as the log's in the constructor.
        /// </summary>
        private T AddStep<T>(IProgrammingInfo Info) where T : Control
        {
            Data.Append(Info);
            var Editor = (T)Manager.Editors.Single(x => x.Data == Info);
            _ = Editor.Handle;
            return Editor;
        }

        /// <summary>
        /// Program All is awaited by pumping for up to 30 s, not by blocking on the task, so posted
        /// work can still run on this thread; an unfinished sequence fails the test, otherwise its
        /// bool result is returned.
        /// </summary>
        private bool RunAll()
        {
            Task<bool> Run = Manager.ProgramAll();
            PumpUntil(() => Run.IsCompleted, 30000);
            Assert.True(Run.IsCompleted, "the programming sequence did not finish");
            return Run.Result;
        }

        /// <summary>
        /// Text of the manager's log box, where step output is written.
        /// </summary>
        private string Log => Manager.Controls.Find("txtLog", true).Single().Text;

        /// <summary>
        /// Each row builds one command line from the shipped DeviceTemplates.xml: an Uno upload
        /// with verify, a Mega upload without it (the expected line uses wiring and adds -D and
        /// -V), an upload driven by a specification file through usbasp, and an EEPROM download.
        /// </summary>
        [Theory]
        [InlineData("upload", "arduino-uno", "serial", "/dev/ttyUSB0", "Flash", true, "fw.hex",
            "-C \"/etc/avrdude.conf\" -v -v -p m328p -P /dev/ttyUSB0 -c arduino -b 115200 -U flash:w:\"{dir}/fw.hex\":i")]
        [InlineData("upload", "arduino-mega2560", "serial", "/dev/ttyACM0", "Flash", false, "fw.hex",
            "-C \"/etc/avrdude.conf\" -v -v -p m2560 -P /dev/ttyACM0 -c wiring -D -b 115200 -V -U flash:w:\"{dir}/fw.hex\":i")]
        [InlineData("upload", "arduino-uno", "usbasp", "usb", "Flash", true, "spec.musx",
            "-C \"/etc/avrdude.conf\" -v -v -p m328p -P usb -c usbasp -B \"10\" -e -U lfuse:w:\"0xFF\":m -D -U flash:w:\"{dir}/fw.hex\":\"a\" ")]
        [InlineData("download", "arduino-uno", "serial", "/dev/ttyUSB0", "EEPROM", true, "ee.hex",
            "-C \"/etc/avrdude.conf\" -v -v -p m328p -P /dev/ttyUSB0 -c arduino -b 115200 -U eeprom:r:\"{dir}/ee.hex\":i")]
        public void AvrdudeCommandLineFromTheShippedTemplates(string strOperation, string strDevice, string strProgrammer, string strPort,
            string strMemory, bool bVerify, string strFile, string strExpected)
        {
            // A separate template manager, loaded from the DeviceTemplates.xml beside the test
            // binaries, keeps the application's templates out of this test.
            var templates = new DeviceTemplateManager();
            templates.LoadTemplates(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceTemplates.xml"));
            // Only the usbasp row uses this specification: its bitclock, chip erase, lfuse value
            // and flash entry reappear in the expected line as -B "10", -e, the lfuse write and a
            // flash write of fw.hex from the same folder.
            File.WriteAllText(Path.Combine(m_Dir, "spec.musx"),
                "<upload-specification><upload part='m328p' bitclock='10' chip-erase='yes'><memory type='lfuse'>0xFF</memory>" +
                "<memory type='flash' erase='no'>|fw.hex</memory></upload></upload-specification>");
            DeviceTemplate device = templates.GetTemplateWithId(strDevice);
            // The row's memory name, such as "EEPROM", is parsed into the enum.
            var memory = (DeviceTemplate.EMemoryType)Enum.Parse(typeof(DeviceTemplate.EMemoryType), strMemory);
            string strPath = Path.Combine(m_Dir, strFile);

            // Downloads take no verify flag; bVerify only matters for uploads.
            string strCommandLine = strOperation == "upload"
                ? device.BuildUploadToDeviceCommandLine(strPath, "/etc/avrdude.conf", strProgrammer, strPort, memory, bVerify)
                : device.BuildDownloadFromDeviceCommandLine(strPath, "/etc/avrdude.conf", strProgrammer, strPort, memory);

            // {dir} in the expected line is replaced by the per-test folder, where the file paths
            // point.
            Assert.Equal(strExpected.Replace("{dir}", m_Dir), strCommandLine);
        }

        /// <summary>
        /// The board reports the given signature while the template asks for an m328p; the first
        /// row is expected to program, the second to fail with flash left unwritten.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 0x1E, 0x95, 0x0F }, true)]
        [InlineData(new byte[] { 0x1E, 0x98, 0x01 }, false)]
        public void UploadStepProgramsTheBoardWithAvrdude(byte[] abySignature, bool bSucceeds)
        {
            StartBoard(abySignature);
            string strHex = Path.Combine(m_Dir, "blink.hex");
            // A small Intel HEX file: one data record and the end record.
            File.WriteAllText(strHex, ":100000000C9434000C943E000C943E000C943E0082\n:00000001FF\n");
            var upload = AddStep<ccProgramUpload>(new UploadData { Path = new FilePath(strHex, false), ActiveProgrammer = StandIn });
            var data = (UploadData)((IUploadDataEditor)upload).Data;

            Assert.Equal(bSucceeds, RunAll());

            // The log shows the avrdude arguments the template produced for the chosen programmer,
            // port and file.
            Assert.Contains("-p m328p -P net:127.0.0.1:" + m_Board.Port + " -c arduino -U flash:w:\"" + strHex + "\":i", Log);
            Assert.Equal(bSucceeds ? "Done" : "Error", upload.Controls.Find("pbProgress", true).Cast<ZENVAREL.Controls.ProgressBarEx>().Single().BarText);
            // LastUploaded keeps DateTime.MinValue unless the upload succeeded.
            Assert.Equal(bSucceeds, data.LastUploaded != DateTime.MinValue);
            // After a good upload the board's first flash byte holds the file's first data byte;
            // when avrdude fails it stays 0xFF.
            Assert.Equal(bSucceeds ? 0x0C : 0xFF, m_Board.Flash[0]);
        }

        [Fact]
        public void DownloadStepReadsTheBoardIntoAFile()
        {
            StartBoard();
            // Seeds the first four flash bytes so the read-back file can be recognized.
            new byte[] { 0xDE, 0xAD, 0xBE, 0xEF }.CopyTo(m_Board.Flash, 0);
            string strFile = Path.Combine(m_Dir, "flash.hex");
            var download = AddStep<ccDownloadFromDevice>(new DeviceDownloadData { Destination = new FilePath(strFile, false), MemoryType = DeviceTemplate.EMemoryType.Flash, ActiveProgrammer = StandIn });
            // Null until ProgrammingComplete fires, so the wait can tell no report from a failed
            // one.
            bool? bSucceeded = null;
            ((IUploadDataEditor)download).ProgrammingComplete += (s, e) => bSucceeded = e.Succeeded;

            // A download is run on its own (its button); Program All runs the steps that have a lock.
            Task<bool> Started = ((IUploadDataEditor)download).StartProgramming();
            PumpUntil(() => bSucceeded.HasValue, 30000);

            // The task's own result is checked as well as the outcome the event reported.
            Assert.True(Started.Result);

            Assert.True(bSucceeded);

            // The read memory comes back as Intel HEX; the first record covers 0x20 bytes from
            // address 0 and begins with the seeded bytes.
            Assert.StartsWith(":20000000DEADBEEF", File.ReadLines(strFile).First());
        }

        [Fact]
        public void IdWriterStepUploadsItsIdFileThenIncrements()
        {
            StartBoard();
            // The ID is "AB" plus 0x1234, the number in a four-byte big-endian field, written at
            // EEPROM address 0x100.
            var id = new IdWriterData { CurrentAlphabeticId = "AB", CurrentNumericId = 0x1234, ActiveProgrammer = StandIn };
            id.Configuration.NumbericIdSize = 4;
            id.Configuration.BigEndian = true;
            id.Configuration.Address = 0x100;
            AddStep<ccIdWriter>(id);

            Assert.True(RunAll());

            // Seven bytes from 0x100: the two letters' ASCII codes, 00 00 12 34 for the numeric
            // id, then a byte the write left at 0xFF.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x00, 0x00, 0x12, 0x34, 0xFF }, m_Board.Eeprom.Skip(0x100).Take(7).ToArray());
            // Flash is untouched: the ID goes to EEPROM only.
            Assert.All(m_Board.Flash, b => Assert.Equal(0xFF, b));
            // After a successful write the numeric id is advanced by one.
            Assert.Equal(0x1235u, id.CurrentNumericId);
        }

        /// <summary>
        /// Each row must yield one data record and the end record. In the first, 0x1234 as a
        /// two-byte little-endian number at address 0x10 gives the data bytes 34 12; in the second,
        /// three letter slots hold "AB" and 0x20, then 12 34 big-endian.
        /// </summary>
        [Theory]
        [InlineData(IdFormat.Numeric, 0, 2, false, 0x1234u, "", ":020010003412A8")]
        [InlineData(IdFormat.AlphaNumeric, 3, 2, true, 0x1234u, "AB", ":05001000414220123402")]
        [InlineData(IdFormat.Melvyn, 0, 2, true, 5u, "XY", ":0400100083C640055E")]
        public void IdFileIsOneIntelHexRecord(IdFormat Format, int nLetters, int nNumber, bool bBigEndian, uint uId, string strLetters, string strRecord)
        {
            var id = new IdWriterData { CurrentNumericId = uId, CurrentAlphabeticId = strLetters, Role = IdRole.Infrastructure, Class = 3 };
            id.Configuration.Format = Format;
            id.Configuration.AlphabeticIdSize = nLetters;
            id.Configuration.NumbericIdSize = nNumber;
            id.Configuration.BigEndian = bBigEndian;
            id.Configuration.Address = 0x10;
            string strPath = Path.Combine(m_Dir, "id.hex");

            id.GenerateSourceFile(strPath);

            Assert.Equal(new[] { strRecord, ":00000001FF" }, File.ReadAllLines(strPath));
        }

        /// <summary>
        /// The replayed device sends test messages: all pass then done, one fail then done, or no
        /// done at all, which the 1-second timeout turns into TIMEOUT.
        /// </summary>
        [Theory]
        [InlineData("{TEST|start}\r\n{TEST|pass|1|5.0V}\r\n{TEST|pass|Blink|ok}\r\n{TEST|done}\r\n", "PASS", true)]
        [InlineData("{TEST|start}\r\n{TEST|pass|1|5.0V}\r\n{TEST|fail|Blink|off}\r\n{TEST|done}\r\n", "FAIL", false)]
        [InlineData("{TEST|start}\r\n{TEST|pass|1|5.0V}\r\n", "TIMEOUT", false)]
        public void TestValidatorJudgesTheTestMessagesOfItsSource(string strReplay, string strShown, bool bSucceeds)
        {
            var sources = (SerialSourceManager)m_Main.Site.GetService(typeof(SerialSourceManager));
            string strFile = Path.Combine(m_Dir, "device.txt");
            File.WriteAllText(strFile, strReplay);
            var replay = sources.CreateSource<SharedStreamSource>();
            replay.Path = new FilePath(strFile, false);
            try
            {
                // SourceId ties the validator to the replay source above; the messages refer to
                // one test by id (1) and one by name (Blink).
                var tests = new TestInformation { SourceId = replay.Id, TimeOut = 1 };
                tests.AddTest(new TestRecord { Id = 1, Order = 0, Name = "Supply" });
                tests.AddTest(new TestRecord { Id = 2, Order = 1, Name = "Blink" });
                var validator = AddStep<ccTestValidator>(tests);

                Assert.Equal(bSucceeds, RunAll());

                Assert.Equal(strShown, validator.Controls.Find("txtTestResult", true).Single().Text);
            }
            finally
            {
                // The replay source belongs to the program's shared manager, so it is removed even
                // when an assert fails.
                sources.RemoveSource(replay);
            }
        }

        [Theory]
        [InlineData(0, "PASS", true)]
        [InlineData(3, "FAIL", false)]
        public void ExternalProgramStepTakesTheExitCode(int nExitCode, string strShown, bool bSucceeds)
        {
            string strScript = Path.Combine(m_Dir, "step.sh");
            // The script prints a line the log should show and exits with the row's code; with
            // ResultForSuccess 0, only exit 0 passes.
            File.WriteAllText(strScript, "#!/bin/sh\necho step ran\nexit " + nExitCode + "\n");
            // The written script has no execute permission until chmod adds it.
            Process.Start("chmod", "+x \"" + strScript + "\"").WaitForExit();
            var step = AddStep<ccStartExternalProgram>(new ExternalProgramConfiguration
            {
                ProgramPath = new FilePath(strScript, false),
                WaitForProgramToClose = true,
                CheckResultCodeForSuccess = true,
                ResultForSuccess = 0
            });

            Assert.Equal(bSucceeds, RunAll());

            Assert.Equal(strShown, step.Controls.Find("txtTestResult", true).Single().Text);
            // The script's output can reach the log after the step reports, so it is waited for up
            // to 2 s.
            PumpUntil(() => Log.Contains("step ran"), 2000);
            Assert.Contains("step ran", Log);
        }

        // A program that outruns its timeout is ended: the step fails once, as TIMEOUT, and is idle.
        [Fact]
        public void ExternalProgramThatOutrunsItsTimeoutIsEndedAndFailsOnce()
        {
            string strScript = Path.Combine(m_Dir, "slow.sh");
            // exec replaces the shell with sleep, so ending the started process ends the sleep
            // itself, which would otherwise run far past the 1-second timeout.
            File.WriteAllText(strScript, "#!/bin/sh\nexec sleep 30\n");
            Process.Start("chmod", "+x \"" + strScript + "\"").WaitForExit();
            var step = AddStep<ccStartExternalProgram>(new ExternalProgramConfiguration
            {
                ProgramPath = new FilePath(strScript, false),
                WaitForProgramToClose = true,
                CheckResultCodeForSuccess = true,
                TimeOut = 1
            });
            int nReports = 0;
            step.ProgrammingComplete += (s, e) => ++nReports;
            // Started without awaiting; the step must be busy at once.
            step.StartProgramming();
            Assert.True(step.IsProgramming);

            PumpUntil(() => nReports > 0, 5000);
            // Pumps another 500 ms unconditionally so a second, late report would still be
            // counted.
            PumpUntil(() => false, 500);

            // Exactly one report, TIMEOUT shown, and the step no longer programming.
            Assert.Equal((1, "TIMEOUT", false), (nReports, step.Controls.Find("txtTestResult", true).Single().Text, step.IsProgramming));
        }

        // The file a program upload step watches is the one its change reports.
        [Fact]
        public void FileWatcherReportsTheWatchedFile()
        {
            string strFile = Path.Combine(m_Dir, "fw.hex");
            File.WriteAllText(strFile, ":00000001FF");
            using (var watcher = new DeviceProgramming.FileMonitoring.FileWatcher())
            {
                string strReported = null;
                watcher.ModifiedTimeChanged += (s, e) => strReported = e.FilePath;
                // The path is set after subscribing and the file is not written again, so the
                // report has to come from the watcher picking the file up.
                watcher.WatchedFilePath = strFile;
                PumpUntil(() => strReported != null, 5000);
                Assert.Equal(strFile, strReported);
            }
        }

        // The upload monitor as Setup Integration installs it (the wrapper over avrdude.exe, the
        // original beside it as avrdude(MLP).exe), run on the port a connection holds: the program's
        // arbiter releases it while the original runs and reconnects it when the wrapper is done.
        [Fact]
        public void UploadMonitorReleasesTheConnectionWhileTheUploaderRuns()
        {
            var sources = (SerialSourceManager)m_Main.Site.GetService(typeof(SerialSourceManager));
            string strPort = Path.Combine(m_Dir, "device.txt");
            // An empty file serves as the port the connection holds.
            File.WriteAllText(strPort, "");
            var replay = sources.CreateSource<SharedStreamSource>();
            replay.Path = new FilePath(strPort, false);
            replay.ConnectAsync().Wait();
            string strWrapper = Path.Combine(m_Dir, "avrdude.exe");
            // The wrapper is placed as avrdude.exe, with a shell script as avrdude(MLP).exe beside
            // it; the script prints its arguments, waits for a line on stdin and exits with 3.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVRDudeWrapper.exe"), strWrapper);
            File.WriteAllText(Path.Combine(m_Dir, "avrdude(MLP).exe"), "#!/bin/sh\necho \"uploading $*\"\nread x\nexit 3\n");
            Process.Start("chmod", "+x \"" + Path.Combine(m_Dir, "avrdude(MLP).exe") + "\"").WaitForExit();
            try
            {
                // Standard input is redirected so the test decides when the inner program ends.
                var Wrapper = Process.Start(new ProcessStartInfo(strWrapper, "-P" + strPort + " -p m328p") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });

                // This line shows the arguments were passed on unchanged; the inner program is now
                // waiting on stdin, so the connection must be released.
                Assert.Equal("uploading -P" + strPort + " -p m328p", Wrapper.StandardOutput.ReadLine());
                Assert.False(replay.IsConnected);
                // Closing stdin ends the script's read, so it exits with 3 and the wrapper can
                // finish.
                Wrapper.StandardInput.Close();
                Wrapper.WaitForExit();
                // Reconnection may follow the wrapper's exit, so it is pumped for up to 5 s.
                PumpUntil(() => replay.IsConnected, 5000);

                // The wrapper returns the inner program's exit code.
                Assert.Equal(3, Wrapper.ExitCode);
                Assert.True(replay.IsConnected);
            }
            finally
            {
                replay.Disconnect();
                sources.RemoveSource(replay);
            }
        }

        [Fact]
        public void StepsComeBackWhenTheProjectIsReopened()
        {
            var project = (ProjectManager)m_Main.Site.GetService(typeof(IProjectManager));
            string strProject = Path.Combine(m_Dir, "steps.mlpz");
            // A relative path and a programmer selection, so the test can check both survive the
            // save.
            Data.Append(new UploadData { DisplayName = "Firmware", Path = new FilePath("fw.hex", true), ActiveProgrammer = new ProgrammerSelection("serial", "arduino-uno", "/dev/ttyUSB0") });
            Data.Append(new DeviceDownloadData { Destination = new FilePath("/tmp/ee.hex", false), MemoryType = DeviceTemplate.EMemoryType.EEPROM });
            var id = new IdWriterData { CurrentNumericId = 77 };
            id.Configuration.Format = IdFormat.Melvyn;
            Data.Append(id);
            Data.Append(new TestInformation { SourceId = 4, TimeOut = 12 });
            Data.Append(new ExternalProgramConfiguration { ProgramPath = new FilePath("/bin/true", false), ResultForSuccess = 2 });

            // SaveAs writes the project with its steps; New empties the store, so what Load brings
            // back must come from the file.
            project.SaveAs(strProject, true);
            project.New();
            Assert.Empty(Data.UploadData);
            project.Load(strProject);

            // The manager's editors after loading, in order; their Data objects are the reloaded
            // steps.
            var steps = Manager.Editors.Select(x => x.Data).ToList();
            Assert.Equal(new[] { typeof(UploadData), typeof(DeviceDownloadData), typeof(IdWriterData), typeof(TestInformation), typeof(ExternalProgramConfiguration) },
                steps.Select(x => x.GetType()));
            var upload = (UploadData)steps[0];
            Assert.Equal(new object[] { "Firmware", "fw.hex", true, "serial", "arduino-uno", "/dev/ttyUSB0" },
                new object[] { upload.DisplayName, upload.Path.Path, upload.Path.Relative, upload.ProgrammerId, upload.DeviceTemplateId, upload.PortName });
            Assert.Equal(DeviceTemplate.EMemoryType.EEPROM, ((DeviceDownloadData)steps[1]).MemoryType);
            Assert.Equal(new object[] { 77u, IdFormat.Melvyn }, new object[] { ((IdWriterData)steps[2]).CurrentNumericId, ((IdWriterData)steps[2]).Configuration.Format });
            Assert.Equal(12, ((TestInformation)steps[3]).TimeOut);
            Assert.Equal(2, ((ExternalProgramConfiguration)steps[4]).ResultForSuccess);
            // Leaves a new, empty project for the tests that follow.
            project.New();
        }
    }
}
