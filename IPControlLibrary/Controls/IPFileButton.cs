/*
 * A button that opens a file from the project's folder when clicked. OnClick gets IProjectFile
 * from the site and then checks in turn that a filename is set, that the project has been saved,
 * that the file exists and that its extension is allowed. At the first failed check it shows an
 * error box and stops. When every check passes, SendHelper starts the process with Arguments and
 * registers StartedProgram_Exited, which stores the exit code in LastResult and sends OnExitSend
 * if one is set.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Design;
using IPControlLibrary.Controls.Design;
using IPControlLibrary.Protocols;

namespace IPControlLibrary.Controls
{
    [DisplayName("Open local document")]
    [ToolboxBitmap(typeof(IPFileButton), "DocumentButton.png")]
    [Designer(typeof(ButtonDesigner))]
    public class IPFileButton : Button, IComponentWithValue
    {
        /// <summary>
        /// The allowed extensions, each written with its leading dot because Path.GetExtension
        /// returns the dot as well. VerifyFileIsSupported compares against them ignoring case.
        /// </summary>
        private readonly string[] m_astrSupportedFileTypes = new string[] { ".pdf", ".txt", ".html", ".exe", ".bat" };

        [Description("File to open from the project directory when the button is clicked. Supports Pdf, Txt, Html, exe and bat files")]
        [DefaultValue("")]
        [Category("Behavior")]
        public string Filename { get; set; } = string.Empty;

        [Description("Arguments passed to the program when it is started (optional)")]
        [DefaultValue("")]
        [Category("Behavior")]
        [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        public string Arguments { get; set; } = string.Empty;

        [Description("Message to send when the program exits")]
        [DefaultValue("")]
        [Category("Behavior")]
        [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnExitSend { get; set; }

        /// <summary>
        /// The exit code of the most recent started program that has ended. It stays 0 until a
        /// program has exited.
        /// </summary>
        internal int LastResult { get; private set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Throws when the button has no site or the site offers no IProjectFile. By then
            // base.OnClick has already notified the Click subscribers.
            var project = Site?.GetService<IProjectFile>() ?? throw new InvalidOperationException("Project file information is not available");

            if (string.IsNullOrEmpty(Filename))
            {
                MessageBox.Show(Properties.Resources.ERR_NoFilename, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This check runs before any path is built from ProjectFolder.
            if (!project.HasBeenSaved)
            {
                MessageBox.Show(string.Format(Properties.Resources.ERR_ProjectNotSaved, Filename), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Path.Combine returns Filename unchanged when Filename is rooted, so an absolute path
            // ignores the project folder.
            string strPath = System.IO.Path.Combine(project.ProjectFolder, Filename);
            if (System.IO.File.Exists(strPath))
            {
                if (VerifyFileIsSupported(strPath))
                {
                    SendHelper.StartProcess(Filename, Site, Arguments, false, nameof(Filename), StartedProgram_Exited);
                }
            }
            else
            {
                MessageBox.Show(string.Format(Properties.Resources.Err_FileNotFound, strPath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The program's exit handler. A sender that is not a Process is ignored. The exit message
        /// is sent with a null protocol and this control's site.
        /// </summary>
        private void StartedProgram_Exited(object sender, EventArgs e)
        {
            var proc = sender as System.Diagnostics.Process;
            if (proc != null)
            {
                LastResult = proc.ExitCode;
                if (!string.IsNullOrEmpty(OnExitSend))
                {
                    SendHelper.Send(OnExitSend, (ICommandProtocol)null, Site);
                }
            }
        }

        /// <summary>
        /// Compares the path's extension with each allowed entry; "Report.PDF" yields ".PDF", which
        /// matches ".pdf". A name with no extension matches no entry, so the error box is shown and
        /// false is returned.
        /// </summary>
        private bool VerifyFileIsSupported(string strPath)
        {
            string strExtension = System.IO.Path.GetExtension(strPath);
            foreach (string strType in m_astrSupportedFileTypes)
            {
                if (string.Equals(strExtension, strType, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            MessageBox.Show(string.Format(Properties.Resources.ERR_FileNotSupported, strExtension), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            get { return Site.Name; }
        }
        INamedValues IComponentWithValue.Value
        {
            get { return new FileButtonValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion

    }
}
