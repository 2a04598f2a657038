/*
 * Exercises licensing and error reporting end to end: the trial countdown kept in a per-user
 * registry value, the welcome window of an expired trial run in a separate application domain, the
 * registration dialog refusing a wrong key, and bug reports posted to a local web-services
 * process. Trial tests save the stored start with TrialStart, set the value they need, and restore
 * the saved one in finally. Dialog tests drive the forms from a WinForms timer that inspects the
 * front form every 100 ms. The bug-report test starts the server through StartStandIn on a port
 * from FreePort and decodes the reports the server saved to disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ferret.Services;
using Ferret.Services.ErrorReporting;
using Microsoft.Win32;
using Xunit;
using ZENVAREL.Content;
using ZENVAREL.ErrorHandling;
using ZENVAREL.License;

namespace EvbeRex.Tests
{
    public class TrialAndBugReportTests
    {
        // The trial GardeRa.SetupContentManager builds for the test group it forces (T2 = 0).
        const string TrialId = "CCB5B70F-2C8B-417C-B0F8-1FD5CC429554";

        [Fact]
        public void TrialCountsItsDaysFromTheFirstStartAndExpiresOnceTheyHavePassed()
        {
            // Removes the stored start, so the next manager behaves as on a first run; the old
            // value is kept for the finally block.
            object oSaved = TrialStart(-1L);
            try
            {
                // The first start is recorded: the whole trial is left, then and at the next start.
                Assert.Equal(14, new OnDemandContentManager(TrialId, 14).GetResourceLifetimeService().Lifetime);
                // A second manager reads the start the first one recorded and still reports the
                // full 14 days.
                Assert.Equal(14, new OnDemandContentManager(TrialId, 14).GetResourceLifetimeService().Lifetime);

                // Started 13 days 23 hours ago: the remaining hour counts as one day left.
                TrialStart(DateTimeOffset.UtcNow.AddDays(-14).AddHours(1).UtcTicks);
                Assert.Equal(1, new OnDemandContentManager(TrialId, 14).GetResourceLifetimeService().Lifetime);

                // Started 14 days and one minute ago: no days are left, and the status text says
                // the trial has ended.
                TrialStart(DateTimeOffset.UtcNow.AddDays(-14).AddMinutes(-1).UtcTicks);
                var Manager = new OnDemandContentManager(TrialId, 14);
                ILogLifetime Lifetime = Manager.GetResourceLifetimeService();
                Assert.Equal(0, Lifetime.Lifetime);
                Assert.Equal("Your trial has ended.", Lifetime.ToString());

                // An extension key is refused with a message containing "not valid"; the lifetime
                // stays 0, and a fresh manager also reads 0, so nothing was stored.
                Assert.Contains("not valid", Manager.Update("EXTEND-14-DAYS"));
                Assert.Equal(0, Manager.GetResourceLifetimeService().Lifetime);
                Assert.Equal(0, new OnDemandContentManager(TrialId, 14).GetResourceLifetimeService().Lifetime);
            }
            finally
            {
                // Restores the saved start; a null (no value before) becomes -1, which deletes the
                // value again.
                TrialStart((long?)oSaved ?? -1L);
            }
        }

        [Fact]
        public void TrialDaysLeftAreNoMoreThanItsLengthWhenItsStartIsLaterThanNow()
        {
            // A start three days from now would give 14 + 3 = 17 days; the test expects the count
            // capped at the trial length of 14.
            object oSaved = TrialStart(DateTimeOffset.UtcNow.AddDays(3).UtcTicks);
            try
            {
                Assert.Equal(14, new OnDemandContentManager(TrialId, 14).GetResourceLifetimeService().Lifetime);
            }
            finally
            {
                TrialStart((long?)oSaved ?? -1L);
            }
        }

        [Fact]
        public void AnExpiredTrialsWelcomeEndsTheProgramWhenClosed()
        {
            // Fifteen days ago is one day past the trial's end, so the program shows the expired
            // welcome.
            object oSaved = TrialStart(DateTimeOffset.UtcNow.AddDays(-15).UtcTicks);
            // The program from Program.Main with its own settings, in a domain of its own as
            // Application.Exit ends all its windows.
            AppDomainSetup Setup = AppDomain.CurrentDomain.SetupInformation;
            // Points the domain at the program's own configuration file rather than the test
            // runner's.
            Setup.ConfigurationFile = Path.Combine(Setup.ApplicationBase, "EvbeRex.exe.config");
            // The copied setup keeps the test's application base, so the program's assemblies load
            // from the test output folder.
            AppDomain Program = AppDomain.CreateDomain("EvbeRex", null, Setup);
            // Under Mono its connection arbiter binds the pipe's socket anew; a second link keeps
            // this domain's arbiter reachable, and is put back afterwards.
            string strPipe = Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + ZENVAREL.SerialEngine.ExternalConnectionArbiter.PipeName);
            // ln makes a hard link named ".held" to the pipe's socket file; mv -f in finally moves
            // it back over the original path.
            Process.Start("ln", $"\"{strPipe}\" \"{strPipe}.held\"").WaitForExit();
            try
            {
                // Runs the program's entry point inside the new domain; the call returns once the
                // program's message loop ends.
                Program.DoCallBack(RunAndCloseTheWelcome);
                // Domain data carries the label text and any leftover window title back across the
                // domain boundary, since both are strings.
                Assert.Equal("Your trial has ended.", Program.GetData("status"));
                // Null means no other window was still open after the welcome was closed.
                Assert.Null(Program.GetData("left open"));
            }
            finally
            {
                // The domain is unloaded before the trial start and the pipe link are restored.
                AppDomain.Unload(Program);
                TrialStart((long?)oSaved ?? -1L);
                Process.Start("mv", $"-f \"{strPipe}.held\" \"{strPipe}\"").WaitForExit();
            }
        }

        // Closes the welcome as the user would; anything still open after it is recorded and closed.
        static void RunAndCloseTheWelcome()
        {
            // A WinForms timer ticks on the thread that runs the message loop, so its handler can
            // touch forms; it fires once the entry point's loop is pumping.
            var Driver = new System.Windows.Forms.Timer { Interval = 100 };
            Driver.Tick += (s, e) =>
            {
                // The last entry in OpenForms is taken to be the form in front.
                Form Top = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (Top is IWelcomeHost)
                {
                    // Records the trial label's text, or null if no such control exists, and then
                    // closes the welcome.
                    AppDomain.CurrentDomain.SetData("status", Top.Controls.Find("lblTrialPeriodRemaining", true).FirstOrDefault()?.Text);
                    Top.Close();
                }
                else if (Top != null && AppDomain.CurrentDomain.GetData("status") != null)
                {
                    // Any form still open after the welcome was handled is recorded by its title
                    // and closed, so the program can end and the call can return.
                    AppDomain.CurrentDomain.SetData("left open", Top.Text);
                    Top.Close();
                }
            };
            Driver.Start();
            // Invokes the program assembly's entry point with no arguments, which blocks this
            // thread until the entry point returns.
            typeof(OnDemandContentManager).Assembly.EntryPoint.Invoke(null, null);
        }

        // Sets (or with -1 removes) the trial's start in its own store; returns the value it held.
        static object TrialStart(long? lTicks)
        {
            // CreateSubKey opens the key named by the trial id and creates it if absent, so the
            // reads and writes below always have a key.
            using (RegistryKey rkApp = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false))
            using (RegistryKey rkTrial = rkApp.CreateSubKey(TrialId))
            {
                // Null when no start is stored; otherwise the boxed 64-bit tick count written as a
                // QWord.
                object oOld = rkTrial.GetValue("Start");
                // -1 deletes the value without throwing if it is absent; null only reads; any
                // other value is stored as UTC ticks.
                if (lTicks == -1)
                    rkTrial.DeleteValue("Start", false);
                else if (lTicks != null)
                    rkTrial.SetValue("Start", lTicks.Value, RegistryValueKind.QWord);
                return oOld;
            }
        }

        [Fact]
        public void RegistrationRefusesAWrongKeyWithAMessageAndStoresNothing()
        {
            const string Root = @"Software\EvbeRex.Tests\Registration";
            // Clears anything an earlier run left behind; false means a missing key is not an
            // error.
            Registry.CurrentUser.DeleteSubKeyTree(Root, false);
            var Seen = new List<string>();
            using (RegistryKey rkRoot = Registry.CurrentUser.CreateSubKey(Root))
            using (var Driver = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Plays the user: enter a wrong key and press OK; close the message that follows; cancel.
                Driver.Tick += (s, e) =>
                {
                    Form Top = Application.OpenForms.Cast<Form>().LastOrDefault();
                    if (Top is frmRegistration Registration)
                    {
                        // Seen counts the steps taken, so each stage acts only once: at 0 the
                        // handler fills in the form and presses OK, at 1 it waits for the message,
                        // at 2 it cancels.
                        if (Seen.Count == 0)
                        {
                            Registration.UserName = "Test User";
                            // A serial number the test expects to be refused.
                            Registration.SerialNumber = "ABCD-EFGH-JKLM-NPQR";
                            Seen.Add("OK");
                            // BeginInvoke queues the click so it runs after this tick handler
                            // returns rather than inside it.
                            Registration.BeginInvoke(new Action(() => ((Button)Registration.AcceptButton).PerformClick()));
                        }
                        else if (Seen.Count == 2)
                        {
                            Seen.Add("Cancel");
                            Registration.BeginInvoke(new Action(() => ((Button)Registration.CancelButton).PerformClick()));
                        }
                    }
                    else if (Top != null && Seen.Count == 1)
                    {
                        Seen.Add("message");
                        Top.Close();
                    }
                };
                Driver.Start();

                // Blocks in the dialog until Cancel is pressed; false means no registration took
                // place.
                Assert.False(RegistrationManager.PromptForRegistration(rkRoot, null, 83));
                Assert.Equal(new[] { "OK", "message", "Cancel" }, Seen);
                // GSN reading an empty string shows that no serial was written under the root key.
                Assert.Equal(string.Empty, RegistrationManager.GSN(rkRoot));
            }
            // Removes the test's key again.
            Registry.CurrentUser.DeleteSubKeyTree(Root, false);
        }

        [Fact]
        public void BugReportsReachTheWebServicesStandInAsSent()
        {
            // A folder unique to this run; the server writes the reports it receives under its
            // received subfolder.
            string strFolder = Path.Combine(Path.GetTempPath(), "EvbeRex.Tests." + Guid.NewGuid().ToString("N"));
            string strAttachment = Path.GetTempFileName();
            File.WriteAllText(strAttachment, "log line");
            int nPort = FreePort();
            // The server is started first, so it is already listening when the reporter sends.
            using (Process StandIn = StartStandIn(nPort, Path.Combine(strFolder, "received")))
            using (var Reporter = new FerretBugReporter("1.2.3", "MLP", new EndPoints(new Uri($"http://127.0.0.1:{nPort}/"))))
            {
                try
                {
                    // AutoResetEvent resets itself after each wait, so the second pass of the loop
                    // waits for its own completion rather than the first one's.
                    var Completed = new AutoResetEvent(false);
                    Exception UploadError = null;
                    Reporter.UploadCompleted += (s, e) => { UploadError = e.Error; Completed.Set(); };

                    // Two reports in a row: the reporter serves the whole session.
                    foreach (string strError in new[] { "first", "second" })
                    {
                        var Details = new ErrorReportDetails { Error = new InvalidOperationException(strError), Comments = "comment " + strError,
                            EmailAddress = "user@example.com", Token = 42 };
                        Details.FilesToSend.Add(strAttachment);
                        // Begin runs on a pool thread and is waited for; completion is then
                        // awaited separately through UploadCompleted, for up to 15 s, and its
                        // Error must be null.
                        Task.Run(() => Reporter.Begin(Details)).Wait();
                        Assert.True(Completed.WaitOne(15000), "no answer for the " + strError + " report");
                        Assert.Null(UploadError);
                    }
                }
                finally
                {
                    // The server is stopped and waited for before its files are read.
                    StandIn.Kill();
                    StandIn.WaitForExit();
                }

                // The asserts below take name order to be the order in which the reports were
                // sent.
                string[] astrReceived = Directory.GetFiles(Path.Combine(strFolder, "received"), "*-BugReport.xml").OrderBy(f => f).ToArray();
                Assert.Equal(2, astrReceived.Length);
                // Each file holds a serialized ErrorReportRequest2 and is read back with
                // DataContractSerializer.
                var Reports = astrReceived.Select(f =>
                {
                    using (FileStream fs = File.OpenRead(f))
                        return (ErrorReportRequest2)new DataContractSerializer(typeof(ErrorReportRequest2)).ReadObject(fs);
                }).ToArray();
                // The message starts with the exception type and text, as Exception.ToString
                // renders them.
                Assert.StartsWith("System.InvalidOperationException: first", Reports[0].ErrorMessage);
                Assert.StartsWith("System.InvalidOperationException: second", Reports[1].ErrorMessage);
                Assert.Equal("comment second", Reports[1].UserComment);
                Assert.Equal("user@example.com", Reports[1].UserEmail);
                Assert.Equal("1.2.3", Reports[1].Version);
                Assert.Equal("MLP", Reports[1].AppId);
                Assert.Equal(42, Reports[1].Token);
                // Exactly one file is attached; it carries the temporary file's name, and its
                // bytes decode as UTF-8 to what was written.
                FileReport Attached = Assert.Single(Reports[1].Files);
                Assert.Equal(Path.GetFileName(strAttachment), Attached.Name);
                Assert.Equal("log line", System.Text.Encoding.UTF8.GetString(Attached.Content));
            }
            // Removed after the server has exited, so no process still holds the folder.
            File.Delete(strAttachment);
            Directory.Delete(strFolder, true);
        }

        internal static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped again so
            // the server can bind that port.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int nPort = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            return nPort;
        }

        // The stand-in (stubs/WebServices) as its own process; returns once it listens.
        internal static Process StartStandIn(int nPort, string strFolder)
        {
            // WebServices.exe is expected next to the test assembly.
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebServices.exe");
            string strArgs = $"{nPort} \"{strFolder}\"";
            // The Mono.Runtime type exists only under Mono, where the executable is started
            // through the mono command with its path as the first argument.
            bool bMono = Type.GetType("Mono.Runtime") != null;
            var Start = new ProcessStartInfo(bMono ? "mono" : strExe, bMono ? $"\"{strExe}\" {strArgs}" : strArgs)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            Process StandIn = Process.Start(Start);
            // Redirected output lets the first line be read; ReadLine blocks until the server
            // prints that it listens, so requests sent afterwards find it ready.
            Assert.StartsWith("Listening on", StandIn.StandardOutput.ReadLine());
            return StandIn;
        }
    }
}
