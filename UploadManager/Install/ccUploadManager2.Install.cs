using System;
using System.IO;
using ZENVAREL.Install;
using ZENVAREL.Programmers;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using System.Windows.Forms;
using ZENVAREL.ServicesModel;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Install;

namespace UploadManager.Install
{
    /// <summary>
    /// Implements the installer that registers this visualizer with the Visualizer Manager service.
    /// </summary>
    [Plugin("ZENVAREL.Standard")]
    public class InstallUploadManagerVisualizer : VisualizerInstaller, IAppServiceInstaller, IPolicyInstaller
    {
        /// <summary>
        /// Both template files are resolved against Application.StartupPath, the executable's
        /// folder, not the current working directory.
        /// </summary>
        private const string m_strDefaultTemplateFile = "DeviceTemplates.xml";
        private const string m_strCustomTemplateFile = "CustomDeviceTemplates.xml";
        private DeviceTemplateManager m_ProgrammingTemplates = null;

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        public InstallUploadManagerVisualizer()
        {
        }

        /// <inheritdoc />
        public void InstallApplicationService(IAppServiceContainer Container)
        {
            // Only the first call loads files and registers the manager. Later calls on this
            // instance do nothing.
            if (m_ProgrammingTemplates == null)
            {
                // The manager is registered even when neither file exists, so consumers get an
                // empty template set rather than no service.
                m_ProgrammingTemplates = new DeviceTemplateManager();
                // Try load any default templates available
                var p = Application.StartupPath;
                var default_templates = Path.Combine(p, m_strDefaultTemplateFile);
                var custom_templates = Path.Combine(p, m_strCustomTemplateFile);
                // A missing file is skipped silently, and the existence check and the load are
                // separate steps.
                if (File.Exists(default_templates))
                    m_ProgrammingTemplates.LoadTemplates(default_templates);
                if (File.Exists(custom_templates))
                    // Custom templates gets loaded after the default templates so that 
                    // duplicate entries will be replaced with the custom template
                    m_ProgrammingTemplates.LoadTemplates(custom_templates);
                // Let the world know about the templates
                ZENVAREL.Services.AppServices.Register<IDeviceTemplateManager>(m_ProgrammingTemplates);
            }
        }

        /// <summary>
        /// Called when it is time to install everything for this assembly (see base class for details).
        /// </summary>
        /// <param name="VisualizerFactoryManager">The <see cref="IVisualizerFactoryManager"/> instance that can be used in
        /// calling the <see cref="VisualizerInstaller.InstallVisualizer{T}"/> method.</param>
        /// <param name="DataStoreFactoryManager">The <see cref="IDataStoreFactory"/> instance used in calling the <see cref="VisualizerInstaller.InstallSharedData{T}"/> method.</param>
        /// <param name="Services">The object that can be used to resolve any object registered into this application via the service
        /// interface subsystem.</param>
        protected override void SetupVisualizers(IVisualizerFactoryManager VisualizerFactoryManager,
                                                          IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
        {
            // Add the uploadmanager visualizer
            InstallVisualizer<ccUploadManager2>(VisualizerFactoryManager);
            // Add our shared data that can be used by other visualizers
            InstallSharedData<UploadManagerData>(DataStoreFactoryManager);
        }

        /// <summary>
        /// Explicit implementation: callable only through an IPolicyInstaller reference, not on the
        /// class itself.
        /// </summary>
        void IPolicyInstaller.InstallPolicies(IPolicyManager PolicyManager)
        {
            PolicyManager.RegisterPolicyDefinition<UploadManagerPolicyData>();
        }
    }
}
