using System.ComponentModel.Design;
using System.Windows.Forms;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// This pseudo-visualizer takes the place of any real visualizer when a project references a visualizer
    /// that has not registered itself with EvbeRex. It provides details about the creation Id of the 
    /// visualizer and an explanation of what went wrong.
    /// </summary>
    public partial class ccErrorVisualizer : UserControl, IVisualizerInstance
    {
        readonly CreationId m_CreationId;
        readonly string m_strInstanceId;

        /// <summary>
        /// The creation Id string is wrapped in CreationId and shown back through its implicit
        /// string conversion, as ContentName also does.
        /// </summary>
        public ccErrorVisualizer(string strCreationId, string strInstanceId, string strMessage)
        {
            InitializeComponent();

            m_CreationId = new CreationId(strCreationId);
            m_strInstanceId = strInstanceId;
            txtCreationId.Text =m_CreationId;
            txtInstanceId.Text = m_strInstanceId;
            lblMessage.Text = strMessage;
        }

        /// <summary>
        /// Gets visualizer content name.
        /// </summary>
        public string ContentName
        {
            get { return m_CreationId; }
        }

        /// <summary>
        /// Gets globally unique identifier which identifects this visualizer
        /// </summary>
        public CreationId CreationId
        {
            get
            {
                return m_CreationId;
            }
        }

        /// <summary>
        /// Gets unie identifier for this visualizer instance
        /// </summary>
        public string InstanceId
        {
            get
            {
                return m_strInstanceId;
            }
        }

        /// <summary>
        /// Get user interface for embedding
        /// </summary>
        public Control UI
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether a given content is being
        /// displayed by this visualizer.
        /// </summary>
        public bool IsViewing(IContent Content)
        {
            return false;
        }

        /// <summary>
        /// Create a context menu for this visualizer
        /// </summary>
        public ContextMenuStrip CreateContextMenu()
        {
            // No context menu; callers receive null.
            return null;
        }

        /// <summary>
        /// Whether this visualizer has any data in it which has not yet been saved
        /// </summary>
        public bool Dirty
        {
            get
            {
                // Never reports unsaved data, and SaveState and LoadState below do nothing.
                return false;
            }
        }

        /// <summary>
        /// Save state data for this visualizer
        /// </summary>
        public void SaveState(IStoreWriter _Destination)
        {
        }

        /// <summary>
        /// Load state data for this visualizer
        /// </summary>
        public void LoadState(IStoreReader _Source)
        {
        }

        /// <summary>
        /// Check whether this component supports the given command
        /// </summary>
        public bool CanDo(CommandID cmd)
        {
            // Supports no commands, so Execute is left empty to match.
            return false;
        }

        /// <summary>
        /// Do whatever this plugin should do when the given command executes.
        /// </summary>
        public void Execute(CommandID cmd)
        {
        }
    }
}
