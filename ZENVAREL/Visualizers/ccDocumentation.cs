/*
 * Displays the project's documentation pages from the site's IDocumentationStore, with
 * browser-style history. Setting Site swaps the store subscription and starts at the home page.
 * Navigate appends to the history list, while Back and Forward only move the index. ShowPage is
 * the one place that rewires page events and renders the page. Page links are caught in the
 * WebBrowser's Navigating event or, under Mono, in a LinkLabel filled from the page's HTML turned
 * into plain text. As a visualizer it offers no commands, never becomes dirty and views no
 * content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using ZENVAREL.DocumentationEditor;
using ZENVAREL.Factory;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Shows the project's documentation pages as HTML, starting at the home page. Links to
    /// page:name open that page; back and forward step through the pages shown; the designer
    /// button opens the documentation editor.
    /// </summary>
    [Visualizer(VisualizerId, "Documentation")]
    [VisualizerResource(typeof(ZENVAREL.Properties.Resources), Name = "VIS_Documentation", Description = "VIS_Documentation_Description", Icon = "Document")]
    public class ccDocumentation : UserControl, IVisualizerInstance
    {
        public const string VisualizerId = "ZENVAREL.Documentation";

        private IDocumentationStore m_Store;
        private Page m_Page;
        /// <summary>
        /// Pages visited, oldest first; m_nHistory is the index of the page shown, or -1 while the
        /// history is empty.
        /// </summary>
        private readonly List<Page> m_History = new List<Page>();
        private int m_nHistory = -1;

        private IContainer components;
        private ToolStrip tsMain;
        private ToolStripButton tsbBack;
        private ToolStripButton tsbForward;
        private ToolStripButton tsbHome;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbEdit;
        private WebBrowser wbPage;
        private Panel pnlPage;
        private LinkLabel lblPage;

        public ccDocumentation()
        {
            InitializeComponent();
            // Under Mono the WebBrowser is swapped for the text view before anything is shown.
            if (Type.GetType("Mono.Runtime") != null)
                UsePageText();
            Text = ContentName;
            // With no store and an empty history, every toolbar button starts disabled.
            UpdateControls();
        }

        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // The old store's handler goes before the new site is taken, so a control moved
                // between sites follows only the current store.
                if (m_Store != null)
                    m_Store.HomePageChanged -= Store_HomePageChanged;
                m_Store = null;

                base.Site = value;

                // A null site, or one without a store, leaves the current page as it is, since
                // GoHome is not called.
                m_Store = value?.GetService<IDocumentationStore>();
                if (m_Store != null)
                {
                    m_Store.HomePageChanged += Store_HomePageChanged;
                    GoHome();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the site and the page detaches this control from the store's and the
                // page's events.
                Site = null;
                ShowPage(null);
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region navigation
        private void Store_HomePageChanged(object sender, PageEventArgs e)
        {
            GoHome();
        }

        /// <summary>
        /// Starts the history afresh at the home page.
        /// </summary>
        private void GoHome()
        {
            m_History.Clear();
            m_nHistory = -1;
            Navigate(m_Store?.HomePage);
        }

        /// <summary>
        /// Shows the page after the current one in the history, dropping the pages ahead of it.
        /// </summary>
        private void Navigate(Page NewPage)
        {
            if (NewPage != null)
            {
                // Pages ahead of the current index are dropped, as in a browser. History A,B,C at
                // index 0 plus D becomes A,D at index 1. A null page is shown without touching the
                // history.
                m_History.RemoveRange(m_nHistory + 1, m_History.Count - m_nHistory - 1);
                m_History.Add(NewPage);
                m_nHistory = m_History.Count - 1;
            }
            ShowPage(NewPage);
        }

        private void ShowPage(Page NewPage)
        {
            if (m_Page != null)
            {
                m_Page.ContentChanged -= Page_ContentChanged;
                m_Page.Disposed -= Page_Disposed;
            }

            m_Page = NewPage;

            if (m_Page != null)
            {
                m_Page.ContentChanged += Page_ContentChanged;
                m_Page.Disposed += Page_Disposed;
            }

            // wbPage is null only after UsePageText, so the same HTML goes either to the browser
            // or to the text conversion; no page shows as empty.
            if (wbPage != null)
                wbPage.DocumentText = m_Page?.AsHtml() ?? String.Empty;
            else
                ShowPageText(m_Page?.AsHtml() ?? String.Empty);
            UpdateControls();
        }

        private void Page_ContentChanged(object sender, PageEventArgs e)
        {
            // Showing the same page again detaches and reattaches its handlers, so they are never
            // doubled.
            ShowPage(m_Page);
        }

        /// <summary>
        /// A deleted page leaves the history, and the home page is shown.
        /// </summary>
        private void Page_Disposed(object sender, EventArgs e)
        {
            // GoHome then rebuilds the history from the home page alone.
            m_History.Remove((Page)sender);
            GoHome();
        }

        private void wbPage_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Only links with a scheme the store handles are cancelled and resolved; others are
            // left to the browser. Such a link to a page that cannot be found is cancelled and
            // changes nothing.
            if (m_Store != null && e.Url != null && m_Store.SupportsScheme(e.Url.Scheme))
            {
                e.Cancel = true;
                Page Target = m_Store.FindPage(e.Url);
                if (Target != null)
                    Navigate(Target);
            }
        }

        #region page text
        // A stand-in for the missing HTML renderer: Mono's WebBrowser needs libgluezilla, which is not
        // to be had, and shows nothing. There the page is shown as read-only text, its links (page:name)
        // still followed when clicked.
        private static readonly Regex s_rxHtml = new Regex(@"<(?:style|script|title)\b.*?</(?:style|script|title)>|<a\s[^>]*?href=""([^""]*)""[^>]*>(.*?)</a>|<img\s[^>]*?alt=""([^""]*)""[^>]*>|<(/?)(\w+)[^>]*>|([^<]+)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex s_rxBlock = new Regex(@"^(p|h[1-6]|li|br|div|pre|tr|table|ul|ol|blockquote|hr)$", RegexOptions.IgnoreCase);

        private void UsePageText()
        {
            // The browser is disposed and nulled, so ShowPage takes the text path from now on.
            Controls.Remove(wbPage);
            wbPage.Dispose();
            wbPage = null;
            // The label starts hidden and shows only once it has text; SizePageText sizes it by
            // hand instead of docking it.
            lblPage = new LinkLabel { Visible = false, Location = new System.Drawing.Point(4, 4), BackColor = System.Drawing.SystemColors.Window };
            lblPage.LinkClicked += lblPage_LinkClicked;
            pnlPage = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = System.Drawing.SystemColors.Window };
            pnlPage.Resize += (s, e) => SizePageText();
            pnlPage.Controls.Add(lblPage);
            Controls.Add(pnlPage);
            // BringToFront makes the panel dock last, so the toolbar keeps its strip and the panel
            // fills the rest.
            pnlPage.BringToFront();
        }

        /// <summary>
        /// Headings, paragraphs and list items start new lines; white space is collapsed except in pre
        /// blocks; styles and scripts are left out; an image shows as its alt text.
        /// </summary>
        private void ShowPageText(String strHtml)
        {
            StringBuilder sb = new StringBuilder();
            List<LinkLabel.Link> Links = new List<LinkLabel.Link>();
            Boolean bPre = false;
            // Group 1 and 2 are a link's href and text, 3 an image's alt, 4 the slash of a closing
            // tag, 5 a tag name, and 6 a text run. A style, script or title element matches none
            // of them and adds nothing.
            foreach (Match m in s_rxHtml.Matches(strHtml))
            {
                if (m.Groups[1].Success)
                {
                    // Inner tags and white space in link text collapse to single spaces. The link
                    // starts at the current end of the text, e.g. "Setup" appended at length 10
                    // covers 10 to 14 and carries the decoded href. Empty link text adds no link.
                    String strText = HttpUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, @"<[^>]*>|\s+", " ").Trim());
                    if (strText.Length > 0)
                        Links.Add(new LinkLabel.Link(sb.Length, strText.Length, HttpUtility.HtmlDecode(m.Groups[1].Value)));
                    sb.Append(strText);
                }
                else if (m.Groups[3].Success)
                    sb.Append("[" + HttpUtility.HtmlDecode(m.Groups[3].Value) + "]");
                else if (m.Groups[5].Success)
                {
                    if (String.Equals(m.Groups[5].Value, "pre", StringComparison.OrdinalIgnoreCase))
                        bPre = m.Groups[4].Value.Length == 0;
                    // Block tags, opening or closing, start a new line unless the text is empty or
                    // already ends in one, so a p after a br adds no blank line.
                    if (s_rxBlock.IsMatch(m.Groups[5].Value) && sb.Length > 0 && sb[sb.Length - 1] != '\n')
                        sb.Append('\n');
                    if (m.Groups[4].Value.Length == 0 && String.Equals(m.Groups[5].Value, "li", StringComparison.OrdinalIgnoreCase))
                        sb.Append("\u2022 ");
                    // Closing paragraphs, headings, pre, lists and tables add one more line break,
                    // leaving a blank line after them.
                    if (m.Groups[4].Value.Length > 0 && Regex.IsMatch(m.Groups[5].Value, @"^(p|h[1-6]|pre|ul|ol|table)$", RegexOptions.IgnoreCase))
                        sb.Append('\n');
                }
                else if (bPre)
                    sb.Append(HttpUtility.HtmlDecode(m.Groups[6].Value));
                else
                {
                    // Outside pre, runs of white space become one space, and text at the start of
                    // a line loses its leading space, so indented HTML source does not indent the
                    // text.
                    String strText = HttpUtility.HtmlDecode(Regex.Replace(m.Groups[6].Value, @"\s+", " "));
                    sb.Append(sb.Length == 0 || sb[sb.Length - 1] == '\n' ? strText.TrimStart() : strText);
                }
            }
            // Mono's LinkLabel fails on mouse moves over it while it has no text.
            lblPage.Visible = sb.Length > 0;
            lblPage.Text = sb.ToString();
            lblPage.Links.Clear();
            Links.ForEach(x => lblPage.Links.Add(x));
            SizePageText();
        }

        /// <summary>
        /// Measured without a graphics of the label: under Mono, a label handle made before its
        /// panel's is never shown.
        /// </summary>
        private void SizePageText()
        {
            // Width follows the panel less a margin, never below 50 pixels; height is the
            // word-wrapped text height plus one extra line.
            lblPage.Width = Math.Max(pnlPage.ClientSize.Width - 8, 50);
            lblPage.Height = TextRenderer.MeasureText(lblPage.Text, lblPage.Font, new System.Drawing.Size(lblPage.Width, 0), TextFormatFlags.WordBreak).Height + lblPage.Font.Height;
        }

        private void lblPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Uri Url;
            // LinkData holds the decoded href; only absolute URLs whose scheme the store handles
            // lead anywhere.
            if (m_Store != null && Uri.TryCreate((String)e.Link.LinkData, UriKind.Absolute, out Url) && m_Store.SupportsScheme(Url.Scheme))
            {
                Page Target = m_Store.FindPage(Url);
                if (Target != null)
                    Navigate(Target);
            }
        }
        #endregion

        private void tsbBack_Click(object sender, EventArgs e)
        {
            // Back and Forward move only the index and show that page; unlike Navigate, they leave
            // the history list as it is.
            if (m_nHistory > 0)
                ShowPage(m_History[--m_nHistory]);
        }

        private void tsbForward_Click(object sender, EventArgs e)
        {
            if (m_nHistory < m_History.Count - 1)
                ShowPage(m_History[++m_nHistory]);
        }

        private void tsbHome_Click(object sender, EventArgs e)
        {
            // Unlike GoHome, this keeps the history and pushes the home page onto it, so Back
            // returns to the page left.
            Navigate(m_Store?.HomePage);
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            // Without an editor service on the site, the button does nothing.
            if (m_Store != null)
                Site.GetService<IDocumentationEditorService>()?.EditDocumentation(m_Store, Site);
        }

        private void UpdateControls()
        {
            // These match the checks in the click handlers, so a button is enabled only when its
            // handler would act.
            tsbBack.Enabled = m_nHistory > 0;
            tsbForward.Enabled = m_nHistory < m_History.Count - 1;
            tsbHome.Enabled = m_Store?.HomePage != null;
            tsbEdit.Enabled = m_Store != null;
        }
        #endregion

        #region IVisualizerInstance Members
        public CreationId CreationId
        {
            get { return GetType().GetAttributes<VisualizerAttribute>(false).First().CreationId; }
        }

        /// <summary>
        /// A new random id per instance, fixed for its lifetime.
        /// </summary>
        public string InstanceId { get; } = Guid.NewGuid().ToString();

        public string ContentName
        {
            get { return "Documentation"; }
        }

        public Control UI
        {
            get { return this; }
        }

        public bool Dirty
        {
            get { return false; }
        }

        public bool CanDo(CommandID cmd)
        {
            return false;
        }

        public ContextMenuStrip CreateContextMenu()
        {
            return null;
        }

        public void Execute(CommandID cmd)
        {
        }

        /// <summary>
        /// No content is ever reported as shown by this view.
        /// </summary>
        public bool IsViewing(IContent Content)
        {
            return false;
        }
        #endregion

        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbBack = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsbHome = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.wbPage = new System.Windows.Forms.WebBrowser();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbBack, this.tsbForward, this.tsbHome, this.toolStripSeparator1, this.tsbEdit });
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(400, 25);
            this.tsMain.TabIndex = 0;
            // 
            // tsbBack
            // 
            this.tsbBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBack.Image = global::ZENVAREL.Properties.Resources.Back;
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Text = "Back";
            this.tsbBack.Click += new System.EventHandler(this.tsbBack_Click);
            // 
            // tsbForward
            // 
            this.tsbForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbForward.Image = global::ZENVAREL.Properties.Resources.forward;
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Text = "Forward";
            this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
            // 
            // tsbHome
            // 
            this.tsbHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHome.Image = global::ZENVAREL.Properties.Resources.HomeHS;
            this.tsbHome.Name = "tsbHome";
            this.tsbHome.Text = "Home";
            this.tsbHome.Click += new System.EventHandler(this.tsbHome_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::ZENVAREL.Properties.Resources.ShowDesigner;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = "Edit";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // wbPage
            // 
            this.wbPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPage.Location = new System.Drawing.Point(0, 25);
            this.wbPage.Name = "wbPage";
            this.wbPage.Size = new System.Drawing.Size(400, 275);
            this.wbPage.TabIndex = 1;
            this.wbPage.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wbPage_Navigating);
            // 
            // ccDocumentation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbPage);
            this.Controls.Add(this.tsMain);
            this.Name = "ccDocumentation";
            this.Size = new System.Drawing.Size(400, 300);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
