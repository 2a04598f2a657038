namespace ZENVAREL.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZENVAREL.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ApplyDesign
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ApplyDesign", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap CopyHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CopyHS", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap CutHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CutHS", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Document
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Document", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Image
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Image", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NewImage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NewImage", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap NewPage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NewPage", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap PasteHS
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PasteHS", resourceCulture); }
        }
    }
}
