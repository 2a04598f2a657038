/*
 * Names an icon resource and the type whose resources contain it. LoadIcon looks the name up
 * through a ResourceManager built from that type on first use and then cached in the attribute
 * instance.
 */
using System;
using System.Drawing;
using System.Resources;

namespace ZENVAREL.Visualizers
{
    public class VisualizerIconAttribute : Attribute
    {
        private ResourceManager m_ResourceManager;
        public VisualizerIconAttribute(Type tResourceManager, string strName)
        {
            HintType = tResourceManager;
            Icon = strName;
        }

        /// <summary>
        /// Leaves Icon empty, so LoadIcon returns null unless the Icon property is set later, for
        /// example as a named argument where the attribute is applied.
        /// </summary>
        protected VisualizerIconAttribute(Type tResourceManager)
        {
            HintType = tResourceManager;
            Icon = string.Empty;
        }

        public Type HintType { get; }

        public System.Drawing.Icon LoadIcon()
        {
            if (string.IsNullOrEmpty(Icon))
                return null;
            // ResourceManager.GetObject returns null for an unknown name; a resource that is not
            // an Icon makes the cast throw InvalidCastException.
            return (System.Drawing.Icon)GetResourceManager().GetObject(Icon);
        }

        public System.Drawing.Icon LoadIcon(Size szIcon)
        {
            // Builds a version of the loaded icon matching szIcon as closely as the icon's images
            // allow.
            return new Icon(LoadIcon(), szIcon);
        }

        protected ResourceManager GetResourceManager()
        {
            if (m_ResourceManager == null)
                m_ResourceManager = new ResourceManager(HintType);
            return m_ResourceManager;
        }

        public string Icon { get; set; }
    }
}
