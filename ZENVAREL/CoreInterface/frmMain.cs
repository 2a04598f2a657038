/*
 * Main application window: a docking host for visualizer windows, plus the toolbar and status
 * strip that drive project files, reporting, examples, updates, help and a hidden debug menu.
 * Construction builds a service container over the parent services, the designer controls, the
 * persistence UI and the dock-panel window manager. Assigning Site then publishes this form and
 * its helpers as services and attaches the project manager, recent files, reporting and source
 * monitoring, and the Shown event loads a startup project and finishes the menus. Most handlers
 * share m_ProjectManager, m_ReportingManager and m_WindowManager, so they depend on the form
 * having been sited. For unregistered users, connection events and a one-minute timer together
 * drive nags and a connection-time limit.
 */
using ArduinoIntegration;
using GardeRa;
using ZENVAREL.Controls;
using ZENVAREL.CoreInterface.Dialog;
using ZENVAREL.CoreInterface.Welcome;
using ZENVAREL.ErrorHandling;
using ZENVAREL.Examples;
using ZENVAREL.Feedback;
using ZENVAREL.License;
using ZENVAREL.Measurement;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Properties;
using ZENVAREL.Protocols;
using ZENVAREL.Reporting;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.SerialEngine.UI.Diagnostics;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Shell;
using ZENVAREL.Storage;
using ZENVAREL.Update;
using ZENVAREL.Utilities.Integration;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Visualizers.Menu;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Application = System.Windows.Forms.Application;
using WebBrowser = ZENVAREL.Shell.WebBrowser;

namespace ZENVAREL.CoreInterface
{
	/// <summary>
	/// Main window. It registers itself and its persistence UI, window manager and menu extensions
	/// as services on whatever site it is placed in, and removes them again when re-sited.
	/// </summary>
	public class frmMain : Form, IApplicationUpdate, ISerialSourceEditor, IMainWindow
	{
		/// <summary>
		/// Registry of named menu extension points. InitializeMenus registers "Tools" and
		/// InitializeVisualizerMenu registers "Visualizers", and AddTo publishes it as
		/// IExtendibleMenuProvider so other components and plugins can add items at those points.
		/// </summary>
		readonly MenuExtensionManager m_MenuExtensionManager = new MenuExtensionManager();

		/// <summary>
		/// True while a connection nag or trial reminder dialog is open. ShowNag and ShowReminder
		/// both test and set it, so the two kinds of dialog share one guard.
		/// </summary>
		bool m_bActiveNag;

		/// <summary>
		/// Created in the full constructor with this form as its IApplicationUpdate host, which is
		/// how ExitApplication below gets called. Shown starts its check and the debug menu
		/// switches its Scope.
		/// </summary>
		private readonly IApplicationUpdateManager m_UpdateManager;
		/// <summary>
		/// Owns the non-visual parts of the form: the location restorer, both timers, the window
		/// manager and every open visualizer host. It is assigned before InitializeComponent and
		/// disposed in Dispose, which takes all of them down with it.
		/// </summary>
		private readonly IContainer components;
		/// <summary>
		/// Wraps dpMain and creates, tracks and activates visualizer host windows. AddTo publishes
		/// it as IVisualizerHostWindowManager, and DirtyItemProvider and the Visualizers menu read
		/// it directly.
		/// </summary>
		private readonly DockPanelWindowManager m_WindowManager;
		/// <summary>
		/// Built over the persistence UI and the Library Examples drop-down with its separator;
		/// StartScanForExamples fills that drop-down from Shown and from the Refresh item.
		/// </summary>
		private readonly ExampleManager m_ExampleManager;
		/// <summary>
		/// Taken from the site in AttachReporting and may be null when the site offers no
		/// reporting. Every reporting action checks it first, and UpdateControls and
		/// UpdateReportingUI derive the button state from it.
		/// </summary>
		private IReportingManager m_ReportingManager;
		/// <summary>
		/// Set by AttachRecentFiles when the site supplies a recent files manager; it adds the
		/// recent list to the Open drop-down.
		/// </summary>
		private IRecentFilesManager m_RecentFilesManager;
		/// <summary>
		/// Runs the New, Open, Save and SaveAs interaction. It is also published on the site as
		/// IProjectPersistence and IRecentFilesHost and added to the site's container under the
		/// name "ZENVAREL.PersistenceUI".
		/// </summary>
		private readonly ProjectPersistenceUI m_PersistenceUI;
		/// <summary>
		/// Supplied through the site in AddTo. DisplayName, the save handlers, LoadAutoSave and the
		/// default and template saves use it without a null check, so they only work once it is
		/// attached.
		/// </summary>
		private IProjectManager m_ProjectManager;
		/// <summary>
		/// Exists only while a project manager is attached; AttachProjectManager creates it and
		/// DetachProjectManager disposes it. LoadAutoSave and FormClosing call it directly.
		/// </summary>
		private AutoSaveEngine m_AutoSaveEngine;
		/// <summary>
		/// Null when the designer constructor is used; device notification registration,
		/// unregistration and message filtering are then skipped.
		/// </summary>
		private readonly PortManager_Windows m_PortManager;
		/// <summary>
		/// May be null. Every use in this class goes through ?., so usage logging is simply dropped
		/// without one.
		/// </summary>
		private readonly IMeasurementEngine m_MeasurementEngine;
		/// <summary>
		/// Set at the start of FormClosing. Once set, SourceManager_ConnectionStateChanged stops
		/// queuing nag and reminder dialogs.
		/// </summary>
		bool m_bClosing;
		/// <summary>
		/// One-minute timer created in InitializeComponentContainer; each tick refreshes stats, the
		/// title and the trial connection limit.
		/// </summary>
		private System.Windows.Forms.Timer tmrUpdateStats;
		/// <summary>
		/// Zero means no registration is held. The value doubles as the flag tested in
		/// HandleCreated and as the token passed back to UnregisterNotifications in Dispose.
		/// </summary>
		private IntPtr m_hDeviceNotificationHandle = IntPtr.Zero;
		/// <summary>
		/// Debug-only timer whose every tick throws; mnuDebugCrashPeriodically switches it on and
		/// off.
		/// </summary>
		private System.Windows.Forms.Timer tmrPeriodicCrasher;
		/// <summary>
		/// MinValue marks "not yet happened" for both timestamps.
		/// </summary>
		DateTime m_dtLastNag = DateTime.MinValue;
		/// <summary>
		/// UTC time of the first connection an unregistered user made in this session.
		/// ProcessConnections does nothing while it is still MinValue.
		/// </summary>
		DateTime m_dtFirstConnection = DateTime.MinValue;
		/// <summary>
		/// Limit on total connected time from the first connection, applied only when the test
		/// value is above zero.
		/// </summary>
		TimeSpan m_tsMaxConnectionTime = TimeSpan.FromHours(1);
		/// <summary>
		/// Minimum gap between connection nags.
		/// </summary>
		TimeSpan m_tsNagInterval = TimeSpan.FromMinutes(5);
		/// <summary>
		/// Numbers the periodic crash test exceptions; it only ever increases.
		/// </summary>
		int m_nCrashCounter = 0;

		/// <summary>
		/// Leaves the port manager, measurement engine, persistence UI and window manager unset.
		/// </summary>
		protected frmMain()
		{
			// Explicit default constructor is only required in order to cause the designer to render the UI.
			components = new ZENVAREL.ServicesModel.ZENVARELServiceContainer();
			InitializeComponent();
			InitializeComponentContainer();

			this.SetDefaultIcon(Resources.Application);

			// The dock panel exists only after InitializeComponent, so the theme is set
			// afterwards; the full constructor repeats the same steps in the same order.
			dpMain.Theme = new VS2005Theme();
		}


		/// <summary>
		/// Site-independent setup happens here; everything that needs a site waits for the Site
		/// setter. The window manager, update manager and persistence UI are all built here because
		/// they are readonly fields.
		/// </summary>
		public frmMain(PortManager_Windows PortManager, IServiceProvider ParentServices, IMeasurementEngine MeasurementEngine)
		{
			// Either argument may be null; the port manager is checked at each use and the
			// measurement engine is only called through ?.
			m_PortManager = PortManager;
			m_MeasurementEngine = MeasurementEngine;

			// Need to do this because InitializeComponent occasionally resumes the
			// layout of our controls, which re-entersInitializeComponent and we don't want that
			var l_Components = new ZENVAREL.ServicesModel.ZENVARELServiceContainer(ParentServices);
			// Kept in l_Components so the check after InitializeComponent can compare it with
			// components by reference.
			components = l_Components;
			// Must run before InitializeComponentContainer, which attaches the timers and the
			// form-location restore to the components container.
			InitializeComponent();
			InitializeComponentContainer();
			// InitializeComponent can replace components. The later Add calls and service lookups
			// rely on the container built on ParentServices, so a swapped container aborts
			// construction here.
			if (components != l_Components)
			{
				throw new InvalidOperationException();
			}

			this.SetDefaultIcon(Resources.Application);

			dpMain.Theme = new VS2005Theme();

			// DirtyItemProvider reads m_WindowManager, which is assigned a few lines below. That
			// works only because the persistence UI calls the callback later, never during this
			// constructor.
			m_PersistenceUI = new ProjectPersistenceUI(this, GardeRa.DefaultProjectFileExtension, GardeRa.DefaultOpenProjectFileFilter, GardeRa.DefaultOpenFilterIndex, GardeRa.DefaultSaveProjectFileFilter, GardeRa.DefaultSaveFilterIndex, DirtyItemProvider);

			// The status strip is registered globally with AppServices here and again on the
			// site's service container in AddTo, so error reports reach it through both.
			AppServices.Register<IErrorReporter>(ssMain);
			// The example manager is registered globally, so other code can find it without going
			// through the site.
			m_ExampleManager = new ExampleManager(m_PersistenceUI, tsbLibraryExamples, tssExamples);
			AppServices.Register<ExampleManager>(m_ExampleManager);

			// Layout stays suspended while the window manager attaches to the dock panel and the
			// right dock width is set, then resumes once.
			dpMain.SuspendLayout(true);
			// The visualizer manager comes from the parent services, because no site has been
			// assigned yet at this point.
			var l_VisualizerManager = ParentServices.GetService<IVisualizerManager>();
			// The window manager joins components, so disposing the form disposes it too.
			m_WindowManager = new DockPanelWindowManager(dpMain, l_VisualizerManager, true);
			components.Add(m_WindowManager);

			// New windows are logged as page views, and active visualizer changes are re-raised as
			// this form's ActiveVisualizerChanged for IMainWindow users.
			m_WindowManager.NewVisualizerWindowCreated += WindowManager_NewVisualizerWindowCreated;
			m_WindowManager.ActiveVisualizerChanged += WindowManager_ActiveVisualizerChanged;

			// A value above 1 is an absolute width, here 220 pixels, not a fraction of the panel.
			dpMain.DockRightPortion = 220;
			// A single ResumeLayout after the attach and the width change, so the dock panel lays
			// out once with its final settings.
			dpMain.ResumeLayout(true, true);

			// Make toolstrips match Visual Studio
			ZENVARELToolStripRenderer.Attach(tsMain);

			// Initialize update checking
			m_UpdateManager = new ApplicationUpdateManager(this);
			// Must follow the creation of m_UpdateManager, which it hands to the status indicator
			// and the Tools menu decorator.
			InitializeUpdateManager();

			// No site has been assigned yet, so m_ReportingManager is still null and both
			// reporting items start unchecked; project events refresh them later.
			UpdateReportingUI();
			// Records usage once at construction; tmrUpdateStats repeats this every minute.
			UpdateUsageStats();

			// Device notifications need a window handle, so registration waits for HandleCreated.
			HandleCreated += frmMain_HandleCreated;
		}

		/// <summary>
		/// Shared by both constructors. Everything created here is owned by components, so it is
		/// disposed with the form.
		/// </summary>
		private void InitializeComponentContainer()
		{
			// The window position is stored under "MainWindow"; when none has been saved, the form
			// opens maximized.
			new RestoreFormLocation(components)
			{
				Name = "MainWindow",
				DefaultFormState = FormWindowState.Maximized,
				Parent = this
			};

			// Every 60000 ms (one minute) the usage stats, the title and the trial connection
			// limit are refreshed. The timer runs from construction.
			tmrUpdateStats = new System.Windows.Forms.Timer(components)
			{
				Enabled = true,
				Interval = 60000
			};
			tmrUpdateStats.Tick += tmrUpdateStats_Tick;

			// Created disabled; only the debug menu starts it, and it sets a 3000 ms interval
			// first.
			tmrPeriodicCrasher = new System.Windows.Forms.Timer(components)
			{
				Interval = 500
			};
			tmrPeriodicCrasher.Tick += tmrPeriodicCrasher_Tick;
		}

		private void frmMain_HandleCreated(object sender, EventArgs e)
		{
			// Registers only once: a recreated handle finds the stored handle non-zero and skips.
			// Nothing is registered without a port manager, as with the designer constructor.
			if ((m_hDeviceNotificationHandle == IntPtr.Zero) && (m_PortManager != null))
			{
				NLog.LogManager.GetCurrentClassLogger().Trace("frmMain: Register device notifications");
				// The port manager receives this form and returns the handle kept for Dispose;
				// WndProc below passes the resulting device messages through the port manager's
				// filter.
				m_hDeviceNotificationHandle = m_PortManager.RegisterNotifications(this);
			}
		}

		/// <summary>
		/// Disposing components also disposes the window manager, the timers and any visualizer
		/// host still registered by NewVisualizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Runs whether or not disposing. The handle is cleared afterwards so a second Dispose
			// does not unregister twice.
			if ((m_hDeviceNotificationHandle != IntPtr.Zero) && (m_PortManager != null))
			{
				m_PortManager.UnregisterNotifications(m_hDeviceNotificationHandle);
				m_hDeviceNotificationHandle = IntPtr.Zero;
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// Gives other classes in the assembly direct access to the dock-panel window manager.
		/// </summary>
		internal DockPanelWindowManager WindowManager => m_WindowManager;

		/// <summary>
		/// Throws when no monitor is registered. Outside startup, callers let that exception
		/// surface.
		/// </summary>
		private ApplicationMonitor GetApplicationMonitor()
		{
			var l_ApplicationMonitor = AppServices.GetService<ApplicationMonitor>();
			if (l_ApplicationMonitor == null)
			{
				throw new InvalidOperationException("Application monitor not available");
			}

			return l_ApplicationMonitor;
		}


		private IEnumerable<string> DirtyItemProvider()
		{
			// Passed to ProjectPersistenceUI to give it a chance to tell the user about
			// data that will be lost if they proceed.

			var l_DirtyItems = new List<string>();
			// Null hosts are skipped. The list is built eagerly, so the caller gets a snapshot of
			// the dirty visualizer names at the time of the call.
			l_DirtyItems.AddRange(m_WindowManager.HostedVisualizers.Where(x => (x != null) && x.Dirty).Select(x => x.ContentName));
			return l_DirtyItems;
		}


		/// <summary>
		/// Siting is what brings the form online. There is no equality check, so assigning the
		/// current site again removes and re-adds every service and handler.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}

			set
			{
				// The old site is detached before the new one is set, so services and handlers are
				// never registered on two sites at once.
				var sp = base.Site;
				if (sp != null)
				{
					RemoveFrom(sp);
				}

				// base.Site must be assigned before AddTo, because InitializeVisualizerMenu inside
				// it reads Site.
				base.Site = value;

				if (base.Site != null)
				{
					AddTo(base.Site);
				}
			}
		}


