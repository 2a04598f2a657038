/*
 * An owner-drawn, read-only drop-down that lists the five non-custom pen dash styles, drawing each
 * entry as a sample line instead of text, and exposes the choice as a DashStyle.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ZENVAREL.Visualizers
{
    public class LineStyleComboBox : ComboBox
    {
        public LineStyleComboBox()
        {
            // Owner drawing with fixed height makes the control raise DrawItem for each entry,
            // where a sample line takes the place of the item text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            this.Size = new System.Drawing.Size(61, 21);
            this.TabIndex = 6;
            this.DrawItem += new DrawItemEventHandler(LineStyleComboBox_DrawItem);
            this.Items.Add(DashStyle.Solid);
            this.Items.Add(DashStyle.Dash);
            this.Items.Add(DashStyle.Dot);
            this.Items.Add(DashStyle.DashDot);
            this.Items.Add(DashStyle.DashDotDot);
        }

        public DashStyle SelectedStyle
        {
            get
            {
                // With nothing selected the getter reports Solid rather than failing on the cast.
                return ((this.SelectedItem != null) ? ((DashStyle)this.SelectedItem) : DashStyle.Solid);
            }
            set
            {
                // Custom is rejected because it is not among the listed items.
                if (value == DashStyle.Custom)
                {
                    throw new ArgumentOutOfRangeException("Custom dash style not supported");
                }
                this.SelectedItem = value;
            }
        }

        void LineStyleComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // The index is -1 when the box draws with no item, so only valid indices get a line.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                DashStyle ds = (DashStyle)this.Items[e.Index];
                using (Pen penLine = new Pen(e.ForeColor, 2))
                {
                    penLine.DashStyle = ds;
                    e.Graphics.DrawLine(penLine, e.Bounds.Left + 5, e.Bounds.Top + e.Bounds.Height / 2, e.Bounds.Right - 5, e.Bounds.Top + e.Bounds.Height / 2);
                }
            }
        }
    }
}
