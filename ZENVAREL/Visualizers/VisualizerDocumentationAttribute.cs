/*
 * Parses the given string as a relative or absolute URI; if parsing fails, TryCreate leaves
 * DocumentationUri null instead of throwing.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class VisualizerDocumentationAttribute: Attribute
    {
        public Uri DocumentationUri { get; set; }

        public VisualizerDocumentationAttribute(string strUri)
        {
            Uri uri;
            Uri.TryCreate(strUri, UriKind.RelativeOrAbsolute, out uri);
            DocumentationUri = uri;
        }
    }
}
