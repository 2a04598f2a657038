using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IPControlLibrary.Controls.Design
{
    /// <summary>
    /// Utility functions that support tasks within action lists
    /// </summary>
    static class ActionListHelpers
    {
        /// <summary>
        /// Gets the value of a specific property
        /// </summary>
        public static object GetPropertyValue( this IComponent Component, [CallerMemberName] string strPropertyName = "")
        {
            // CallerMemberName supplies the calling member's name, so a property getter reads the
            // same-named property. An unknown name makes the indexer return null and this throws
            // NullReferenceException.
            return TypeDescriptor.GetProperties(Component)[strPropertyName].GetValue(Component);
        }

        /// <summary>
        /// Sets the value of a specific property
        /// </summary>
        public static void SetPropertyValue(this IComponent Component, object oValue, [CallerMemberName] string strPropertyName = "")
        {
            // The property name is filled in the same way as GetPropertyValue, and the value is
            // written through the property descriptor.
            TypeDescriptor.GetProperties(Component)[strPropertyName].SetValue(Component, oValue);
        }
    }
}
