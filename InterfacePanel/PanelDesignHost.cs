/*
 * Serves a design loader at run time. CreateComponent builds the type with its parameterless
 * constructor and adds it to the given container, while DestroyComponent removes it and disposes
 * it. GetService answers IContainer itself and asks the service provider for everything else.
 */
using System;
using System.ComponentModel;
using InterfaceDesigner.Persistence;

namespace InterfacePanel
{
    /// <summary>
    /// Where a running panel's design is read into: components are created in the panel's
    /// container, which sites them with the panel's services. Design-only properties are skipped.
    /// </summary>
    internal class PanelDesignHost : IUIDesignHost
    {
        private readonly IContainer m_Container;
        private readonly IServiceProvider m_Services;

        public PanelDesignHost(IContainer Container, IServiceProvider Services)
        {
            m_Container = Container ?? throw new ArgumentNullException(nameof(Container));
            m_Services = Services ?? throw new ArgumentNullException(nameof(Services));
        }

        public bool IsDesignMode => false;

        public IComponent CreateComponent(Type ComponentType) => CreateComponent(ComponentType, null);

        public IComponent CreateComponent(Type ComponentType, string strComponentName)
        {
            // The type must implement IComponent and have a public parameterless constructor, or
            // this throws.
            var Component = (IComponent)Activator.CreateInstance(ComponentType);
            m_Container.Add(Component, strComponentName);
            return Component;
        }

        public void DestroyComponent(IComponent Component)
        {
            // The component is removed before it is disposed, so the container never lists a
            // disposed component.
            m_Container.Remove(Component);
            Component.Dispose();
        }

        public TService GetService<TService>()
        {
            if (typeof(TService) == typeof(IContainer))
            {
                // Answered here because the container belongs to the panel and the provider need
                // not know it.
                return (TService)m_Container;
            }
            // When the provider lacks the service, a reference type comes back as null.
            return (TService)m_Services.GetService(typeof(TService));
        }
    }
}
