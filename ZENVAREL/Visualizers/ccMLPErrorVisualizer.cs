namespace ZENVAREL.Visualizers
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Xml;
    using ZENVAREL.Factory;
    using ZENVAREL.Persistence;

    /// <summary>
    /// Holds one saved settings node and writes it back. It never reports changes, never claims
    /// content and accepts no commands.
    /// </summary>
    public class ccMLPErrorVisualizer : UserControl, IVisualizerInstance, IComponent, IDisposable, IXmlDataSerializer, IPackagePersistence
    {
        /// <summary>
        /// The component's creation identifier.
        /// </summary>
        private readonly CreationId m_CreationId;
        /// <summary>
        /// Visualizer specific state and settings.
        /// </summary>
        private XmlNode m_xnSettings;
        /// <summary>
        /// The visualizer instance identifier.
        /// </summary>
        private readonly string m_strInstanceId = string.Empty;
        /// <summary>
        /// Initializes a new instance of the <see cref="ccMLPErrorVisualizer" /> class.
        /// </summary>
        /// <param name="strCreationId">The string creation identifier.</param>
        public ccMLPErrorVisualizer(string strCreationId)
            : base()
        {
            this.InitializeComponent();
            Text = ContentName;

            m_CreationId = new CreationId(strCreationId);
        }

        /// <summary>
        /// Gets the content name.
        /// </summary>
        /// <value>The content name.</value>
        public string ContentName
        {
            get
            {
                // Always the same name, whatever creation id was given.
                return "Unknown Visualizer";
            }
        }

        /// <summary>
        /// Gets the creation id.
        /// </summary>
        /// <value>The creation id.</value>
        public CreationId CreationId
        {
            get
            {
                return m_CreationId;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ccMLPErrorVisualizer" /> is dirty.
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public bool Dirty
        {
            get
            {
                // Always false, so this panel alone never marks the project as having unsaved
                // changes.
                return false;
            }
        }

        /// <summary>
        /// Gets the instance id.
        /// </summary>
        /// <value>The instance id.</value>
        public string InstanceId
        {
            get
            {
                // Never assigned, so this is always the empty string.
                return m_strInstanceId;
            }
        }

        /// <summary>
        /// Gets the UI.
        /// </summary>
        /// <value>The UI.</value>
        public Control UI
        {
            get
            {
                return (this);
            }
        }

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Determines whether this instance is viewing the specified content.
        /// </summary>
        /// <param name="Content">The content.</param>
        /// <returns>
        ///   <c>true</c> if this instance is viewing the specified content; otherwise, <c>false</c>.
        /// </returns>
        public bool IsViewing(IContent Content)
        {
            // Never claims any content, so no content is routed to this panel.
            return false;
        }

        /// <summary>
        /// Creates the context menu.
        /// </summary>
        /// <returns>ContextMenuStrip.</returns>
        public ContextMenuStrip CreateContextMenu()
        {
            return null;
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        /// <param name="Source">The source.</param>
        public void LoadState(IStoreReader Source)
        {
            // Only the XmlNode and XmlWriter overloads handle this panel's state. Both store-based
            // overloads always throw.
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Saves the state.
        /// </summary>
        /// <param name="Destination">The destination.</param>
        public void SaveState(IStoreWriter Destination)
        {
            throw (new NotSupportedException());
        }

        /// <summary>
        /// Determines whether this instance can do the command identified by cmd.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <returns><c>true</c> if this instance can do the command identified by <i>cmd</i>; otherwise, <c>false</c>.</returns>
        public bool CanDo(CommandID cmd)
        {
            // Refuses every command, which is why Execute can stay empty.
            return (false);
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        public void Execute(CommandID cmd)
        {
        }

        /// <summary>
        /// Loads a named value from the destination port.
        /// </summary>
        /// <param name="xnContainer">The xmlnode container for the named state value.</param>
        public void LoadState(XmlNode xnContainer)
        {
            // Only a reference to the node is kept, and this class never edits it, so the settings
            // reach SaveState exactly as loaded.
            m_xnSettings = xnContainer;
        }

        /// <summary>
        /// Saves a named value to the destination port.
        /// </summary>
        /// <param name="xmlContainer">The writer that the state value is saved to.</param>
        /// <param name="bTemplate">True if we're just saving project template</param>
        public void SaveState(XmlWriter xmlContainer, bool bTemplate)
        {
            // m_xnSettings is set only by LoadState(XmlNode), so that overload must run before
            // this one. The stored node is written back whole, and bTemplate is ignored, so
            // templates and full saves get the same settings. The false argument leaves out
            // default attributes that were not in the loaded node. The node is the window's own
            // layout element, so only its content is the visualizer's state.
            foreach (XmlNode xnState in m_xnSettings.ChildNodes)
                xmlContainer.WriteNode(xnState.CreateNavigator(), false);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
    }
}
