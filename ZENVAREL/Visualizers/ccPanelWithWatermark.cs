/*
 * Paints the panel's normal background, then draws an optional image at its natural size in the
 * bottom-left or bottom-right corner. Changing either property does not trigger a repaint, so it
 * shows on the next paint.
 */
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL;

namespace ZENVAREL.Visualizers
{
    internal class ccPanelWithWatermark : Panel
    {
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (m_Watermark != null)
            {
                // With a 400×300 panel, a 100×50 image and AlignRight set, the image lands at
                // x=300, y=250.
                var rrc = new Rectangle(m_bAlignRight ? this.Width - m_Watermark.Width : 0, this.Height - m_Watermark.Height, m_Watermark.Width, m_Watermark.Height);
                e.Graphics.DrawImage(m_Watermark, rrc);
            }
        }

        #region " Properties "

        private Image m_Watermark;
        public Image Watermark
        {
            get => m_Watermark;
            set => m_Watermark = value;
        }

        private bool m_bAlignRight;
        public bool AlignRight
        {
            get => m_bAlignRight;
            set => m_bAlignRight = value;
        }
        #endregion
    }
}
