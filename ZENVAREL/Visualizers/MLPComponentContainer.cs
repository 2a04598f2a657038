using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZENVAREL.Visualizers
{
    public class MLPComponentContainer : Container, IServiceProvider
    {
        public MLPComponentContainer() : base()
        {
            // Create the service container for self-contained site objects
            m_Services = new ServiceContainer();

            AddMyServices();
        }

        /// <summary>
        /// Chains to the default constructor, whose service container is then replaced by one that
        /// falls back to Parent.
        /// </summary>
        public MLPComponentContainer(IServiceProvider Parent) : this()
        {
            // Create the service container for self-contained site objects
            m_Services = new ServiceContainer(Parent);

            AddMyServices();
        }

        private ServiceContainer m_Services;

        public bool Contains(IComponent Test)
        {
            // IContainer doesn't do this for us
            foreach (IComponent component in Components)
            {
                if (component == Test)
                {
                    return true;
                }
            }

            return false;
        }

        private void AddMyServices()
        {
            // Make this container the service provider for any contained components
            m_Services.AddService(typeof(IServiceProvider), this);
        }

		public T GetService<T>()
		{
			return (T)GetService(typeof(T));
		}

		// We can offer our service container's object if it matches what they're looking for
		// If not, then we'll check with our parent
		protected override object GetService(Type service)
		{
			// Services in this container, including itself as IServiceProvider, take precedence
			// over Container's own lookup.
			object obj = m_Services.GetService(service);
			if (obj != null)
			{
				return obj;
			}

			return base.GetService(service);
		}

		#region IServiceProvider Implementation
		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}
		#endregion

		/// <summary>
		/// Each pass must shrink the count. If a Remove leaves it unchanged, the loop throws
		/// instead of spinning forever.
		/// </summary>
		public void RemoveAllComponents()
		{
			while (Components.Count > 0)
			{
				int c = Components.Count;
				Remove(Components[0]);
				if (c == Components.Count)
				{
					throw new InvalidOperationException("Unable to remove a control from the container");
				}
			}
		}
	}
}
