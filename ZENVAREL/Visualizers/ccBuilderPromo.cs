/*
 * Builds a small side panel from an icon on the left and a label of text filling the rest.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Start page side-bar panel pointing to the interface panel builder.
    /// </summary>
    public class ccBuilderPromo : UserControl
    {
        public ccBuilderPromo()
        {
            var pbIcon = new PictureBox { Image = ZENVAREL.Properties.Resources.Help_Builder, Size = new Size(48, 48), Dock = DockStyle.Left };
            var lblText = new Label
            {
                Text = "Build your own interface panels with buttons, text boxes and indicators to control your device.",
                Dock = DockStyle.Fill,
                Padding = new Padding(5, 0, 0, 0),
            };
            // The filling label is added before the left-docked icon; docking lays out the last
            // added control first, so the icon takes its 48 pixels and the label fills what
            // remains.
            Controls.Add(lblText);
            Controls.Add(pbIcon);
        }
    }
}
