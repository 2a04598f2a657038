/*
 * Tests the reporting manager and the REPORT and AUDIO serial messages against the program's
 * shared main form and services. The constructor points the report folder at a fresh temp folder
 * and sets a one-hour interval, so scheduled reports stay quiet unless a test shortens it. It also
 * builds a private serial source manager with the shared-stream source registered; Dispose undoes
 * all of this. AddPlot registers charts, and Play replays message text from a file and pumps the
 * UI until a condition holds. The audio tests send ALSA's default output to a raw file, so the
 * played samples can be measured and compared.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Reporting;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // Reports of the plots through the reporting manager the program registers, and the REPORT and
    // AUDIO messages that reach it and the audio classes.
    public class ReportsAndAudioTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "evberex-reports-" + Guid.NewGuid().ToString("N"));
        private readonly frmMain m_Main;
        private readonly ReportingManager m_Reporting;
        private readonly string m_strOldFolder;
        private readonly SerialSourceManager m_Sources;
        private readonly Form m_Form = new Form();

        public ReportsAndAudioTests()
        {
            // Created up front because reports and Play's message files are both written here.
            Directory.CreateDirectory(m_Folder);
            // The handlers hand their work to the UI thread of the one that builds them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            m_Main = (frmMain)ZENVAREL.GardeRa.Application.Context.MainForm;
            m_Reporting = (ReportingManager)AppServices.GetService<IReporting>();
            // The reporting manager is shared by the whole program, so its folder is saved here
            // and restored in Dispose.
            m_strOldFolder = m_Reporting.ReportToFolderSettings.Folder;
            m_Reporting.ReportToFolderSettings.Folder = m_Folder;
            // An hour keeps scheduled reports from adding files in the middle of a test.
            m_Reporting.Interval = TimeSpan.FromHours(1);
            // A source manager of its own, so the sources Play opens can be shut down in Dispose.
            var factory = new SerialSourceFactory(new ProtocolManager(new ServiceContainer()));
            m_Sources = new SerialSourceManager(factory, null);
            // Registers the shared-stream source under "SharedStream", with one delegate for a new
            // source and one for a source given an id, so CreateSource<SharedStreamSource> can
            // build one.
            factory.RegisterSource("SharedStream", p => new SharedStreamSource(p), (p, id) => new SharedStreamSource(p, id));
        }

        public void Dispose()
        {
            // Scheduled reports are turned off first, so none is written while the folder is
            // switched back.
            m_Reporting.ScheduledReportsEnabled = false;
            m_Reporting.ReportToFolderSettings.Folder = m_strOldFolder;
            m_Sources.Shutdown();
            m_Form.Dispose();
            // Clears the ALSA override set by CapturePlayedSound, so later tests play through the
            // normal output.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", null);
            Directory.Delete(m_Folder, true);
        }

        // A time plot in the program's container, where it registers with the reporting manager.
        private ccChart AddPlot(bool bReport)
        {
            // Each plot fills the shown form, which Dispose later disposes along with it.
            var plot = new ccChart { Dock = DockStyle.Fill };
            m_Form.Controls.Add(plot);
            m_Form.Show();
            m_Main.Site.Container.Add(plot);
            ((IReportProvider)plot).ReportEnabled = bReport;
            return plot;
        }

        private void Play(string strMessages, Func<bool> fnDone)
        {
            // A unique name per call keeps a second Play in the same test from overwriting a file
            // a source may still be reading.
            string strFile = Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(strFile, strMessages);
            var source = (SharedStreamSource)m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(strFile, false);
            source.DataRate = 115200;
            // Task.Run keeps ConnectAsync's awaits off this thread while Wait blocks it.
            Task.Run(() => source.ConnectAsync()).Wait();
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // Returns after 10 s without failing; the caller's asserts catch a timeout.
            while (!fnDone() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void SendReportsNowWritesTheReportOfEachPlotWithReportingOn()
        {
            var plot = AddPlot(true);
            // Only the first plot has reporting on, so exactly one image is expected.
            var other = AddPlot(false);
            try
            {
                m_Main.GenerateReportNow();
                Assert.Equal(new[] { "Graph 1.png" }, Directory.GetFiles(m_Folder, "*.png").Select(Path.GetFileName));
                // The report image is expected at 640 by 480 pixels.
                using (var image = Image.FromFile(Path.Combine(m_Folder, "Graph 1.png")))
                    Assert.Equal(new Size(640, 480), image.Size);
            }
            finally
            {
                // Removing the plots from the container unregisters them, which the assert after
                // finally checks.
                m_Main.Site.Container.Remove(plot);
                m_Main.Site.Container.Remove(other);
            }
            Assert.DoesNotContain(plot, m_Reporting.Providers);
        }

        [Fact]
        public void ReportMessagesSaveReportsAndSwitchScheduledReports()
        {
            var plot = AddPlot(true);
            try
            {
                // SAVE writes a report at once, and ENABLE with no argument turns scheduled
                // reports on; the wait needs both.
                Play("{REPORT|SAVE}\r\n{REPORT|ENABLE}\r\n", () => m_Reporting.ScheduledReportsEnabled && File.Exists(Path.Combine(m_Folder, "Graph 1.png")));
                Assert.True(File.Exists(Path.Combine(m_Folder, "Graph 1.png")));
                Assert.True(m_Reporting.ScheduledReportsEnabled);
                // ENABLE with "false" turns scheduled reports off again.
                Play("{REPORT|ENABLE|false}\r\n", () => !m_Reporting.ScheduledReportsEnabled);
                Assert.False(m_Reporting.ScheduledReportsEnabled);
            }
            finally
            {
                m_Main.Site.Container.Remove(plot);
            }
        }

        [Fact]
        public void ScheduledReportsAreWrittenAtEachInterval()
        {
            var plot = AddPlot(true);
            try
            {
                // A 200 ms interval should produce at least two files well within Play's 10 s
                // wait.
                m_Reporting.Interval = TimeSpan.FromMilliseconds(200);
                m_Reporting.ScheduledReportsEnabled = true;
                // An empty replay only pumps the UI while the scheduled reports fire.
                Play("", () => Directory.GetFiles(m_Folder, "*.png").Length >= 2);
                Assert.True(Directory.GetFiles(m_Folder, "*.png").Length >= 2);
            }
            finally
            {
                m_Main.Site.Container.Remove(plot);
            }
        }

        [Theory]
        [InlineData(".mlpz")]
        [InlineData(".mlx")]
        public void ReportFolderAndIntervalComeBackWithTheProject(string strExtension)
        {
            var project = (IProjectManager)m_Main.Site.GetService(typeof(IProjectManager));
            project.New();
            m_Reporting.Interval = TimeSpan.FromSeconds(42);
            string strProject = Path.Combine(m_Folder, "project" + strExtension);
            project.SaveAs(strProject, true);
            // Both values are changed after saving, so only the load can bring back the saved
            // ones.
            m_Reporting.ReportToFolderSettings.Folder = "elsewhere";
            m_Reporting.Interval = TimeSpan.FromSeconds(7);
            project.New();
            project.Load(strProject);
            Assert.Equal(m_Folder, m_Reporting.ReportToFolderSettings.Folder);
            Assert.Equal(TimeSpan.FromSeconds(42), m_Reporting.Interval);
            // Leaves the shared main form with a fresh project for later tests.
            project.New();
        }

        // ALSA's file output records the raw samples the player (aplay) plays.
        private string CapturePlayedSound()
        {
            string strPlayed = Path.Combine(m_Folder, "played.raw");
            string strConfig = Path.Combine(m_Folder, "asound.conf");
            // Includes the system ALSA config and then redefines the default device as a file
            // plugin. It writes the raw stream, with no header, to strPlayed and discards it on
            // the null device.
            File.WriteAllText(strConfig, "</usr/share/alsa/alsa.conf>\npcm.!default { type file; slave.pcm \"null\"; file \"" + strPlayed + "\"; format \"raw\" }\n");
            // Set on this process so that players started afterwards inherit it.
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", strConfig);
            return strPlayed;
        }

        // espeak-ng writes the words to a sound file that the player plays.
        [Fact]
        public void AudioSpeakMessageSpeaksTheWords()
        {
            string strPlayed = CapturePlayedSound();
            string strSpeech = Path.Combine(Path.GetTempPath(), "evberex-speech.wav");
            // Deleted first so the size check below sees this run's speech file only.
            File.Delete(strSpeech);
            // More than 1000 bytes written is taken as sound having been played.
            Play("{AUDIO|SPK|hello}\r\n", () => File.Exists(strPlayed) && new FileInfo(strPlayed).Length > 1000);
            Assert.True(new FileInfo(strSpeech).Length > 1000);
            Assert.True(new FileInfo(strPlayed).Length > 1000);
        }

        // A clip added from a .wav file in the clip editor marks the project as changed and is saved
        // with it; after the project is reopened, AUDIO PLA plays its samples.
        [Fact]
        public void AudioClipSavedWithTheProjectPlaysAfterReopening()
        {
            string strPlayed = CapturePlayedSound();
            string strClip = Path.Combine(m_Folder, "first.wav");
            // Renders the word "first" to a .wav file to serve as the clip.
            using (var Speech = System.Diagnostics.Process.Start("espeak-ng", "-w \"" + strClip + "\" first"))
                Speech.WaitForExit();
            var project = (IProjectManager)m_Main.Site.GetService(typeof(IProjectManager));
            project.New();
            // When the clip editor opens, it adds the file and closes with OK.
            ProgramFixture.Answer<frmEditClips>(dlg => { dlg.AddClip(strClip); dlg.DialogResult = DialogResult.OK; });
            AppServices.GetService<IAudioLibraryCommands>().EditClips();
            // Adding a clip must mark the project changed, or it would not be saved.
            Assert.True(((IProjectFile)project).Dirty);
            string strProject = Path.Combine(m_Folder, "clips.mlpz");
            project.SaveAs(strProject, true);
            project.New();
            project.Load(strProject);
            // OK on the clip list as it was leaves the project unchanged.
            ProgramFixture.Answer<frmEditClips>(dlg => dlg.DialogResult = DialogResult.OK);
            AppServices.GetService<IAudioLibraryCommands>().EditClips();
            Assert.False(((IProjectFile)project).Dirty);
            // Skipping 44 bytes drops the standard WAV header and leaves only the samples, the
            // same bytes the raw output file holds.
            byte[] Samples = File.ReadAllBytes(strClip).Skip(44).ToArray();
            // Waits until the output holds at least as many bytes as the clip's samples.
            Play("{AUDIO|PLA|first}\r\n", () => File.Exists(strPlayed) && new FileInfo(strPlayed).Length >= Samples.Length);
            project.New();
            // Only the first Samples.Length bytes are compared, so any extra output after the clip
            // is ignored.
            Assert.Equal(Samples, File.ReadAllBytes(strPlayed).Take(Samples.Length));
        }
    }
}
