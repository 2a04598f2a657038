/*
 * Extends the icon attribute with resource keys for name, description and category, resolved
 * through the same cached ResourceManager. Each Load method returns null when its key is unset,
 * and otherwise returns whatever GetString finds, which can also be null. The constructors chain
 * from type only, to type plus name, to type plus name and description. Category and Icon can only
 * be set as properties.
 */
using System;
using System.Text;

namespace ZENVAREL.Visualizers
{
    public class VisualizerResourceAttribute : VisualizerIconAttribute
    {
        /// <summary>
        /// The base constructor leaves Icon empty, so LoadIcon yields null unless Icon is assigned
        /// as a named property.
        /// </summary>
        public VisualizerResourceAttribute(Type tResourceManager)
            : base(tResourceManager)
        { }

        public VisualizerResourceAttribute(Type tResourceManager, string strNameResource)
            : this(tResourceManager)
        {
            Name = strNameResource;
        }

        public VisualizerResourceAttribute(Type tResourceManager, string strNameResource, string strDescriptionResource)
            : this(tResourceManager, strNameResource)
        {
            Description = strDescriptionResource;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public string LoadName()
        {
            if (string.IsNullOrEmpty(Name))
                return null;
            // Example: Name = "VisName" looks up the string resource "VisName" for the current UI
            // culture in the hint type's resources.
            return GetResourceManager().GetString(Name);
        }

        public string LoadDescription()
        {
            if (string.IsNullOrEmpty(Description))
                return null;
            return GetResourceManager().GetString(Description);
        }

        public string LoadCategory()
        {
            if (string.IsNullOrEmpty(Category))
                return null;
            return GetResourceManager().GetString(Category);
        }
    }
}
