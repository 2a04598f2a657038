/*
 * Shows one page control at a time: each ShowPage call disposes the pages already shown, sizes the
 * client area to the new page, then docks it to fill the panel.
 */
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.License;

namespace ZENVAREL.CoreInterface.Welcome
{
    /// <summary>
    /// Dialog that shows one welcome page at a time, sized to the page.
    /// </summary>
    public partial class frmWelcomeHost : Form, IWelcomeHost
    {
        public frmWelcomeHost(string strTitle)
        {
            InitializeComponent();
            Text = strTitle ?? "Welcome to " + Application.ProductName;
        }

        public void ShowPage(Control cPage)
        {
            SuspendLayout();
            // Disposing a control removes it from the panel, so the count falls and the loop ends.
            while (pnlPage.Controls.Count > 0)
                pnlPage.Controls[0].Dispose();
            ClientSize = new Size(cPage.Width, cPage.Height);
            cPage.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(cPage);
            ResumeLayout(true);
        }
    }
}
