using System;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ferret.Services.ErrorReporting;
using Ferret.Services.Newsletter;
using ZENVAREL.CoreInterface;
using ZENVAREL.Documentation;
using ZENVAREL.Install;
using ZENVAREL.License;
using ZENVAREL.Measurement;
using ZENVAREL.Persistence;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Storage;
using ZENVAREL.StructuredData;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Persistence;
using ZENVAREL.Visualizers.Policy;

namespace ZENVAREL
{
	/// <summary>
	/// Link keys for the extra entries that SetupWebDestinations adds with Destinations.Add, each
	/// paired with its own Uri. Other code finds those links by these strings rather than by a
	/// property of the destinations object, so changing a value changes the key every lookup must
	/// use.
	/// </summary>
	class CustomUrlNames
	{
		public const string GettingStartedWithEvbeRex = "getting-started-with-evberex";
		public const string ArduinoExamples = "arduino-examples";
		public const string UserInterfaceVideo = "ui-video";
		public const string WhatIsAVisualizer = "what-is-a-visualizer";

		public const string GettingStarted_ArduinoIntegration = "arduino-integration";
		public const string GettingStarted_SerialConnection = "make-serial-connection";
		public const string GettingStarted_PlottingData = "plotting-data";
		public const string GettingStarted_InterfacePanel = "interface-panel";
		public const string GettingStarted_ProcessingSerial = "procesing-serial";

		public const string BuilderIntro = "builder-intro";
		public const string PlottingVideo = "plot-video";
		public const string InterfacePanelVideo = "ip-video";
	}

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Registers the "InvariantCulture" layout renderer with NLog before anything logs, so
			// any NLog layout that names it can be resolved when the first message is written.
			NLog.Config.ConfigurationItemFactory.Default
				.LayoutRenderers.RegisterDefinition("InvariantCulture", typeof(ServicesModel.ErrorHandling.InvariantCultureLayoutRendererWrapper));

			// Both calls must come before any window exists. SetCompatibleTextRenderingDefault
			// throws once a window has been created, and GardeRa.Application builds the main
			// form.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            ZENVARELApplicationSection AppConfig = ZENVARELApplicationSection.TryGetConfigSection();
            // A missing config section or an empty Tag falls back to "MLP". AppServices.Id is read
            // later by the measurement engine, so this must run before GardeRa.Application is
            // first touched.
            if (String.IsNullOrEmpty(AppConfig?.Tag))
			    AppServices.SetId("MLP", false);
            else
                AppServices.SetId(AppConfig?.Tag, false);

            // The global handler is initialized before any reporter is attached, and the bug and
            // user-error binders below are added to it in turn.
            ErrorHandling.GlobalErrorHandler.Initialize(true);
			ErrorHandling.GlobalErrorHandler.AddErrorException(typeof(System.NotSupportedException));

			// The binder's lambda builds a new frmReportBug around the same uploader for each
			// error it is handed, so no report form is shared between errors.
			FerretBugReporter BugUploader = new FerretBugReporter(Application.ProductVersion, null, null);
			ErrorHandling.BugReportUIBinder BugHandler = new ErrorHandling.BugReportUIBinder((err) => new ErrorHandling.frmReportBug(BugUploader, err));
			ErrorHandling.GlobalErrorHandler.AddBugReporter(BugHandler);

			// Reading GardeRa.Application for the first time runs the whole GardeRa constructor,
			// which creates services, plugins and frmMain. InitializeCrossThreadingSupport is
			// called after this, so the main form already exists when it runs.
			ApplicationContext UIContext = GardeRa.Application.Context;
			BugHandler.InitializeCrossThreadingSupport();

			ErrorHandling.GlobalErrorHandler.SetUserErrorReporter(new ErrorHandling.UserErrorUIBinder());

