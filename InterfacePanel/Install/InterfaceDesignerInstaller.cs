/*
 * Installs the interface designer as a plugin: it builds a catalog of toolbox providers, publishes
 * an editor service and that catalog into the host's service container, and lets every enabled
 * toolbox-provider plugin add to or take from the same catalog. The standard controls provider is
 * created once per installer instance and placed first at construction. A provider of visualizer
 * controls is built on the first install that finds a service container and goes second if it has
 * any items. RemoveComponent undoes the service registrations and the plugin providers but leaves
 * both of these providers in the catalog.
 */
using System;
using ZENVAREL.ServicesModel.Plugins;
using System.ComponentModel.Design;
using System.ComponentModel;
using InterfaceDesigner;
using InterfaceDesigner.Tools;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Documentation;
using InterfacePanel.Install;
using IPControlLibrary.Components;
using IPControlLibrary.Components.MessageLibrary;
using IPControlLibrary.Controls;
using IPControlLibrary.Protocols.MLPMessageProcessor;
using ZENVAREL.Design;

namespace InterfacePanel.Install
{
	[Plugin("ZENVAREL.InterfaceDesigner")]
	public class InterfaceDesignerInstaller : IComponentInstaller, IDocInstaller, IToolboxProviderInstaller
	{
		//=============================================================================
		public InterfaceDesignerInstaller()
		{
			// m_Catalog already exists here because C# runs field initializers before the
			// constructor body, so index 0 is valid on the empty catalog.
			m_StandardDesignerControls = CreateStandardToolboxProvider();
			m_Catalog.Insert(0, m_StandardDesignerControls);
		}

