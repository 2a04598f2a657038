/*
 * A button that opens a web address when clicked. The Destination setter accepts only null or an
 * absolute http, https or mailto Uri, and throws for anything else. OnClick checks the scheme
 * again before passing the address to the shell's WebBrowser.ShowUrl. A missing destination or a
 * rejected scheme shows an error box instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZENVAREL.Shell;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Controls
{
    [DisplayName("Open Web Page")]
    [ToolboxBitmap(typeof(IPHtmlButton), "HtmlButton.png")]
    [Designer(typeof(ButtonDesigner))]
    public class IPHtmlButton : Button
    {
        private Uri m_Destination;

        /// <summary>
        /// Web address to visit when the button is clicked
        /// </summary>
        [Description("Web address to visit when the button is clicked")]
        [Category("Data"), DefaultValue(null)]
        public Uri Destination
        {
            get { return m_Destination; }
            set 
            {
                // Null clears the destination; a later click then reports the missing address.
                if (value == null)
                {
                    m_Destination = null;
                    return;
                }
                // Relative Uris are rejected before the scheme test, so they get their own
                // message.
                if (!value.IsAbsoluteUri)
                    throw new ArgumentOutOfRangeException("Destination", "Destination must be an absolute Uri");
                if (!IsSupportedScheme(value))
                    throw new ArgumentOutOfRangeException("Destination", "Uri must be http, https, or mailto");
                m_Destination = value; 
            }
        }

        /// <summary>
        /// The scheme is lowered before comparing, so an upper-case scheme still passes. A null or
        /// relative Uri returns false.
        /// </summary>
        private bool IsSupportedScheme(Uri test)
        {
            if (test != null && test.IsAbsoluteUri)
            {
                string strScheme = test.Scheme?.ToLowerInvariant();
                return strScheme.Equals("http") || strScheme.Equals("https") || strScheme.Equals("mailto");
            }
            return false;
        }

        /// <summary>
        /// The base call comes first, so Click subscribers run even when no address is set or the
        /// scheme is refused.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Destination == null)
            {
                MessageBox.Show(Properties.Resources.ERR_NoAddress, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (IsSupportedScheme(m_Destination))
            {
                ZENVAREL.Shell.WebBrowser.ShowUrl(Destination);
            }
            else
            {
                MessageBox.Show(Properties.Resources.ERR_InvalidDestination, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
