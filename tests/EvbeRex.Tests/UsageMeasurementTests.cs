using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GoogleMeasurementProtocol;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Measurement;
using ZENVAREL.Services;

namespace EvbeRex.Tests
{
    // Usage measurement as GardeRa joins it: the measurement engine frmMain logs its page views to,
    // sending them to the web services stand-in, and the About box's usage check box turning it off.
    [Collection("Program")]
    public class UsageMeasurementTests
    {
        private readonly ProgramFixture m_App;

        public UsageMeasurementTests(ProgramFixture App)
        {
            m_App = App;
        }

        [Fact]
        public void OpeningAVisualizerSendsItsPageHitAndNothingIsSentWithUsageReportsOff()
        {
            var Main = (frmMain)m_App.Main;
            var Engine = AppServices.GetService<IMeasurementEngine>();
            string strFolder = Path.Combine(Path.GetTempPath(), "EvbeRex.Tests." + Guid.NewGuid().ToString("N"));
            int nPort = TrialAndBugReportTests.FreePort();
            // The collect address App.config gives the program (read once, as GardeRa builds the
            // engine), here the stand-in's.
            ProgramFixture.Set(Engine, "m_Factory", new GoogleAnalyticsRequestFactory("UA-XXXXXXXX-X", $"http://127.0.0.1:{nPort}/collect"));
            Func<string[]> Hits = () => Directory.GetFiles(strFolder, "*-Hit.xml");
            using (Process StandIn = TrialAndBugReportTests.StartStandIn(nPort, strFolder))
            {
                try
                {
                    m_App.Run(() =>
                    {
                        Main.NewVisualizer("MessageMonitor");
                        using (var About = new frmAbout(Engine))
                            ((CheckBox)About.Controls.Find("chkReportUsage", true).Single()).Checked = false;
                        Main.NewVisualizer("RecordTable");

                        // On again; each hit is sent in the background, so they are compared in name order.
                        Engine.Enabled = true;
                        Main.NewVisualizer("LocationList");
                    });
                    var Clock = Stopwatch.StartNew();
                    while (Hits().Length < 2 && Clock.ElapsedMilliseconds < 15000)
                        Thread.Sleep(50);
                    Thread.Sleep(200);
                }
                finally
                {
                    Engine.Enabled = true;
                    StandIn.Kill();
                    StandIn.WaitForExit();
                    m_App.Run(() => m_App.Project.New());
                }
            }
            Assert.Equal(new[] { "/MLP/visualizer/LocationList", "/MLP/visualizer/MessageMonitor" }, Hits().Select(f => (string)XElement.Load(f).Element("dp")).OrderBy(h => h, StringComparer.Ordinal));
            Directory.Delete(strFolder, true);
        }
    }
}
