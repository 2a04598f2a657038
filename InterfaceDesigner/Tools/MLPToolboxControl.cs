#region

using System;
using System.ComponentModel;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// A specialized ToolboxItem class that creates a set of required components in the toolbox.
    /// </summary>
    class MLPToolboxControl : ToolboxControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="ControlType">The type of control being passed in.</param>
        public MLPToolboxControl(Type ControlType) : base(ControlType)
        {
            // Examine the control type's attributes for the display name
            if (Attribute.GetCustomAttribute(ControlType, typeof(DisplayNameAttribute)) is DisplayNameAttribute dna)
            {
                // Without the attribute the display name the base derived from the type is kept.
                DisplayName = dna.DisplayName;
            }

            // Determine the categories this control should be placed under
            var attributes = Attribute.GetCustomAttributes(ControlType, typeof(CategoryAttribute));

            // If no categories, then only place under common
            if (attributes.Length == 0)
            {
                // An untagged control still lands in one category so it always shows up somewhere.
                m_astrCategories = new[]
                {
                    "Common"
                };
            }
            else
            {
                // One entry per CategoryAttribute, in the order reflection returns them;
                // duplicates are kept.
                m_astrCategories = new string[attributes.Length];

                var i = 0;

                foreach (CategoryAttribute ca in attributes)
                {
                    m_astrCategories[i++] = ca.Category;
                }
            }
        }
    }
}
