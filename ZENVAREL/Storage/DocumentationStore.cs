/*
 * Keeps the project's documentation pages and images in memory and raises events when items are
 * added or the home page changes. Load rebuilds the pages and images from catalog entries,
 * choosing the type by creation id. Save writes each item back and prunes catalog entries for
 * items the store no longer holds. Page links resolve by instance id first, then by name. Markdown
 * pages render through the store's shared pipeline, so image names in a page can be swapped for
 * embedded data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using ZENVAREL.Persistence;

namespace ZENVAREL.Storage
{
    #region Document Item Types

    public interface IDocumentationStore
    {
        IEnumerable<Page> Pages { get; }
        IEnumerable<NamedImage> Images { get; }
        Page HomePage { get; set; }

        event EventHandler<PageEventArgs> HomePageChanged;

        event EventHandler<PageEventArgs> NewPage;
        event EventHandler<ImageEventArgs> NewImage;

        void AddPage();
        void AddPage(Page Page);
        void RemovePage(Page Page);
        Page FindPage(Uri url);
        Page FindPage(String strPageId);
        Boolean SupportsScheme(String scheme);
        void AddImage(Image NewImage, String strName);
        void RemoveImage(NamedImage item);
    }

    public enum PageContentType
    {
        Text,
        Html,
        MarkDown
    }

    #endregion

    /// <summary>
    /// The project's documentation: its pages and images, saved in the project package under
    /// "documentation", one catalog entry per item, the home page flagged in its page's settings.
    /// Markdown pages are turned into HTML here, with images named in the page embedded as data.
    /// </summary>
    public class DocumentationStore : IDocumentationStore, IApplicationComponentPackagePersistor, IApplicationComponentPersistor
    {
        /// <summary>
        /// URI scheme for page links, matched case-insensitively by SupportsScheme.
        /// </summary>
        public const String PageScheme = @"page";
        private const String c_strContainerName = @"documentation";
        private const String c_strHomePageSetting = @"home-page";

        private readonly List<Page> m_Pages = new List<Page>();
        private readonly List<NamedImage> m_Images = new List<NamedImage>();
        /// <summary>
        /// Built once and reused by every parse and render, so parsing and HTML output use the same
        /// advanced extensions.
        /// </summary>
        private readonly MarkdownPipeline m_Pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();
        private Page m_HomePage;

        public event EventHandler<PageEventArgs> HomePageChanged;
        public event EventHandler<PageEventArgs> NewPage;
        public event EventHandler<ImageEventArgs> NewImage;

        public IEnumerable<Page> Pages => m_Pages;

        public IEnumerable<NamedImage> Images => m_Images;

        public Page HomePage
        {
            get { return m_HomePage; }
            set
            {
                // Assigning the current value raises no event, so repeated assignments are cheap.
                if (m_HomePage != value)
                {
                    m_HomePage = value;
                    EventHelper.Dispatch(HomePageChanged, this, () => new PageEventArgs(value));
                }
            }
        }

        /// <summary>
        /// The new page is named "Page n" after the number of pages it makes.
        /// </summary>
        public void AddPage()
        {
            // With two pages already held, the new page is named "Page 3".
            AddPage(new Page(this) { ContentName = @"Page " + (m_Pages.Count + 1) });
        }

        public void AddPage(Page Page)
        {
            m_Pages.Add(Page);
            EventHelper.Dispatch(NewPage, this, () => new PageEventArgs(Page));
        }

        public void RemovePage(Page Page)
        {
            // Only a page that was actually in the list is cleared as home page and disposed. An
            // unknown page is ignored.
            if (m_Pages.Remove(Page))
            {
                // The home page is cleared before disposal, so HomePageChanged listeners get null
                // rather than a disposed page.
                if (HomePage == Page)
                    HomePage = null;
                Page.Dispose();
            }
        }

        /// <summary>
        /// A page link is page:name (or page:instance-id).
        /// </summary>
        public Page FindPage(Uri url)
        {
            // For "page:My%20Notes", AbsolutePath is "My%20Notes", which unescapes to "My Notes"
            // and is then looked up. Any other scheme yields null.
            return SupportsScheme(url.Scheme) ? FindPage(Uri.UnescapeDataString(url.AbsolutePath)) : null;
        }

        public Page FindPage(String strPageId)
        {
            // A match on instance id wins over a match on name. Among several pages with the same
            // name, the first in list order is returned. No match returns null.
            return m_Pages.FirstOrDefault(x => x.InstanceId == strPageId) ?? m_Pages.FirstOrDefault(x => x.ContentName == strPageId);
        }

        public Boolean SupportsScheme(String scheme)
        {
            return String.Equals(scheme, PageScheme, StringComparison.OrdinalIgnoreCase);
        }

        public void AddImage(Image NewImage, String strName)
        {
            AddImage(new NamedImage(NewImage, strName));
        }

        private void AddImage(NamedImage Image)
        {
            // Names are not checked for duplicates. The event fires after the image is in the
            // list.
            m_Images.Add(Image);
            EventHelper.Dispatch(NewImage, this, () => new ImageEventArgs(Image));
        }

        public void RemoveImage(NamedImage item)
        {
            if (m_Images.Remove(item))
                item.Dispose();
        }

        /// <summary>
        /// The page's markdown as an HTML document; an image whose address is the name of one of
        /// the store's images is embedded as a data URI.
        /// </summary>
        internal String GenerateMarkdown(Page Page)
        {
            // Null content is parsed as an empty document.
            MarkdownDocument Document = Markdown.Parse(Page.Content ?? String.Empty, m_Pipeline);
            foreach (LinkInline Link in Document.Descendants<LinkInline>().Where(x => x.IsImage))
            {
                // The match is exact and case-sensitive, and takes the first image with that name.
                // Unmatched addresses, such as ordinary web links, stay as written.
                NamedImage Image = m_Images.FirstOrDefault(x => x.ContentName == Link.Url);
                if (Image != null)
                    Link.Url = Image.ToBase64Stream();
            }

            // The bootstrap stylesheet is inlined into the head, so the page needs no external
            // files to render styled.
            return @"<html><head><meta charset=""utf-8""><style>" + Properties.Resources.bootstrap_min + @"</style></head><body>"
                + Markdown.ToHtml(Document, m_Pipeline) + @"</body></html>";
        }

        #region IApplicationComponentPackagePersistor
        public void Load(ProjectPackage pkg)
        {
            Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
            // Loops over a copied list of the entries.
            foreach (CatalogEntry Entry in Catalog.Entries.ToList())
            {
                StoreReader Reader = new StoreReader(Catalog.GetStoreContainer(Entry));
                // Entries with any other creation id are skipped.
                if (Entry.CreationId == Page.CreationId)
                {
                    Page Page = new Page(Entry.InstanceId, this);
                    Page.Load(Reader);
                    AddPage(Page);
                    // The flag defaults to false. If several pages carry it, the last one loaded
                    // becomes the home page.
                    if (Reader.ProjectSettings.GetOrDefault(c_strHomePageSetting, false))
                        HomePage = Page;
                }
                else if (Entry.CreationId == NamedImage.CreationId)
                {
                    NamedImage Image = new NamedImage(Entry.InstanceId);
                    Image.Load(Reader);
                    AddImage(Image);
                }
            }
        }

        public void Save(ProjectPackage pkg, PersistentScope Scope)
        {
            Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
            foreach (Page Page in m_Pages)
            {
                // Each page is keyed by its instance id, so saving again updates its existing
                // entry.
                Catalog.AddOrUpdate(new CatalogEntry(Page.InstanceId, Page.CreationId, Page.ContentName), Scope, sw =>
                {
                    Page.Save(sw);
                    // The home page flag is written only when project configuration is being
                    // saved, alongside the page content.
                    if (sw.SaveProjectConfiguration)
                        sw.ProjectSettings.Set(c_strHomePageSetting, Page == HomePage);
                });
            }
            foreach (NamedImage Image in m_Images)
                Catalog.AddOrUpdate(new CatalogEntry(Image.InstanceId, NamedImage.CreationId, Image.ContentName), Scope, Image.Save);

            // Entries whose ids belong to no current page or image are dropped, so items removed
            // since the last save disappear from the package.
            Catalog.RemoveIfNotPresent(m_Pages.Select(x => x.InstanceId).Concat(m_Images.Select(x => x.InstanceId)).ToList());
        }
        #endregion

        #region IApplicationComponentPersistor
        public Boolean QueryClose()
        {
            // The store never blocks the project from closing.
            return true;
        }

        /// <summary>
        /// The pages and images belong to the project, so they go with it.
        /// </summary>
        public void DoClose()
        {
            // Clearing the home page first raises one HomePageChanged, after which RemovePage
            // finds no home page to clear.
            HomePage = null;
            // Copies are iterated because RemovePage and RemoveImage shrink the lists, and
            // removing from a list while enumerating it throws InvalidOperationException.
            m_Pages.ToList().ForEach(RemovePage);
            m_Images.ToList().ForEach(RemoveImage);
        }

        public void DoNew()
        {
        }

        public void DoLoadStarted()
        {
        }

        public void DoLoadComplete()
        {
        }
        #endregion
    }
}
