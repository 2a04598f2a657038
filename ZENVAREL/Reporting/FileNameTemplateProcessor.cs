using System;
using System.Drawing.Imaging;
using System.IO;

namespace ZENVAREL.Reporting
{
    /// <summary>
    /// Builds the paths report providers write to: a file-name pattern under the report folder.
    /// </summary>
    public class FileNameTemplateProcessor
    {
        /// <summary>
        /// Data formats offered beside the image formats. Projects store a format by its Guid, so
        /// these never change.
        /// </summary>
        public static readonly ImageFormat Csv = new ImageFormat(new Guid("6C0C1A52-8D0E-4E5B-9B0C-3F6C2E7C1A01"));
        public static readonly ImageFormat TabSeparated = new ImageFormat(new Guid("6C0C1A52-8D0E-4E5B-9B0C-3F6C2E7C1A02"));

        private readonly string m_strFolder;

        public FileNameTemplateProcessor(string strFolder)
        {
            m_strFolder = strFolder;
        }

        public string ResolvePath(string strPattern)
        {
            return ZENVAREL.Storage.ParameterizedPath.Resolve(Path.Combine(m_strFolder, strPattern), DateTime.Now);
        }

        public string ExtensionFor(ImageFormat Format)
        {
            if (Format.Equals(Csv)) return ".csv";
            if (Format.Equals(TabSeparated)) return ".txt";
            if (Format.Equals(ImageFormat.Jpeg)) return ".jpg";
            if (Format.Equals(ImageFormat.Tiff)) return ".tif";
            if (Format.Equals(ImageFormat.Bmp)) return ".bmp";
            if (Format.Equals(ImageFormat.Gif)) return ".gif";
            if (Format.Equals(ImageFormat.Wmf)) return ".wmf";
            if (Format.Equals(ImageFormat.Emf)) return ".emf";
            return ".png";
        }
    }
}
