#region

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZENVAREL.Shell;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// A specialized ToolboxItem class that creates a Control in the toolbox.
    /// </summary>
    class ToolboxControl : ToolboxItem
    {
        /// <summary>
        /// The categories that an item should be placed under
        /// </summary>
        protected string[] m_astrCategories;

        /// <summary>
        /// A constructor to use when generating internal derived classes.
        /// </summary>
        /// <param name="t">The type of component to create</param>
        protected ToolboxControl(Type t) : base(t)
        {
            SetMissingBitmap(t);
        }

        /// <summary>
        /// The constructor is used to create a Control that has no image associated with it.
        /// </summary>
        /// <param name="t">A Type object that represents the Type of Control this ToolboxControl will create.</param>
        /// <param name="strCategory">The category to place this item under</param>
        public ToolboxControl(Type t, string strCategory) : base(t)
        {
            // This is only one category, but put it an array to make life easier
            m_astrCategories = new[]
            {
                strCategory
            };
            SetMissingBitmap(t);
        }

        /// <summary>
        /// Mono's ToolboxItem sets no bitmap (and has no images for its own controls), so the tool
        /// takes its type's ToolboxBitmap image, or else a blank one the toolbox list can show.
        /// </summary>
        private void SetMissingBitmap(Type t)
        {
            if (Bitmap == null)
            {
                var Attribute = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(t)[typeof(ToolboxBitmapAttribute)];
                Bitmap = Attribute?.GetImage(t) as Bitmap ?? new Bitmap(16, 16);
            }
        }

        /// <summary>
        /// Get the categories for this item
        /// </summary>
        public string[] Categories => m_astrCategories;

        /// <summary>
        /// Left as a pass-through seam for derived items; ToolboxItemWithInitialization replaces
        /// this one.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            // Use the base
            return base.CreateComponentsCore(host);
        }

        /// <summary>
        /// This overload, used when default values are supplied, skips any initializer a derived
        /// class adds to the other one.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host, IDictionary defaultValues)
        {
            // Use the base
            return base.CreateComponentsCore(host, defaultValues);
        }
    }
}
