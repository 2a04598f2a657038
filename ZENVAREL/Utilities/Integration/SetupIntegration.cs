/*
 * Shell-starts the setup program that sits beside the application executable. When that process
 * exits, the main window reloads its library examples. The exit handler runs on whatever thread
 * raises Exited, so it marshals the refresh onto the window's UI thread through BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ZENVAREL.Utilities.Integration {
    internal class SetupIntegration {
        private readonly ZENVAREL.CoreInterface.frmMain m_frmMainWindow;

        public SetupIntegration(ZENVAREL.CoreInterface.frmMain frm) {
            m_frmMainWindow = frm;
        }

        /// <summary>
        /// Returns as soon as the process has started; it does not wait for the setup program to
        /// finish.
        /// </summary>
        public void Launch() {
            try {
                // Locate the program to launch
                string myExe = Path.Combine(Application.StartupPath, "Setup Integration.exe");

                // Set up the launch information
                ProcessStartInfo Info = new ProcessStartInfo {
                    FileName = myExe,
                    UseShellExecute = true
                };

                // Shell launch the program
                Process Proc = new Process {
                    StartInfo = Info,
                    EnableRaisingEvents = true
                };
                // The handler is subscribed before Start so an exit cannot be missed.
                // EnableRaisingEvents above is what makes Exited fire at all.
                Proc.Exited += this.IntegrationSetup_Exited;
                Proc.Start();
            } catch (Win32Exception exception) {
                // A Win32Exception with exactly this error code is treated as a quiet no-op, and
                // nothing is launched. Any other code propagates to the caller.
                if (exception.ErrorCode == -2147467259)
                    return;

                throw;
            }
        }

        void IntegrationSetup_Exited(object sender, EventArgs e) {
            // The refresh is queued only when the call arrived off the UI thread. If Exited is
            // raised on the UI thread, nothing is refreshed.
            if (m_frmMainWindow.InvokeRequired) {
                this.m_frmMainWindow.BeginInvoke(new MethodInvoker(async () =>
                {
                    await this.m_frmMainWindow.RefreshLibraryExamples();
                }));
            }
        }
    }
}
