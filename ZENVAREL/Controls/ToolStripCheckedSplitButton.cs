/*
 * Adds a Checked state to a ToolStripSplitButton and paints it over the normal button drawing as a
 * faint tint with a highlight border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    public class ToolStripCheckedSplitButton : ToolStripSplitButton
    {
        bool m_bChecked = false;

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                // Each assignment repaints, even when the value is unchanged.
                m_bChecked = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (m_bChecked)
            {
                // An alpha of 25 out of 255 keeps the tint light enough for the button image and
                // text to show through.
                using (SolidBrush br = new SolidBrush(Color.FromArgb(25, SystemColors.MenuHighlight)))
                {
                    // One pixel is taken off the width and height so the rectangle stays inside
                    // the item bounds.
                    Rectangle rcRect = new Rectangle(0, 0, this.Bounds.Width - 1, this.Bounds.Height - 1);
                    e.Graphics.FillRectangle(br, rcRect);
                }

                using (Pen p = new Pen(SystemColors.MenuHighlight))
                {
                    // DrawRectangle covers width + 1 pixels, so the -1 keeps the right and bottom
                    // edges of the border inside the item.
                    Rectangle rcRect = new Rectangle(0, 0, this.Bounds.Width - 1, this.Bounds.Height - 1);
                    e.Graphics.DrawRectangle(p, rcRect);
                }
            }
        }
    }
}