		/// <summary>
		/// AddTo depends on the site supplying IServiceContainer. Every service is added with
		/// promote set to true, so it is also offered to parent service containers.
		/// </summary>
		private void AddTo(ISite NewSite)
		{
			// Reporting is attached first so that UpdateControls, further down, sees the reporting
			// manager and enables the button.
			AttachReporting(NewSite);

			// Install our Provider
			NewSite.Container.Add(m_PersistenceUI, "ZENVAREL.PersistenceUI");

			var l_ServiceContainer = NewSite.GetService<IServiceContainer>();
			l_ServiceContainer.AddService(typeof (ISerialSourceEditor), this, true);
			// A new IntegrationManager is created for each siting, bound to this form;
			// ShowSetupArduinoIntegration later fetches it back from the site.
			l_ServiceContainer.AddService(typeof (IntegrationManager), new IntegrationManager(this), true);
			l_ServiceContainer.AddService(typeof (IMainWindow), this, true); // Visualizers, etc, get access to the main form

			l_ServiceContainer.AddService(typeof (IProjectPersistence), m_PersistenceUI, true); // Visualizers, etc. get access to our UI
			l_ServiceContainer.AddService(typeof (IRecentFilesHost), m_PersistenceUI, true); // Menu fills itself from our recent files
			// UpdateUsageStats looks this service up on the site, so usage stats are only gathered
			// once it is registered.
			l_ServiceContainer.AddService(typeof (IVisualizerHostWindowManager), m_WindowManager, true);

			// Menu extenders
			l_ServiceContainer.AddService(typeof (IExtendibleMenuProvider), m_MenuExtensionManager, true);

			// Error display
			l_ServiceContainer.AddService(typeof(IErrorReporter), ssMain, true);

			// These two come online after the editor has attached
			NewSite.Require<IProjectManager>(pm => AttachProjectManager(pm));
			// Neither service is assumed to exist yet; the two lambdas attach them through
			// AttachProjectManager and AttachRecentFiles.
			NewSite.Expect<IRecentFilesManager>(rfm => AttachRecentFiles(rfm));

			UpdateControls();
			// DisplayName reads m_ProjectManager without a null check, so this call must stay
			// after the Require line above.
			UpdateProjectName();

			// It runs again from InitializeMenus on Shown. The drop-down is cleared first, so the
			// second run rebuilds the items rather than duplicating them.
			InitializeVisualizerMenu();

			// Start monitoring sources
			InitializeSourceManagerMonitoring();
		}

		/// <summary>
		/// Mirrors AddTo: the same eight service types are removed and the persistence UI leaves
		/// the old container.
		/// </summary>
		private void RemoveFrom(ISite OldSite)
		{
			if (OldSite != null)
			{
				// Remove our Provider
				OldSite.Container.Remove(m_PersistenceUI);

				// We no longer manage the Editor service
				var l_ServiceContainer = OldSite.GetService<IServiceContainer>();
				// The types removed here must match the ones AddTo adds, or the old site keeps a
				// service that points at this form.
				l_ServiceContainer.RemoveService(typeof (ISerialSourceEditor));
				l_ServiceContainer.RemoveService(typeof (IntegrationManager));
				l_ServiceContainer.RemoveService(typeof (IMainWindow));
				l_ServiceContainer.RemoveService(typeof (IProjectPersistence));
				l_ServiceContainer.RemoveService(typeof (IRecentFilesHost));
				l_ServiceContainer.RemoveService(typeof (IVisualizerHostWindowManager));
				l_ServiceContainer.RemoveService(typeof (IExtendibleMenuProvider));
				l_ServiceContainer.RemoveService(typeof(IErrorReporter));
				DetachReporting();
			}

			// Runs even for a null site, so the recent-files menu is always unhooked.
			DetachRecentFiles();
			UpdateControls();
		}
		/// <summary>
		/// Detaching first means a second call, or a null manager, leaves at most one manager
		/// hooked to the Open drop-down.
		/// </summary>
		private void AttachRecentFiles(IRecentFilesManager NewManager)
		{
			// Hook up to the manager
			DetachRecentFiles();
			m_RecentFilesManager = NewManager;
			if (m_RecentFilesManager != null)
			{
				// The recent files go into the Open split button, positioned by
				// mnuOpenMenuSeparator, which is the first item of that drop-down.
				m_RecentFilesManager.AttachUI(tsbOpenProject, mnuOpenMenuSeparator);
			}
		}

		private void DetachRecentFiles()
		{
			// Unhook from open lists
			if (m_RecentFilesManager != null)
			{
				m_RecentFilesManager.DettachUI(tsbOpenProject);

				m_RecentFilesManager = null;
			}
		}

		private void AttachProjectManager(IProjectManager pm)
		{
			// Detaching first unhooks the previous manager's events and disposes its autosave
			// engine, so handlers are never doubled when the manager changes.
			DetachProjectManager();

			m_ProjectManager = pm;
			if (m_ProjectManager != null)
			{
				m_ProjectManager.ProjectLoaded += ProjectManager_Loaded;
				m_ProjectManager.ProjectNew += ProjectManager_New;
				m_ProjectManager.ProjectClosed += ProjectManager_Closed;
				m_ProjectManager.ProjectStateChanged += ProjectManager_StateChanged;

				// Start autosaving
				m_AutoSaveEngine = new AutoSaveEngine(m_ProjectManager);
				// A backup save raises AutoSavedBackup, which shows a short note on the status
				// strip.
				m_AutoSaveEngine.AutoSavedBackup += AutoSaveEngine_AutoSavedBackup;
			}
		}

		private void DetachProjectManager()
		{
			if (m_ProjectManager != null)
			{
				m_ProjectManager.ProjectLoaded -= ProjectManager_Loaded;
				m_ProjectManager.ProjectNew -= ProjectManager_New;
				m_ProjectManager.ProjectClosed -= ProjectManager_Closed;
				m_ProjectManager.ProjectStateChanged -= ProjectManager_StateChanged;
			}

			m_ProjectManager = null;

			// Disposed even when no project manager was set, because the engine's lifetime is tied
			// to this method, not to the manager reference.
			if (m_AutoSaveEngine != null)
			{
				m_AutoSaveEngine.AutoSavedBackup-= AutoSaveEngine_AutoSavedBackup;
				m_AutoSaveEngine.Dispose();
				m_AutoSaveEngine = null;
			}
		}

		/// <summary>
		/// Loaded and New refresh the reporting checks and then the title; Closed does the same and
		/// also clears errors on the status strip; StateChanged only refreshes the title.
		/// </summary>
		private void ProjectManager_Loaded(object sender, EventArgs e)
		{
			UpdateReportingUI();
			UpdateProjectName();
		}

		private void ProjectManager_New(object sender, EventArgs e)
		{
			UpdateReportingUI();
			UpdateProjectName();
		}

		private void ProjectManager_Closed(object sender, EventArgs e)
		{
			UpdateProjectName();
			UpdateReportingUI();
			ssMain.ClearErrors(true);
		}

		private void ProjectManager_StateChanged(object sender, ProjectStateChangedEventArgs e)
		{
			UpdateProjectName();
		}

		private void AutoSaveEngine_AutoSavedBackup(object sender, EventArgs e)
		{
			ssMain.ShowInfo("Autosaved backup.", true);
		}

		/// <summary>
		/// Handlers are hooked only when the site provides a reporting manager; the field still
		/// records a null result.
		/// </summary>
		private void AttachReporting(ISite NewSite)
		{
			m_ReportingManager = NewSite.GetService<IReportingManager>();
			if (m_ReportingManager != null)
			{
				m_ReportingManager.ReportGenerated += ReportManager_ReportGenerated;
				m_ReportingManager.ScheduledReportsEnabledChanged += ReportManager_ScheduledReportsEnabledChanged;
			}
		}

		private void DetachReporting()
		{
			if (m_ReportingManager != null)
			{
				m_ReportingManager.ReportGenerated -= ReportManager_ReportGenerated;
				m_ReportingManager.ScheduledReportsEnabledChanged -= ReportManager_ScheduledReportsEnabledChanged;
			}
		}

		/// <summary>
		/// Called once from Shown after FinishUISetup. The plugin catalog is optional; without it,
		/// only the built-in Tools items appear.
		/// </summary>
		private void InitializeMenus()
		{
			// The visualizer portion doesn't depend on the provided service
			// right now so this is pretty simple.
			InitializeVisualizerMenu();

			// We are always available to anything with the service container interface
			m_MenuExtensionManager.Register("Tools", new ToolStripMenuExtension(tsbTools, tsmsExtensionPoint, ExtensionDirection.BeforeExtensionPoint));

			// Get any plugin menus, which might be intended for the tools menu.
			var PluginCatalog = Site.GetService<IPluginCatalog>();
			if (PluginCatalog != null)
			{
				IEnumerable<IToolsMenuExtensionInstaller> toolsExtensions = PluginCatalog.SelectEnabledPlugins<IToolsMenuExtensionInstaller>();
				foreach (IToolsMenuExtensionInstaller toolsExtension in toolsExtensions)
				{
					// Each enabled installer receives the extension manager and the site; the
					// "Tools" point registered above places their items before tsmsExtensionPoint.
					toolsExtension.InstallMenuExtension(m_MenuExtensionManager, Site);
				}
			}
		}

		private void InitializeVisualizerMenu()
		{
			// This could be called more than once. We don't inherently know which items we added.
			// To date, it doesn't seem to matter, we just clear them all out.

			tsbVisualizers.DropDownItems.Clear();

			var Manager = Site.GetService<IVisualizerFactoryManager>();

			// Fixed at false, so beta visualizers never reach the menu from here.
			bool bDebug = false;
			
			// A factory reaches the menu only if it is not deprecated, not beta (bDebug is false)
			// and marked ShowOnMenus. Example: a deprecated factory with ShowOnMenus set stays off
			// the menu.
			var Factories = Manager.Factories.Where(x => !x.Description.Deprecated && (bDebug || !x.Description.Beta) && x.Description.ShowOnMenus);

			// Get a count of each category. Only display categories if more than one category.
			// This does not take into account whether or not something is hidden on the menu
			// and thus might actually display the headers anyway. We would need to pre-process
			// the factory items if so.
			var Categories = Manager.Factories.GroupBy(x => x.Description.Category);
			bool bShowCategories = Categories.Count() > 1;

			if (bShowCategories)
			{
				// Visible factories are grouped and ordered by category name, and items by factory
				// name; headers are plain bold items with no click handler.
				foreach (var g in Factories.GroupBy(x => x.Description.Category).OrderBy(x => x.Key))
				{
					// Factories with an empty category appear without a header.
					if (!string.IsNullOrEmpty(g.Key))
					{
						// Create Category Header
						var h = new ToolStripMenuItem(g.Key);
						h.Font = new Font(h.Font, FontStyle.Bold);
						tsbVisualizers.DropDownItems.Add(h);
					}


					// Create each factory in this category
					foreach (var f in g.OrderBy(x => x.Description.Name))
					{
						// Each item's Tag holds the creation id, which NewVisualizer_Click turns
						// back into a string and passes to NewVisualizer.
						var i = new ToolStripMenuItem(f.Description.Name, f.Description.CreateImage(tsMain.ImageScalingSize), NewVisualizer_Click)
						{
							Tag = f.Description.CreationId
						};

						tsbVisualizers.DropDownItems.Add(i);
					}
				}
			}
			else
			{
				// Each item is inserted at index 0, so descending order yields an ascending menu
				// above the fixed items. Example: C, B, A inserted in turn give A, B, C.
				foreach (var f in Factories.OrderByDescending(x => x.Description.Name))
				{
					var i = new ToolStripMenuItem(f.Description.Name, f.Description.CreateImage(tsMain.ImageScalingSize), NewVisualizer_Click)
					{
						Tag = f.Description.CreationId
					};

					tsbVisualizers.DropDownItems.Insert(0, i);
				}
			}

			// The designer's fixed items are re-added after Clear. The designer separator
			// tsbVisualizerSeparator is not; a new separator is used instead.
			tsbVisualizers.DropDownItems.Add(new ToolStripSeparator());
			tsbVisualizers.DropDownItems.Add(tsbShowVisualizersToolbox);
			tsbVisualizers.DropDownItems.Add(tsbShowCodeSamples);
			tsbVisualizers.DropDownItems.Add(tsbDockAllVisualizers);

			var ExtensionPoint = new ToolStripSeparator();
			tsbVisualizers.DropDownItems.Add(ExtensionPoint);
			
			// The trailing separator is the "Visualizers" extension point; extension items go
			// after it, and it hides itself while no extension items exist.
			var Extension = new ToolStripMenuExtension(tsbVisualizers, ExtensionPoint, ExtensionDirection.AfterExtensionPoint) {HideExtensionPointIfNoExtensionItems = true};

			m_MenuExtensionManager.Register("Visualizers", Extension);
		}

		private void InitializeUpdateManager()
		{
			// Links the update manager to the status bar
			ccUpdateManagerStatusIndicator.UpdateManager = m_UpdateManager;
			ccUpdateManagerStatusIndicator.UpdateStatus();

			// Setup menu items
			new UpdateDecorator_ToolstripButton(m_UpdateManager, tsbTools, tsbToolsCheckForUpdate);

			// All four handlers only log page views, and only when a measurement engine was
			// supplied.
			m_UpdateManager.BeginDownload += UpdateManager_BeginDownload;
			m_UpdateManager.DownloadFailed += UpdateManager_DownloadFailed;
			m_UpdateManager.DownloadSucceeded += UpdateManager_DownloadSucceeded;
			m_UpdateManager.UpdateCheckComplete += UpdateManager_UpdateCheckComplete;
		}

		private void UpdateManager_UpdateCheckComplete(object sender, UpdateCheckCompleteEventArgs e)
		{
			// An error takes precedence over an available update.
			string strOutcome = e.Error ? "error" : (e.UpdateAvailable ? "available" : "none");
			var strPage = "Update check";
			string[] strParams = { "update", "check", strOutcome };
			// The measurement engine is null when none was supplied, so usage logging here is
			// optional.
			m_MeasurementEngine?.LogPageView(strPage, strParams);
		}

		private void UpdateManager_DownloadSucceeded(object sender, DownloadArgs e)
		{
			var strPage = "Update downloaded";
			string[] strParams = { "update", "download-succeeded" };
			m_MeasurementEngine?.LogPageView(strPage, strParams);
		}

		private void UpdateManager_DownloadFailed(object sender, UpdateErrorArgs e)
		{
			var strPage = "Update download failed";
			string[] strParams = { "update", "download-failed" };
			m_MeasurementEngine?.LogPageView(strPage, strParams);
		}

