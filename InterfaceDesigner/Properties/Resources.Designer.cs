namespace InterfaceDesigner.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("InterfaceDesigner.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsBottomHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsBottomHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsCenteredHorizontalHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsCenteredHorizontalHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsCenteredVerticalHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsCenteredVerticalHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsLeftHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsLeftHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsRightHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsRightHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap AlignObjectsTopHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AlignObjectsTopHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap ApplyDesign
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ApplyDesign", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap BringForwardHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BringForwardHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap BringToFrontHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BringToFrontHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CollapseAll
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CollapseAll", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CommandHandlerCodeGenerator
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CommandHandlerCodeGenerator", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Copy
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Copy", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CopyHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CopyHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CutHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CutHS", resourceCulture)));
            }
        }

        internal static string DesignerTitle
        {
            get
            {
                return ResourceManager.GetString("DesignerTitle", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ExpandAll
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ExpandAll", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Help
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help", resourceCulture)));
            }
        }

        internal static string Interface_Designer_Documentation
        {
            get
            {
                return ResourceManager.GetString("Interface_Designer_Documentation", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap PasteHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PasteHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PointerHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PointerHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Redo
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Redo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SendBackwardHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SendBackwardHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SendToBackHS
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SendToBackHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Undo
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Undo", resourceCulture)));
            }
        }
    }
}
