using System;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// A component that exposes named values to expressions and to device SET/GET commands.
    /// </summary>
    public interface IComponentWithValue
    {
        string Identity { get; }

        INamedValues Value { get; }

        /// <summary>
        /// The type of the original component.
        /// </summary>
        Type GetComponentType();
    }
}