		private void UpdateManager_BeginDownload(object sender, DownloadArgs e)
		{
			string strPage = "Begin download";
			string[] strParams = { "update", "download-begin" };
			m_MeasurementEngine?.LogPageView(strPage, strParams);
		}

		private void WindowManager_NewVisualizerWindowCreated(object sender, NewVisualizerHostEventArgs e)
		{
			string CreationId = e.Window.Visualizer.CreationId.Id;
			// The creation id serves both as the page name and as the second page parameter.
			m_MeasurementEngine?.LogPageView(CreationId, new[] { "visualizer", CreationId });
		}

		private void WindowManager_ActiveVisualizerChanged(object sender, EventArgs e)
		{
			RaiseActiveVisualizerChanged();
		}

		#region "Toolbars"

		/// <summary>
		/// Only the reporting button depends on a service here, so only it is enabled or disabled.
		/// </summary>
		private void UpdateControls()
		{
			// The menu items don't know about enabled/disabled services so fix that up here.

			tsbReporting.Enabled = (m_ReportingManager != null);
		}

		private void frmMain_Shown(object sender, EventArgs e)
		{
			// Startup order: a project named on the command line, then a recovered autosave, then
			// a blank project. Failures are reported but not rethrown, so the form still finishes
			// starting.
			try
			{
				if (!LoadCommandLineProject())
				{
					if (!LoadAutoSave())
					{
						m_PersistenceUI.New();
					}
				}
			}
			catch (Exception ex)
			{
				AppServices.Expect<IErrorReportingEngine>(re => re.Report(ex, false));
			}

			// Runs whether the startup project loaded, fell back or failed.
			LogStartup();

			// FinishUISetup returns false once the welcome has ended the program (Application.Exit
			// has closed this form), so the rest of the setup is skipped.
			if (FinishUISetup())
			{
				// FormClosing is hooked only here and not in the designer code, so a close before
				// this point, or after a false FinishUISetup, skips the survey, the save prompt
				// and the autosave discard.
				this.FormClosing += frmMain_FormClosing;

				m_UpdateManager.BeginCheck(null, true, 0);

				// The returned task is not awaited here, so Shown continues while the scan runs,
				// and a false result shows no message on this path.
				m_ExampleManager.StartScanForExamples();

				// Rebuilds the visualizer menu and registers the Tools extension point and the
				// plugin menu items.
				InitializeMenus();
			}
		}

		private bool LoadCommandLineProject()
		{
			var l_strArgs = Environment.GetCommandLineArgs();
			// Index 0 is the executable path, so the project file is the first real argument. Any
			// further arguments are ignored.
			return (l_strArgs.Length >= 2) && LoadCommandLineProject(l_strArgs[1]);
		}

		private bool LoadCommandLineProject(string strFilePath)
		{
			// A missing file returns false silently. An unknown extension shows a message and also
			// returns false, so startup falls back to the autosave.
			if (System.IO.File.Exists(strFilePath))
			{
				var ext = System.IO.Path.GetExtension(strFilePath);
				// Only .mlx and .mlpz are opened, compared without regard to case. Example:
				// "Plant.MLPZ" opens, while "Plant.txt" shows the unknown-format message.
				if (string.Equals(ext, ".mlx", StringComparison.OrdinalIgnoreCase) || string.Equals(ext, ".mlpz", StringComparison.OrdinalIgnoreCase))
				{
					try
					{
						// If Open throws, the error is reported and the method falls through to
						// return false, so startup tries the autosave next.
						m_PersistenceUI.Open(strFilePath);
						return true;
					}
					catch (Exception ex)
					{
						AppServices.Expect<IErrorReportingEngine>(re => re.Report(ex, false));
					}
				}
				else
				{
					MessageBox.Show(string.Format(Resources.Err_UnknownFileFormat, strFilePath), Application.ProductName, 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			return false;
		}


		/// <summary>
		/// Both m_AutoSaveEngine and m_ProjectManager are used directly, so this needs an attached
		/// project manager. The Open menu's recover item calls it as well.
		/// </summary>
		private bool LoadAutoSave()
		{
			string l_AutoSaveFile = m_AutoSaveEngine.CheckForAutoSaves();
			if (!string.IsNullOrEmpty(l_AutoSaveFile))
			{
				try
				{
					// The autosave path goes to New, the same call the template menu uses for
					// template files, rather than to Open.
					m_PersistenceUI.New(l_AutoSaveFile);
					// A recovered autosave is marked dirty, so closing prompts to save it instead
					// of dropping it.
					m_ProjectManager.MarkDirty();
					return true;
				}
				catch (Exception ex)
				{
					AppServices.Expect<IErrorReportingEngine>(re => re.Report(ex, false));
				}
			}

			return false;
		}


		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{

			// Set before the survey and the save prompt, so connection events that arrive during
			// closing stop queuing dialogs.
			m_bClosing = true;

			// No survey during a Windows shutdown.
			if (e.CloseReason != CloseReason.WindowsShutDown)
			{
				// The survey comes before the save prompt, so it is offered even when the close is
				// later cancelled.
				frmSurvey.AskToSurvey(this);
			}


			// If SaveIfChanged returns false, the close is cancelled. Autosaves are discarded only
			// once the close goes ahead.
			if (!m_PersistenceUI.SaveIfChanged())
			{
				e.Cancel = true;
			}
			else
			{
				m_AutoSaveEngine.DiscardAutoSaves();
			}

			// "Stop" is logged whether or not the close was cancelled.
			m_MeasurementEngine?.LogPageView("Stop", new[] { "stop" });
		}

		private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// FormClosed fires only after a close that went ahead, so ApplicationClosing is never
			// raised for a cancelled close.
			RaiseApplicationClosing();
		}

		/// <summary>
		/// Exposes the persistence UI under its recent-files role to other classes in the assembly.
		/// </summary>
		internal IRecentFilesHost RecentFilesHost => m_PersistenceUI;


		public void NewVisualizer(string strCreationId)
		{
			// The host is added to components so it is disposed with the form. It is removed again
			// when it closes, so closed hosts are not kept.
			var Child = m_WindowManager.NewHostedVisualizer(strCreationId);
			Child.FormClosed += Window_FormClosed;
			components.Add(Child);
		}

		private void Window_FormClosed(object sender, FormClosedEventArgs e)
		{
			IComponent Child = sender as IComponent;
			// Removing the closed host keeps components from holding closed windows until the form
			// itself is disposed.
			components.Remove(Child);
		}

		private void NewVisualizer_Click(object sender, EventArgs e)
		{
			// Items without a tag are ignored.
			var CreationId = (sender as ToolStripItem)?.Tag?.ToString();
			if (!string.IsNullOrEmpty(CreationId))
			{
				NewVisualizer(CreationId);
			}
		}

		#endregion

		#region ISerialSourceEditor Members

		void ISerialSourceEditor.Show()
		{
			// The serial source editor is shown by activating the first visualizer whose creation
			// id is "SourceManager".
			m_WindowManager.ActivateFirstVisualizer("SourceManager");
		}
		#endregion

		/// <summary>
		/// The title is built as display name, " - ", product name and license label. Example: an
		/// unsaved, dirty trial project with a lifetime of 10 gives UnsavedProject + " *" + " - " +
		/// product name + LIC_Trial + LIC_Remain formatted with 10.
		/// </summary>
		private void UpdateProjectName()
		{
			string License;

			// No longer have expired but unregistered since transitional option is no longer supported.
			char cLicense = RegistrationManager.Options();

			// Registration codes map to license labels. Any other code is shown as a trial.
			if (cLicense == 'B')
			{
				License = Resources.LIC_Commercial;
			}
			else if (cLicense == 'E')
			{
				License = Resources.LIC_Educational;
			}
			else if (cLicense == 'P')
			{
				License = Resources.LIC_Personal;
			}
			else if (cLicense == 'e')
			{
				License = Resources.LIC_Enterprise;
			}
			else
			{
				License = Resources.LIC_Trial;
				// The lambda appends to the captured License string, so the remaining count is in
				// place before the title is assembled below.
				AppServices.Optionally<ILogLifetime>(ll =>
				{
					int Lifetime = ll.Lifetime;

					// int.MaxValue means no remaining count is known, so nothing is appended.
					if (Lifetime != int.MaxValue)
					{
						License += string.Format(Resources.LIC_Remain, Lifetime);
					}
				});
			}

			string ProductName = Application.ProductName;

			// This is an example of how to customize branding based on the passed in Id
			if (string.Equals(AppServices.Id, "MLP-Partner"))
			{
				ProductName = "MegunoLink:IoT";
			}

			// Runs from the constructor path, project events, the About menu, FinishUISetup and
			// every timer tick, so the title tracks license and dirty state.
			Text = DisplayName(true) + " - " + ProductName + License;
		}


		/// <summary>
		/// Parts are appended in a fixed order: name, read-only marker, then " *". Example: a
		/// saved, read-only, dirty project gives Filename + ReadOnly + " *". With
		/// bAppendDirtyMarker false only the name is returned; the one caller here passes true.
		/// </summary>
		private string DisplayName(bool bAppendDirtyMarker)
		{
			var sb = new StringBuilder(30);

			// Requires an attached project manager; a null m_ProjectManager throws here.
			if (m_ProjectManager.HasBeenSaved)
			{
				sb.Append(m_ProjectManager.Filename);
			}
			else
			{
				sb.Append(Resources.UnsavedProject);
			}

			if (bAppendDirtyMarker)
			{
				if (m_ProjectManager.IsReadOnly)
				{
					sb.Append(Resources.ReadOnly);
				}
				if (m_ProjectManager.Dirty)
				{
					sb.Append(@" *");
				}
			}

			return sb.ToString();
		}


		private void tsbNewProject_Click(object sender, EventArgs e)
		{
			m_PersistenceUI.New();
		}

		private void tsbNewProjectWithTemplates_DropDownOpening(object sender, EventArgs e)
		{
			// The manager is disposed once the menu is built, so only each template's title and
			// path are copied into new items.
			using (var tfm = new TemplateFileManager(StartupPanelStyles.ShowUserTemplates))
			{
				tsbNewProjectWithTemplates.DropDownItems.Clear();

				// This has to be done with care, to make sure the ownership
				// of the items doesn't remove them from our own copy of the list.
				foreach (var t in tfm.Templates)
				{
					// The Tag holds only the template's path string, which tsbTemplateItem_Click
					// casts back.
					var mi = new ToolStripMenuItem(t.Title) { Tag = t.FilePath };
					mi.Click += tsbTemplateItem_Click;
					tsbNewProjectWithTemplates.DropDownItems.Add(mi);
				}
			}
		}

		private void tsbTemplateItem_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem tsmi)
			{
				// The cast needs Tag to be a string, which the menu builder above always sets.
				var strPath = (string)tsmi.Tag;
				// A template removed since the menu was built falls back to a blank project.
				if (File.Exists(strPath))
				{
					m_PersistenceUI.New(strPath);
				}
				else
				{
					m_PersistenceUI.New();
				}
			}
		}

		private void tsbSaveProject_Click(object sender, EventArgs e)
		{
			bool bConvertToMlpz = false;
			// Only saved .mlx projects get the upgrade offer. Yes goes to SaveAs so a new name can
			// be chosen; any other answer saves in place in the old format.
			if (m_ProjectManager.HasBeenSaved && Path.GetExtension(m_ProjectManager.ProjectPath).Equals(".mlx", StringComparison.OrdinalIgnoreCase))
			{
				// Offer to Upgrade File format when saving as mlx.
				using (var dlg = new frmUpgradeFileFormat())
				{
					bConvertToMlpz = (dlg.ShowDialog(this) == DialogResult.Yes);
				}
			}

			if (bConvertToMlpz)
			{
				m_PersistenceUI.SaveAs();
				return;
			}

			m_PersistenceUI.Save();
		}

		private void tsbSaveProjectAs_Click(object sender, EventArgs e)
		{
			m_PersistenceUI.SaveAs();
		}

		/// <summary>
		/// After a Yes, a copy of the current project goes to the fixed default path;
		/// tsbResetDefault deletes that same file.
		/// </summary>
		private void tsbSaveAsDefaultProject_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(@"Make current project the default template for creating new projects?",
				Application.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				m_ProjectManager.SaveAs(MLPProjectManager.DefaultProjectPath, true, true);
			}
		}

