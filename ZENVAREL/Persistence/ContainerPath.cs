/*
 * Holds a slash-separated path that names a container inside a package and turns it into package
 * part URIs. Paths grow by appending item ids to a parent. Parts are named by adding a file name
 * and an optional extension, and PackUriHelper turns the result into an absolute part URI.
 */
using System;
using System.Collections.Generic;
using System.IO.Packaging;

namespace ZENVAREL.Persistence
{
    public class ContainerPath
    {
        private readonly string m_strValue = string.Empty;

        public ContainerPath(string strPath)
        {
            // Only one trailing slash is stripped before the empty check: "Root/" becomes "Root",
            // "/" becomes empty and throws, and "Root//" keeps "Root/".
            if (!string.IsNullOrEmpty(strPath) && strPath[strPath.Length - 1] == '/')
            {
                strPath = strPath.Substring(0, strPath.Length - 1);
            }

            if (string.IsNullOrEmpty(strPath))
            {
                throw new ArgumentNullException("strPath");
            }

            m_strValue = strPath;
        }

        /// <summary>
        /// Neither argument is checked; parent "Root" and id "abc" give "Root/abc".
        /// </summary>
        public ContainerPath(ContainerPath Parent, string strItemId)
        {
            m_strValue = Parent.m_strValue + "/" + strItemId;
        }

        public string Path { get { return m_strValue; } }

        public string GetLastSegment()
        {
            // For "Root/abc" this returns "abc"; a path without a slash is returned whole.
            int nLastSlash = m_strValue.LastIndexOf('/');

            if (nLastSlash < 0)
            {
                return m_strValue;
            }

            return m_strValue.Substring(nLastSlash + 1);
        }

        public Uri CreatePartUri(string strPartName, string strPartExtension)
        {
            string PartPath = m_strValue + "/" + strPartName;

            if (!string.IsNullOrEmpty(strPartExtension))
            {
                PartPath += "." + strPartExtension;
            }

            // For path "Root", name "Catalog" and extension "xml", PartPath is "Root/Catalog.xml"
            // and the part URI is "/Root/Catalog.xml".
            return PackUriHelper.CreatePartUri(new Uri(PartPath, UriKind.Relative));
        }

        public Uri CreateXmlPartUri(string strPartName)
        {
            return CreatePartUri(strPartName, "xml");
        }

        public Uri CreateImagePartUri(string strPartName)
        {
            // An empty extension means image parts get no file extension.
            return CreatePartUri(strPartName, string.Empty);
        }

        public Uri CreateAudioWavePartUri(string strPartName)
        {
            return CreatePartUri(strPartName, "wav");
        }

        public Uri CreateContainerPartUri()
        {
            return PackUriHelper.CreatePartUri(new Uri(m_strValue, UriKind.Relative));
        }

        public bool Equals(ContainerPath test)
        {
            return test != null && string.Equals(m_strValue, test.m_strValue);
        }

        public override int GetHashCode()
        {
            return m_strValue.GetHashCode();
        }
    }

    public class ContainerPathEqualityComparer : EqualityComparer<ContainerPath>
    {
        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the paths compare ordinally, as in
        /// ContainerPath.Equals.
        /// </summary>
        public override bool Equals(ContainerPath x, ContainerPath y)
        {
            return (x == null && y == null) || (x != null && y != null && string.Equals(x.Path, y.Path));
        }

        public override int GetHashCode(ContainerPath obj)
        {
            return obj.GetHashCode();
        }
    }
}
