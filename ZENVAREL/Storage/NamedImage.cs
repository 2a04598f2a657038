/*
 * Defines a named image that belongs to the documentation and the event data that announces a
 * newly added image. A NamedImage is either created from a bitmap and name, or created from an
 * instance id and then filled by Load. Save and Load move the bitmap through the store under
 * "image" in project scope. ToBase64Stream encodes the bitmap as a data URI so Markdown pages can
 * embed it.
 */
using ZENVAREL.Persistence;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// Carries the image that was added.
    /// </summary>
    public class ImageEventArgs : EventArgs
    {
        public NamedImage Image { get; }

        public ImageEventArgs(NamedImage newImage)
        {
            Image = newImage;
        }
    }

    [Factory.CreationIdAttribute(CreationId)]
    public class NamedImage : NamedContent, Visualizers.IContent
    {
        public const string CreationId = @"ZENVAREL.Doc.NamedImage";

        /// <summary>
        /// Used when loading from a catalog entry. The bitmap stays null until Load runs.
        /// </summary>
        internal NamedImage(String strInstanceId)
          : base(strInstanceId, null)
        { }

        public NamedImage(Image img, String strName)
        {
            if (img == null)
                throw new ArgumentNullException(@"img");

            m_Image = img;
            // A null name becomes an empty string.
            m_strName = strName ?? String.Empty;
        }

        protected override void Dispose(Boolean disposing)
        {
            // The store disposes images it removes, so the bitmap is released here with them.
            m_Image?.Dispose();
            m_Image = null;

            base.Dispose(disposing);
        }

        public Image Image => m_Image;

        private Image m_Image;

        public void Update(String strName, Image img)
        {
            if (img == null)
                throw new ArgumentNullException(@"img");

            // The stream stays open because the image reads from it for its whole life.
            MemoryStream ms = new MemoryStream();
            ImageFormat imgFmt = img.RawFormat;
            // Only PNG and JPEG keep their format. A GIF or BMP, for example, is re-encoded as
            // PNG.
            if (!(imgFmt.Equals(ImageFormat.Png) || imgFmt.Equals(ImageFormat.Jpeg)))
                imgFmt = ImageFormat.Png;

            img.Save(ms, imgFmt);
            ms.Position = 0;
            // The copy is decoded from the store's own stream, so it no longer depends on the
            // caller's image.
            m_Image = Image.FromStream(ms);

            ContentName = strName;
        }

        internal override void Save(IStoreWriter sw)
        {
            base.Save(sw);

            // The bitmap is written only when project configuration is saved.
            if (sw.SaveProjectConfiguration)
                sw.Replace(@"image", m_Image, PersistentScopeSelection.Project);
        }

        internal override void Load(IStoreReader sr)
        {
            base.Load(sr);

            m_Image = sr.FindImage(@"image", PersistentScopeSelection.Project);
        }

        internal String ToBase64Stream()
        {
            ImageFormat imgFmt = SelectFormat(m_Image.RawFormat);

            // A GIF image is mapped to PNG above, so the result starts "data:image/png;base64,"
            // followed by the PNG bytes.
            String strDataUri = @"data:image/" + GetFormat(imgFmt) + @";base64,";
            using (MemoryStream ms = new MemoryStream())
            {
                m_Image.Save(ms, imgFmt);
                String strBase64 = Convert.ToBase64String(ms.ToArray());
                return strDataUri + strBase64;
            }
        }

        private ImageFormat SelectFormat(ImageFormat fmt)
        {
            if (fmt.Equals(ImageFormat.Png) || fmt.Equals(ImageFormat.Jpeg))
                return fmt;

            return ImageFormat.Png;
        }

        private String GetFormat(ImageFormat fmt)
        {
            if (fmt.Equals(ImageFormat.Png))
                return @"png";
            if (fmt.Equals(ImageFormat.Jpeg))
                return @"jpeg";
            if (fmt.Equals(ImageFormat.Bmp))
                return @"bmp";

            return fmt.ToString();
        }
    }
}
