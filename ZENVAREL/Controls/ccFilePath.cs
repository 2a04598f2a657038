using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Shell;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// This control is used to allow a user to specify a path on the local disk.
    /// The control allows the user to specify a path in two ways. If the control has been given the
    /// project file currently being edited then the user can specify a path that is relative to that project
    /// file. Alternatively, the user can specify an absolute file path. If absolute file paths are used but 
    /// a relative path is requested then the control will automatically convert the absolute path to a relative one.
    /// 
    /// The control supports specifying a file to be read from and a file to write to. The type of file chooser
    /// can be specified using the BrowseType property. The browse button can be disabled by setting the 
    /// SelectionEnabled property.
    /// 
    /// The control has several depedencies which much be met before using it. These include: ZENVAREL.Shell.WindowsExplorer and
    /// ZENVAREL.Shell.ClipBoard. ZENVAREL.Shell.dll can be used.
    /// </summary>
    [Category("Control Library")]
    public partial class ccFilePath : UserControl
    {
        public enum EBrowse
        {
            OpenFile,
            SaveFile
        }

        private IProjectFile m_ProjectData;
        private EBrowse m_BrowseType = EBrowse.SaveFile;
        private FilePath m_Current = null;
        private bool m_bEnableBrowseButton = true;

        public ccFilePath()
        {
            InitializeComponent();
            mnuMakeAbsolutePath.Click += mnuMakeAbsolutePath_Click;
            mnuMakeRelativePath.Click += mnuMakeRelativePath_Click;
            mnuCopyPath.Click += mnuCopyPath_Click;
            mnuOpenSourceFolder.Click += mnuOpenSourceFolder_Click;
            // Set before UpdateControls, so the browse button starts disabled until ProjectData is
            // given.
            EnableRelativePaths = true;
            UpdateControls();
        }

        /// <summary>
        /// This event is fired whenever the path is changed.
        /// </summary>
        public event EventHandler PathChanged;

        private void OnPathChanged()
        {
            // Handlers receive null EventArgs and must not read it.
            PathChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Optional project file which this control is a part of. If given then it is
        /// used as an absolute path for relative paths.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IProjectFile ProjectData
        {
            get
            {
                return m_ProjectData;
            }
            set
            {
                m_ProjectData = value;
                // Once a project is attached, Path is non-null; no PathChanged is raised for this.
                if (m_Current == null)
                {
                    m_Current = new FilePath();
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Get the actual path specified by the user. If no path was specified then
        /// FilePath.Empty will be returned. If an absolute path was specified then the Path will have
        /// FilePath.Relative == false.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilePath Path
        {
            get
            {
                return m_Current;
            }
            set
            {
                // Rejected before any state changes, so the current path is kept as it was.
                if (value != null && value.Relative && EnableRelativePaths == false)
                {
                    throw new InvalidOperationException("Relative paths are not enabled");
                }

                // Only a differing value updates the text and raises PathChanged; assigning an
                // equal path is silent.
                if ((m_Current == null && value != null) 
                    || (m_Current != null && m_Current.Equals(value) == false))
                {
                    m_Current = value;
                    txtSource.Text = m_Current == null ? string.Empty : m_Current.DisplayPath;
                    OnPathChanged();
                }
            }
        }

        /// <summary>
        /// Replacement for Path property but we returns an absolute path rather than FilePath.
        /// This method is intended as a replacement for this.Path.ToString().
        /// </summary>
        public string GetAbsolutePath()
        {
            // No path gives an empty string, which the callers here treat as nothing chosen.
            if (m_Current == null)
            {
                return string.Empty;
            }

            // A relative path cannot be resolved without the project folder, so this throws
            // instead.
            if (m_ProjectData == null && m_Current.Relative)
            {
                throw new InvalidOperationException("No project data to resolve relative path");
            }

            return m_Current.GetFullPath(m_ProjectData);
        }

        /// <summary>
        /// Should we allow the user to specify a path that is relative to a project file?
        /// </summary>
        [Description("When enabled, the user can specify paths relative to a project file. ")]
        [DefaultValue(true)]
        public bool EnableRelativePaths { get; set; }

        /// <summary>
        /// Update label
        /// </summary>
        public string Label
        {
            get
            {
                return lblLabel.Text;
            }

            set
            {
                lblLabel.Text = value;
            }
        }

        /// <summary>
        /// Enable or disable the browse button.
        /// </summary>
        [Description("Enable/disable the browse button. If relative paths are enabled, we also need ProjectData != null to allow browsing")]
        [DefaultValue(true)]
        public bool SelectorEnabled
        {
            get
            {
                return m_bEnableBrowseButton;
            }

            set
            {
                m_bEnableBrowseButton = value;
                UpdateControls();
            }
        }
       
        /// <summary>
        /// Update the type of a file this control is asking for. This has no affect if the selector button has been disabled.
        /// </summary>
        public EBrowse BrowseType
        {
            get
            {
                return m_BrowseType;
            }

            set
            {
                m_BrowseType = value;
            }
        }

        /// <summary>
        ///  Update the filter used for dialogues. This is a file filter string as used by common dialog boxes.
        /// </summary>
        [Description("Path filter for the open/save dialogs we display")]
        [DefaultValue("All files|*.*")]
        public string Filter
        {
            get
            {
                return sfnDestination.Filter;
            }

            set
            {
                sfnDestination.Filter = value;
                ofnSource.Filter = value;
            }
        }

        /// <summary>
        /// User visible description for a file
        /// </summary>
        [Description("Description for save/open dialogs displayed when the user clicks the browser button")]
        public string Title
        {
            get
            {
                return sfnDestination.Title;
            }

            set
            {
                // Only the save dialog receives this title.
                sfnDestination.Title = value;
            }
        }

        /// <summary>
        ///  Update user interface after change in settings
        /// </summary>
        private void UpdateControls()
        {
            // Relative paths need the project folder, so browsing waits for ProjectData unless
            // only absolute paths are allowed.
            bttnBrowse.Enabled = ((m_ProjectData != null) || (EnableRelativePaths == false)) && 
                m_bEnableBrowseButton;
        }

        private void bttnBrowse_Click(object sender, EventArgs e)
        {
            switch (m_BrowseType)
            {
                case EBrowse.OpenFile:
                    DoOpenFileBrowse();
                    break;
                case EBrowse.SaveFile:
                    DoSaveFileBrowse();
                    break;
                default:
                    // Only reached for values cast from integers outside the two defined members.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void DoSaveFileBrowse()
        {
            string fName = null;
            string strFolder = m_ProjectData?.ProjectFolder;
            fName = GetAbsolutePath();

            string strPath = string.IsNullOrEmpty(fName) ? string.Empty : System.IO.Path.GetDirectoryName(fName);
            // The file name is preselected only if the file exists, but its folder is still used
            // below. For "C:\Data\out.csv" the dialog opens in "C:\Data".
            if (File.Exists(fName))
            {
                sfnDestination.FileName = fName;
            }

            // Falls back to the project folder when no path is set or the path's folder is
            // missing.
            if (Directory.Exists(strPath))
            {
                sfnDestination.InitialDirectory = strPath;
            }
            else if (!string.IsNullOrEmpty(strFolder) && Directory.Exists(strFolder))
            {
                sfnDestination.InitialDirectory = strFolder;
            }

            DialogResult result = sfnDestination.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // The result stays relative only when the current path already is and a project
                // folder is known; otherwise an absolute path is stored.
                if (Path != null && Path.Relative && !string.IsNullOrEmpty(strFolder))
                {
                    Path = FilePath.CreateRelativePath(sfnDestination.FileName, strFolder);
                }
                else
                {
                    Path = new FilePath(sfnDestination.FileName, false);
                }
            }
        }

        private void DoOpenFileBrowse()
        {
            string fName = null;
            string strFolder = m_ProjectData?.ProjectFolder;
            fName = GetAbsolutePath();

            string strPath;
            if (!string.IsNullOrEmpty(fName))
            {
                // Unlike the save dialog, the name is preselected even if the file does not exist.
                ofnSource.FileName = fName;
                strPath = System.IO.Path.GetDirectoryName(fName);
            }
            else
            {
                strPath = string.Empty;
            }

            // Directory.Exists returns false for an empty string, so no path falls through to the
            // project folder.
            if (Directory.Exists(strPath))
            {
                ofnSource.InitialDirectory = strPath;
            }
            else if (!string.IsNullOrEmpty(strFolder) && Directory.Exists(strFolder))
            {
                ofnSource.InitialDirectory = strFolder;
            }

            DialogResult result = ofnSource.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // Same rule as the save dialog for keeping the relative form.
                if (Path != null && Path.Relative && !string.IsNullOrEmpty(strFolder))
                {
                    Path = FilePath.CreateRelativePath(ofnSource.FileName, strFolder);
                }
                else
                {
                    Path = new FilePath(ofnSource.FileName, false);
                }
            }
        }

        private void mnuOpenSourceFolder_Click(object sender, EventArgs e)
        {
            string strAbsolute = GetAbsolutePath();
            if (!string.IsNullOrEmpty(strAbsolute))
            {
                // Selects an existing file in Explorer; otherwise opens its folder if that exists,
                // else reports the path.
                if (File.Exists(strAbsolute))
                {
                    WindowsExplorer.ExploreItem(strAbsolute);
                }
                else if (Directory.Exists(System.IO.Path.GetDirectoryName(strAbsolute)))
                {
                    WindowsExplorer.ExploreFolder(System.IO.Path.GetDirectoryName(strAbsolute));
                }
                else
                {
                    MessageBox.Show(this, "The path '" + strAbsolute + "' does not exist", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void mnuCopyPath_Click(object sender, EventArgs e)
        {
            // Always copies the resolved absolute form, even for a relative path.
            string strText = GetAbsolutePath();
            if (!string.IsNullOrEmpty(strText))
            {
                strText.SafelySetText();
            }
        }

        private void mnuMakeAbsolutePath_Click(object sender, EventArgs e)
        {
            // Requires a saved project, matching the enabling rule in cmsSourcePath_Opening.
            if (m_ProjectData != null && m_ProjectData.HasBeenSaved)
            {
                Path = Path.CreateAbsolute(m_ProjectData.ProjectFolder);
            }
        }

        private void mnuMakeRelativePath_Click(object sender, EventArgs e)
        {
            if (m_ProjectData != null && m_ProjectData.HasBeenSaved)
            {
                Path = Path.CreateRelative(m_ProjectData.ProjectFolder);
            }
        }

        private void cmsSourcePath_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A relative path counts as present only when a project can resolve it, so the
            // handlers that call GetAbsolutePath cannot reach its throw.
            bool bHasPath = m_Current != null && !m_Current.Empty && (!m_Current.Relative || m_ProjectData != null);
            bool bSaved = m_ProjectData != null && m_ProjectData.HasBeenSaved;

            mnuCopyPath.Enabled = bHasPath;
            mnuOpenSourceFolder.Enabled = bHasPath;
            // At most one conversion entry is enabled, chosen by the path's current form.
            mnuMakeAbsolutePath.Enabled = bHasPath && bSaved && m_Current.Relative;
            mnuMakeRelativePath.Enabled = bHasPath && bSaved && m_Current.Relative == false;
        }
    }
}
