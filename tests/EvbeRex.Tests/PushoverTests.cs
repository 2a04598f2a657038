/*
 * Checks the program's Pushover sending end to end against a local web services process instead of
 * the real API. PushoverStandIn is created once for all tests in the class. It picks a free
 * loopback port, starts WebServices.exe under mono on it, and points the PushoverClient.ApiUrl
 * setting in the test host's config at that port; each message the process receives lands as an
 * XML file in Folder. The test constructor empties that folder, so Received holds only the current
 * test's messages. One test drives the real settings dialog and a replayed device file; the rest
 * build a Bridge directly, preset its private state by reflection, and check what is reported or
 * sent.
 */
using System;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Pushover;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.UserInterface;
using ZENVAREL.Visualizers.Menu;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The web services stand-in answering Pushover's API, which the program reaches through the
    // PushoverClient.ApiUrl setting of its config file.
    public sealed class PushoverStandIn : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each fixture's folder apart. Nothing here creates it, so it
        /// must exist before the test constructor and Received call Directory.GetFiles on it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "evberex-pushover-" + Guid.NewGuid().ToString("N"));
        private readonly Process m_Process;

        public PushoverStandIn()
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the service can bind that same port.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int nPort = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();

            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebServices.exe");
            // The port and folder go to the service as arguments; standard output is redirected so
            // the next line can wait on it.
            m_Process = Process.Start(new ProcessStartInfo("mono", $"\"{strExe}\" {nPort} \"{Folder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the service prints its first line, so no test sends before it
            // is listening; any other first line fails the fixture.
            Assert.StartsWith("Listening on", m_Process.StandardOutput.ReadLine());

            // The setting as App.config gives it to the program, here in the test host's config file.
            var Config = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
            // Removed first because Add on an existing appSettings key appends the new value to
            // the old one, comma-separated, rather than replacing it.
            Config.AppSettings.Settings.Remove("PushoverClient.ApiUrl");
            Config.AppSettings.Settings.Add("PushoverClient.ApiUrl", $"http://127.0.0.1:{nPort}/1/messages.json");
            Config.Save(ConfigurationSaveMode.Modified);
        }

        // The messages received so far, oldest first.
        public XElement[] Received => Directory.GetFiles(Folder, "*-Pushover.xml").OrderBy(f => f).Select(XElement.Load).ToArray();

        public void Dispose()
        {
            // The process is killed and awaited before the folder is deleted, so it cannot write
            // into the folder while it is being removed.
            m_Process.Kill();
            m_Process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// As a class fixture, PushoverStandIn is built before the first test in this class and
    /// disposed after the last.
    /// </summary>
    public class PushoverTests : IClassFixture<PushoverStandIn>
    {
        private readonly PushoverStandIn m_StandIn;

        public PushoverTests(PushoverStandIn StandIn)
        {
            m_StandIn = StandIn;
            // xUnit builds a new PushoverTests for every test, so this clears the messages earlier
            // tests left behind.
            foreach (string strFile in Directory.GetFiles(StandIn.Folder))
                File.Delete(strFile);
        }

        /// <summary>
        /// Keeps only the latest ShowError text and drops info messages; Send returns Last, which
        /// stays null when nothing was reported.
        /// </summary>
        private class ErrorRecorder : IErrorReporter
        {
            public string Last;
            public void ShowError(string strMessage) => Last = strMessage;
            public void ShowInfo(string strMessage, bool bAddToHistory) { }
        }

        /// <summary>
        /// Reads a private instance field by name and sets it first when a value is given. A null
        /// value means read only, so a field can't be set to null this way; an unknown name makes
        /// fi null and throws.
        /// </summary>
        private static object Field(object o, string strName, object oValue = null)
        {
            FieldInfo fi = o.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (oValue != null) fi.SetValue(o, oValue);
            return fi.GetValue(o);
        }

        /// <summary>
        /// Keeps the WinForms message loop running on this thread, so posted UI work such as status
        /// strip updates runs while waiting. Returns when fnDone holds or after nTimeout ms (10 s
        /// by default) without failing, leaving the asserts after it to catch a timeout.
        /// </summary>
        private static void Pump(Func<bool> fnDone, int nTimeout = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!fnDone() && sw.ElapsedMilliseconds < nTimeout)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The user's path: Tools → Pushover Settings, enter a user key, Test, OK; then a device
        // replayed from a file sends two PSH messages in a row: the first is pushed, the second is
        // held back by the trial key's interval and reported in the status strip.
        [Fact]
        public void SettingsTestAndReplayedMessagesReachPushover()
        {
            // The application id is set only once, because every test in the process shares
            // AppServices.
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var main = (frmMain)ZENVAREL.GardeRa.Application.Context.MainForm;
            var site = main.Site;
            var project = (IProjectManager)site.GetService(typeof(IProjectManager));
            // A new project gives the test a clean starting state on the shared main form.
            project.New();

            // The Tools menu as frmMain builds it from the plugins.
            var tools = new ToolStripDropDownButton("Tools");
            // Plugin items are inserted before this separator, as BeforeExtensionPoint requests.
            var extensionPoint = new ToolStripSeparator();
            tools.DropDownItems.Add(extensionPoint);
            var menus = new MenuExtensionManager();
            menus.Register("Tools", new ToolStripMenuExtension(tools, extensionPoint, ExtensionDirection.BeforeExtensionPoint));
            // Every enabled plugin that extends the Tools menu adds its items here; the Pushover
            // Settings item must be among them.
            foreach (var installer in ((IPluginCatalog)site.GetService(typeof(IPluginCatalog))).SelectEnabledPlugins<IToolsMenuExtensionInstaller>())
                installer.InstallMenuExtension(menus, site);

            // Counts forms that are neither the main form nor the settings dialog; the test
            // expects exactly one, the box shown after Test.
            int nMessageBoxes = 0;
            // The click below opens the settings dialog modally and does not return until it
            // closes. A WinForms timer keeps ticking inside that modal loop, so it drives the
            // dialog from within.
            using (var driver = new System.Windows.Forms.Timer { Interval = 100 })
            {
                driver.Tick += (s, e) =>
                {
                    // The last open form is the one most recently shown, which is the one on top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                    // Tag marks the dialog as filled in, so the key is typed and Test is clicked
                    // only on the first tick that sees it.
                    if (top is frmPushoverConfiguration settings && (string)settings.Tag == null)
                    {
                        settings.Tag = "typed";
                        ((CheckBox)settings.Controls.Find("chkAllowSerialCommands", true)[0]).Checked = true;
                        settings.Controls.Find("txtRecepientKey", true)[0].Text = "uQiRzpo4DXghDmr9QzzfQu27cmVRsG";
                        // BeginInvoke runs the click after this tick handler returns, so the modal
                        // box that Test may show does not block the handler.
                        settings.BeginInvoke(new Action(() => ((Button)settings.Controls.Find("bttnTest", true)[0]).PerformClick()));
                    }
                    else if (top is frmPushoverConfiguration afterTest && nMessageBoxes == 1)
                        afterTest.BeginInvoke(new Action(() => ((Button)afterTest.AcceptButton).PerformClick()));
                    else if (top != null && !(top is frmPushoverConfiguration) && top != main)
                    {
                        // Any other form on top is taken to be the box Test showed; closing it
                        // lets Test return. The next tick then finds the dialog with one box
                        // counted and clicks its AcceptButton, so the order is fill, Test, close
                        // box, OK.
                        nMessageBoxes++;
                        top.Close();
                    }
                };
                // Started before the click, because the click blocks until the dialog closes.
                driver.Start();
                // Single fails if the plugins added no item with this text, or more than one.
                tools.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Pushover Settings").PerformClick();
            }
            Assert.Equal(1, nMessageBoxes);
            XElement test = Assert.Single(m_StandIn.Received);
            Assert.Equal("Hello from MegunoLink", (string)test.Element("message"));
            Assert.Equal("uQiRzpo4DXghDmr9QzzfQu27cmVRsG", (string)test.Element("user"));
            // The token is whatever key the program sends; the test checks only that one is
            // present.
            Assert.False(string.IsNullOrEmpty((string)test.Element("token")));

            // The replay file goes in the service's folder, where the *-Pushover.xml pattern in
            // Received skips it and the fixture's cleanup deletes it.
            string strFile = Path.Combine(m_StandIn.Folder, "device.txt");
            // The first line carries a sound name and priority 4; the second has neither. Both
            // arrive almost together, so the second falls inside the trial key's 10-minute
            // interval.
            File.WriteAllText(strFile, "{PSH|SND|Tank level low|Siren|4}\r\n{PSH|SND|Tank empty}\r\n");
            var sources = (SerialSourceManager)site.GetService(typeof(SerialSourceManager));
            var source = sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(strFile, false);
            source.DataRate = 115200;
            // The program registers its status strip as the IErrorReporter, so a held-back message
            // appears as the text of one of its items.
            var strip = (StatusStrip)site.GetService(typeof(IErrorReporter));
            string strShown = null;
            try
            {
                // Through Task.Run, ConnectAsync's awaits do not resume on this thread, which Wait
                // is blocking.
                Task.Run(() => source.ConnectAsync()).Wait();
                // Waits until a status item mentions "Tank empty" and keeps that text for the
                // assert below.
                Pump(() => (strShown = strip.Items.Cast<ToolStripItem>().Select(i => i.Text).FirstOrDefault(t => t.Contains("Tank empty"))) != null);
            }
            finally
            {
                // Resets the project even when the wait or connect throws, so later tests start
                // clean.
                project.New();
            }

            Assert.Equal(2, m_StandIn.Received.Length);
            XElement sent = m_StandIn.Received[1];
            // PSH priority 4 arrives as API priority 1 and "Siren" as "siren", the same mapping
            // PriorityAndSoundMapToTheApi checks.
            Assert.Equal(new[] { "Tank level low", "1", "siren", "uQiRzpo4DXghDmr9QzzfQu27cmVRsG", "MegunoLink" },
                new[] { "message", "priority", "sound", "user", "title" }.Select(f => (string)sent.Element(f)));
            Assert.Equal("Not sending 'Tank empty' to Pushover. It is less than 10 minutes since the last notification.", strShown);
        }

        // Sends one message through a bridge of its own, set up as the settings form leaves it,
        // after nSent messages, the last nMinutesAgo minutes ago; returns the error shown, if any.
        private string Send(Action<ZENVAREL.Pushover.Configuration> fnSetup, double nMinutesAgo, int nSent, string strMessage = "Alarm", int nPriority = -1, string strSound = null)
        {
            // A service container of its own, with ErrorRecorder as its IErrorReporter, so the
            // bridge reports here instead of to the main form's status strip.
            var components = new ZENVAREL.ServicesModel.ZENVARELServiceContainer();
            var errors = new ErrorRecorder();
            ((IServiceContainer)((IServiceProvider)components).GetService(typeof(IServiceContainer))).AddService(typeof(IErrorReporter), errors);
            var bridge = new Bridge(components);
            // The bridge's private configuration is changed in place, standing in for what the
            // settings form would save.
            var config = (ZENVAREL.Pushover.Configuration)Field(bridge, "m_Configuration");
            // This baseline passes every check the bridge makes, with sending enabled and a
            // recipient set; fnSetup then changes what each case tests.
            config.EnablePushoverSerial = true;
            config.Recipient = new User(string.Empty, "uQiRzpo4DXghDmr9QzzfQu27cmVRsG", string.Empty, true);
            fnSetup(config);
            // With nSent 0 the bridge stays as new, with no previous send to measure an interval
            // from.
            if (nSent > 0)
            {
                // The last send is placed nMinutesAgo before now; for example, 9.9 minutes with
                // the trial key is under 10, so the message is held back.
                Field(bridge, "m_dtLastSend", DateTime.Now.AddMinutes(-nMinutesAgo));
                Field(bridge, "m_nTotalMessagesSent", nSent);
            }

            // The default priority -1 and null sound are values the bridge replaces with the
            // configured defaults.
            bridge.Send(strMessage, nPriority, strSound);
            return errors.Last;
        }

        // The trial key: one message per 10 minutes whatever the interval set, 10 in a session.
        // A custom key: the interval set (in minutes, as the form shows it), no session cap.
        [Theory]
        [InlineData(false, 9.9, 1, "It is less than 10 minutes since the last notification.")]
        [InlineData(false, 10.1, 1, null)]
        [InlineData(false, 60, 9, null)]
        [InlineData(false, 60, 10, "MegunoLink's Pushover key is limited to 10 notifications. Set a custom key to send more messages. See ⚙ → Pushover Settings.")]
        [InlineData(true, 2.9, 1, "It is less than 3 minutes since the last notification.")]
        [InlineData(true, 3.1, 1, null)]
        [InlineData(true, 60, 500, null)]
        public void IntervalAndSessionLimitsHoldMessagesBack(bool bCustomKey, double nMinutesAgo, int nSent, string strError)
        {
            // The interval is 3 minutes in every case. The trial key ignores it and uses 10, so
            // 9.9 minutes is held back only without a custom key, and 2.9 versus 3.1 decides the
            // custom cases. Ten messages already sent hits the trial cap, while 500 passes with a
            // custom key.
            string strShown = Send(c => { c.UseCustomKey = bCustomKey; c.CustomAPIKey = "azOMEYwIR7bIfO3TECIUxSUdeFssGl"; c.MinimumMessageInterval = 3; }, nMinutesAgo, nSent);

            // Every refusal starts with the same prefix naming the message.
            Assert.Equal(strError == null ? null : "Not sending 'Alarm' to Pushover. " + strError, strShown);
            Assert.Equal(strError == null ? 1 : 0, m_StandIn.Received.Length);
        }

        // What the settings leave unset, or too long a message, is reported and nothing is sent.
        [Theory]
        [InlineData("key", "Not sending 'Alarm' to Pushover. The Pushover API key is not set. See ⚙ → Pushover Settings.")]
        [InlineData("recipient", "Not sending 'Alarm' to Pushover. No recipient is set. See ⚙ → Pushover Settings.")]
        [InlineData("disabled", "Not sending 'Alarm' to Pushover. Sending messages to Pushover is disabled. See ⚙ → Pushover Settings.")]
        [InlineData("long", "Not sending 'xxxxxxxxxxxxxxxxxxxx...' to Pushover. Messages are limited to 1024 characters")]
        public void MissingSettingsAreReported(string strCase, string strError)
        {
            // A custom key keeps the trial limits out of the way, and each case breaks one setting
            // only.
            string strShown = Send(c =>
            {
                c.UseCustomKey = true;
                // For "long", 1025 characters is one more than the limit allowed; the error quotes
                // only the first 20, followed by "...".
                c.CustomAPIKey = strCase == "key" ? string.Empty : "azOMEYwIR7bIfO3TECIUxSUdeFssGl";
                if (strCase == "recipient") c.Recipient = new User(string.Empty, string.Empty, string.Empty, true);
                if (strCase == "disabled") c.EnablePushoverSerial = false;
            }, 0, 0, strCase == "long" ? new string('x', 1025) : "Alarm");

            Assert.Equal(strError, strShown);
            Assert.Empty(m_StandIn.Received);
        }

        // PSH priorities 1..5 and sounds by number or name reach the API as its values; anything
        // else takes the defaults set; a device is sent only when not sending to all devices.
        [Theory]
        [InlineData(1, "0", "-2", "pushover")]
        [InlineData(3, "3", "0", "cashregister")]
        [InlineData(5, "22", "2", "vibrate")]
        [InlineData(4, "Siren", "1", "siren")]
        [InlineData(0, "siren", "-1", "bugle")]
        [InlineData(-1, null, "-1", "bugle")]
        [InlineData(6, "x", "-1", "bugle")]
        public void PriorityAndSoundMapToTheApi(int nPriority, string strSound, string strApiPriority, string strApiSound)
        {
            // With defaults Low and Bugle, PSH priorities 1 to 5 reach the API as that value minus
            // 3 (1 gives -2, 4 gives 1). Priorities 0, -1 and 6 fall back to Low, sent as -1.
            // Sound "0" gives pushover and "22" gives vibrate. "Siren" maps but "siren", "x" and
            // null fall back to bugle, so sound names match case-sensitively.
            Assert.Null(Send(c => { c.DefaultPriority = PushoverClient.Priority.Low; c.DefaultSound = PushoverClient.NotificationSound.Bugle; }, 0, 0, "Alarm", nPriority, strSound));

            XElement sent = Assert.Single(m_StandIn.Received);
            Assert.Equal(new[] { strApiPriority, strApiSound }, new[] { (string)sent.Element("priority"), (string)sent.Element("sound") });
        }

        [Theory]
        [InlineData(true, null)]
        [InlineData(false, "phone")]
        public void DeviceIsSentOnlyWhenNotSendingToAllDevices(bool bAllDevices, string strDevice)
        {
            // The same device name is set either way; only the all-devices flag decides whether it
            // is sent.
            Assert.Null(Send(c => c.Recipient = new User(string.Empty, "uQiRzpo4DXghDmr9QzzfQu27cmVRsG", "phone", bAllDevices), 0, 0));

            // An absent device element casts to a null string, which the true case expects.
            Assert.Equal(strDevice, (string)Assert.Single(m_StandIn.Received).Element("device"));
        }
    }
}
