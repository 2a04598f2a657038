using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZENVAREL.Storage
{
    #region Document Item Types

    /// <summary>
    /// Registered as a host service; page and image additions are reported through the NewPage and
    /// NewImage events.
    /// </summary>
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

    /// <summary>
    /// The member names are persisted as text and parsed back on load, so renaming one breaks
    /// existing projects.
    /// </summary>
    public enum PageContentType
    {
        Text,
        Html,
        MarkDown
    }

    #endregion
}
