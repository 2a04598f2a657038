/*
 * Acts as a component container that returns itself when asked for IContainer and passes every
 * other service request to the provider given at construction, which must not be null.
 */
using System;
using System.ComponentModel;

namespace InterfaceDesigner.Host
{
	internal class ContainerWithServices : Container
	{
		private readonly IServiceProvider m_Services;
		
		public ContainerWithServices(IServiceProvider Services)
		{
			m_Services = Services ?? throw new ArgumentNullException(nameof(Services));
		}

        protected override object GetService(Type service)
        {
            if (service == typeof(IContainer))
                return this;
            else
                return m_Services.GetService(service);
        }

	}

}
