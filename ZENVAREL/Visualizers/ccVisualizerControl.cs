/*
 * Shows one visualizer as a white tile of fixed 75-pixel height, with an icon, a bold title, a
 * short description and Article and Video links. Clicks on the icon, the title or the Article link
 * are all raised as this control's own Click event, so a host only has to handle Click. The Video
 * link instead raises ShowVideo, and it is shown only while VideoUri holds a value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    public partial class ccVisualizerControl : UserControl
    {
        public ccVisualizerControl()
        {
            InitializeComponent();
            // Docking to the left lets several tiles line up side by side in a parent container.
            Dock = DockStyle.Left;
            // The Video link stays hidden until a non-null VideoUri is assigned.
            llVideo.Visible = false;
        }

        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public string Description
        {
            set => lblDescription.Text = value;
        }

        public Image Icon
        {
            set => pbIcon.Image = value;
        }

        public string CreationId
        {
            get => m_strCreationId;
            set => m_strCreationId = value;
        }

        public Uri HelpLink { get; set; }

        public Size DefaultIconSize { get; } = new Size(48, 48);

        public Uri VideoUri
        {
            get => m_uriVideo;
            set
            {
                m_uriVideo = value;
                // Setting VideoUri back to null hides the link again.
                llVideo.Visible = value != null;
            }
        }

        public event EventHandler ShowVideo;

        private void pbIcon_Click(object sender, EventArgs e)
        {
            // Forwards the icon click as the control's Click, with the original event arguments.
            OnClick(e);
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void lblDescription_Click(object sender, EventArgs e)
        {
            
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        private void llArticle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnClick(e);
        }

        private void llVideo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowVideo?.Invoke(this, EventArgs.Empty);
        }
        #region Private Members
        private Uri m_uriVideo;
        private string m_strCreationId = string.Empty;
        #endregion
    }
}
