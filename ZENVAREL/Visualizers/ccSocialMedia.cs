using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Services;

namespace ZENVAREL.Visualizers
{
    public partial class ccSocialMedia : UserControl
    {
        public ccSocialMedia()
        {
            InitializeComponent();
            // At design time the service lookups are skipped, so the tiles keep the visibility set
            // in the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                var destinations = AppServices.GetRequiredService<ZENVAREL.Persistence.IWebDestinations>();
                
                // Get all the URIs we need.
                m_uriFacebook = destinations.FacebookPage;
                // This address is fixed rather than taken from the destinations service, so it is
                // never null and its tile is always shown at run time.
                m_uriProjectDiscussion = new Uri("https://www.product-site.example/buy-now/project-discussion/");
                m_uriForum = destinations.ForumPage;
                m_uriNewsletter = destinations.NewsletterSubscriptionPage;
                m_uriYouTube = destinations.YouTubePage;

                // See which tabs should be visible
                pbProjectDiscussion.Visible = m_uriProjectDiscussion != null;
                // A tile is hidden when its destination is null, so a visible tile always has a
                // page to open.
                pbNewsLetter.Visible = m_uriNewsletter != null;
                pbYouTube.Visible = m_uriYouTube != null;
                pbForum.Visible = m_uriForum != null;
            }
        }

        /// <summary>
        /// Instruct the interface to show a webpage
        /// </summary>
        /// <param name="uri"></param>
        private void ShowPage(Uri uri)
        {
            // A null address is ignored, so a click on a tile with no page does nothing.
            if (uri != null)
            {
                Shell.WebBrowser.ShowUrl(uri);
            }
        }

        /// <summary>
        /// Open the newsletter page in the browser.
        /// </summary>
        private void pbNewsLetter_Click(object sender, EventArgs e)
        {
            ShowPage(m_uriNewsletter);
        }

        /// <summary>
        /// Open the forum page in the browser.
        /// </summary>
        private void pbForum_Click(object sender, EventArgs e)
        {
            ShowPage(m_uriForum);
        }

        /// <summary>
        /// Open the Project Discussion page in the browser.
        /// </summary>
        private void pbProjectDiscussion_Click(object sender, EventArgs e)
        {
            ShowPage(m_uriProjectDiscussion);
        }
        /// <summary>
        /// Open the YouTube page in the browser.
        /// </summary>
        private void pbYouTube_Click(object sender, EventArgs e)
        {
            ShowPage(m_uriYouTube);
        }
        private void pbTile_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Control display)
            {
                display.BackColor = Color.LightSkyBlue;
            }
        }
        /// <summary>
        /// Color.Empty makes the tile use its parent's background again, undoing the highlight set
        /// on mouse enter.
        /// </summary>
        private void pbTile_MouseLeave(object sender, EventArgs e)
        {
            if (sender is PictureBox display)
            {
                display.BackColor = Color.Empty;
            }
        }

        // Track various page urls
        readonly Uri m_uriNewsletter;
        readonly Uri m_uriForum;
        readonly Uri m_uriFacebook;
        readonly Uri m_uriProjectDiscussion;
        readonly Uri m_uriYouTube;
    }
}
