using System;
using System.Windows.Forms;
using System.Xml;

namespace InterfaceDesigner
{
    /// <summary>
    /// The owner of a design being edited (an interface panel): it names the design window, takes
    /// the applied design and tells the designer when it closes.
    /// </summary>
    public interface IDesignUser
    {
        string ContentName { get; }

        event EventHandler ContentNameChanged;

        /// <summary>
        /// Raised while the user is closing; handlers may cancel.
        /// </summary>
        event FormClosingEventHandler DesignClosing;

        event FormClosedEventHandler Closed;

        /// <summary>
        /// Takes a design written by the designer. With bPreserveContent the controls keep the
        /// values they have; otherwise they take the design's values.
        /// </summary>
        void Apply(XmlNode xnDesign, bool bPreserveContent);
    }
}
