using System;
using System.Drawing;
using System.Resources;

namespace InterfaceDesigner
{
    /// <summary>
    /// Marks a visualizer that can be placed on an interface panel: its toolbox name and bitmap
    /// are looked up by name in the given resource class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class InterfaceControlAttribute : Attribute
    {
        private readonly string m_strResourceTag;
        private readonly string m_strBitmapName;
        private readonly Type m_tResources;

        public InterfaceControlAttribute(string strResourceTag, string strBitmapName, Type tResources)
        {
            m_strResourceTag = strResourceTag;
            m_strBitmapName = strBitmapName;
            m_tResources = tResources;
        }

        public string LocalizedDisplayName => GetResources().GetString(m_strResourceTag) ?? m_strResourceTag;

        public Bitmap ToolboxBitmap => GetResources().GetObject(m_strBitmapName) as Bitmap;

        private ResourceManager GetResources()
        {
            return new ResourceManager(m_tResources.FullName, m_tResources.Assembly);
        }
    }
}
