using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZENVAREL.ServicesModel
{
    /// <summary>
    /// A simple container for a local stream of services. Users add services to this container (may include other
    /// containers in a chain) and ask for it from components. These then travel up the chain looking for a container
    /// that has the service in its list. The first local implementation wins.
    /// </summary>
    public class ZENVARELServiceContainer : Container, IServiceProvider
    {
        /// <summary>
        /// This field initializer is overwritten by the constructors; only the last assignment is
        /// kept.
        /// </summary>
        private readonly ServiceContainer m_Services = new ServiceContainer();

        public ZENVARELServiceContainer()
        {
            m_Services = new ServiceContainer();
            AddMyServices();
        }

        /// <summary>
        /// Chaining to this() first registers the provider on a container that is then replaced;
        /// the registration that ends up in effect is the one on the parent-linked container below.
        /// </summary>
        public ZENVARELServiceContainer(IServiceProvider Parent) : this()
        {
            m_Services = new ServiceContainer(Parent);
            AddMyServices();
        }

        private void AddMyServices()
        {
            // Registering the container as its own IServiceProvider lets components reach it
            // through the chain.
            m_Services.AddService(typeof(IServiceProvider), this);
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }

        protected override object GetService(Type service)
        {
            // Local services are checked first and win over the Container's own services, such as
            // IContainer, which it returns from base.GetService.
            var servLocal = m_Services.GetService(service);

            if (servLocal != null)
                return servLocal;

            return base.GetService(service);
        }

        /// <summary>
        /// IServiceProvider implementation
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Add a service instance to the container
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <param name="Instance">Instance of service</param>
        /// <param name="bAddToParent">true to promote service up the containment chain</param>
        public void AddService<TService>(TService Instance, bool bAddToParent = false)
        {
            // Null is rejected early so the failure points to the caller instead of coming from
            // inside ServiceContainer.
            if (Instance == null)
                throw new ArgumentNullException(nameof(Instance));

            // ServiceContainer throws if the type is already registered. With bAddToParent true,
            // the service is registered in the parent container instead when one is present.
            m_Services.AddService(typeof(TService), Instance, bAddToParent);
        }

        /// <summary>
        /// Add a service creator method to the container
        /// </summary>
        /// <param name="ServiceType">The service the method creates - in order to match other service types, the generated instance needs to be able to be cast to this service type</param>
        /// <param name="Creator">Callback that receives a reference to the container and the service to attempt to create</param>
        /// <param name="bAddToParent">true to promote service up the containment chain</param>
        public void AddService(Type ServiceType, Func<IServiceContainer,Type,object> Creator, bool bAddToParent = false)
        {
            if (Creator == null)
                throw new ArgumentNullException(nameof(Creator));

            // The signatures for the two delegates are actually the same but the type definitions are not
            // interchangeable. It's bizarre but we can't just hand the service container the callback without
            // it whining about the delegate cast being illegal. It apparently requires exactly the right
            // type and not a duplicate in another assembly.
            m_Services.AddService(ServiceType, new ServiceCreatorCallback(Creator.Invoke), bAddToParent);
        }

        /// <summary>
        /// Remove a service from this container, or all service containers in the chain
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="bRemoveFromParents"></param>
        public void RemoveService(Type dataType, bool bRemoveFromParents)
        {
            m_Services.RemoveService(dataType, bRemoveFromParents);
        }

        /// <summary>
        /// Push a component into the service container
        /// </summary>
        /// <param name="component"></param>
        public override void Add(IComponent component)
        {
            base.Add(component);
        }

        /// <summary>
        /// Push a component into the service container with a specific name attached to it.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="name"></param>
        public override void Add(IComponent component, string name)
        {
            base.Add(component, name);
        }
    }
}
