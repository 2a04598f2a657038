using System;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Factory;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Compact toolbox item with the visualizer's small icon and name. Clicking the name or icon
    /// asks for a new visualizer; the help link asks for its documentation.
    /// </summary>
    public partial class ccVisualizerItemSmall : UserControl, IVisualizerItem
    {
        readonly VisualizerDescription m_Description;

        public ccVisualizerItemSmall(IVisualizerFactory Factory)
        {
            InitializeComponent();
            m_Description = Factory.Description;
            pbIcon.Image = m_Description.CreateImage(new Size(16, 16));
            llName.Text = m_Description.Name;
            llHelp.Visible = m_Description.Documentation != null;
        }

        public CreationId CreationId => m_Description.CreationId;

        public event EventHandler<VisualizerItemEventArgs> New;
        public event EventHandler<VisualizerItemEventArgs> ShowHelp;

        private void Item_New(object sender, EventArgs e)
        {
            New?.Invoke(this, new VisualizerItemEventArgs(m_Description));
        }

        private void llHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp?.Invoke(this, new VisualizerItemEventArgs(m_Description));
        }
    }
}
