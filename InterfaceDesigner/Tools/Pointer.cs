#region

using System;
using System.Drawing.Design;
using System.Runtime.Serialization;
using InterfaceDesigner.Properties;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// Defines a pointer (selector) tool for the toolbox
    /// </summary>
    [Serializable]
    class Pointer : ToolboxItem
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Pointer()
        {
            // Set the pointer's display properties
            DisplayName = "Pointer";
            // The pointer creates no component; it only stands for the selection mode in the
            // toolbox.
            Bitmap = Resources.PointerHS;
            Description = "Selection tool";
        }

        /// <summary>
        /// This constructor is called when deserializing this object.
        /// </summary>
        /// <param name="info">A SerializationInfo instance containing the information required to serialize the ToolboxItem.</param>
        /// <param name="context">A StreamingContext instance containing the source and destination of the serialized stream associated with the ToolboxItem.</param>
        private Pointer(SerializationInfo info, StreamingContext context)
        {
            // Restores the display name and bitmap saved by the base, so the property setters
            // above are not rerun.
            Deserialize(info, context);
        }
    }
}
