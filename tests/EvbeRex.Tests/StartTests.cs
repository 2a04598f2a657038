using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ferret.Services;
using Ferret.Services.Newsletter;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.CoreInterface;
using ZENVAREL.CoreInterface.Dialog;
using ZENVAREL.CoreInterface.Welcome;
using ZENVAREL.License;
using ZENVAREL.Persistence;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Visualizers.Sources;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvbeRex.Tests
{
    // The main window as GardeRa builds it, at an unregistered start in a fresh trial, driven on its
    // UI thread.
    [Collection("Program")]
    public class StartTests
    {
        private readonly ProgramFixture m_App;
        private readonly frmMain m_Main;

        public StartTests(ProgramFixture App)
        {
            m_App = App;
            m_Main = (frmMain)App.Main;
            // The start's new project; it also clears the status bar and its history.
            m_App.Run(() => m_App.Project.New());
        }

        // Runs fnRun while a timer plays the user: each tick hands the dialog on top, if any, to fnDialog.
        private static void AsTheUser(Action<Form> fnDialog, Action fnRun)
        {
            using (var Driver = new Timer { Interval = 100 })
            {
                Driver.Tick += (s, e) =>
                {
                    Form Top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (Top != null) fnDialog(Top);
                };
                Driver.Start();
                fnRun();
            }
        }

        private static void Click(Form Dialog, string strButton) => ((Button)Dialog.Controls.Find(strButton, true).Single()).PerformClick();

        // The start's welcome step (frmMain.FinishUISetup) with fnPage playing the user on the welcome
        // page; message boxes are closed. Returns whether the start goes on.
        private bool Welcome(Action<ccSimpleWelcome> fnPage)
        {
            bool bGoesOn = false;
            m_App.Run(() => AsTheUser(Dialog =>
            {
                if (Dialog is frmWelcomeHost Host)
                    fnPage((ccSimpleWelcome)Host.Controls.Find("ccSimpleWelcome", true).Single());
                else
                    Dialog.Close();
            }, () => bGoesOn = (bool)ProgramFixture.Call(m_Main, "FinishUISetup")));
            return bGoesOn;
        }

        [Fact]
        public void TheStartShowsTheTrialAndItsDaysLeftTheStartPageTheToolboxAndTheCodeSamples()
        {
            int nDaysLeft = AppServices.GetService<ILogLifetime>().Lifetime;
            Assert.InRange(nDaysLeft, 1, 14);
            Assert.EndsWith($" Trial ({nDaysLeft} days remaining)", m_Main.Text);
            Assert.Equal(new[] { "Start Page|Document|ccStartup2", "Visualizers|DockRight|ccVisualizerSelector", "Code Samples|DockBottomAutoHide|ccDocumentationPanel" },
                m_App.Hosts().Select(h => $"{h.DockHandler.TabText}|{h.DockState}|{h.Visualizer.GetType().Name}"));
        }

        // The welcome page shows the days left and Try goes on; later, a connection made more than the
        // reminder interval after the last reminder shows the connection reminder.
        [Fact]
        public void AnUnregisteredStartWelcomesTheUserAndAConnectionRemindsThem()
        {
            string strShown = null;
            Assert.True(Welcome(Page =>
            {
                strShown = Page.TrialStatus.Text + "|" + Page.ContinueButton.Text;
                Page.BeginInvoke(new Action(Page.ContinueButton.PerformClick));
            }));
            Assert.Equal($"{AppServices.GetService<ILogLifetime>().Lifetime} days left in your trial.|Try EvbeRex Pro", strShown);

            string strDevice = Path.GetTempFileName();
            var Reminders = new List<string>();
            m_App.Run(() =>
            {
                // Made off the UI thread, the source joins the manager at once (on it, the joining is
                // posted, and under Mono posts go to the first UI thread of the test run).
                var Source = Task.Run(() => ((SerialSourceManager)m_Main.Site.GetService(typeof(SerialSourceManager))).CreateSource<SharedStreamSource>()).Result;
                Source.Path = new FilePath(strDevice, false);
                ProgramFixture.Set(m_Main, "m_dtLastNag", DateTime.UtcNow.AddMinutes(-6));
                AsTheUser(Dialog => { Reminders.Add(Dialog.GetType().Name); Click(Dialog, "bttnClose"); }, () =>
                {
                    Task.Run(() => Source.ConnectAsync()).Wait();
                    var Clock = Stopwatch.StartNew();
                    while (Reminders.Count == 0 && Clock.ElapsedMilliseconds < 10000)
                        Application.DoEvents();
                });
                Source.Disconnect();
            });
            File.Delete(strDevice);
            Assert.Equal(new[] { nameof(frmConnectionReminder) }, Reminders);
        }

        // Sign-up on the welcome page, through the newsletter service as GardeRa joins it, at the stand-in.
        [Fact]
        public void TheNewsletterSignUpReachesTheWebServicesWithTheAddressTyped()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "EvbeRex.Tests." + Guid.NewGuid().ToString("N"));
            int nPort = TrialAndBugReportTests.FreePort();
            var Joined = AppServices.GetService<INewsletterSubscriptionEngine>();
            AppServices.Remove<INewsletterSubscriptionEngine>();
            AppServices.Register<INewsletterSubscriptionEngine>(new FerretNewsletterSubscriber(AppServices.GetService<IInstallationInfo>(), new EndPoints(new Uri($"http://127.0.0.1:{nPort}/"))));
            using (Process StandIn = TrialAndBugReportTests.StartStandIn(nPort, strFolder))
            {
                try
                {
                    Assert.True(Welcome(Page =>
                    {
                        if (Page.EmailAddress.Text != "user@example.com")
                        {
                            Page.EmailAddress.Text = "user@example.com";
                            Page.BeginInvoke(new Action(Page.SubscribeButton.PerformClick));
                        }
                        else
                            Page.BeginInvoke(new Action(Page.ContinueButton.PerformClick));
                    }));
                }
                finally
                {
                    StandIn.Kill();
                    StandIn.WaitForExit();
                    AppServices.Remove<INewsletterSubscriptionEngine>();
                    AppServices.Register(Joined);
                }
            }
            string strReceived = Assert.Single(Directory.GetFiles(strFolder, "*-Subscribe.xml"));
            SubscriptionRequest Request;
            using (FileStream fs = File.OpenRead(strReceived))
                Request = (SubscriptionRequest)new DataContractSerializer(typeof(SubscriptionRequest)).ReadObject(fs);
            Directory.Delete(strFolder, true);
            Assert.Equal("user@example.com", Request.Subscriber.EmailAddress);
            Assert.Equal("Trial", Request.Source);
        }

        // An error reported shows in the status bar and in its history; the history's Clear history
        // empties both.
        [Fact]
        public void AnErrorShowsInTheStatusBarAndItsHistoryUntilCleared()
        {
            var Strip = (ccErrorStatusStrip)m_Main.Site.GetService(typeof(IErrorReporter));
            var Shown = new List<string>();
            m_App.Run(() =>
            {
                Strip.ShowError("Port COM9 is not available");
                Shown.Add(Strip.Items["sslMessages"].Text);
                AsTheUser(Dialog =>
                {
                    Shown.Add(string.Join("|", ((ListView)Dialog.Controls.Find("lvHistory", true).Single()).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
                    Click(Dialog, Shown.Count == 2 ? "bttnClear" : "bttnClose");
                }, () =>
                {
                    ((ToolStripSplitButton)Strip.Items["tsbErrorHistoryMenu"]).PerformButtonClick();
                    ((ToolStripSplitButton)Strip.Items["tsbErrorHistoryMenu"]).PerformButtonClick();
                });
                Shown.Add(Strip.Items["sslMessages"].Text);
            });
            Assert.Equal(new[] { "Port COM9 is not available", "Port COM9 is not available", "", "Ready." }, Shown);
        }
    }
}
