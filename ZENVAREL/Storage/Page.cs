/*
 * Defines a documentation page and the event data that names a page. A page holds text content and
 * a content type, and is saved and loaded through the store's project settings. It turns itself
 * into an HTML document according to its type. Markdown rendering is handed to the owning
 * DocumentationStore. Changes through Content or Update raise ContentChanged.
 */
using ZENVAREL.Persistence;
using System;
using System.Text;
using System.Web;

namespace ZENVAREL.Storage
{
    public class PageEventArgs : EventArgs
    {
        public Page Page { get; }

        public PageEventArgs(Page newPage)
        {
            Page = newPage;
        }
    }

    [Factory.CreationIdAttribute(CreationId)]
    public class Page : NamedContent, Visualizers.IContent
    {
        public const String CreationId = @"ZENVAREL.Doc.Page";

        /// <summary>
        /// The owning store, which renders Markdown and holds the images a Markdown page can embed.
        /// </summary>
        private readonly DocumentationStore m_MarkdownProcessor;
        private String m_strContent = String.Empty;

        public event EventHandler<PageEventArgs> ContentChanged;

        internal override void Load(Persistence.IStoreReader sr)
        {
            base.Load(sr);

            IItemSettingsReader suser = sr.ProjectSettings;
            // If the setting is absent, the content keeps its current value.
            suser.TryGet(@"content", ref m_strContent);

            String strPageContentType = String.Empty;
            if (suser.TryGet(@"content-type", ref strPageContentType))
            {
                PageContentType pct;
                // An unrecognised or missing type leaves ContentType unchanged, Text by default.
                if (Enum.TryParse(strPageContentType, out pct))
                    ContentType = pct;
            }

        }

        internal override void Save(IStoreWriter sw)
        {
            base.Save(sw);

            if (sw.SaveProjectConfiguration)
            {
                IItemSettingsWriter suser = sw.ProjectSettings;
                suser.Set(@"content", m_strContent);
                // The type is stored by enum name, for example "MarkDown", which Load parses back.
                suser.Set(@"content-type", ContentType.ToString());
            }
        }

        public Page(DocumentationStore MarkdownProcessor)
        {
            if (MarkdownProcessor == null)
                throw new ArgumentNullException(nameof(MarkdownProcessor));

            m_MarkdownProcessor = MarkdownProcessor;
        }

        public Page(string strInstanceId, DocumentationStore MarkdownProcessor)
          : base(strInstanceId, null)
        {
            if (MarkdownProcessor == null)
                throw new ArgumentNullException(nameof(MarkdownProcessor));

            m_MarkdownProcessor = MarkdownProcessor;
        }

        public String Content
        {
            get { return m_strContent; }
            set
            {
                // Ordinal comparison, so setting identical text raises no event.
                if (!String.Equals(m_strContent, value))
                {
                    m_strContent = value;

                    EventHelper.Dispatch(ContentChanged, this, () => { return new PageEventArgs(this); });
                }
            }
        }

        /// <summary>
        /// Sets name, content and type together and raises one ContentChanged, even when nothing
        /// changed.
        /// </summary>
        public void Update(String strName, String strContent, PageContentType pct)
        {
            m_strContent = strContent;
            ContentType = pct;
            ContentName = strName;

            EventHelper.Dispatch(ContentChanged, this, () => { return new PageEventArgs(this); });
        }

        public PageContentType ContentType { get; set; } = PageContentType.Text;

        public String AsHtml()
        {
            switch (ContentType)
            {
                case PageContentType.Text:
                    return TextToHtml();

                case PageContentType.Html:
                    return m_strContent;

                case PageContentType.MarkDown:
                    return MarkdownToHtml();
            }

            // Reached only for a ContentType value outside the three named members, which then
            // renders as plain text.
            return TextToHtml();
        }

        private String MarkdownToHtml()
        {
            return m_MarkdownProcessor.GenerateMarkdown(this);
        }

        private String TextToHtml()
        {
            StringBuilder sb = new StringBuilder(m_strContent.Length);
            sb.AppendLine(@"<html><body><pre>");
            // HTML-encoding makes markup characters in the text show literally inside the pre
            // block. For example, "<b>" appears as text, not bold.
            sb.AppendLine(HttpUtility.HtmlEncode(m_strContent));
            sb.AppendLine(@"</pre></body></html>");

            return sb.ToString();
        }
    }
}