		//=============================================================================
		private ToolboxItemProvider CreateStandardToolboxProvider()
		{
			ToolboxItemProvider p = new ToolboxItemProvider();

			p.Register(new MLPToolboxControl(typeof(IPButton)));
			p.Register(new MLPToolboxControl(typeof(IPHtmlButton)));
			p.Register(new MLPToolboxControl(typeof(IPFileButton)));
			p.Register(new MLPToolboxControl(typeof(IPTextBox)));
			p.Register(new MLPToolboxControl(typeof(IPNumericUpDown)));
			p.Register(new MLPToolboxControl(typeof(DynamicLabel)));
			// The plain WinForms Label goes under Common with a lambda that sets AutoSize to true,
			// rather than as an MLPToolboxControl like the IP controls.
			p.Register(new ToolboxItemWithInitialization<System.Windows.Forms.Label>("Common", (l) => l.AutoSize = true));
			p.Register(new MLPToolboxControl(typeof(IPValueList)));
			p.Register(new MLPToolboxControl(typeof(IPValueComboBox)));
			p.Register(new MLPToolboxControl(typeof(IPCheckBox)));
			p.Register(new MLPToolboxControl(typeof(IPRadioButton)));
			p.Register(new MLPToolboxControl(typeof(IPTrackBar)));
			// This control and the containers below use ToolboxControl with the category name
			// given here.
			p.Register(new ToolboxControl(typeof(TrackBarWithIndicator), "Common"));
			p.Register(new MLPToolboxControl(typeof(IPGauge)));
			p.Register(new MLPToolboxControl(typeof(IPProgressBar)));
			p.Register(new MLPToolboxControl(typeof(Indicator)));
			p.Register(new MLPToolboxControl(typeof(IPPictureBox)));
			p.Register(new MLPToolboxControl(typeof(IPTimer)));
			p.Register(new MLPToolboxControl(typeof(Prompt)));
			p.Register(new MLPToolboxControl(typeof(StartProgram)));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.GroupBox), "Containers"));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.FlowLayoutPanel), "Containers"));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.Panel), "Containers"));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.SplitContainer), "Containers"));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.TabControl), "Containers"));
			p.Register(new ToolboxControl(typeof(System.Windows.Forms.TableLayoutPanel), "Containers"));

			// Message handling components
			p.Register(new MLPToolboxControl(typeof(MLPUIMessageProcessor)));
			p.Register(new MLPToolboxControl(typeof(MessageLibrary)));
			p.Register(new MLPToolboxControl(typeof(SerialConnection)));

			return p;
		}

		//=============================================================================
		private ToolboxItemProvider CreateVisualizerToolboxProvider(IServiceProvider Services)
		{
			IVisualizerFactoryManager vfm = Services.GetService<IVisualizerFactoryManager>();

			ToolboxItemProvider p = new ToolboxItemProvider();

			// Only factories whose description carries an InterfaceControlAttribute become toolbox
			// items; when several are present only the first is used. A factory without one is
			// skipped, so the result can be an empty provider.
			foreach (IVisualizerFactory vf in vfm.Factories) {
				InterfaceControlAttribute[] icadesc = vf.Description.GetCustomAttributes<InterfaceControlAttribute>();

				if (icadesc.Length > 0) {
					InterfaceControlAttribute ica = icadesc[0];

					VisualizerToolboxItem vtbi = new VisualizerToolboxItem(vf.Description.VisualizerType, ica);

					p.Register(vtbi);
				}
			}

			return p;
		}

		//=============================================================================
		public void InstallComponent(System.ComponentModel.IContainer Container, IServiceProvider Services)
		{
			IServiceContainer sc = Services.GetService<IServiceContainer>();

			if (sc != null) {
				// Built only once per installer; on a later install m_VisualizerTools is already
				// set, so the catalog does not get a second copy.
				if (m_VisualizerTools == null) {
					m_VisualizerTools = CreateVisualizerToolboxProvider(Services);

					// An empty provider stays in m_VisualizerTools but never enters the catalog,
					// and since the field is now non-null it is not rebuilt on later installs.
					if (m_VisualizerTools != null && m_VisualizerTools.Items.Count > 0) {
						m_Catalog.Insert(1, m_VisualizerTools);
					}
				}

				// A new InterfaceDesignService is created on each install, sharing the one
				// m_Catalog and the host's service provider.
				sc.AddService(typeof(IDesignEditor), new InterfaceDesignService(m_Catalog, Services));
				sc.AddService(typeof(ZENVAREL.Design.IToolboxItemsCatalog), m_Catalog);

				IPluginCatalog cat = Services.GetService<IPluginCatalog>();

				if (cat != null) {
					// Each enabled plugin receives m_Catalog itself, the same object given to the
					// editor service; this class also implements IToolboxProviderInstaller, and
					// its own two methods do nothing.
					foreach (IToolboxProviderInstaller ti in cat.SelectEnabledPlugins<IToolboxProviderInstaller>()) {
						ti.InstallToolboxProviders(m_Catalog, Services);
					}
				}
			}
		}

		//=============================================================================
		public void RemoveComponent(System.ComponentModel.IContainer Container, IServiceProvider Services)
		{
			IServiceContainer sc = Services.GetService<IServiceContainer>();

			if (sc != null) {
				sc.RemoveService(typeof(IDesignEditor));
				sc.RemoveService(typeof(ZENVAREL.Design.IToolboxItemsCatalog));

				IPluginCatalog cat = Services.GetService<IPluginCatalog>();

				if (cat != null) {
					foreach (IToolboxProviderInstaller ti in cat.SelectEnabledPlugins<IToolboxProviderInstaller>()) {
						ti.RemoveToolboxProviders(m_Catalog, Services);
					}
				}
			}
		}

		//=============================================================================
		void ZENVAREL.Documentation.IDocInstaller.RegisterDocumentation(ZENVAREL.Documentation.IDocProvider dp)
		{
			// The documentation text comes from the assembly's resources as one string and is
			// handed whole to the doc provider.
			string strDocumentation = InterfaceDesigner.Properties.Resources.Interface_Designer_Documentation;

			dp.AddDocumentationContent(strDocumentation);
		}

		//=============================================================================
		void IToolboxProviderInstaller.InstallToolboxProviders(ZENVAREL.Design.IToolboxItemsCatalog Catalog, IServiceProvider Services)
		{
		}

		//=============================================================================
		void IToolboxProviderInstaller.RemoveToolboxProviders(ZENVAREL.Design.IToolboxItemsCatalog Catalog, IServiceProvider Services)
		{
		}


		//=============================================================================
		private readonly ToolboxItemProvider m_StandardDesignerControls;
		private ToolboxItemProvider m_VisualizerTools;
		private readonly ToolboxItemsCatalog m_Catalog = new ToolboxItemsCatalog();
	}
}
