/*
 * Creates a HostSurface for each design and holds shared services on its own container, which it
 * passes to each new surface as parent. These services are a global menu command service, designer
 * options, name creation and a container. It keeps the container's IDesignerHost entry pointing at
 * the active surface's host. The smart-tag auto-show option is read from persisted settings when
 * built and written back whenever it is set.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using InterfaceDesigner;

namespace InterfaceDesigner.Host
{
    class HostSurfaceManager : DesignSurfaceManager
    {
        public HostSurfaceManager(IServiceProvider ParentServices) : base(ParentServices)
        {
            AddService<IMenuCommandService>(new GlobalMenuCommandService(this));
            // m_Options is a field initializer, so it already exists when the constructor body
            // runs.
            AddService<DesignerOptionService>(m_Options);
            AddService<INameCreationService>(new ZENVAREL.ServicesModel.Factory.NameCreationService());
            AddService<System.ComponentModel.IContainer>(new ContainerWithServices(ServiceContainer));

            ActiveDesignSurfaceChanged += HostSurfaceManager_ActiveDesignSurfaceChanged;

            // Defaults to true when no value has been stored under UseSmartTagsValue.
            m_Options.DesignerOptions.ObjectBoundSmartTagAutoShow = Persistence.Registry.GetValue(UseSmartTagsValue, true);
        }
        public void AddService<TService>(TService ServiceInstance)
        {
            ServiceContainer.AddService(typeof(TService), ServiceInstance);
        }
        public void RemoveService<TService>()
        {
            ServiceContainer.RemoveService(typeof(TService));
        }

        public bool ShowSmartTagsAutomatically
        {
            get
            {
                return m_Options.DesignerOptions.ObjectBoundSmartTagAutoShow;
            }
            set
            {
                m_Options.DesignerOptions.ObjectBoundSmartTagAutoShow = value;
                // The setter applies the value to the live options and stores it, so it survives
                // to the next start.
                Persistence.Registry.SetValue(UseSmartTagsValue, value);
            }
        }
        protected override DesignSurface CreateDesignSurfaceCore(IServiceProvider parentProvider)
        {
            return new HostSurface(parentProvider);
        }

        public Host.ccHost GetNewHostControl(XmlNode xnData)
        {
            // The manager's own container becomes the parent, so the surface can reach the shared
            // services registered above.
            HostSurface Surface = (HostSurface)CreateDesignSurface(ServiceContainer);
            Surface.InitializeWithDesign(xnData);
            return new ccHost(Surface);
        }
        private void HostSurfaceManager_ActiveDesignSurfaceChanged(object sender, ActiveDesignSurfaceChangedEventArgs e)
        {
            // The old host is always removed first. When the new surface is null or has no host,
            // no IDesignerHost remains registered.
            ServiceContainer.RemoveService<IDesignerHost>();

            IDesignerHost h = e.NewSurface?.GetService<IDesignerHost>();
            if (h != null)
            {
                ServiceContainer.AddService(typeof(IDesignerHost), h);
            }
        }

        #region Fields

        private HostSurfaceOptionsService m_Options = new HostSurfaceOptionsService();

        #endregion

        #region Constants

        private const string UseSmartTagsValue = "UseSmartTags";

        #endregion
    }
}
