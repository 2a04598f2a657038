using System.Collections.Generic;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// The values of the components on an interface panel.
    /// </summary>
    public interface IControlValueService
    {
        IEnumerable<INamedValues> NamedValues { get; }

        IEnumerable<IComponentWithValue> ComponentsWithValues { get; }
    }
}