		private void tsbResetDefault_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(@"Restore original startup default?",
				Application.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// File.Delete does not throw when the file is already absent, so resetting twice
				// does no harm.
				File.Delete(MLPProjectManager.DefaultProjectPath);
			}
		}

		/// <summary>
		/// The chosen name is turned into a user template path; cancelling the dialog saves
		/// nothing.
		/// </summary>
		private void tsbSaveAsTemplateProject_Click(object sender, EventArgs e)
		{
			using (var t = new frmTemplateName())
			{
				if (t.ShowDialog(this) == DialogResult.OK)
				{
					var strPath = TemplateFileManager.GetUserTemplatePath(t.TemplateName);
					m_ProjectManager.SaveAs(strPath, true, true);
				}
			}
		}

		private void tsbOpenProject_ButtonClick(object sender, EventArgs e)
		{
			m_PersistenceUI.Open();
		}

		private void tsbShowVisualizersToolbox_Click(object sender, EventArgs e)
		{
			// The creation id is read from the VisualizerAttribute on ccVisualizerSelector; First
			// throws if that attribute is missing. The window is then pinned open if it was
			// auto-hidden.
			var Window = m_WindowManager.ActivateFirstVisualizer(typeof(ccVisualizerSelector)
				.GetAttributes<VisualizerAttribute>(false).First().CreationId);

			ShowAutoHideWindow(Window);
		}

		private void tsbShowCodeSamples_Click(object sender, EventArgs e)
		{
			// Same pattern as the toolbox item, using the VisualizerAttribute on
			// ccDocumentationPanel.
			var Window = m_WindowManager.ActivateFirstVisualizer(typeof(ccDocumentationPanel)
				.GetAttributes<VisualizerAttribute>(false).First().CreationId);

			ShowAutoHideWindow(Window);
		}

		private static void ShowAutoHideWindow(IVisualizerHostWindow Window)
		{
			if (Window is frmVisualizerHost h)
			{
				// Only auto-hide states are pinned open on their matching side. Docked, floating
				// and document windows are left as they are.
				switch (h.DockState)
				{
				case DockState.DockBottomAutoHide:
					h.DockState = DockState.DockBottom;
					break;
				case DockState.DockLeftAutoHide:
					h.DockState = DockState.DockLeft;
					break;
				case DockState.DockRightAutoHide:
					h.DockState = DockState.DockRight;
					break;
				case DockState.DockTopAutoHide:
					h.DockState = DockState.DockTop;
					break;
				}
			}
		}

		private void tsbDockAllVisualizers_Click(object sender, EventArgs e)
		{
			// Safe using closure because this is an immediate call
			// that we know doesn't end up surprising us.
			var l_Hosts = new List<FloatWindow>(m_WindowManager.DockPanelWindowHost.FloatWindows);
			var l_DockPane = m_WindowManager.DockPanelWindowHost.ActiveDocumentPane;
			// The target pane is the active document pane, else the first document pane, else the
			// first pane the first float window can dock to. Once found, it is reused for every
			// window.
			if (l_DockPane == null)
			{
				l_DockPane = m_WindowManager.DockPanelWindowHost.Panes.FirstOrDefault(x => x.DockState == DockState.Document);
			}

			// The loop runs over the list copied above, not over the live FloatWindows collection.
			foreach (IDockDragSource fw in l_Hosts)
			{
				if (l_DockPane == null)
				{
					l_DockPane = m_WindowManager.DockPanelWindowHost.Panes.FirstOrDefault(x => fw.CanDockTo(x));
				}

				// Windows that cannot dock to the chosen pane stay floating.
				if ((l_DockPane != null) && fw.CanDockTo(l_DockPane))
				{
					fw.DockTo(l_DockPane, DockStyle.Fill, 0);
				}
			}
		}

		#region IApplicationUpdate Members

		bool IApplicationUpdate.ExitApplication()
		{
			Close();

			// We have to return this but we can't control what actually will take place because
			// the user hasn't been prompted to save yet. They can cancel the close. :(
			return true;
		}

		/// <summary>
		/// Raised from frmMain_FormClosed, after the form has actually closed.
		/// </summary>
		public event EventHandler ApplicationClosing;

		private void RaiseApplicationClosing()
		{
			ApplicationClosing.Dispatch(this);
		}

		#endregion

		#region IMainWindow Members

		/// <summary>
		/// Passes through to the window manager, which tracks the active host.
		/// </summary>
		public IVisualizerHostWindow ActiveVisualizer => m_WindowManager.ActiveVisualizer;

		#endregion

		/// <summary>
		/// Raised from WindowManager_ActiveVisualizerChanged with this form as sender and empty
		/// arguments.
		/// </summary>
		public event EventHandler ActiveVisualizerChanged;

		public event EventHandler ActivatedApplication;

		public event EventHandler DeactivateApplication;

		private void RaiseActiveVisualizerChanged()
		{
			EventHandler l_Handler = ActiveVisualizerChanged;
			l_Handler?.Invoke(this, EventArgs.Empty);
		}

		private void RaiseDeactivateApplication()
		{
			DeactivateApplication?.Invoke(this, EventArgs.Empty);
		}

		private void frmMain_Activated(object sender, EventArgs e)
		{
			// Activation and deactivation of the form are forwarded as IMainWindow events.
			ActivatedApplication.Dispatch(this);
		}

		private void frmMain_Deactivate(object sender, EventArgs e)
		{
			RaiseDeactivateApplication();
		}

		protected override void WndProc(ref Message m)
		{
			// The port manager sees every message before the base form handles it, including the
			// device-change notifications registered in HandleCreated.
			m_PortManager?.FilterDeviceChangeNotifiedMessages(ref m);
			base.WndProc(ref m);
		}

		#region "Help menu"

		private void mnuVisitWebsite_Click(object sender, EventArgs e)
		{
			AppServices.Require<IWebDestinations>(wd =>
			{
				WebBrowser.ShowUrl(wd.HomePage, "menu");
			});
		}

		private void mnuPurchase_Click(object sender, EventArgs e)
		{
			RegistrationManager.RegisterOnline();
		}

		private void mnuSuggestFeature_Click(object sender, EventArgs e)
		{
			// The feature and bug items differ only in the string passed to ShowContactPage, which
			// goes with the contact page address to WebBrowser.ShowUrl.
			ShowContactPage("feature");
		}

		private void mnuReportBug_Click(object sender, EventArgs e)
		{
			ShowContactPage("bug");
		}

		private void ShowContactPage(string strContent)
		{
			AppServices.Require<IWebDestinations>(wd =>
			{
				WebBrowser.ShowUrl(wd.ContactPage, strContent);
			});
		}

		private void mnuAboutMLP_Click(object sender, EventArgs e)
		{
			// Shift held on its own reveals the hidden debug menu instead of showing the About
			// dialog.
			if (ModifierKeys == Keys.Shift)
			{
                // For now this needs to be a shortcut for regular customers so
                // we can respond to beta purchases. May be useful to beta testers
                // for developer tools too.
                tsbDebug.Visible = true;
			}
			else
			{
				// The About dialog fetches the measurement engine from AppServices rather than
				// using the field set in the constructor.
				using (var aboutDlg = new frmAbout(AppServices.GetService<IMeasurementEngine>()))
				{
					aboutDlg.ShowDialog(this);
				}
			}

			// Runs after either branch, so the title is rebuilt once the About dialog closes.
			UpdateProjectName();
		}

		private void tsbSendFeedback_Click(object sender, EventArgs e)
		{
			IWebDestinations WebDestinations = AppServices.GetRequiredService<IWebDestinations>();
			// Falls back to the contact page when no survey page is set. With neither page set,
			// nothing opens.
			Uri SurveyUri = WebDestinations.SurveyPage ?? WebDestinations.ContactPage;
			
			// With neither a survey nor a contact page, the click does nothing.
			if (SurveyUri != null)
			{
				WebBrowser.ShowUrl(SurveyUri, "menu");
			}
		}

		#endregion

		#region "Reporting"

		private void tsbSendReports_Click(object sender, EventArgs e)
		{
			// Also bound to F2 by the designer through the item's shortcut keys.
			GenerateReportNow();
		}

		private void tsbSendScheduledReports_Click(object sender, EventArgs e)
		{
			ToggleScheduledReporting();
		}

		private void tsbConfigureReports_Click(object sender, EventArgs e)
		{
			if (m_ReportingManager != null)
			{
				AppServices.Expect<IFeatureMonitor>(x => x.ReportFeatureUse("ConfigureReports"));
				m_ReportingManager.EditConfiguration(this, m_ProjectManager);
			}
		}

		private void tsbReporting_ButtonClick(object sender, EventArgs e)
		{
			ToggleScheduledReporting();
		}

		private void ToggleScheduledReporting()
		{
			if (m_ReportingManager != null)
			{
				// Toggling goes through EnableReporting, so the check marks are refreshed as part
				// of the same call.
				EnableReporting(!m_ReportingManager.ScheduledReportsEnabled);
			}
		}

		private void UpdateReportingUI()
		{
			// Unchecked whenever no reporting manager is attached.
			bool l_Enable = ((m_ReportingManager != null) && m_ReportingManager.ScheduledReportsEnabled);
			tsbSendScheduledReports.Checked = l_Enable;
			tsbReporting.Checked = l_Enable;
		}

		/// <summary>
		/// The designer hides this label, so it first appears with the first report. Both a direct
		/// send and the ReportGenerated event lead here.
		/// </summary>
		private void ShowReportGenerationTime()
		{
			DateTime dt = DateTime.Now;
			tssLastReport.Text = $"Last report: {dt.ToShortDateString()}, {DateTime.Now.ToLongTimeString()}";
			tssLastReport.Visible = true;
		}

		public void GenerateReportNow()
		{
			if (m_ReportingManager != null)
			{
				m_ReportingManager.GenerateReports();

				ShowReportGenerationTime();
			}
		}

		public void EnableReporting(bool bEnable)
		{
			if (m_ReportingManager != null)
			{
				m_ReportingManager.ScheduledReportsEnabled = bEnable;
			}

			// Runs even without a reporting manager, which leaves both items unchecked.
			UpdateReportingUI();
		}

		private void ReportManager_ScheduledReportsEnabledChanged(object sender, EventArgs e)
		{
			UpdateReportingUI();
		}

		private void ReportManager_ReportGenerated(object sender, EventArgs e)
		{
			ShowReportGenerationTime();
		}
		#endregion
		#region "Tools Menu"

		private void ShowSetupArduinoIntegration()
		{
			// The IntegrationManager is the one AddTo registered on the site, so this needs a
			// sited form. Both the Tools item and the Library Examples item route here.
			Site.GetService<IntegrationManager>().SetupArduinoIntegration();
			m_MeasurementEngine?.LogPageView("Setup Arduino Integration", new []{"setup-integration"});
		}

		private void tsbSetupArduinoUploadMonitor_Click(object sender, EventArgs e)
		{
			ShowSetupArduinoIntegration();
		}

		private void tsbLibraryExamples_SetupArduinoIntegration_Click(object sender, EventArgs e)
		{
			ShowSetupArduinoIntegration();
		}

		private async void tsbLibraryExamples_Refresh_Click(object sender, EventArgs e)
		{
			// An async void event handler; the awaited refresh re-enables its menu item when the
			// scan returns.
			await RefreshLibraryExamples();
		}

		public async Task RefreshLibraryExamples()
		{
			// Disabled during the scan so a second refresh cannot start from the menu; re-enabled
			// when the scan returns.
			tsbLibraryExamples_Refresh.Enabled = false;
			
			if (!await m_ExampleManager.StartScanForExamples())
			{
				MessageBox.Show(this, "Unable to load examples. Try reinstalling MegunoLink", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			tsbLibraryExamples_Refresh.Enabled = true;

		}

		private void tsbPolicyEditor_Click(object sender, EventArgs e)
		{
			
		}

		private void tsbTools_DropDownOpening(object sender, EventArgs e)
		{
			tsmEditVirtualSources.Visible = !tsmEditVirtualSources.Visible && (Site?.GetService<IVirtualStreamManagerEditor>() != null);
			tsbConfiguremDNS.Visible = !tsbConfiguremDNS.Visible && (Site?.GetService<IMDNSService>() != null);
		}

		private void tsbConfiguremDNS_Click(object sender, EventArgs e)
		{
			// Without an mDNS service on the site, the click does nothing.
			var MDNSService = Site?.GetService<IMDNSService>();

			MDNSService?.Manage(this);
		}


		private void tsmEditVirtualSources_Click(object sender, EventArgs e)
		{
			// The virtual source editor is requested through the site, with editing done in the
			// lambda.
			Site.Require<IVirtualStreamManagerEditor>(x => x.EditSources());
		}
		#endregion


		#region "Open Menu"

		private void tsbOpenProject_DropDownOpening(object sender, EventArgs e)
		{
			var l_ProjectFile = Site?.GetService<IProjectFile>();

			bool l_bArduinoCode = false;
			bool l_bProjectFolder = false;
			// Both items stay disabled until the project has been saved, because only then is
			// there a project folder.
			if (l_ProjectFile != null && l_ProjectFile.HasBeenSaved)
			{
				var l_strPath = l_ProjectFile.ProjectFolder;
				// The Arduino item needs Arduino files in the project folder; the folder item only
				// needs the folder to exist.
				l_bArduinoCode = ArduinoFile.AnyArduinoFilesIn(l_strPath);
				l_bProjectFolder = Directory.Exists(l_strPath);
			}
			mnuOpenArduinoCode.Enabled = l_bArduinoCode;
			mnuOpenProjectFolder.Enabled = l_bProjectFolder;
		}

		private void mnuOpenArduinoCode_Click(object sender, EventArgs e)
		{
			var l_ProjectFile = Site?.GetService<IProjectFile>();
			if (l_ProjectFile != null && l_ProjectFile.HasBeenSaved)
			{
				var l_strArduinoFile = ArduinoFile.GetArduinoFileIn(l_ProjectFile.ProjectFolder);
				// An empty result means no file was found, and nothing opens.
				if (!string.IsNullOrEmpty(l_strArduinoFile))
				{
					ArduinoFile.Open(l_strArduinoFile);
				}
			}
		}

		private void mnuOpenProjectFolder_Click(object sender, EventArgs e)
		{
			var l_ProjectFile = Site?.GetService<IProjectFile>();
			if (l_ProjectFile != null && l_ProjectFile.HasBeenSaved)
			{
				// Explores the project file path itself, not ProjectFolder.
				WindowsExplorer.ExploreItem(l_ProjectFile.ProjectPath);
			}
		}

		private void bttnBuyNow_Click(object sender, EventArgs e)
		{
			// The Buy Now button and the Purchase menu item make the same call.
			RegistrationManager.RegisterOnline();
		}

		private void mnuOpenRecoverAutosave_Click(object sender, EventArgs e)
		{
			// The bool result is ignored here, so when no autosave exists the item does nothing
			// visible.
			LoadAutoSave();
		}
		#endregion

		#region "Startup, licensing and usage"

		private void LogStartup()
		{
			AppServices.Expect<IMeasurementEngine>(x => x.LogStart());

			// A missing monitor or a failed status report is swallowed, so startup continues.
			try
			{
				GetApplicationMonitor().ReportStatus();
			}
			catch (Exception)
			{
			}
		}

		private bool FinishUISetup()
		{
			if (!RegistrationManager.IsRegistered())
			{
				bttnBuyNow.Visible = true;

				// A test value of 2 skips the welcome screen and continues. Otherwise the welcome
				// dialog's result decides, and false stops the rest of the setup in frmMain_Shown.
				bool bContinue = AppServices.Optionally<ITestManager, int>(0, tm => tm.GetValue("T2")) == 2 || ShowWelcome(false);
				// The title is rebuilt after the welcome step, whatever its result.
				UpdateProjectName();
				return bContinue;
			}

			// Registered users never see the Buy Now button or the welcome screen.
			bttnBuyNow.Visible = false;
			return true;
		}

		private void InitializeSourceManagerMonitoring()
		{
			// Runs from AddTo, so connection and source events reach this form only after it has
			// been sited.
			Site.Require<SerialSourceManager>(x =>
			{
				x.ConnectionStateChanged += SourceManager_ConnectionStateChanged;
				x.NewSource += SourceManager_NewSource;
				x.RemovingSource += SourceManager_RemovingSource;
			});
		}

		private void SourceManager_NewSource(object sender, SerialSourceEventArgs e)
		{
			// Adding and removing a source are both logged under the "Connect" page, with the
			// source type as the last parameter.
			m_MeasurementEngine?.LogPageView("Connect", new[] { "source", "new", e.Source.SourceTypeId });
		}

		private void SourceManager_RemovingSource(object sender, SerialSourceEventArgs e)
		{
			m_MeasurementEngine?.LogPageView("Connect", new[] { "source", "remove", e.Source.SourceTypeId });
		}

		/// <summary>
		/// Trial limit for unregistered users, checked on every connect event. The first connection
		/// of the session starts both clocks, so the first nag needs more than five minutes of
		/// later connects. Example: connect at 10:00, reconnect at 10:03 gives no nag; reconnect at
		/// 10:06 gives a nag and moves the nag clock to 10:06. When the test value is above zero,
		/// any connect after 11:00 disconnects the source and shows the trial reminder instead of a
		/// nag.
		/// </summary>
		private void SourceManager_ConnectionStateChanged(object sender, ConnectionStateChanged e)
		{
			bool bConnected = e.Source.IsConnected;
			// Connects and disconnects are logged for every user; the trial checks below run only
			// on a connect by an unregistered user.
			m_MeasurementEngine?.LogPageView("Connect", new[] { "source", e.Source.IsConnected ? "connect" : "disconnect", e.Source.SourceTypeId });

			if (bConnected && !RegistrationManager.IsRegistered())
			{
				// 0 is passed as the fallback value, so with no test manager the connection limit
				// does not apply.
				int nTest = AppServices.Optionally<ITestManager, int>(0, tm => tm.GetValue("T2"));

				DateTime dtNow = DateTime.UtcNow;
				// Set once and never cleared, so the one-hour limit counts from the first
				// connection of the whole session, not the current one.
				if (m_dtFirstConnection == DateTime.MinValue)
				{
					m_dtFirstConnection = dtNow;
				}

				if (m_dtLastNag == DateTime.MinValue)
				{
					m_dtLastNag = dtNow;
				}

				bool bDisconnected = false;
				if (nTest > 0 && dtNow - m_dtFirstConnection > m_tsMaxConnectionTime)
				{
					// Disconnecting here also sets bDisconnected, which suppresses the nag in
					// favour of the reminder below.
					e.Source.Disconnect();
					bDisconnected = true;
				}

				TimeSpan tsSinceNag = dtNow - m_dtLastNag;
				// Once closing has started, no dialogs are queued.
				if (!m_bClosing)
				{
					if (tsSinceNag > m_tsNagInterval && !bDisconnected)
					{
						m_dtLastNag = dtNow;
						// BeginInvoke queues the modal dialog on the UI thread, so the source's
						// event handler returns before the dialog blocks.
						BeginInvoke(new Action(ShowNag));
					}

					if (bDisconnected)
					{
						// The reminder depends only on the disconnect and on m_bClosing, not on
						// the nag interval.
						BeginInvoke(new Action(ShowReminder));
					}
				}
			}
		}

		private void ShowNag()
		{
			// The flag keeps nag and reminder dialogs from stacking when several events queue them
			// at once. A request made while one is open is dropped, not deferred.
			if (!m_bActiveNag)
			{
				m_bActiveNag = true;
				using (var dlg = new frmConnectionReminder())
				{
					// The dialog is modal with this form as owner; the flag is cleared only after
					// it closes.
					dlg.ShowDialog(this);
				}
				m_bActiveNag = false;
			}
		}

		private void ShowReminder()
		{
			// The parameterless overload exists so it can be passed as an Action to BeginInvoke;
			// it always uses bTest false.
			ShowReminder(false);
		}

		private void ShowReminder(bool bTest)
		{
			if (!m_bActiveNag)
			{
				m_bActiveNag = true;
				try
				{
					// try/finally clears the guard even if showing the welcome throws, so later
					// reminders are not blocked.
					WelcomeManager.ShowWelcome(this, new ccTrialEnds(), () => new frmWelcomeHost("Trial evaluation time finished for this session"), bTest);
				}
				finally
				{
					m_bActiveNag = false;
				}
			}
		}

		private bool ShowWelcome(bool bTest = false)
		{
			// The result is the welcome manager's verdict; FinishUISetup continues only on true,
			// and the debug menu calls this with bTest true.
			return WelcomeManager.ShowWelcome(this, new ccSimpleWelcome(), () => new frmWelcomeHost(null), bTest);
		}

		/// <summary>
		/// The timer-driven side of the connect check. It applies the same one-hour limit to
		/// sources that stay connected, because the connect event does not fire again for them.
		/// </summary>
		private void ProcessConnections()
		{
			if (m_dtFirstConnection != DateTime.MinValue && !RegistrationManager.IsRegistered())
			{
				if (AppServices.Optionally<ITestManager, int>(0, tm => tm.GetValue("T2")) > 0 && DateTime.UtcNow - m_dtFirstConnection > m_tsMaxConnectionTime)
				{
					bool bWasConnected = false;
					try
					{
						// Every source is disconnected, connected or not; bWasConnected records
						// whether any was connected. Example: three sources with one connected
						// queue a single reminder.
						var SourceManager = Site?.GetService<SerialSourceManager>();
						foreach (SerialSource Source in SourceManager.Sources)
						{
							bWasConnected |= Source.IsConnected;
							Source.Disconnect();
						}
					}
					finally
					{
						// In the finally block, so the reminder is still queued when a later
						// Disconnect throws after a connected source was found.
						if (bWasConnected)
						{
							BeginInvoke(new Action(ShowReminder));
						}
					}
				}
			}
		}

		private void tmrUpdateStats_Tick(object sender, EventArgs e)
		{
			// Stats first, then the title, then the connection limit, once per one-minute tick.
			UpdateUsageStats();
			UpdateProjectName();
			ProcessConnections();
		}

		private void UpdateUsageStats()
		{
			// Runs only when the site supplies a window manager; a missing application monitor
			// then throws out of the timer tick.
			Site.Optionally<IVisualizerHostWindowManager>(vhm => GetApplicationMonitor().UpdateStats(vhm.HostedVisualizers));
		}

		#endregion

		#region "Debug menu"

		private void tsmDebugSaveStats_Click(object sender, EventArgs e)
		{
			using (var dlg = new SaveFileDialog())
			{
				dlg.Filter = "Xml files|*.xml|All files|*.*";
				dlg.FileName = "Stats.xml";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// The stats go to the chosen file; cancelling the dialog writes nothing.
					GetApplicationMonitor().SaveReportedStats(dlg.FileName);
				}
			}
		}

		private void mnuDebugShowUserError_Click(object sender, EventArgs e)
		{
			// Throws from the click handler, so the exception travels to whatever handles
			// UI-thread exceptions.
			throw new ApplicationException("User error");
		}

		private void tsbCrashApplication_Click(object sender, EventArgs e)
		{
			throw new Exception("Just testing");
		}

		private void mnuDebugTrialEnded_Click(object sender, EventArgs e)
		{
			ShowReminder();
		}

		private void mnuDebugCrashPeriodically_Click(object sender, EventArgs e)
		{
			// Each click resets the interval to 3000 ms and flips the timer; the menu check mark
			// is refreshed in tsbDebug_DropDownOpening.
			tmrPeriodicCrasher.Interval = 3000;
			tmrPeriodicCrasher.Enabled = !tmrPeriodicCrasher.Enabled;
		}

		private void tmrPeriodicCrasher_Tick(object sender, EventArgs e)
		{
			// Post-increment, so the first message reads "#0".
			int nCrashCounter = m_nCrashCounter++;
			throw new ApplicationException(string.Format("Periodic crash test #{0}", nCrashCounter));
		}

		private void tsbReportStats_Click(object sender, EventArgs e)
		{
			// Both stats items go through GetApplicationMonitor, so they throw when no monitor is
			// registered.
			GetApplicationMonitor().ReportStats();
		}

		private void tsbStatsInfo_Click(object sender, EventArgs e)
		{
			GetApplicationMonitor().ShowInfo(this);
		}

		private void tsbViewRoamingDataFolder_Click(object sender, EventArgs e)
		{
			WindowsExplorer.ExploreFolder(ZENVAREL.Persistence.Storage.UserAppDataPath());
		}

		private void tsbViewLocalDataFolder_Click(object sender, EventArgs e)
		{
			WindowsExplorer.ExploreFolder(ZENVAREL.Persistence.Storage.UserLocalAppDataPath());
		}

		private void tsbUpdateStats_Click(object sender, EventArgs e)
		{
			UpdateUsageStats();
		}

		private void tsbViewReminder_Click(object sender, EventArgs e)
		{
			ShowWelcome(true);
		}

		private void mnuTestBrowser_Click(object sender, EventArgs e)
		{
			AppServices.Optionally<ITestManager>(x => x.ShowBrowser(this));
		}

		private void tsbProjectProperties_Click(object sender, EventArgs e)
		{
			IProjectProperties l_Properties = null;
			// The properties store is found or created in the site's data store container before
			// the dialog opens.
			Site.Require<IDataStoreContainer>(dsc =>
			{
				l_Properties = dsc.TryFindOrCreateDataStore<ProjectProperties>(null);
			});

			using (var dlg = new frmProjectProperties(l_Properties))
			{
				dlg.ShowDialog(this);
			}
		}

		private void mnuDebugShowGlobalDataDestinations_Click(object sender, EventArgs e)
		{
			var l_ProtocolManager = Site.GetService<ProtocolManager>();
			var l_SourceManager = Site.GetService<SerialSourceManager>();
			// The global data handlers are cast to IDataDestinationDiagnostics to read their
			// destinations for display.
			using (var dlg = new frmProtocolViewer(((IDataDestinationDiagnostics)l_ProtocolManager.GlobalDataHandlers).Destinations, l_SourceManager.SortedSources))
			{
				dlg.ShowDialog();
			}
		}

		private void mnuDebugShowRegisteredMessageDecoders_Click(object sender, EventArgs e)
		{
			Site.Expect<ProtocolManager>(pm =>
			{
				using (var dlg = new frmRegisteredMessageDecoderViewer(pm))
				{
					dlg.ShowDialog();
				}
			});
		}

		private void mnuHideDebug_Click(object sender, EventArgs e)
		{
			tsbDebug.Visible = false;
		}

		private void mnuDebugViewNag_Click(object sender, EventArgs e)
		{
			ShowNag();
		}

		private void tsbDebug_DropDownOpening(object sender, EventArgs e)
		{
			// Check marks are recomputed from the current state each time the menu opens, not kept
			// in sync elsewhere.
			tsbDebugRequestDeveloperUpdates.Checked = string.Equals(m_UpdateManager.Scope, "Developer");
			tsbRequestInternalUpdates.Checked = string.Equals(m_UpdateManager.Scope, "Internal");
			mnuDebugCrashPeriodically.Checked = tmrPeriodicCrasher.Enabled;
			mnuDebugShowUserTemplates.Checked = StartupPanelStyles.ShowUserTemplates;
		}

		private void ToggleUpdateScope(string strScope)
		{
			// Choosing the current scope again clears it to empty; choosing the other scope
			// replaces it. Example: "Internal", then Internal gives "", then Developer gives
			// "Developer".
			if (string.Equals(m_UpdateManager.Scope, strScope))
			{
				m_UpdateManager.Scope = string.Empty;
			}
			else
			{
				m_UpdateManager.Scope = strScope;
			}
		}

		private void mnuShowPluginCatalog_Click(object sender, EventArgs e)
		{
			GardeRa.Application.ShowPluginCatalogViewer();
		}

		private void mnuShowSharedDataFactory_Click(object sender, EventArgs e)
		{
			GardeRa.Application.ShowDataStoreFactoryViewer();
		}

		private void mnuDebugShowVisualizerFactories_Click(object sender, EventArgs e)
		{
			GardeRa.Application.ShowVisualizerFactories();
		}

		private void tsbDbgViewGlobalServices_Click(object sender, EventArgs e)
		{
			GardeRa.Application.ShowServicesViewer();
		}

		private void tsbDbgViewComponents_Click(object sender, EventArgs e)
		{
			GardeRa.Application.ShowComponentViewer();
		}

		private void tsbRequestInternalUpdates_Click(object sender, EventArgs e)
		{
			ToggleUpdateScope("Internal");
		}

		private void tsbDebugRequestDeveloperUpdates_Click(object sender, EventArgs e)
		{
			ToggleUpdateScope("Developer");
		}

		private void mnuReportCommError_Click(object sender, EventArgs e)
		{
			// Raises a test error with a null first argument through every IErrorDestination among
			// the global data handlers.
			Site.GetService<ProtocolManager>().GlobalDataHandlers.Invoke<IErrorDestination>(ed => ed.RaiseError(null, "An error occured"));
		}

		private void mnuSaveScreenshot_Click(object sender, EventArgs e)
		{
			// The bitmap has the form's outer size, borders included, to match the Size copied
			// from the screen below.
			using (var bmp = new Bitmap(this.Width, this.Height))
			{
				using (var g = Graphics.FromImage(bmp))
				{
					// CopyFromScreen captures whatever is on screen within the form's bounds,
					// including overlapping windows, not a rendering of the form itself.
					g.CopyFromScreen(Location, new Point(0, 0), Size);

					using (var dlg = new SaveFileDialog())
					{
						dlg.Filter = "PNG Files|*.png|All files|*.*";
						dlg.DefaultExt = "png";
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							bmp.Save(dlg.FileName);
						}
					}
				}
			}
		}

		private void tsmExampleButtonsOpenMegunoLink_Click(object sender, EventArgs e)
		{
			// The four example-button items each set one static preference on ccExampleItem,
			// shared by all example items.
			ccExampleItem.SetPreferredOpenAction(OpenAction.MLP);
		}

		private void tsmExampleButtonsOpenArduino_Click(object sender, EventArgs e)
		{
			ccExampleItem.SetPreferredOpenAction(OpenAction.Arduino);
		}

		private void tsmExampleButtonsOpenMegunoLinkArduino_Click(object sender, EventArgs e)
		{
			ccExampleItem.SetPreferredOpenAction(OpenAction.ArduinoAndMLP);
		}

		private void tsmExampleButtonsOpenDefault_Click(object sender, EventArgs e)
		{
			ccExampleItem.SetPreferredOpenAction(OpenAction.Default);
		}

		private void mnuDebugShowUserTemplates_Click(object sender, EventArgs e)
		{
			// Flips a static flag that tsbNewProjectWithTemplates_DropDownOpening passes to
			// TemplateFileManager when the template menu is built.
			StartupPanelStyles.ShowUserTemplates = !StartupPanelStyles.ShowUserTemplates;
		}

		private void mnuDebugShowAllVisualizers_Click(object sender, EventArgs e)
		{
			// Only hosts whose creation id is "VisualizerToolbox" receive the command.
			foreach (var Host in m_WindowManager.VisualizerHosts.Where(x => (string)x.Visualizer.CreationId == "VisualizerToolbox"))
			{
				// Each matching host receives the ShowAllVisualizers command; the next handler
				// sends ShowOnlyStandardVisualizers the same way.
				Host.Visualizer.Execute(ccVisualizerSelector.ShowAllVisualizers);
			}
		}

		private void mnuDebugShowStandardVisualizsers_Click(object sender, EventArgs e)
		{
			foreach (var Host in m_WindowManager.VisualizerHosts.Where(x => (string)x.Visualizer.CreationId == "VisualizerToolbox"))
			{
				Host.Visualizer.Execute(ccVisualizerSelector.ShowOnlyStandardVisualizers);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-built layout with 13 top-level toolbar items. Debug and Policy Editor start
		/// hidden; Shown, Activated, Deactivate and FormClosed are wired here, while FormClosing is
		/// hooked later in Shown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbNewProjectWithTemplates = new System.Windows.Forms.ToolStripSplitButton();
			this.tsbOpenProject = new System.Windows.Forms.ToolStripSplitButton();
			this.mnuOpenMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuOpenArduinoCode = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpenProjectFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpenRecoverAutosave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSaveProject = new System.Windows.Forms.ToolStripSplitButton();
			this.tsbSaveSaveProject = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSaveAsDefaultProject = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSaveAsTemplateProject = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSaveScreenshot = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbResetDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbVisualizers = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbVisualizerSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsbShowVisualizersToolbox = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDockAllVisualizers = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbLibraryExamples = new System.Windows.Forms.ToolStripDropDownButton();
			this.tssExamples = new System.Windows.Forms.ToolStripSeparator();
			this.tsbLibraryExamples_Refresh = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbLibraryExamples_SetupArduinoIntegration = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbReporting = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
			this.tsbSendReports = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSendScheduledReports = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbConfigureReports = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbTools = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbSetupArduinoIntegration = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbPolicyEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmEditVirtualSources = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbConfiguremDNS = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmsExtensionPoint = new System.Windows.Forms.ToolStripSeparator();
			this.tsbToolsCheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDebug = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbReportStats = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbUpdateStats = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmDebugSaveStats = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbStatsInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDebugShowUserTemplates = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHideDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugShowAllVisualizers = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugShowStandardVisualizsers = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExampleButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExampleButtonsOpenDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmExampleButtonsOpenMegunoLink = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExampleButtonsOpenArduino = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmExampleButtonsOpenMegunoLinkArduino = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbProjectProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbRequestInternalUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDebugRequestDeveloperUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbViewReminder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugViewNag = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugTrialEnded = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuTestBrowser = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbViewLocalDataFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbViewRoamingDataFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuShowPluginCatalog = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDbgViewComponents = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbDbgViewGlobalServices = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugShowVisualizerFactories = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowSharedDataFactory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugShowGlobalDataDestinations = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugShowRegisteredMessageDecoders = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDebugShowUserError = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbCrashApplication = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDebugCrashPeriodically = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReportCommError = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bttnBuyNow = new System.Windows.Forms.ToolStripButton();
			this.tsbSendFeedback = new System.Windows.Forms.ToolStripButton();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuVisitWebsite = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPurchase = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSuggestFeature = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReportBug = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAboutMLP = new System.Windows.Forms.ToolStripMenuItem();
			this.ofnProject = new System.Windows.Forms.OpenFileDialog();
			this.sfnProject = new System.Windows.Forms.SaveFileDialog();
			this.dpMain = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.ssMain = new ZENVAREL.Controls.ccErrorStatusStrip();
			this.tssSpacer = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssLastReport = new System.Windows.Forms.ToolStripStatusLabel();
			this.ccUpdateManagerStatusIndicator = new ZENVAREL.Update.ccStatusBarUpdateIndicator();
			this.tsbShowCodeSamples = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMain.SuspendLayout();
			this.ssMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsMain
			// 
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbNewProjectWithTemplates,
			this.tsbOpenProject,
			this.tsbSaveProject,
			this.toolStripSeparator1,
			this.tsbVisualizers,
			this.tsbLibraryExamples,
			this.tsbReporting,
			this.tsbTools,
			this.tsbDebug,
			this.toolStripSeparator2,
			this.bttnBuyNow,
			this.tsbSendFeedback,
			this.toolStripDropDownButton1});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(834, 25);
			this.tsMain.TabIndex = 0;
			this.tsMain.Text = "toolStrip1";
			// 
			// tsbNewProjectWithTemplates
			// 
			this.tsbNewProjectWithTemplates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNewProjectWithTemplates.Image = global::ZENVAREL.Properties.Resources.NewProject;
			this.tsbNewProjectWithTemplates.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNewProjectWithTemplates.Name = "tsbNewProjectWithTemplates";
			this.tsbNewProjectWithTemplates.Size = new System.Drawing.Size(32, 22);
			this.tsbNewProjectWithTemplates.Text = "New Project";
			this.tsbNewProjectWithTemplates.ButtonClick += new System.EventHandler(this.tsbNewProject_Click);
			this.tsbNewProjectWithTemplates.DropDownOpening += new System.EventHandler(this.tsbNewProjectWithTemplates_DropDownOpening);
			// 
			// tsbOpenProject
			// 
			this.tsbOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbOpenProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuOpenMenuSeparator,
			this.mnuOpenArduinoCode,
			this.mnuOpenProjectFolder,
			this.mnuOpenRecoverAutosave});
			this.tsbOpenProject.Image = global::ZENVAREL.Properties.Resources.OpenProject;
			this.tsbOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpenProject.Name = "tsbOpenProject";
			this.tsbOpenProject.Size = new System.Drawing.Size(32, 22);
			this.tsbOpenProject.Text = "Open Project";
			this.tsbOpenProject.ButtonClick += new System.EventHandler(this.tsbOpenProject_ButtonClick);
			this.tsbOpenProject.DropDownOpening += new System.EventHandler(this.tsbOpenProject_DropDownOpening);
			// 
			// mnuOpenMenuSeparator
			// 
			this.mnuOpenMenuSeparator.Name = "mnuOpenMenuSeparator";
			this.mnuOpenMenuSeparator.Size = new System.Drawing.Size(177, 6);
			// 
			// mnuOpenArduinoCode
			// 
			this.mnuOpenArduinoCode.Image = global::ZENVAREL.Properties.Resources.ArduinoExample;
			this.mnuOpenArduinoCode.Name = "mnuOpenArduinoCode";
			this.mnuOpenArduinoCode.Size = new System.Drawing.Size(180, 22);
			this.mnuOpenArduinoCode.Text = "Open Arduino code";
			this.mnuOpenArduinoCode.Click += new System.EventHandler(this.mnuOpenArduinoCode_Click);
			// 
			// mnuOpenProjectFolder
			// 
			this.mnuOpenProjectFolder.Image = global::ZENVAREL.Properties.Resources.Folder;
			this.mnuOpenProjectFolder.Name = "mnuOpenProjectFolder";
			this.mnuOpenProjectFolder.Size = new System.Drawing.Size(180, 22);
			this.mnuOpenProjectFolder.Text = "Open project folder";
			this.mnuOpenProjectFolder.Click += new System.EventHandler(this.mnuOpenProjectFolder_Click);
			// 
			// mnuOpenRecoverAutosave
			// 
			this.mnuOpenRecoverAutosave.Name = "mnuOpenRecoverAutosave";
			this.mnuOpenRecoverAutosave.Size = new System.Drawing.Size(180, 22);
			this.mnuOpenRecoverAutosave.Text = "Recover auto-save...";
			this.mnuOpenRecoverAutosave.Click += new System.EventHandler(this.mnuOpenRecoverAutosave_Click);
			// 
			// tsbSaveProject
			// 
			this.tsbSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSaveProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSaveSaveProject,
			this.tsbSaveProjectAs,
			this.toolStripMenuItem1,
			this.tsbSaveAsDefaultProject,
			this.tsbSaveAsTemplateProject,
			this.mnuSaveScreenshot,
			this.toolStripMenuItem10,
			this.tsbResetDefault});
			this.tsbSaveProject.Image = global::ZENVAREL.Properties.Resources.SaveProject;
			this.tsbSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSaveProject.Name = "tsbSaveProject";
			this.tsbSaveProject.Size = new System.Drawing.Size(32, 22);
			this.tsbSaveProject.Text = "Save Project";
			this.tsbSaveProject.ButtonClick += new System.EventHandler(this.tsbSaveProject_Click);
			// 
			// tsbSaveSaveProject
			// 
			this.tsbSaveSaveProject.Image = global::ZENVAREL.Properties.Resources.SaveProject;
			this.tsbSaveSaveProject.Name = "tsbSaveSaveProject";
			this.tsbSaveSaveProject.Size = new System.Drawing.Size(163, 22);
			this.tsbSaveSaveProject.Text = "Save";
			this.tsbSaveSaveProject.Click += new System.EventHandler(this.tsbSaveProject_Click);
			// 
			// tsbSaveProjectAs
			// 
			this.tsbSaveProjectAs.Name = "tsbSaveProjectAs";
			this.tsbSaveProjectAs.Size = new System.Drawing.Size(163, 22);
			this.tsbSaveProjectAs.Text = "Save As...";
			this.tsbSaveProjectAs.Click += new System.EventHandler(this.tsbSaveProjectAs_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(160, 6);
			// 
			// tsbSaveAsDefaultProject
			// 
			this.tsbSaveAsDefaultProject.Name = "tsbSaveAsDefaultProject";
			this.tsbSaveAsDefaultProject.Size = new System.Drawing.Size(163, 22);
			this.tsbSaveAsDefaultProject.Text = "Save as Default";
			this.tsbSaveAsDefaultProject.Click += new System.EventHandler(this.tsbSaveAsDefaultProject_Click);
			// 
			// tsbSaveAsTemplateProject
			// 
			this.tsbSaveAsTemplateProject.Name = "tsbSaveAsTemplateProject";
			this.tsbSaveAsTemplateProject.Size = new System.Drawing.Size(163, 22);
			this.tsbSaveAsTemplateProject.Text = "Save as Template";
			this.tsbSaveAsTemplateProject.Click += new System.EventHandler(this.tsbSaveAsTemplateProject_Click);
			// 
			// mnuSaveScreenshot
			// 
			this.mnuSaveScreenshot.Name = "mnuSaveScreenshot";
			this.mnuSaveScreenshot.Size = new System.Drawing.Size(163, 22);
			this.mnuSaveScreenshot.Text = "Save Screenshot";
			this.mnuSaveScreenshot.Click += new System.EventHandler(this.mnuSaveScreenshot_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(160, 6);
			// 
			// tsbResetDefault
			// 
			this.tsbResetDefault.Name = "tsbResetDefault";
			this.tsbResetDefault.Size = new System.Drawing.Size(163, 22);
			this.tsbResetDefault.Text = "Reset Default";
			this.tsbResetDefault.Click += new System.EventHandler(this.tsbResetDefault_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbVisualizers
			// 
			this.tsbVisualizers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbVisualizerSeparator,
			this.tsbShowVisualizersToolbox,
			this.tsbShowCodeSamples,
			this.tsbDockAllVisualizers});
			this.tsbVisualizers.Image = global::ZENVAREL.Properties.Resources.Visualizers;
			this.tsbVisualizers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbVisualizers.Name = "tsbVisualizers";
			this.tsbVisualizers.Size = new System.Drawing.Size(90, 22);
			this.tsbVisualizers.Text = "Visualizers";
			// 
			// tsbVisualizerSeparator
			// 
			this.tsbVisualizerSeparator.Name = "tsbVisualizerSeparator";
			this.tsbVisualizerSeparator.Size = new System.Drawing.Size(242, 6);
			// 
			// tsbShowVisualizersToolbox
			// 
			this.tsbShowVisualizersToolbox.Name = "tsbShowVisualizersToolbox";
			this.tsbShowVisualizersToolbox.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.tsbShowVisualizersToolbox.Size = new System.Drawing.Size(245, 22);
			this.tsbShowVisualizersToolbox.Text = "Show Visualizers Toolbox";
			this.tsbShowVisualizersToolbox.Click += new System.EventHandler(this.tsbShowVisualizersToolbox_Click);
			// 
			// tsbDockAllVisualizers
			// 
			this.tsbDockAllVisualizers.Name = "tsbDockAllVisualizers";
			this.tsbDockAllVisualizers.Size = new System.Drawing.Size(245, 22);
			this.tsbDockAllVisualizers.Text = "Dock all visualizers";
			this.tsbDockAllVisualizers.Click += new System.EventHandler(this.tsbDockAllVisualizers_Click);
			// 
			// tsbLibraryExamples
			// 
			this.tsbLibraryExamples.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tssExamples,
			this.tsbLibraryExamples_Refresh,
			this.tsbLibraryExamples_SetupArduinoIntegration});
			this.tsbLibraryExamples.Image = global::ZENVAREL.Properties.Resources.LibraryExamples;
			this.tsbLibraryExamples.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbLibraryExamples.Name = "tsbLibraryExamples";
			this.tsbLibraryExamples.Size = new System.Drawing.Size(125, 22);
			this.tsbLibraryExamples.Text = "Library Examples";
			// 
			// tssExamples
			// 
			this.tssExamples.Name = "tssExamples";
			this.tssExamples.Size = new System.Drawing.Size(217, 6);
			// 
			// tsbLibraryExamples_Refresh
			// 
			this.tsbLibraryExamples_Refresh.Name = "tsbLibraryExamples_Refresh";
			this.tsbLibraryExamples_Refresh.Size = new System.Drawing.Size(220, 22);
			this.tsbLibraryExamples_Refresh.Text = "Refresh";
			this.tsbLibraryExamples_Refresh.Click += new System.EventHandler(this.tsbLibraryExamples_Refresh_Click);
			// 
			// tsbLibraryExamples_SetupArduinoIntegration
			// 
			this.tsbLibraryExamples_SetupArduinoIntegration.Name = "tsbLibraryExamples_SetupArduinoIntegration";
			this.tsbLibraryExamples_SetupArduinoIntegration.Size = new System.Drawing.Size(220, 22);
			this.tsbLibraryExamples_SetupArduinoIntegration.Text = "Setup Arduino integration...";
			this.tsbLibraryExamples_SetupArduinoIntegration.Click += new System.EventHandler(this.tsbLibraryExamples_SetupArduinoIntegration_Click);
			// 
			// tsbReporting
			// 
			this.tsbReporting.Checked = false;
			this.tsbReporting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbReporting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSendReports,
			this.tsbSendScheduledReports,
			this.toolStripMenuItem4,
			this.tsbConfigureReports});
			this.tsbReporting.Image = global::ZENVAREL.Properties.Resources.Reporting;
			this.tsbReporting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbReporting.Name = "tsbReporting";
			this.tsbReporting.Size = new System.Drawing.Size(32, 22);
			this.tsbReporting.Text = "Reporting";
			this.tsbReporting.ButtonClick += new System.EventHandler(this.tsbReporting_ButtonClick);
			// 
			// tsbSendReports
			// 
			this.tsbSendReports.Name = "tsbSendReports";
			this.tsbSendReports.ShortcutKeyDisplayString = "F2";
			this.tsbSendReports.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.tsbSendReports.Size = new System.Drawing.Size(206, 22);
			this.tsbSendReports.Text = "Send reports now";
			this.tsbSendReports.Click += new System.EventHandler(this.tsbSendReports_Click);
			// 
			// tsbSendScheduledReports
			// 
			this.tsbSendScheduledReports.Name = "tsbSendScheduledReports";
			this.tsbSendScheduledReports.Size = new System.Drawing.Size(206, 22);
			this.tsbSendScheduledReports.Text = "Enable scheduled reports";
			this.tsbSendScheduledReports.Click += new System.EventHandler(this.tsbSendScheduledReports_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(203, 6);
			// 
			// tsbConfigureReports
			// 
			this.tsbConfigureReports.Name = "tsbConfigureReports";
			this.tsbConfigureReports.Size = new System.Drawing.Size(206, 22);
			this.tsbConfigureReports.Text = "Configure reporting...";
			this.tsbConfigureReports.Click += new System.EventHandler(this.tsbConfigureReports_Click);
			// 
			// tsbTools
			// 
			this.tsbTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSetupArduinoIntegration,
			this.tsbPolicyEditor,
			this.tsmEditVirtualSources,
			this.tsbConfiguremDNS,
			this.tsmsExtensionPoint,
			this.tsbToolsCheckForUpdate});
			this.tsbTools.Image = global::ZENVAREL.Properties.Resources.Configuration;
			this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbTools.Name = "tsbTools";
			this.tsbTools.Size = new System.Drawing.Size(29, 22);
			this.tsbTools.Text = "Tools";
			this.tsbTools.DropDownOpening += new System.EventHandler(this.tsbTools_DropDownOpening);
			// 
			// tsbSetupArduinoIntegration
			// 
			this.tsbSetupArduinoIntegration.Name = "tsbSetupArduinoIntegration";
			this.tsbSetupArduinoIntegration.Size = new System.Drawing.Size(211, 22);
			this.tsbSetupArduinoIntegration.Tag = "ToolSetup";
			this.tsbSetupArduinoIntegration.Text = "Setup Arduino Integration";
			this.tsbSetupArduinoIntegration.Click += new System.EventHandler(this.tsbSetupArduinoUploadMonitor_Click);
			// 
			// tsbPolicyEditor
			// 
			this.tsbPolicyEditor.Name = "tsbPolicyEditor";
			this.tsbPolicyEditor.Size = new System.Drawing.Size(211, 22);
			this.tsbPolicyEditor.Text = "Policy Editor...";
			this.tsbPolicyEditor.Visible = false;
			this.tsbPolicyEditor.Click += new System.EventHandler(this.tsbPolicyEditor_Click);
			// 
			// tsmEditVirtualSources
			// 
			this.tsmEditVirtualSources.Name = "tsmEditVirtualSources";
			this.tsmEditVirtualSources.Size = new System.Drawing.Size(211, 22);
			this.tsmEditVirtualSources.Text = "Edit Virtual Sources";
			this.tsmEditVirtualSources.Click += new System.EventHandler(this.tsmEditVirtualSources_Click);
			// 
			// tsbConfiguremDNS
			// 
			this.tsbConfiguremDNS.Name = "tsbConfiguremDNS";
			this.tsbConfiguremDNS.Size = new System.Drawing.Size(211, 22);
			this.tsbConfiguremDNS.Text = "mDNS Configuration";
			this.tsbConfiguremDNS.Click += new System.EventHandler(this.tsbConfiguremDNS_Click);
			// 
			// tsmsExtensionPoint
			// 
			this.tsmsExtensionPoint.Name = "tsmsExtensionPoint";
			this.tsmsExtensionPoint.Size = new System.Drawing.Size(208, 6);
			// 
			// tsbToolsCheckForUpdate
			// 
			this.tsbToolsCheckForUpdate.Name = "tsbToolsCheckForUpdate";
			this.tsbToolsCheckForUpdate.Size = new System.Drawing.Size(211, 22);
			this.tsbToolsCheckForUpdate.Text = "Check for update";
			// 
			// tsbDebug
			// 
			this.tsbDebug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbReportStats,
			this.tsbUpdateStats,
			this.tsmDebugSaveStats,
			this.tsbStatsInfo,
			this.toolStripMenuItem7,
			this.mnuDebugShowUserTemplates,
			this.mnuHideDebug,
			this.mnuDebugShowAllVisualizers,
			this.mnuDebugShowStandardVisualizsers,
			this.tsmExampleButtons,
			this.toolStripMenuItem8,
			this.tsbProjectProperties,
			this.tsbRequestInternalUpdates,
			this.tsbDebugRequestDeveloperUpdates,
			this.toolStripMenuItem2,
			this.tsbViewReminder,
			this.mnuDebugViewNag,
			this.mnuDebugTrialEnded,
			this.toolStripMenuItem11,
			this.mnuTestBrowser,
			this.tsbViewLocalDataFolder,
			this.tsbViewRoamingDataFolder,
			this.toolStripMenuItem5,
			this.mnuShowPluginCatalog,
			this.tsbDbgViewComponents,
			this.tsbDbgViewGlobalServices,
			this.mnuDebugShowVisualizerFactories,
			this.mnuShowSharedDataFactory,
			this.mnuDebugShowGlobalDataDestinations,
			this.mnuDebugShowRegisteredMessageDecoders,
			this.toolStripMenuItem9,
			this.mnuDebugShowUserError,
			this.tsbCrashApplication,
			this.mnuDebugCrashPeriodically,
			this.mnuReportCommError});
			this.tsbDebug.Image = ((System.Drawing.Image)(resources.GetObject("tsbDebug.Image")));
			this.tsbDebug.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDebug.Name = "tsbDebug";
			this.tsbDebug.Size = new System.Drawing.Size(55, 22);
			this.tsbDebug.Text = "Debug";
			this.tsbDebug.Visible = false;
			this.tsbDebug.DropDownOpening += new System.EventHandler(this.tsbDebug_DropDownOpening);
			// 
			// tsbReportStats
			// 
			this.tsbReportStats.Name = "tsbReportStats";
			this.tsbReportStats.Size = new System.Drawing.Size(234, 22);
			this.tsbReportStats.Text = "Report Stats";
			this.tsbReportStats.Click += new System.EventHandler(this.tsbReportStats_Click);
			// 
			// tsbUpdateStats
			// 
			this.tsbUpdateStats.Name = "tsbUpdateStats";
			this.tsbUpdateStats.Size = new System.Drawing.Size(234, 22);
			this.tsbUpdateStats.Text = "Update Stats";
			this.tsbUpdateStats.Click += new System.EventHandler(this.tsbUpdateStats_Click);
			// 
			// tsmDebugSaveStats
			// 
			this.tsmDebugSaveStats.Name = "tsmDebugSaveStats";
			this.tsmDebugSaveStats.Size = new System.Drawing.Size(234, 22);
			this.tsmDebugSaveStats.Text = "SaveStats";
			this.tsmDebugSaveStats.Click += new System.EventHandler(this.tsmDebugSaveStats_Click);
			// 
			// tsbStatsInfo
			// 
			this.tsbStatsInfo.Name = "tsbStatsInfo";
			this.tsbStatsInfo.Size = new System.Drawing.Size(234, 22);
			this.tsbStatsInfo.Text = "Stats Info";
			this.tsbStatsInfo.Click += new System.EventHandler(this.tsbStatsInfo_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(231, 6);
			// 
			// mnuDebugShowUserTemplates
			// 
			this.mnuDebugShowUserTemplates.Name = "mnuDebugShowUserTemplates";
			this.mnuDebugShowUserTemplates.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowUserTemplates.Text = "Show user templates";
			this.mnuDebugShowUserTemplates.Click += new System.EventHandler(this.mnuDebugShowUserTemplates_Click);
			// 
			// mnuHideDebug
			// 
			this.mnuHideDebug.Name = "mnuHideDebug";
			this.mnuHideDebug.Size = new System.Drawing.Size(234, 22);
			this.mnuHideDebug.Text = "Hide Debug Menu";
			this.mnuHideDebug.Click += new System.EventHandler(this.mnuHideDebug_Click);
			// 
			// mnuDebugShowAllVisualizers
			// 
			this.mnuDebugShowAllVisualizers.Name = "mnuDebugShowAllVisualizers";
			this.mnuDebugShowAllVisualizers.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowAllVisualizers.Text = "Show all visualizers";
			this.mnuDebugShowAllVisualizers.Click += new System.EventHandler(this.mnuDebugShowAllVisualizers_Click);
			// 
			// mnuDebugShowStandardVisualizsers
			// 
			this.mnuDebugShowStandardVisualizsers.Name = "mnuDebugShowStandardVisualizsers";
			this.mnuDebugShowStandardVisualizsers.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowStandardVisualizsers.Text = "Show only standard visualizers";
			this.mnuDebugShowStandardVisualizsers.Click += new System.EventHandler(this.mnuDebugShowStandardVisualizsers_Click);
			// 
			// tsmExampleButtons
			// 
			this.tsmExampleButtons.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmExampleButtonsOpenDefault,
			this.toolStripMenuItem6,
			this.tsmExampleButtonsOpenMegunoLink,
			this.tsmExampleButtonsOpenArduino,
			this.tsmExampleButtonsOpenMegunoLinkArduino});
			this.tsmExampleButtons.Name = "tsmExampleButtons";
			this.tsmExampleButtons.Size = new System.Drawing.Size(234, 22);
			this.tsmExampleButtons.Text = "Example Buttons";
			// 
			// tsmExampleButtonsOpenDefault
			// 
			this.tsmExampleButtonsOpenDefault.Name = "tsmExampleButtonsOpenDefault";
			this.tsmExampleButtonsOpenDefault.Size = new System.Drawing.Size(198, 22);
			this.tsmExampleButtonsOpenDefault.Text = "Default";
			this.tsmExampleButtonsOpenDefault.Click += new System.EventHandler(this.tsmExampleButtonsOpenDefault_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(195, 6);
			// 
			// tsmExampleButtonsOpenMegunoLink
			// 
			this.tsmExampleButtonsOpenMegunoLink.Name = "tsmExampleButtonsOpenMegunoLink";
			this.tsmExampleButtonsOpenMegunoLink.Size = new System.Drawing.Size(198, 22);
			this.tsmExampleButtonsOpenMegunoLink.Text = "MegunoLink";
			this.tsmExampleButtonsOpenMegunoLink.Click += new System.EventHandler(this.tsmExampleButtonsOpenMegunoLink_Click);
			// 
			// tsmExampleButtonsOpenArduino
			// 
			this.tsmExampleButtonsOpenArduino.Name = "tsmExampleButtonsOpenArduino";
			this.tsmExampleButtonsOpenArduino.Size = new System.Drawing.Size(198, 22);
			this.tsmExampleButtonsOpenArduino.Text = "Arduino";
			this.tsmExampleButtonsOpenArduino.Click += new System.EventHandler(this.tsmExampleButtonsOpenArduino_Click);
			// 
			// tsmExampleButtonsOpenMegunoLinkArduino
			// 
			this.tsmExampleButtonsOpenMegunoLinkArduino.Name = "tsmExampleButtonsOpenMegunoLinkArduino";
			this.tsmExampleButtonsOpenMegunoLinkArduino.Size = new System.Drawing.Size(198, 22);
			this.tsmExampleButtonsOpenMegunoLinkArduino.Text = "MegunoLink + Arduino";
			this.tsmExampleButtonsOpenMegunoLinkArduino.Click += new System.EventHandler(this.tsmExampleButtonsOpenMegunoLinkArduino_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(231, 6);
			// 
			// tsbProjectProperties
			// 
			this.tsbProjectProperties.Name = "tsbProjectProperties";
			this.tsbProjectProperties.Size = new System.Drawing.Size(234, 22);
			this.tsbProjectProperties.Text = "Project Properties...";
			this.tsbProjectProperties.Click += new System.EventHandler(this.tsbProjectProperties_Click);
			// 
			// tsbRequestInternalUpdates
			// 
			this.tsbRequestInternalUpdates.Name = "tsbRequestInternalUpdates";
			this.tsbRequestInternalUpdates.Size = new System.Drawing.Size(234, 22);
			this.tsbRequestInternalUpdates.Text = "Request Internal Updates";
			this.tsbRequestInternalUpdates.Click += new System.EventHandler(this.tsbRequestInternalUpdates_Click);
			// 
			// tsbDebugRequestDeveloperUpdates
			// 
			this.tsbDebugRequestDeveloperUpdates.Name = "tsbDebugRequestDeveloperUpdates";
			this.tsbDebugRequestDeveloperUpdates.Size = new System.Drawing.Size(234, 22);
			this.tsbDebugRequestDeveloperUpdates.Text = "Request Developer Updates";
			this.tsbDebugRequestDeveloperUpdates.Click += new System.EventHandler(this.tsbDebugRequestDeveloperUpdates_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(231, 6);
			// 
			// tsbViewReminder
			// 
			this.tsbViewReminder.Name = "tsbViewReminder";
			this.tsbViewReminder.Size = new System.Drawing.Size(234, 22);
			this.tsbViewReminder.Text = "Vew welcome nag";
			this.tsbViewReminder.Click += new System.EventHandler(this.tsbViewReminder_Click);
			// 
			// mnuDebugViewNag
			// 
			this.mnuDebugViewNag.Name = "mnuDebugViewNag";
			this.mnuDebugViewNag.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugViewNag.Text = "View connection nag";
			this.mnuDebugViewNag.Click += new System.EventHandler(this.mnuDebugViewNag_Click);
			// 
			// mnuDebugTrialEnded
			// 
			this.mnuDebugTrialEnded.Name = "mnuDebugTrialEnded";
			this.mnuDebugTrialEnded.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugTrialEnded.Text = "View trial reminder";
			this.mnuDebugTrialEnded.Click += new System.EventHandler(this.mnuDebugTrialEnded_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(231, 6);
			// 
			// mnuTestBrowser
			// 
			this.mnuTestBrowser.Name = "mnuTestBrowser";
			this.mnuTestBrowser.Size = new System.Drawing.Size(234, 22);
			this.mnuTestBrowser.Text = "Test Browser";
			this.mnuTestBrowser.Click += new System.EventHandler(this.mnuTestBrowser_Click);
			// 
			// tsbViewLocalDataFolder
			// 
			this.tsbViewLocalDataFolder.Name = "tsbViewLocalDataFolder";
			this.tsbViewLocalDataFolder.Size = new System.Drawing.Size(234, 22);
			this.tsbViewLocalDataFolder.Text = "View local data folder";
			this.tsbViewLocalDataFolder.Click += new System.EventHandler(this.tsbViewLocalDataFolder_Click);
			// 
			// tsbViewRoamingDataFolder
			// 
			this.tsbViewRoamingDataFolder.Name = "tsbViewRoamingDataFolder";
			this.tsbViewRoamingDataFolder.Size = new System.Drawing.Size(234, 22);
			this.tsbViewRoamingDataFolder.Text = "View roaming data folder";
			this.tsbViewRoamingDataFolder.Click += new System.EventHandler(this.tsbViewRoamingDataFolder_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(231, 6);
			// 
			// mnuShowPluginCatalog
			// 
			this.mnuShowPluginCatalog.Name = "mnuShowPluginCatalog";
			this.mnuShowPluginCatalog.Size = new System.Drawing.Size(234, 22);
			this.mnuShowPluginCatalog.Text = "Plugin Catalog";
			this.mnuShowPluginCatalog.Click += new System.EventHandler(this.mnuShowPluginCatalog_Click);
			// 
			// tsbDbgViewComponents
			// 
			this.tsbDbgViewComponents.Name = "tsbDbgViewComponents";
			this.tsbDbgViewComponents.Size = new System.Drawing.Size(234, 22);
			this.tsbDbgViewComponents.Text = "Components";
			this.tsbDbgViewComponents.Click += new System.EventHandler(this.tsbDbgViewComponents_Click);
			// 
			// tsbDbgViewGlobalServices
			// 
			this.tsbDbgViewGlobalServices.Name = "tsbDbgViewGlobalServices";
			this.tsbDbgViewGlobalServices.Size = new System.Drawing.Size(234, 22);
			this.tsbDbgViewGlobalServices.Text = "Global Services";
			this.tsbDbgViewGlobalServices.Click += new System.EventHandler(this.tsbDbgViewGlobalServices_Click);
			// 
			// mnuDebugShowVisualizerFactories
			// 
			this.mnuDebugShowVisualizerFactories.Name = "mnuDebugShowVisualizerFactories";
			this.mnuDebugShowVisualizerFactories.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowVisualizerFactories.Text = "Visualizer Factories";
			this.mnuDebugShowVisualizerFactories.Click += new System.EventHandler(this.mnuDebugShowVisualizerFactories_Click);
			// 
			// mnuShowSharedDataFactory
			// 
			this.mnuShowSharedDataFactory.Name = "mnuShowSharedDataFactory";
			this.mnuShowSharedDataFactory.Size = new System.Drawing.Size(234, 22);
			this.mnuShowSharedDataFactory.Text = "Shared Data Factory";
			this.mnuShowSharedDataFactory.Click += new System.EventHandler(this.mnuShowSharedDataFactory_Click);
			// 
			// mnuDebugShowGlobalDataDestinations
			// 
			this.mnuDebugShowGlobalDataDestinations.Name = "mnuDebugShowGlobalDataDestinations";
			this.mnuDebugShowGlobalDataDestinations.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowGlobalDataDestinations.Text = "Data Destinations";
			this.mnuDebugShowGlobalDataDestinations.Click += new System.EventHandler(this.mnuDebugShowGlobalDataDestinations_Click);
			// 
			// mnuDebugShowRegisteredMessageDecoders
			// 
			this.mnuDebugShowRegisteredMessageDecoders.Name = "mnuDebugShowRegisteredMessageDecoders";
			this.mnuDebugShowRegisteredMessageDecoders.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowRegisteredMessageDecoders.Text = "Registered Message Decoders";
			this.mnuDebugShowRegisteredMessageDecoders.Click += new System.EventHandler(this.mnuDebugShowRegisteredMessageDecoders_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(231, 6);
			// 
			// mnuDebugShowUserError
			// 
			this.mnuDebugShowUserError.Name = "mnuDebugShowUserError";
			this.mnuDebugShowUserError.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugShowUserError.Text = "Show user error";
			this.mnuDebugShowUserError.Click += new System.EventHandler(this.mnuDebugShowUserError_Click);
			// 
			// tsbCrashApplication
			// 
			this.tsbCrashApplication.Name = "tsbCrashApplication";
			this.tsbCrashApplication.Size = new System.Drawing.Size(234, 22);
			this.tsbCrashApplication.Text = "Crash";
			this.tsbCrashApplication.Click += new System.EventHandler(this.tsbCrashApplication_Click);
			// 
			// mnuDebugCrashPeriodically
			// 
			this.mnuDebugCrashPeriodically.Name = "mnuDebugCrashPeriodically";
			this.mnuDebugCrashPeriodically.Size = new System.Drawing.Size(234, 22);
			this.mnuDebugCrashPeriodically.Text = "Many crashes";
			this.mnuDebugCrashPeriodically.Click += new System.EventHandler(this.mnuDebugCrashPeriodically_Click);
			// 
			// mnuReportCommError
			// 
			this.mnuReportCommError.Name = "mnuReportCommError";
			this.mnuReportCommError.Size = new System.Drawing.Size(234, 22);
			this.mnuReportCommError.Text = "Report communication error";
			this.mnuReportCommError.Click += new System.EventHandler(this.mnuReportCommError_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// bttnBuyNow
			// 
			this.bttnBuyNow.Image = global::ZENVAREL.Properties.Resources.BuyNow;
			this.bttnBuyNow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bttnBuyNow.Name = "bttnBuyNow";
			this.bttnBuyNow.Size = new System.Drawing.Size(75, 22);
			this.bttnBuyNow.Text = "Buy Now";
			this.bttnBuyNow.Click += new System.EventHandler(this.bttnBuyNow_Click);
			// 
			// tsbSendFeedback
			// 
			this.tsbSendFeedback.Image = global::ZENVAREL.Properties.Resources.SendFeedback;
			this.tsbSendFeedback.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSendFeedback.Name = "tsbSendFeedback";
			this.tsbSendFeedback.Size = new System.Drawing.Size(106, 22);
			this.tsbSendFeedback.Text = "Send Feedback";
			this.tsbSendFeedback.Click += new System.EventHandler(this.tsbSendFeedback_Click);
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuVisitWebsite,
			this.mnuPurchase,
			this.mnuSuggestFeature,
			this.mnuReportBug,
			this.toolStripMenuItem3,
			this.mnuAboutMLP});
			this.toolStripDropDownButton1.Image = global::ZENVAREL.Properties.Resources.Help;
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(61, 22);
			this.toolStripDropDownButton1.Text = "Help";
			// 
			// mnuVisitWebsite
			// 
			this.mnuVisitWebsite.Name = "mnuVisitWebsite";
			this.mnuVisitWebsite.Size = new System.Drawing.Size(192, 22);
			this.mnuVisitWebsite.Text = "Visit our Website";
			this.mnuVisitWebsite.Click += new System.EventHandler(this.mnuVisitWebsite_Click);
			// 
			// mnuPurchase
			// 
			this.mnuPurchase.Name = "mnuPurchase";
			this.mnuPurchase.Size = new System.Drawing.Size(192, 22);
			this.mnuPurchase.Text = "Purchase MegunoLink";
			this.mnuPurchase.Click += new System.EventHandler(this.mnuPurchase_Click);
			// 
			// mnuSuggestFeature
			// 
			this.mnuSuggestFeature.Name = "mnuSuggestFeature";
			this.mnuSuggestFeature.Size = new System.Drawing.Size(192, 22);
			this.mnuSuggestFeature.Text = "Suggest a Feature";
			this.mnuSuggestFeature.Click += new System.EventHandler(this.mnuSuggestFeature_Click);
			// 
			// mnuReportBug
			// 
			this.mnuReportBug.Name = "mnuReportBug";
			this.mnuReportBug.Size = new System.Drawing.Size(192, 22);
			this.mnuReportBug.Text = "Report a Bug";
			this.mnuReportBug.Click += new System.EventHandler(this.mnuReportBug_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(189, 6);
			// 
			// mnuAboutMLP
			// 
			this.mnuAboutMLP.Name = "mnuAboutMLP";
			this.mnuAboutMLP.Size = new System.Drawing.Size(192, 22);
			this.mnuAboutMLP.Text = "About MegunoLink";
			this.mnuAboutMLP.Click += new System.EventHandler(this.mnuAboutMLP_Click);
			// 
			// ofnProject
			// 
			this.ofnProject.DefaultExt = "mlx";
			this.ofnProject.FileName = "MegunoLink Project";
			this.ofnProject.Filter = "MegunoLink Project|*.mlx|All files|*.*";
			// 
			// sfnProject
			// 
			this.sfnProject.DefaultExt = "mlx";
			this.sfnProject.Filter = "MegunoLink Project|*.mlx|All files|*.*";
			// 
			// dpMain
			// 
			this.dpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dpMain.Location = new System.Drawing.Point(0, 25);
			this.dpMain.Name = "dpMain";
			this.dpMain.Size = new System.Drawing.Size(834, 438);
			this.dpMain.TabIndex = 2;
			// 
			// ssMain
			// 
			this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tssSpacer,
			this.tssLastReport,
			this.ccUpdateManagerStatusIndicator});
			this.ssMain.Location = new System.Drawing.Point(0, 463);
			this.ssMain.Name = "ssMain";
			this.ssMain.Size = new System.Drawing.Size(834, 22);
			this.ssMain.SizingGrip = false;
			this.ssMain.TabIndex = 5;
			this.ssMain.Text = "statusStrip1";
			// 
			// tssSpacer
			// 
			this.tssSpacer.Name = "tssSpacer";
			this.tssSpacer.Size = new System.Drawing.Size(313, 17);
			this.tssSpacer.Spring = true;
			// 
			// tssLastReport
			// 
			this.tssLastReport.Name = "tssLastReport";
			this.tssLastReport.Size = new System.Drawing.Size(172, 17);
			this.tssLastReport.Text = "Last report: 2014-04-12 11:23:32";
			this.tssLastReport.Visible = false;
			// 
			// ccUpdateManagerStatusIndicator
			// 
			this.ccUpdateManagerStatusIndicator.Image = ((System.Drawing.Image)(resources.GetObject("ccUpdateManagerStatusIndicator.Image")));
			this.ccUpdateManagerStatusIndicator.Name = "ccUpdateManagerStatusIndicator";
			this.ccUpdateManagerStatusIndicator.Size = new System.Drawing.Size(161, 17);
			this.ccUpdateManagerStatusIndicator.Text = "Error downloading update";
			// 
			// tsbShowCodeSamples
			// 
			this.tsbShowCodeSamples.Name = "tsbShowCodeSamples";
			this.tsbShowCodeSamples.Size = new System.Drawing.Size(245, 22);
			this.tsbShowCodeSamples.Text = "Show Code Samples";
			this.tsbShowCodeSamples.Click += new System.EventHandler(this.tsbShowCodeSamples_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(834, 485);
			this.Controls.Add(this.dpMain);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.ssMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "frmMain";
			this.Text = "MegunoLink";
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Shown += new System.EventHandler(this.frmMain_Shown);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripSplitButton tsbOpenProject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.OpenFileDialog ofnProject;
		private System.Windows.Forms.SaveFileDialog sfnProject;
		private System.Windows.Forms.ToolStripSplitButton tsbSaveProject;
		private System.Windows.Forms.ToolStripMenuItem tsbSaveSaveProject;
		private System.Windows.Forms.ToolStripMenuItem tsbSaveProjectAs;
		private System.Windows.Forms.ToolStripMenuItem tsbSaveAsDefaultProject;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		/// <summary>
		/// The docking surface that fills the client area between the toolbar and the status strip;
		/// m_WindowManager manages its contents.
		/// </summary>
		private WeifenLuo.WinFormsUI.Docking.DockPanel dpMain;
		private System.Windows.Forms.ToolStripDropDownButton tsbTools;
		private System.Windows.Forms.ToolStripMenuItem tsbToolsCheckForUpdate;
		/// <summary>
		/// Doubles as the IErrorReporter service and shows autosave notes and the last-report time.
		/// </summary>
		private ZENVAREL.Controls.ccErrorStatusStrip ssMain;
		private System.Windows.Forms.ToolStripStatusLabel tssSpacer;
		private ZENVAREL.Update.ccStatusBarUpdateIndicator ccUpdateManagerStatusIndicator;
		/// <summary>
		/// Hidden by the designer; Shift+About reveals it and its Hide item hides it again.
		/// </summary>
		private System.Windows.Forms.ToolStripDropDownButton tsbDebug;
		private System.Windows.Forms.ToolStripMenuItem tsbReportStats;
		private System.Windows.Forms.ToolStripMenuItem tsbViewRoamingDataFolder;
		private System.Windows.Forms.ToolStripMenuItem tsbUpdateStats;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem mnuVisitWebsite;
		private System.Windows.Forms.ToolStripMenuItem mnuPurchase;
		private System.Windows.Forms.ToolStripMenuItem mnuSuggestFeature;
		private System.Windows.Forms.ToolStripMenuItem mnuReportBug;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuAboutMLP;
		/// <summary>
		/// A checked split button: its check mirrors scheduled reporting and its button click
		/// toggles it.
		/// </summary>
		private ZENVAREL.Controls.ToolStripCheckedSplitButton tsbReporting;
		private System.Windows.Forms.ToolStripMenuItem tsbSendScheduledReports;
		private System.Windows.Forms.ToolStripMenuItem tsbConfigureReports;
		private System.Windows.Forms.ToolStripMenuItem tsbSendReports;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem tsbCrashApplication;
		private System.Windows.Forms.ToolStripMenuItem tsbStatsInfo;
		private System.Windows.Forms.ToolStripMenuItem tsbSetupArduinoIntegration;
		/// <summary>
		/// Extension point for the "Tools" menu; plugin items are inserted before it.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator tsmsExtensionPoint;
		private System.Windows.Forms.ToolStripMenuItem tsbViewReminder;
		private System.Windows.Forms.ToolStripMenuItem tsbViewLocalDataFolder;
		private System.Windows.Forms.ToolStripMenuItem tsbSaveAsTemplateProject;
		private System.Windows.Forms.ToolStripMenuItem tsbProjectProperties;
		private System.Windows.Forms.ToolStripSplitButton tsbNewProjectWithTemplates;
		private System.Windows.Forms.ToolStripMenuItem tsbPolicyEditor;
		private System.Windows.Forms.ToolStripDropDownButton tsbLibraryExamples;
		private System.Windows.Forms.ToolStripSeparator tssExamples;
		private System.Windows.Forms.ToolStripMenuItem tsbLibraryExamples_SetupArduinoIntegration;
		private System.Windows.Forms.ToolStripMenuItem tsbLibraryExamples_Refresh;
		private System.Windows.Forms.ToolStripStatusLabel tssLastReport;
		private System.Windows.Forms.ToolStripDropDownButton tsbVisualizers;
		private System.Windows.Forms.ToolStripSeparator tsbVisualizerSeparator;
		private System.Windows.Forms.ToolStripMenuItem tsmDebugSaveStats;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem tsbDebugRequestDeveloperUpdates;
		private System.Windows.Forms.ToolStripMenuItem tsbRequestInternalUpdates;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowGlobalDataDestinations;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuShowPluginCatalog;
		private System.Windows.Forms.ToolStripMenuItem mnuReportCommError;
		private System.Windows.Forms.ToolStripMenuItem mnuShowSharedDataFactory;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowVisualizerFactories;
		private System.Windows.Forms.ToolStripMenuItem tsbDbgViewComponents;
		private System.Windows.Forms.ToolStripMenuItem tsbDbgViewGlobalServices;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem tsbResetDefault;
		private System.Windows.Forms.ToolStripButton tsbSendFeedback;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugViewNag;
		private System.Windows.Forms.ToolStripMenuItem tsmEditVirtualSources;
		/// <summary>
		/// Anchor handed to the recent files manager for placing the recent project list.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator mnuOpenMenuSeparator;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenArduinoCode;
		private System.Windows.Forms.ToolStripMenuItem mnuTestBrowser;
		private System.Windows.Forms.ToolStripMenuItem tsbConfiguremDNS;
		/// <summary>
		/// Shown by FinishUISetup only for unregistered users.
		/// </summary>
		private System.Windows.Forms.ToolStripButton bttnBuyNow;
		private System.Windows.Forms.ToolStripMenuItem tsmExampleButtons;
		private System.Windows.Forms.ToolStripMenuItem tsmExampleButtonsOpenMegunoLink;
		private System.Windows.Forms.ToolStripMenuItem tsmExampleButtonsOpenArduino;
		private System.Windows.Forms.ToolStripMenuItem tsmExampleButtonsOpenMegunoLinkArduino;
		private System.Windows.Forms.ToolStripMenuItem tsmExampleButtonsOpenDefault;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem tsbShowVisualizersToolbox;
		private System.Windows.Forms.ToolStripMenuItem mnuHideDebug;
		private System.Windows.Forms.ToolStripMenuItem mnuSaveScreenshot;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowRegisteredMessageDecoders;
		private System.Windows.Forms.ToolStripMenuItem tsbDockAllVisualizers;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugTrialEnded;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenProjectFolder;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugCrashPeriodically;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowUserError;
		private System.Windows.Forms.ToolStripMenuItem mnuOpenRecoverAutosave;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowUserTemplates;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowAllVisualizers;
		private System.Windows.Forms.ToolStripMenuItem mnuDebugShowStandardVisualizsers;
		/// <summary>
		/// Created last in InitializeComponent but placed in the Visualizers drop-down, which
		/// InitializeVisualizerMenu rebuilds.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem tsbShowCodeSamples;

		#endregion
	}

}
