/*
 * Plugs one documentation store into the host when the component is installed, and takes it out
 * again when the component is removed. InstallComponent publishes the store as the
 * IDocumentationStore service, adds it to the package persistence engine in the storage group, and
 * registers it with the project components manager. RemoveComponent undoes the same three steps.
 * SetupVisualizers registers the ccDocumentation visualizer.
 */
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Install;
using System;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Project;
using ZENVAREL.Persistence;
using ZENVAREL.Storage;
using System.ComponentModel.Design;
using System.ComponentModel;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Install
{
    [Plugin(@"ZENVAREL.Documentation")]
    public class DocumentationInstaller : VisualizerInstaller, IComponentInstaller
    {
        public DocumentationInstaller()
        { }

        /// <summary>
        /// One store per installer instance. Removal must pass this same object back to the engine
        /// and manager so they can drop the registrations made at install.
        /// </summary>
        private readonly DocumentationStore m_Store = new DocumentationStore();

        public void InstallComponent(IContainer Container, IServiceProvider Services)
        {
            // Each service is looked up with ?., so a host that lacks one skips that step without
            // throwing.
            Services.GetService<IServiceContainer>()?.AddService(typeof(IDocumentationStore), m_Store);

            Services.GetService<PersistenceEngine<IApplicationComponentPackagePersistor>>()?.AddPersistor(m_Store, PersistorGroup.Storage);
            Services.GetService<IApplicationProjectComponentsManager>()?.Register(m_Store);
        }

        public void RemoveComponent(IContainer Container, IServiceProvider Services)
        {
            Services.GetService<IServiceContainer>()?.RemoveService(typeof(IDocumentationStore));

            Services.GetService<PersistenceEngine<IApplicationComponentPackagePersistor>>()?.RemovePersistor(m_Store);
            Services.GetService<IApplicationProjectComponentsManager>()?.Remove(m_Store);
        }

        protected override void SetupVisualizers(IVisualizerFactoryManager VisualizerFactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
        {
            // No data store factory is set up here; only the visualizer is installed.
            InstallVisualizer<ccDocumentation>(VisualizerFactoryManager);
        }
    }
}
