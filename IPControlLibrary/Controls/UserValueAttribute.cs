using System;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// An attribute that indicates that this property is a user action so they should
    /// be supported formally
    /// </summary>
    public class UserValueAttribute : Attribute
    {
    }
}
