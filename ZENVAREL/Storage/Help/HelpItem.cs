/*
 * Holds the text, one image and links for a help entry, and releases the image when disposed. The
 * public constructor requires everything except the video link, while the parameterless one leaves
 * every property unset.
 */
using System;
using System.Drawing;
namespace ZENVAREL.Storage.Help
{
    internal class HelpItem : IDisposable
    {
        #region Properties

        public string Title { get; set; }

        public string Description { get; set; }

        public string CreationId { get; set; }

        public Uri DocumentationPath { get; set; }

        public Image Image48 { get; set; }

        public Uri YouTubeVideoUrl { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor for dictionaries 
        /// </summary>
        internal HelpItem()
        {
        }

        public HelpItem(string strTitle, string strDescription, Image img, Uri uriDocumentationPath, Uri uriYouTubeVideo = null)
        {
            // Empty strings are rejected too, but reported as ArgumentNullException.
            if (string.IsNullOrEmpty(strTitle)) { throw new ArgumentNullException("strTitle"); }
            Title = strTitle;

            if (string.IsNullOrEmpty(strDescription)) { throw new ArgumentNullException("strDescription"); }
            Description = strDescription;

            Image48 = img ?? throw new ArgumentNullException("img");

            DocumentationPath = uriDocumentationPath ?? throw new ArgumentNullException("uriDocumentationPath");

            // The video link is the only optional value and may stay null.
            YouTubeVideoUrl = uriYouTubeVideo;
        }

        #endregion

        public void Dispose()
        {
            // Dispose any disposable items
            if (Image48 != null)
            {
                // This disposes the image that was passed to the constructor, so any other holder
                // of that Image loses it too.
                Image48.Dispose();
                // Clearing the reference makes a second Dispose call do nothing instead of
                // disposing the image again.
                Image48 = null;
            }
        }

    }
}