			// Runs the message loop until the context's main form closes. The context then raises
			// ThreadExit, which GardeRa handles by shutting down the serial sources.
			Application.Run(UIContext);
		}
	}

    /// <summary>
    /// Singleton that builds and owns the application's managers. Its constructor registers each
    /// one in m_Components (a component container that is also a service provider) and, for many of
    /// them, in the static AppServices registry. It then wraps frmMain in the ApplicationContext
    /// that Main runs.
    /// </summary>
    class GardeRa : IDisposable
    {
        /// <summary>
        /// Readonly fields assigned in the constructor in dependency order. Later steps such as
        /// BuildProjectManager and SetupSerialSources read fields assigned earlier, so moving an
        /// assignment can hand them null.
        /// </summary>
        private readonly ApplicationContext m_ApplicationContext;
        private readonly frmMain m_MainForm;
        private readonly ProjectManager m_ProjectManager;
        private readonly PortManager m_PortManager;
        private readonly SerialSourceFactory m_SourceFactory;
        private readonly SerialSourceManager m_SourceManager;
        private readonly ExternalConnectionArbiter m_ConnectionArbiter;
        private readonly IRecentFilesManager m_RecentFilesManager;
        private readonly IMeasurementEngine m_MeasurementEngine;
        private readonly IExpressionEvaluator m_EvaluationEngine;

        /// <summary>
        /// Written without a leading dot, unlike the ".mlpz" and ".mlx" keys that
        /// BuildProjectManager registers with the persistence engines.
        /// </summary>
        public const string DefaultProjectFileExtension = "mlpz";
        public const string DefaultOpenProjectFileFilter = "EvbeRex Projects|*.mlpz;*.mlx|All files|*.*";
        /// <summary>
        /// FilterIndex is 1-based, so 1 selects the "EvbeRex Projects" pair. The open filter
        /// accepts both .mlpz and .mlx, while the save filter offers only .mlpz.
        /// </summary>
        public const int DefaultOpenFilterIndex = 1;
        public const string DefaultSaveProjectFileFilter = "EvbeRex Package|*.mlpz";
        public const int DefaultSaveFilterIndex = 1;
        /// <summary>
        /// Group name that SetupContentManager passes to the test manager; the value it gets back
        /// selects the content manager class.
        /// </summary>
        internal const string TestGroupName = "T2";

        /// <summary>
        /// Backing field for Application. It is set on the first read and never cleared.
        /// </summary>
        private static GardeRa m_Application;

        private readonly ZENVAREL.ServicesModel.ZENVARELServiceContainer m_Components = new ZENVAREL.ServicesModel.ZENVARELServiceContainer();
        private readonly VisualizerFactoryManager m_VisualizerFactory = new VisualizerFactoryManager();
        private readonly PluginCatalog m_PluginCatalog = new PluginCatalog();
        /// <summary>
        /// Built with the same "MLP" tag that Main uses as the fallback for AppServices.Id.
        /// </summary>
        private readonly FeatureManager m_FeatureManager = new FeatureManager(new string[] { "MLP" });
        private readonly DataStoreFactory m_DataStoreFactory = new DataStoreFactory();
        private readonly PolicyManager m_PolicyManager = new PolicyManager();
        private readonly TestManager m_TestManager = new TestManager();
        private readonly ZENVAREL.Reporting.ReportingManager m_ReportingManager = new ZENVAREL.Reporting.ReportingManager();
        private readonly ZENVAREL.Protocols.AudioLibrary m_AudioLibrary = new ZENVAREL.Protocols.AudioLibrary();

        /// <summary>
        /// Construction order matters throughout: each manager is created only after the managers
        /// it takes as arguments, and plugin installation runs only after the catalog has searched
        /// for plugins.
        /// </summary>
        private GardeRa()
        {
			// The resolver is hooked before the plugin search below loads anything, so
			// dependencies of plugin and visualizer assemblies can be found under the Visualizers
			// folder.
			AppDomain.CurrentDomain.AssemblyResolve += AppDomain_AssemblyResolve;

			RegistrationManager.SetCode(83);
            // Must run before SetupDocumentationProviders, which reads IWebDestinations with
            // GetRequiredService.
            SetupWebDestinations();

			// Services come from two registries: the container below, reached by components
			// through their site, and the static AppServices. The feature manager is put in both.
			IServiceContainer Services = m_Components.GetService<IServiceContainer>();
			Services.AddService(typeof(IFeatureManager), m_FeatureManager);
			AppServices.Register<IFeatureManager>(m_FeatureManager);

            m_DataStoreFactory.RegisterServices(Services);
            // The project's own properties (Project Properties dialog) are saved as a data store.
            m_DataStoreFactory.Add<ProjectProperties>();
            m_VisualizerFactory.RegisterServices(Services);

			Services.AddService(typeof(IVisualizerManager), new VisualizerManager(m_VisualizerFactory));
			Services.AddService(typeof(IPluginCatalog), m_PluginCatalog);
            Services.AddService(typeof(ITestManager), m_TestManager);
            AppServices.Register<ITestManager>(m_TestManager);

            m_PortManager = PortManager.Create();
            m_Components.Add(m_PortManager);
            AppServices.Register<IPortManager>(m_PortManager as PortManager);

            // Searches the running executable first, then every dll beneath the startup folder,
            // including subfolders. Both searches finish before any Install or Exceute call asks
            // the catalog to act.
            m_PluginCatalog.Search(Assembly.GetExecutingAssembly());
            m_PluginCatalog.Search(System.Windows.Forms.Application.StartupPath, SearchOption.AllDirectories, "dll");

			InstallVisualizers();
			RegisterPolicyDataTypes();

			Storage.Migration.TransferRegistryEntries();

			IInstallationInfo Installation = new ZENVAREL.Persistence.InstallationInfo();
			AppServices.Register<IInstallationInfo>(Installation);
			m_MeasurementEngine = new ZENVAREL.Measurement.MeasurementEngine("UA-XXXXXXXX-X", "EvbeRex.example", System.Windows.Forms.Application.ProductVersion, AppServices.Id, false);
			AppServices.Register(m_MeasurementEngine);

            // Registers ILogManager and ILogLifetime in AppServices ahead of frmMain's
            // construction.
            SetupContentManager();
            // The port manager is passed through an as-cast to PortManager_Windows, which yields
            // null if Create returned a different subtype.
            m_MainForm = new frmMain(m_PortManager as PortManager_Windows, m_Components, m_MeasurementEngine);

            m_EvaluationEngine = new ExpressionEvaluator();

			// Kept in a local but registered as a service further down, which lets other
			// components reach it. The error destination is registered under a null name and
			// routes serial errors to the main form.
			ZENVAREL.Protocols.ProtocolManager ProtocolManager = new ZENVAREL.Protocols.ProtocolManager(m_Components);
            ProtocolManager.GlobalDataHandlers.Register<IErrorDestination>(new SerialErrorDestination(m_MainForm), (string)null);

            // Fixed chain: the factory needs the protocol manager, the source manager needs the
            // factory, and the arbiter needs the source manager.
            m_SourceFactory = new SerialSourceFactory(ProtocolManager);
			m_SourceManager = new SerialSourceManager(m_SourceFactory, m_Components);
            // Left null if creation throws ExternalConnectionArbiterException or if Create returns
            // null.
            m_ConnectionArbiter = CreateConnectionArbiter(m_Components, m_SourceManager);

            var storeManager = new DataStoreManager(m_DataStoreFactory, m_Components);
			AppServices.Register<IDataStoreManager>(storeManager);
			// Reads m_SourceManager, m_SourceFactory and m_MainForm.WindowManager, so those must
			// already be assigned when this runs.
			// Visualizers that make reports register with the reporting manager through their site.
			Services.AddService(typeof(ZENVAREL.Reporting.IReportingManager), m_ReportingManager);
			AppServices.Register<ZENVAREL.Protocols.IReporting>(m_ReportingManager);
			AppServices.Register<ZENVAREL.Protocols.ITextToSpeechCommands>(new ZENVAREL.Protocols.TextToSpeech());
			AppServices.Register<ZENVAREL.Protocols.IAudioLibraryCommands>(m_AudioLibrary);
			// Besides the fields named above, BuildProjectManager also uses m_ReportingManager,
			// m_AudioLibrary and m_PolicyManager. Policy types must therefore already be
			// registered, which RegisterPolicyDataTypes did earlier.
			m_ProjectManager = BuildProjectManager(storeManager, Services);

            m_Components.Add(m_SourceManager);
			m_Components.Add(m_ProjectManager);
			// The explicit cast requires the engine to implement IComponent. An engine that did
			// not would throw InvalidCastException here.
			m_Components.Add((System.ComponentModel.IComponent)m_MeasurementEngine);

			AppServices.Register<ILogLevelManager>(new LogManager());

			// The true argument asks the container to promote the service to any parent container,
			// as IServiceContainer defines it.
			Services.AddService(typeof(SerialSourceManager), m_SourceManager, true); // also a component
			Services.AddService(typeof(ZENVAREL.Protocols.ProtocolManager), ProtocolManager, true); // not a component
            Services.AddService(typeof(VisualizerHelp), new VisualizerHelp(), true); // not a component
            Services.AddService(typeof(IExpressionEvaluator), m_EvaluationEngine);
            // The maker's web services (006 Api) at the server the config file names, as for bug reports.
            Ferret.Services.EndPoints WebServices = Uri.TryCreate(ZENVARELApplicationSection.TryGetConfigSection()?.ErrorReporting.Server, UriKind.Absolute, out Uri ServicesServer)
                ? new Ferret.Services.EndPoints(ServicesServer) : new Ferret.Services.EndPoints();
            Services.AddService(typeof(Ferret.Services.EndPoints), WebServices);
            AppServices.Register<INewsletterSubscriptionEngine>(new FerretNewsletterSubscriber(Installation, WebServices));

            // One monitor instance is registered three ways: by its own type, as IFeatureMonitor,
            // and as a component.
            ZENVAREL.Reporting.ApplicationMonitor Analytics = new ZENVAREL.Reporting.ApplicationMonitor();
			AppServices.Register(Analytics);
			AppServices.Register<ZENVAREL.Reporting.IFeatureMonitor>(Analytics);
			m_Components.Add(Analytics);

			// Plugin installation order: application services and components first, then the
			// built-in and plugin protocols, then serial sources and editors, then documentation.
			SetupPlugableComponents();
            SetupInstallableProtocols(ProtocolManager);
            SetupSerialSources();
			SetupDocumentationProviders();

            // One instance serves both the IRecentFilesManager and the IRecentFilesTracking
            // interfaces, and it is tied to the main form's recent-files host.
            m_RecentFilesManager = new RecentFilesManager(m_MainForm.RecentFilesHost);
            Services.AddService(typeof(IRecentFilesManager), m_RecentFilesManager);
            Services.AddService(typeof(IRecentFilesTracking), m_RecentFilesManager);

            m_Components.Add(m_MainForm, "ZENVAREL.MainWindow");

            // Because the context is built on the main form, closing that form ends
            // Application.Run in Main. The ThreadExit handler then shuts down the serial sources.
            m_ApplicationContext = new ApplicationContext(m_MainForm);
            m_ApplicationContext.ThreadExit += ApplicationContext_ThreadExit;

        }

		/// <summary>
		/// Each page is resolved against the home page using relative URI rules. The trailing
		/// slashes matter: a base ending in "getting-started/" plus "plotting-data/" gives
		/// ".../getting-started/plotting-data/", whereas a base without the final slash would have
		/// its last segment replaced.
		/// </summary>
		void SetupWebDestinations()
		{
			Uri HomePage = new Uri("https://www.EvbeRex.example");
			ZENVAREL.Persistence.WebDestinations Destinations = new ZENVAREL.Persistence.WebDestinations
			{
				HomePage = HomePage,
				BuyNowPage = new Uri(HomePage, "buy-now/"),
				ContactPage = new Uri(HomePage, "contact-us/"),
				SurveyPage = new Uri(HomePage, "contact-us/survey/"),
				RecommendYes = new Uri(HomePage, "contact-us/survey-y/"),
				RecommendNo = new Uri(HomePage, "contact-us/survey-n/"),
				VersionHistoryPage = new Uri(HomePage, "download/evberex-pro-history/"),
				DocumentationBasePage = new Uri(HomePage, "documentation/"),
				DocumentationHomePage = new Uri(HomePage, "documentation/overview/"),
				RegistrationHelp = new Uri(HomePage, "documentation/install/enter-evberex-license/"),
				ForumPage = new Uri(HomePage, "discussion/"),
				NewsletterSubscriptionPage = new Uri(HomePage, "subscribe"),
				FacebookPage = new Uri("https://www.facebook.com/EvbeRex/"),
				YouTubePage = new Uri("https://www.youtube.com/user/evberex/"),
			};

			// This base is built from the home page, while the builder and getting-started entries
			// below are resolved against DocumentationBasePage instead.
			Uri GettingStartedBase = new Uri(HomePage, "getting-started/");

			Destinations.Add(CustomUrlNames.GettingStartedWithEvbeRex, new Uri(Destinations.DocumentationBasePage, "getting-started/"));
			Destinations.Add(CustomUrlNames.ArduinoExamples, new Uri(GettingStartedBase, "arduino-examples/"));
			Destinations.Add(CustomUrlNames.WhatIsAVisualizer, new Uri(GettingStartedBase, "what-is-a-visualizer/"));

			Destinations.Add(CustomUrlNames.GettingStarted_ArduinoIntegration, new Uri(GettingStartedBase, "arduino-integration/"));
			Destinations.Add(CustomUrlNames.GettingStarted_SerialConnection, new Uri(GettingStartedBase, "making-serial-connection/"));
			Destinations.Add(CustomUrlNames.GettingStarted_PlottingData, new Uri(GettingStartedBase, "plotting-data/"));
			Destinations.Add(CustomUrlNames.GettingStarted_InterfacePanel, new Uri(GettingStartedBase, "build-arduino-interface/"));
			Destinations.Add(CustomUrlNames.GettingStarted_ProcessingSerial, new Uri(GettingStartedBase, "processing-serial-commands/"));

			Destinations.Add(CustomUrlNames.BuilderIntro, new Uri(Destinations.DocumentationBasePage, "builder/builder-introduction/"));
			// The video links are absolute and do not depend on the home page.
			Destinations.Add(CustomUrlNames.UserInterfaceVideo, new Uri("https://www.youtube.com/watch?v=Cnn6d3UeCqg"));
			Destinations.Add(CustomUrlNames.PlottingVideo, new Uri("https://youtu.be/quQfJAl3S84"));
			Destinations.Add(CustomUrlNames.InterfacePanelVideo, new Uri("https://www.youtube.com/watch?v=AQZCgoTrEtM"));

			// Registered only after every custom link has been added.
			AppServices.Register<IWebDestinations>(Destinations);
		}

		void SetupContentManager()
		{
            // The returned setting picks one of three content manager classes, and any value
            // outside 0 to 2 takes the same branch as 0. For example, a result of 1 creates an
            // AsyncContentManager.
            int nSetting = m_TestManager.RegisterTest(TestGroupName, 3, 0);
            ILogManager Manager;
            switch (nSetting)
            {
                case 0:
                    Manager = new Content.OnDemandContentManager("CCB5B70F-2C8B-417C-B0F8-1FD5CC429554", 14);
                    break;
                case 1:
                    Manager = new Content.AsyncContentManager("310C8A5D-D12A-4853-93BB-A8C42F34916F", 14);
                    break;
                case 2:
                    Manager = new Content.ContentManager("05037D71-E97E-450C-B658-C07BAB98745E", Int32.MaxValue, true);
                    break;
                default:
                    Manager = new Content.OnDemandContentManager("CCB5B70F-2C8B-417C-B0F8-1FD5CC429554", 14);
                    break;
            }
            AppServices.Register<ILogManager>(Manager);
            // The lifetime service comes from whichever manager the switch chose.
            AppServices.Register<ILogLifetime>(Manager.GetResourceLifetimeService());
        }

		/// <summary>
		/// Only ExternalConnectionArbiterException is caught; it is logged and the method returns
		/// null. Any other exception propagates out of the GardeRa constructor. A non-null arbiter
		/// is added both as a component named "ExternalConnectionArbiter" and as the
		/// IExternalConnectionArbiter service.
		/// </summary>
		ExternalConnectionArbiter CreateConnectionArbiter(ZENVAREL.ServicesModel.ZENVARELServiceContainer Components, SerialSourceManager SourceManager)
		{
			try
			{
                var Arbiter = ExternalConnectionArbiter.Create(SourceManager);
                if (Arbiter != null)
                {
                    Components.Add(Arbiter, "ExternalConnectionArbiter");
					Components.AddService<IExternalConnectionArbiter>(Arbiter, false);
                }
                return Arbiter;
            }
			catch (ExternalConnectionArbiterException Error)
			{
				NLog.LogManager.GetCurrentClassLogger().Error(Error, "starting pipe server");
			}
			return null;
		}

		/// <summary>
		/// Builds two persistence engines: an XML project persistor registered for ".mlx" and a
		/// package persistor registered for ".mlpz". Each application part is registered as a
		/// project component and added to one or both engines under a PersistorGroup (AppState,
		/// Content or Layout).
		/// </summary>
		ProjectManager BuildProjectManager(DataStoreManager StoreManager, IServiceContainer Services)
		{
			MLPProjectManager Manager = new MLPProjectManager();

			MLPProjectPersistor ProjectPersistor = new MLPProjectPersistor("evberex-project");
			PackagePersistor Package = new PackagePersistor(true);
			Services.AddService(typeof(PersistenceEngine<IXmlDataSerializer>), ProjectPersistor);
			Services.AddService(typeof(PersistenceEngine<IApplicationComponentPackagePersistor>), Package);

			SourceManagerPersistor SourceHandler = new SourceManagerPersistor(m_SourceManager, m_SourceFactory);
			Manager.ApplicationProjectComponents.Register(SourceHandler);
            ProjectPersistor.AddPersistor(SourceHandler, PersistorGroup.AppState);
            Package.AddPersistor(SourceHandler, PersistorGroup.AppState);

            var DataStoreHandler = new SharedVisualizerDataPersistor(StoreManager);
            // The store manager itself is registered as the project component. The XML engine
            // saves it through SharedVisualizerDataPersistor, while the package engine uses
            // DataStoreManagerPersistor.
            Manager.ApplicationProjectComponents.Register(StoreManager);
            ProjectPersistor.AddPersistor(DataStoreHandler, PersistorGroup.Content);
            Package.AddPersistor(new DataStoreManagerPersistor(StoreManager), PersistorGroup.Content);

            Manager.ApplicationProjectComponents.Register(m_MainForm.WindowManager);
			ProjectPersistor.AddPersistor(new WindowManagerXmlPersistor(m_MainForm.WindowManager), PersistorGroup.Layout);
            Package.AddPersistor(new WindowManagerPackagePersistor(m_MainForm.WindowManager), PersistorGroup.Layout);

            ProjectPersistor.AddPersistor(m_ReportingManager, PersistorGroup.AppState);
            Package.AddPersistor(m_ReportingManager, PersistorGroup.AppState);

            // Audio clips are kept in the .mlpz package only.
            Manager.ApplicationProjectComponents.Register(m_AudioLibrary);
            // Gives the audio library the project manager as its ProjectFile.
            m_AudioLibrary.ProjectFile = Manager;
            Package.AddPersistor(m_AudioLibrary, PersistorGroup.Content);

            // Policies, like audio clips, are added only to the package engine.
            Manager.ApplicationProjectComponents.Register(m_PolicyManager);
            Package.AddPersistor(m_PolicyManager, PersistorGroup.Content);

			// Registers each engine by file extension and display name. Both engines were also
			// added as services above, keyed by their PersistenceEngine type.
			Manager.PersistenceEngines.Register(".mlx", "EvbeRex Pro Project File", ProjectPersistor);
			Manager.PersistenceEngines.Register(".mlpz", "EvbeRex Pro Project Package", Package);
			return Manager;
		}

        /// <summary>
        /// The first read constructs the instance and later reads return it. If the constructor
        /// throws, the field stays null and the next read tries again.
        /// </summary>
        static public GardeRa Application
        {
            get
            {
                if (m_Application == null)
                    m_Application = new GardeRa();
                return m_Application;
            }
        }

		/// <summary>
		/// Folder searched by AppDomain_AssemblyResolve, including its subfolders.
		/// </summary>
		string VisualizersBasePath => Path.Combine(System.Windows.Forms.Application.StartupPath, "Visualizers");

		public ApplicationContext Context => m_ApplicationContext;

		#region Installation
		/// <summary>
		/// Visualizers declared in this executable are found before the plugin catalog installs
		/// plugin visualizers into the components.
		/// </summary>
		void InstallVisualizers()
		{
            m_VisualizerFactory.FindVisualizers(Assembly.GetExecutingAssembly());
			m_PluginCatalog.InstallVisualizers(m_Components);
		}

		void RegisterPolicyDataTypes()
		{
			// Every policy data type must be registered so it can be loaded with the project.
			m_PolicyManager.RegisterPolicyDefinition<SerialVisualizerPolicy>(() => new SerialVisualizerPolicy(false));

			// Every IPolicyInstaller plugin receives the policy manager. IPolicyManager is
			// published to AppServices only after all installers have run.
			m_PluginCatalog.Exceute<IPolicyInstaller>((pi) => pi.InstallPolicies(m_PolicyManager));
			
			AppServices.Register<IPolicyManager>(m_PolicyManager);
		}

		/// <summary>
		/// Called when the runtime cannot find an assembly. It takes the simple name, lists files
		/// named "&lt;name&gt;.*" under the Visualizers folder, and keeps the last one with a .dll
		/// extension, compared case-insensitively. For example, a request for "Foo, Version=..."
		/// matches Foo.dll and Foo.pdb, and only Foo.dll is kept. Returning null leaves the load
		/// failure to the runtime.
		/// </summary>
		private Assembly AppDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			AssemblyName AssemblyName = new AssemblyName(args.Name);

			// This is kind of dirty because we may get multiple assemblies with the same name and not use the right one
			string path = string.Empty;
			foreach (string AssemblyPath in Directory.EnumerateFiles(VisualizersBasePath, $"{AssemblyName.Name}.*", SearchOption.AllDirectories))
			{
				if (String.Equals(Path.GetExtension(AssemblyPath), ".dll", StringComparison.OrdinalIgnoreCase))
				{
					path = AssemblyPath;
				}
			}

			if (!string.IsNullOrEmpty(path))
			{
				return Assembly.LoadFrom(path);
			}

			return null;
		}

		/// <summary>
		/// Maps the "DocBase" template to the documentation base page's absolute URI before plugins
		/// register their documentation. This is why SetupWebDestinations has to run first.
		/// </summary>
		void SetupDocumentationProviders()
		{
			DocProvider Provider = new Documentation.DocProvider();

			IWebDestinations HelpLinks = AppServices.GetRequiredService<IWebDestinations>();
			Provider.AddTemplate("DocBase", HelpLinks.DocumentationBasePage.AbsoluteUri);

			AppServices.Register<IDocProvider>(Provider);
			m_PluginCatalog.RegisterDocumentation(Provider, AppServices.Services);
		}

		/// <summary>
		/// Plugins add sources to m_SourceFactory and editors to the new editor manager. Both calls
		/// receive the container in which ISourceEditorManager was just registered.
		/// </summary>
		void SetupSerialSources()
		{
			SourceEditorManager EditorManager = new SourceEditorManager(m_PortManager as PortManager, true, m_Components);

			IServiceContainer Services = m_Components.GetService<IServiceContainer>();
			Services.AddService(typeof(ISourceEditorManager), EditorManager);

			m_PluginCatalog.InstallSources(m_SourceFactory, Services);
            m_PluginCatalog.InstallSourceEditors(EditorManager, Services);
		}

        /// <summary>
        /// Runs only when MelvynEmbeddedTypes.dll exists beside the executable. The decoder is
        /// registered as a global ITypedDataHandler under a null name, and its types are loaded
        /// afterwards with Add.
        /// </summary>
        void SetupStructuredDataHandler(ZENVAREL.Protocols.ProtocolManager ProtocolManager)
        {
			string MelvynTypes = MelvynEmbeddedTypesPath;
			if (File.Exists(MelvynTypes))
			{
				StructuredDataDecoder Melvyn = new StructuredDataDecoder();
				ProtocolManager.GlobalDataHandlers.Register<ITypedDataHandler>(Melvyn, null);

				Melvyn.Add(MelvynTypes);
			}
		}

		string MelvynEmbeddedTypesPath => Path.Combine(System.Windows.Forms.Application.StartupPath, "MelvynEmbeddedTypes.dll");

        /// <summary>
        /// Plugin application services go into AppServices.Container. Plugin components go into
        /// m_Components, which also serves as their service provider.
        /// </summary>
        void SetupPlugableComponents()
        {
			m_PluginCatalog.InstallApplicationServices(AppServices.Container);
            m_PluginCatalog.InstallComponents(m_Components, m_Components);
        }

        void SetupInstallableProtocols(ZENVAREL.Protocols.ProtocolManager ProtocolManager)
        {
			IServiceProvider ServiceProvider = m_Components;
            // The built-in structured-data handler is registered before any plugin protocol is
            // installed.
            SetupStructuredDataHandler(ProtocolManager);

            m_PluginCatalog.InstallProtocols(ProtocolManager, ServiceProvider);
        }

        /// <summary>
        /// Shuts down every serial source once the context's thread exits, after the main form has
        /// closed.
        /// </summary>
        private void ApplicationContext_ThreadExit(object sender, EventArgs e)
        {
            m_SourceManager.Shutdown();
        }
	#endregion

		/// <summary>
		/// Disposes the project manager, main form, context and plugin catalog, in that order.
		/// </summary>
		public void Dispose()
        {
            m_ProjectManager.Dispose();
            m_MainForm.Dispose();
            m_ApplicationContext.Dispose();
            m_PluginCatalog.Dispose();
        }

        /// <summary>
        /// Resolves IProjectPersistence from the component container at call time and hands the
        /// path to its Open method.
        /// </summary>
        public void OpenRecentFile(string strPath)
        {
            IProjectPersistence Persistence = m_Components.GetService<IProjectPersistence>();
            Persistence.Open(strPath);
        }

		/// <summary>
		/// Each viewer is loaded by form name through ShowDiagnostic and receives the object it
		/// inspects.
		/// </summary>
		internal void ShowPluginCatalogViewer() { ShowDiagnostic("frmPluginCatalogViewer", m_PluginCatalog); }
		internal void ShowDataStoreFactoryViewer() { ShowDiagnostic("frmDataStoreFactoryViewer", m_DataStoreFactory); }
		internal void ShowVisualizerFactories() { ShowDiagnostic("frmVisualizerFactoryViewer", m_VisualizerFactory); }

		internal void ShowComponentViewer()
		{
			MessageBox.Show("Only in debug versions");
		}

		internal void ShowServicesViewer()
		{
			MessageBox.Show("Only in debug versions");
        }

		/// <summary>
		/// Loads the diagnostics library by its full display name and looks up
		/// "ZENVAREL.Diagnostics." plus the form name; for example, "frmPluginCatalogViewer"
		/// becomes "ZENVAREL.Diagnostics.frmPluginCatalogViewer". The form is created with oData as
		/// its only constructor argument, shown modally, and disposed by the using block.
		/// </summary>
		void ShowDiagnostic(string strFormName, object oData)
		{
			Assembly DiagnosticsLibrary = Assembly.Load("Visualizer Diagnostics, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
			Type FormType = DiagnosticsLibrary.GetType("ZENVAREL.Diagnostics." + strFormName);
			using (Form DiagForm = Activator.CreateInstance(FormType, new object[] { oData }) as Form)
			{
				DiagForm.ShowDialog();
			}
		}
    }

    /// <summary>
    /// Checks whether an object's type comes from an assembly whose public key matches a stored
    /// byte array.
    /// </summary>
    static class ImplementationCheck
    {
        /// <summary>
        /// Reference key for the comparison. Its length of 160 bytes is also the required length of
        /// any matching key.
        /// </summary>
        static readonly byte[] m_abyEvbeRex = new byte[160];

        /// <summary>
        /// Returns false for a null object, a null key, or a key of a different length. Otherwise
        /// it compares byte by byte and returns false at the first byte that differs, and true only
        /// if all bytes match.
        /// </summary>
        internal static bool IsEvbeRex(object oTest)
        {
            if (oTest == null)
                return false;
            byte[] abyPublicKey = oTest.GetType().Assembly?.GetName().GetPublicKey();
            if (abyPublicKey == null)
                return false;
            if (abyPublicKey.Length != m_abyEvbeRex.Length)
                return false;
            for (int nDex = 0; nDex < m_abyEvbeRex.Length; nDex++)
            {
                if (m_abyEvbeRex[nDex] != abyPublicKey[nDex])
                    return false;
            }
            return true;
        }
    }
}
