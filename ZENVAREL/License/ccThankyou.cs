/*
 * A fixed-size control showing a centred thank-you label and a Continue button; clicking the
 * button raises the Continue event for the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.License
{
    /// <summary>
    /// The page shown once a licence has been entered; Continue is raised by its button.
    /// </summary>
    public class ccThankyou : Control
    {
        public event EventHandler Continue;

        public ccThankyou()
        {
            var bttnContinue = new Button
            {
                Text = "Continue",
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                Size = new Size(100, 30),
            };
            bttnContinue.Click += (s, e) => Continue?.Invoke(this, EventArgs.Empty);
            var lblThankyou = new Label
            {
                Text = "Thank you for registering " + Application.ProductName + ".",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
            };
            Size = new Size(400, 200);
            // The button is placed by hand from the 400 by 200 size set just above, so it sits 10
            // pixels in from the bottom-right corner at (290, 160). Its bottom-right anchor keeps
            // it there if the control is resized.
            bttnContinue.Location = new Point(Width - bttnContinue.Width - 10, Height - bttnContinue.Height - 10);
            Controls.Add(bttnContinue);
            // Adding the filling label after the button puts the label behind it in z-order, so
            // the button stays visible and clickable on top of it.
            Controls.Add(lblThankyou);
        }
    }
}
