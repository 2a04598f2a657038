/*
 * Holds image export options (size, resolution, anti-aliasing, file format and file-name pattern)
 * and round-trips them through XML: Save writes exactly the child elements that the XmlNode
 * constructor reads back. The parameterless constructor supplies defaults instead.
 */
using System.Drawing.Imaging;
using System.Xml;

namespace ZENVAREL.Visualizers
{
    public class ReportingSettings
    {
        public bool           UseScreenSize { get; set; }
        public int            Width         { get; set; }
        public int            Height        { get; set; }
        public int            DPI           { get; set; }
        public bool           AntiAlias     { get; set; }
        public ImageFormat    Format        { get; set; }
        public string         FileNamePattern { get; set; }

        public ReportingSettings()
        {
            Width     = 640;
            Height    = 480;
            DPI       = 96;
            AntiAlias = true;
            Format    = System.Drawing.Imaging.ImageFormat.Png;
            // The default naming pattern for exported files; the text is stored and saved as
            // given.
            FileNamePattern = "Graph [Seq]";
        }

        /// <summary>
        /// Every element is required. A missing one makes .Value throw NullReferenceException, and
        /// a malformed number, boolean or GUID throws from XmlConvert, so no partly loaded object
        /// is returned.
        /// </summary>
        public ReportingSettings(XmlNode xnData)
        {
            Width     = XmlConvert.ToInt32(xnData.SelectSingleNode("width/text()").Value);
            Height    = XmlConvert.ToInt32(xnData.SelectSingleNode("height/text()").Value);
            DPI       = XmlConvert.ToInt32(xnData.SelectSingleNode("dpi/text()").Value);
            AntiAlias = XmlConvert.ToBoolean(xnData.SelectSingleNode("anti-alias/text()").Value);
            FileNamePattern = xnData.SelectSingleNode("filename-pattern/text()").Value;
            var guidFormat = XmlConvert.ToGuid( xnData.SelectSingleNode("format/text()").Value );
            // The format is saved as its GUID, so any ImageFormat round-trips by identity instead
            // of by name.
            Format    = new ImageFormat( guidFormat );
        }

        /// <summary>
        /// Writes bare elements into whatever element the caller currently has open; no wrapper
        /// element is written here.
        /// </summary>
        internal void Save(XmlWriter xDoc)
        {
            xDoc.WriteElementString("width",    XmlConvert.ToString(Width));
            xDoc.WriteElementString("height",   XmlConvert.ToString(Height));
            xDoc.WriteElementString("dpi",      XmlConvert.ToString(DPI));
            xDoc.WriteElementString("anti-alias",      XmlConvert.ToString(AntiAlias));
            xDoc.WriteElementString("filename-pattern", FileNamePattern);
            xDoc.WriteElementString("format",   XmlConvert.ToString(Format.Guid));
        }
    }
}
