/*
 * Stores a file path together with a flag saying whether it is relative to a project folder, and
 * reads and writes it as XML. The path loads from and saves to child elements named path and
 * relative, through either XmlNode and XmlWriter or XElement. GetAbsolutePath, CreateAbsolute and
 * CreateRelative convert between the two forms against a folder the caller supplies. Fields are
 * readonly, so conversions return a new object or the same one.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
    public class CantResolveFilePathException : FileNotFoundException
    {
        public CantResolveFilePathException(string strFilename) : base($"Can't resolve project-relative path to {strFilename}. The project hasn't been saved.")
        {
        }
    }

    public class FilePath
    {
        readonly string m_strPath;
        readonly bool m_bRelative;

        public FilePath() : this(String.Empty, false)
        {
        }

        public FilePath(FilePath Source) : this(Source.Path, Source.m_bRelative)
        {
        }

        public FilePath(string strPath, bool bRelative)
        {
            m_strPath = strPath;
            m_bRelative = bRelative;
        }

        public FilePath(XmlNode xnData)
        {
            if (xnData == null)
                throw new ArgumentNullException(nameof(xnData));

            // Missing elements are tolerated here: no path gives an empty string and no relative
            // flag gives false, unlike the XElement constructor, which throws.
            var oPath = xnData.SelectSingleNode("path/text()");

            m_strPath = (oPath == null) ? String.Empty : oPath.Value;

            oPath = xnData.SelectSingleNode("relative/text()");
            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", and throws
            // FormatException on anything else.
            m_bRelative = oPath != null && XmlConvert.ToBoolean(oPath.Value);
        }

        public FilePath(XElement xeValue)
        {
            if (xeValue == null)
                throw new ArgumentNullException(nameof(xeValue));

            var xePath = xeValue.Element("path");
            if (xePath == null)
                throw new ArgumentNullException("path");

            var xeRelative = xeValue.Element("relative");
            if (xeRelative == null)
                throw new ArgumentNullException("relative");

            m_strPath = xePath.Value;
            m_bRelative = XmlConvert.ToBoolean(xeRelative.Value);
        }

        public bool Equals(FilePath Test)
        {
            if (Test == null)
                return false;

            if (m_bRelative != Test.m_bRelative)
                return false;

            // The comparison is ordinal and case-sensitive, so "A.txt" and "a.txt" differ.
            return string.Equals(m_strPath, Test.m_strPath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Writes only the two child elements inside whatever element the caller has open, whereas
        /// ToXElement wraps them in a file-path element.
        /// </summary>
        public void Save(XmlWriter xmlParent)
        {
            xmlParent.WriteElementString("path", m_strPath);
            xmlParent.WriteElementString("relative", XmlConvert.ToString(m_bRelative));
        }

        public XElement ToXElement()
        {
            return new XElement("file-path",
                                new XElement("path", m_strPath),
                                new XElement("relative", XmlConvert.ToString(m_bRelative)));
        }

        public string Path => m_strPath;
        public bool Relative => m_bRelative;

        public string GetAbsolutePath(string strProjectFolder)
        {
            if (m_bRelative)
            {
                // A relative path cannot be resolved without a folder, so null or empty throws.
                if (string.IsNullOrEmpty(strProjectFolder))
                    throw new CantResolveFilePathException(nameof(strProjectFolder));

                // Example: folder C:\Proj and path data\a.txt give C:\Proj\data\a.txt; absolute
                // paths are returned unchanged.
                return System.IO.Path.Combine(strProjectFolder, m_strPath);
            }

            return m_strPath;
        }

        public string DisplayPath
        {
            get
            {
                if (Relative)
                    return $"<project-path>\\{m_strPath}";
                return m_strPath;
            }
        }

        public bool Empty => String.IsNullOrEmpty(m_strPath);

        public FilePath CreateAbsolute(string strProjectFolder)
        {
            if (m_bRelative)
                return new FilePath(GetAbsolutePath(strProjectFolder), false);

            return this;
        }

        public FilePath CreateRelative(string strProjectFolder)
        {
            if (m_bRelative)
                return this;

            return CreateRelativePath(m_strPath, strProjectFolder);
        }

        static private string GetPathRelativeToProject(string strPath, string strProjectFolder)
        {
            // The trailing backslash makes the folder a directory URI, so results are relative to
            // the folder itself; e.g. folder C:\Proj and path C:\Proj\data\a.txt give data/a.txt.
            var relProject = new Uri(strProjectFolder + "\\");
            var relThere = new Uri(strPath);

            var relResult = relProject.MakeRelativeUri(relThere);
            // On a different drive or root no relative form exists; keep the absolute path.
            if (relResult.IsAbsoluteUri)
                return strPath;

            // Relative URIs escape characters such as spaces and use forward slashes; unescaping
            // and swapping slashes gives back a Windows-style path.
            return Uri.UnescapeDataString(relResult.OriginalString).Replace('/', '\\');
        }

        static public FilePath CreateRelativePath(string strAbsolutePath, string strProjectFolder)
        {
            var strRel = GetPathRelativeToProject(strAbsolutePath, strProjectFolder);
            // The flag follows the result: a path that stayed rooted, such as one on another
            // drive, is stored as absolute.
            return new FilePath(strRel, !System.IO.Path.IsPathRooted(strRel));
        }
    }
}
