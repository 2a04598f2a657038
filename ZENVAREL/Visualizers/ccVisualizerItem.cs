using System;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Factory;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Toolbox item with the visualizer's icon, name and description. Clicking the name or icon
    /// asks for a new visualizer; the help link asks for its documentation.
    /// </summary>
    public partial class ccVisualizerItem : UserControl, IVisualizerItem
    {
        readonly VisualizerDescription m_Description;

        public ccVisualizerItem(IVisualizerFactory Factory)
        {
            InitializeComponent();
            m_Description = Factory.Description;
            pbIcon.Image = m_Description.CreateImage(new Size(32, 32));
            llName.Text = m_Description.Name;
            lblDescription.Text = m_Description.Description;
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
