using System;
using System.ComponentModel;

namespace InterfaceDesigner.Persistence
{
    /// <summary>
    /// Where a design is read into: the designer's host, or a running panel (not in design mode).
    /// </summary>
    public interface IUIDesignHost
    {
        /// <summary>
        /// Design-only properties are applied only in design mode.
        /// </summary>
        bool IsDesignMode { get; }

        IComponent CreateComponent(Type ComponentType);

        IComponent CreateComponent(Type ComponentType, string strComponentName);

        void DestroyComponent(IComponent Component);

        TService GetService<TService>();
    }
}
