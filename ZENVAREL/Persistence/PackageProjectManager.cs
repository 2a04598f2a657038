/*
 * Exposes a component factory through its site and holds the project's components in a nested
 * container. Setting Site tears down everything bound to the previous site, including the factory
 * service and the nested container, then rebuilds the factory, its registration and the container
 * for the new site. DoProjectNew installs components into that container. Its certificate helpers
 * register this object as the ISignature service while a package signatory is held.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using ZENVAREL.Project;
using ZENVAREL.Services;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Persistence
{
    [Obsolete]
    public class PackageProjectManager : ProjectManager
    {
        private X509Certificate m_PackageSignatory;
        private readonly X509Certificate2 m_ValidIssuer;
        private readonly IDataStoreManager m_DataStoreManager;
        private ComponentFactory m_ComponentFactory;
        private NestedContainer m_ProjectComponents;

        public PackageProjectManager(IDataStoreManager DataStore = null, X509Certificate2 Issuer = null)
        {
            m_DataStoreManager = DataStore;
            m_ValidIssuer = Issuer;
        }

        public override ISite Site
        {
            get { return base.Site; }
            // Teardown happens before base.Site changes because the factory service must be
            // removed from the old site's service container.
            set
            {
                if (base.Site != null)
                {
                    base.Site.Expect<IServiceContainer>(ServiceContainer => ServiceContainer.RemoveService(typeof(IProjectComponentFactory), true));
                }

                if (m_ProjectComponents != null)
                {
                    m_ProjectComponents.Dispose();
                    m_ProjectComponents = null;
                }

                m_ComponentFactory = null;

                base.Site = value;

                if (base.Site != null)
                {
                    base.Site.Expect<IServiceContainer>(ServiceContainer =>
                    {
                        base.Site.Expect<IServiceProvider>(ServiceProvider =>
                        {
                            m_ComponentFactory = new ComponentFactory(ServiceProvider);
                            // Passing true for promote adds the factory to parent service
                            // containers too, mirroring the promoted removal above.
                            ServiceContainer.AddService(typeof(IProjectComponentFactory), m_ComponentFactory, true);
                        });
                    });

                    // NestedContainer takes this component as its owner.
                    m_ProjectComponents = new NestedContainer(this);
                }
            }
        }

        public IProjectComponentFactory ComponentFactory { get { return m_ComponentFactory; } }

        protected override void DoProjectNew()
        {
            // Does nothing when Site was never set, since the factory and the container are
            // created only for a non-null Site.
            if (m_ComponentFactory != null && m_ProjectComponents != null)
            {
                m_ComponentFactory.Install(m_ProjectComponents, null);
            }
        }

        private void DisposeProjectComponents()
        {
            if (m_ProjectComponents != null)
            {
                // The components are copied before the loop because Remove changes the container's
                // Components collection. Each one is removed before it is disposed, and the
                // container itself stays alive.
                var IComps = m_ProjectComponents.Components.OfType<IComponent>().ToList();
                var IComps2 = new List<IComponent>(IComps);

                foreach (var Comp in IComps2)
                {
                    m_ProjectComponents.Remove(Comp);
                    Comp.Dispose();
                }
            }
        }

        private void RevokeProjectCertificate()
        {
            // Without a site nothing is removed and the signatory is kept.
            if (m_PackageSignatory != null && base.Site != null)
            {
                base.Site.Optionally<IServiceContainer>(sc => sc.RemoveService(typeof(ISignature)));
                m_PackageSignatory = null;
            }
        }

        private void InstallProjectCertificate(X509Certificate NewCertificate)
        {
            if (m_PackageSignatory != null)
            {
                RevokeProjectCertificate();
            }

            // A null certificate leaves the service unregistered after the revoke above.
            m_PackageSignatory = NewCertificate;

            if (m_PackageSignatory != null)
            {
                base.Site.Optionally<IServiceContainer>(sc => sc.AddService(typeof(ISignature), this));
            }
        }
    }
}
