/*
 * Holds one help entry (title, description, image and documentation path) and owns the image,
 * disposing it when the entry is disposed.
 */
namespace ZENVAREL.CoreInterface.Help
{
    using System;
    using System.Drawing;
    internal class HelpItem : IDisposable {
        public string DocumentationPath {
            get; set;
        }
        public string Title {
            get; set;
        }
        public string Description {
            get; set;
        }
        public Image Image48 {
            get; set;
        }
        /// <summary>
        /// Leaves every property null and skips the checks the public constructor makes.
        /// </summary>
        internal HelpItem() { }
        /// <summary>
        /// Checks arguments in order and throws ArgumentNullException for null or empty strings
        /// too, so an empty title is reported as null.
        /// </summary>
        public HelpItem(string strTitle, string strDescription, Image img, string strDocumentationPath) {
            if (string.IsNullOrEmpty(strTitle)) {
                throw new ArgumentNullException("strTitle");
            }
            this.Title = strTitle;
            if (string.IsNullOrEmpty(strDescription)) {
                throw new ArgumentNullException("strDescription");
            }
            this.Description = strDescription;
            if (img == null) {
                throw new ArgumentNullException("img");
            }
            this.Image48 = img;
            if (string.IsNullOrEmpty(strDocumentationPath)) {
                throw new ArgumentNullException("strDocumentationPath");
            }
            this.DocumentationPath = strDocumentationPath;
        }
        /// <summary>
        /// Clearing the property after disposing makes a second call do nothing.
        /// </summary>
        public void Dispose() {
            if (this.Image48 != null) {
                this.Image48.Dispose();
                this.Image48 = null;
            }
        }
    }
}
