using System.Xml;

namespace InterfaceDesigner
{
    /// <summary>
    /// Opens a design in the interface designer on behalf of its user.
    /// </summary>
    public interface IDesignEditor
    {
        void EditDesign(XmlNode xnDesign, IDesignUser User);
    }
}
