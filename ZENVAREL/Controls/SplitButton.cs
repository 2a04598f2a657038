using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// A button with a drop-down arrow at its right edge. A click on the arrow shows the split
    /// menu under the button; a click elsewhere is an ordinary button click.
    /// </summary>
    public class SplitButton : Button
    {
        const int SplitWidth = 18;
        bool m_bMenuClick;

        [DefaultValue(null)]
        public ContextMenuStrip SplitMenuStrip { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size sz = base.GetPreferredSize(proposedSize);
            if (SplitMenuStrip != null && AutoSize)
                sz.Width += SplitWidth;
            return sz;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            m_bMenuClick = SplitMenuStrip != null && mevent.Button == MouseButtons.Left && mevent.X >= Width - SplitWidth;
            if (m_bMenuClick)
                SplitMenuStrip.Show(this, new Point(0, Height));
            else
                base.OnMouseDown(mevent);
        }

        protected override void OnClick(System.EventArgs e)
        {
            // The arrow only opens the menu.
            if (!m_bMenuClick)
                base.OnClick(e);
            m_bMenuClick = false;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SplitMenuStrip == null)
                return;
            int x = Width - SplitWidth;
            pevent.Graphics.DrawLine(SystemPens.ButtonShadow, x, 4, x, Height - 5);
            int cx = x + SplitWidth / 2, cy = Height / 2;
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
        }
    }
}
