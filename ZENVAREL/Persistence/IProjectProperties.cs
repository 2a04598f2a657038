/*
 * Contract for a project item's descriptive properties (preview image, title, description, links,
 * code path and sort order), which can also write themselves to an XML writer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using ZENVAREL.Project;

namespace ZENVAREL.Persistence
{
    public interface IProjectProperties
        : IComponent, IDisposable, IProjectItemData
    {
        Image PreviewImage { get; set; }

        String Title { get; set; }

        String Description { get; set; }

        String YouTubeId { get; set; }

        String DocumentationLink { get; set; }

        String RelativeCodePath { get; set; }

        Int32 SortOrder
        { get; set; }

        void Save(XmlWriter xwDestination);
    }
}
