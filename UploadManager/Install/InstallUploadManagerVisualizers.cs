using System;
using ZENVAREL.Plugins;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers.Install;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Policy;
using ZENVAREL.Install;
using Microsoft.Win32;
using ZENVAREL.Visualizers;
using ZENVAREL.Programmers;
using ZENVAREL.Project;
using System.IO;



namespace UploadManager.Install
{
	//
	// Plugin attribute tells that this class shall be instantiated at startup. The name parameter allows us to uniquely identify a particular plugin 
	//
	[Plugin("ZENVAREL.Standard")]
	public class InstallUploadManagerVisualizers : VisualizerInstaller, IAppServiceInstaller, IPolicyInstaller
	{
		const string m_strDefaultTemplateFile = "DeviceTemplates.xml";
		const string m_strCustomTemplateFile = "CustomDeviceTemplates.xml";
		DeviceTemplateManager m_ProgrammingTemplates;


		#region Constructors

		public InstallUploadManagerVisualizers()
		{
		}

		#endregion

		#region IAppServiceInstaller

		//
		// When uploads are initiated, the upload class uses the DeviceTemplateManager service.
		// Plugins are not loaded at this point, and it is a statically resolved service.
		//  Because of this, we must ensure the program template manager is instantiated before we need it.
		// To do that, we implement the IAppServiceInstaller interface to add a service installation
		//  call so that when the services are loaded, the DeviceTemplateManager is also loaded.
		public void InstallApplicationService(IAppServiceContainer Container)
		{
			// The guard keeps a second service installation call from reloading the files and
			// registering another manager.
			if (m_ProgrammingTemplates == null)
			{
				// Configure the device templates
				m_ProgrammingTemplates = new DeviceTemplateManager();

				// Both template files are looked up in the folder the executable started from, not
				// the current working directory.
				string strInstallPath = System.Windows.Forms.Application.StartupPath;
				string strDefaultFile = Path.Combine(strInstallPath, m_strDefaultTemplateFile);
				string strUserFile = Path.Combine(strInstallPath, m_strCustomTemplateFile);


				// Missing files are skipped without error, so the service is still registered even
				// if neither template file exists.
				if (File.Exists(strDefaultFile))
				{
					m_ProgrammingTemplates.LoadTemplates(strDefaultFile);
				}
				// The custom file loads after the default one, so whatever the manager does with a
				// repeated template applies to the custom copy.
				if (File.Exists(strUserFile))
				{
					m_ProgrammingTemplates.LoadTemplates(strUserFile);
				}
				// Registration happens only after both files are loaded, so callers never see a
				// partly filled manager.
				AppServices.Register<IDeviceTemplateManager>(m_ProgrammingTemplates);

			}
		}

		#endregion


		/// <summary>
		/// ccUploadManager setup.  After installing the new vis to the primary docking window, we create an
		/// instance of its respective data class.
		/// </summary>
		protected override void SetupVisualizers(IVisualizerFactoryManager VisualizerFactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services)
		{
			// Each visualizer is installed right before its shared data class, keeping the two
			// registrations paired.
			InstallVisualizer<ccUploadManager2>(VisualizerFactoryManager);
			InstallSharedData<UploadManagerData>(DataStoreFactoryManager);
			InstallVisualizer<ccMessageMonkey>(VisualizerFactoryManager);
			InstallSharedData<MessageMonkeyData>(DataStoreFactoryManager);
		}

		void IPolicyInstaller.InstallPolicies(IPolicyManager PolicyManager)
		{
			PolicyManager.RegisterPolicyDefinition<UploadManagerPolicyData>();
		}

	}
}
