using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;

namespace InterfaceDesigner.Host
{
    /// <summary>
    /// Finds the components of a container by their site names. The design surface gives none on
    /// Mono, and a running panel has no designer to give one.
    /// </summary>
    public class ReferenceService : IReferenceService
    {
        private readonly IContainer m_Container;

        public ReferenceService(IContainer Container)
        {
            m_Container = Container ?? throw new ArgumentNullException(nameof(Container));
        }

        public IComponent GetComponent(object reference) => reference as IComponent;

        public string GetName(object reference) => (reference as IComponent)?.Site?.Name;

        public object GetReference(string name) => m_Container.Components[name];

        public object[] GetReferences() => m_Container.Components.Cast<object>().ToArray();

        public object[] GetReferences(Type baseType) => m_Container.Components.Cast<object>().Where(baseType.IsInstanceOfType).ToArray();
    }
}
