/*
 * Checks the application update manager against a local web-services process on a free loopback
 * port: a newer version is found and downloaded, the same version reports up to date, and a
 * missing server is an error after which checking can resume. Check subscribes to
 * UpdateCheckComplete, runs one check and hands back the event arguments; StartStandIn passes the
 * version and file to offer on the server's command line. A last test only lays out the install
 * prompt and checks where its version label sits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZENVAREL.Update;

namespace EvbeRex.Tests
{
    public class UpdateManagerTests
    {
        // The program's side of the update manager: nothing closes here.
        class Host : IApplicationUpdate
        {
            /// <summary>
            /// Subscriptions are ignored, so the manager's closing handlers never run;
            /// ExitApplication reports success without closing anything.
            /// </summary>
            public event EventHandler ApplicationClosing { add { } remove { } }
            public bool ExitApplication() => true;
        }

        [Fact]
        public void ANewerVersionIsFoundAndItsFileDownloaded()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "EvbeRex.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            string strOffered = Path.Combine(strFolder, "EvbeRexPro-Setup.msi");
            var abyOffered = new byte[100000];
            // A fixed seed gives the same 100000 bytes on every run, and the download is compared
            // against them afterwards.
            new Random(7).NextBytes(abyOffered);
            File.WriteAllBytes(strOffered, abyOffered);

            int nPort = FreePort();
            var Manager = new ApplicationUpdateManager("MLP", new Host(), new Uri($"http://127.0.0.1:{nPort}/")) { DownloadDestinationFolder = Path.Combine(strFolder, "downloads") };
            Version vInstalled = Manager.CurrentApplicationVersion;
            // One minor version above the installed one, e.g. 2.3.x offered as 2.4.0, so the
            // manager must treat it as newer.
            Version vOffered = new Version(vInstalled.Major, vInstalled.Minor + 1, 0);
            // The server is given the version to offer and the file to serve.
            using (Process StandIn = StartStandIn(nPort, Path.Combine(strFolder, "received"), vOffered.ToString(), strOffered))
            {
                try
                {
                    UpdateCheckCompleteEventArgs Result = Check(Manager);

                    Assert.False(Result.Error);
                    Assert.True(Result.UpdateAvailable);
                    Assert.Equal("Version " + vOffered + " is available", Result.Message);
                    UpdateData Snapshot = Manager.UpdateSnapshot;
                    Assert.Equal(UpdateData.EState.ReadyToUpdate, Snapshot.State);
                    Assert.Equal(vOffered, Snapshot.DownloadedVersion);
                    // The download keeps the offered file's name inside DownloadDestinationFolder.
                    Assert.Equal(Path.Combine(strFolder, "downloads", "EvbeRexPro-Setup.msi"), Snapshot.PathToDownloadedUpdate);
                    Assert.Equal(abyOffered, File.ReadAllBytes(Snapshot.PathToDownloadedUpdate));
                }
                finally
                {
                    // RemoveUpdate undoes what the check prepared before the folder is deleted;
                    // the server is stopped and waited for last.
                    Manager.RemoveUpdate();
                    StandIn.Kill();
                    StandIn.WaitForExit();
                }
            }
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void TheSameVersionIsUpToDate()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "EvbeRex.Tests." + Guid.NewGuid().ToString("N"));
            int nPort = FreePort();
            // No version or file is passed to the server; the test expects the manager to report
            // itself current.
            using (Process StandIn = StartStandIn(nPort, strFolder))
            {
                try
                {
                    var Manager = new ApplicationUpdateManager("MLP", new Host(), new Uri($"http://127.0.0.1:{nPort}/"));
                    UpdateCheckCompleteEventArgs Result = Check(Manager);

                    Assert.False(Result.Error);
                    Assert.False(Result.UpdateAvailable);
                    Assert.Equal("You have the latest version installed", Result.Message);
                    // After a check with nothing to fetch, the state returns to ReadyToCheck.
                    Assert.Equal(UpdateData.EState.ReadyToCheck, Manager.UpdateState);
                }
                finally
                {
                    StandIn.Kill();
                    StandIn.WaitForExit();
                }
            }
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void NoServerIsAnErrorAndTheManagerCanCheckAgain()
        {
            // A freshly freed port with nothing listening, so the request fails.
            var Manager = new ApplicationUpdateManager("MLP", new Host(), new Uri($"http://127.0.0.1:{FreePort()}/"));
            UpdateCheckCompleteEventArgs Result = Check(Manager);

            Assert.True(Result.Error);
            Assert.Equal("Error encountered retrieving update information", Result.Message);
            // The failed check leaves the manager ready to check again and keeps its message as
            // LastError.
            Assert.Equal(UpdateData.EState.ReadyToCheck, Manager.UpdateState);
            Assert.Equal(Result.Message, Manager.UpdateSnapshot.LastError);
        }

        [Fact]
        public void TheInstallPromptNamesTheVersionOfferedBetweenItsMessageAndButtons()
        {
            using (var Prompt = new frmStartInstall(new Version(1, 0, 0), new Version(1, 1, 0), null))
            {
                Control Info = Prompt.Controls["lblVersionInfo"];
                Assert.EndsWith("Version 1.1.0 is available for download.", Info.Text);
                // The label's top must lie between the message's bottom and the close button's top
                // minus the label's own height, so the label fits between them without overlapping
                // either.
                Assert.InRange(Info.Top, Prompt.Controls["lblMessage"].Bottom, Prompt.Controls["bttnClose"].Top - Info.Height);
            }
        }

        // An automatic check as the program starts it; returns what the manager reported.
        static UpdateCheckCompleteEventArgs Check(ApplicationUpdateManager Manager)
        {
            UpdateCheckCompleteEventArgs Result = null;
            // Subscribed before the check starts, so the completion cannot be missed.
            Manager.UpdateCheckComplete += (s, e) => Result = e;
            // BeginCheck runs on a pool thread with a 30 s limit, and Result must already be set
            // by the time it returns.
            Assert.True(Task.Run(() => Manager.BeginCheck(null, true, 0)).Wait(30000), "the check did not end");
            Assert.NotNull(Result);
            return Result;
        }

        static int FreePort()
        {
            // Port 0 asks the system for a free loopback port, which is released again for the
            // server.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int nPort = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            return nPort;
        }

        // The stand-in (stubs/WebServices) as its own process, offering the version and file given;
        // returns once it listens.
        static Process StartStandIn(int nPort, string strFolder, string strVersion = null, string strFile = null)
        {
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebServices.exe");
            // The version and the quoted file are appended only when a version is given.
            string strArgs = $"{nPort} \"{strFolder}\"" + (strVersion != null ? $" {strVersion} \"{strFile}\"" : "");
            // Under Mono the executable is launched through the mono command.
            bool bMono = Type.GetType("Mono.Runtime") != null;
            var Start = new ProcessStartInfo(bMono ? "mono" : strExe, bMono ? $"\"{strExe}\" {strArgs}" : strArgs)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            Process StandIn = Process.Start(Start);
            // Blocks until the server's first output line, which must announce that it is
            // listening.
            Assert.StartsWith("Listening on", StandIn.StandardOutput.ReadLine());
            return StandIn;
        }
    }
}
