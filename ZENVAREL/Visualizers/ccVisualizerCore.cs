/*
 * Base user control for visualizers: it takes its creation id, tab name and singleton flag from
 * attributes on the concrete type, and does its real wiring when Site is set, detaching from the
 * old site's services and attaching to the new one through virtual hooks. Saving and loading take
 * either an XML path or a settings-based path, chosen by SupportsMLPZFiles; loads always end by
 * clearing Dirty, and saves do too unless writing a template. Dirty, the tab title and the project
 * file are linked: becoming dirty refreshes the tab text and marks the project dirty. A toolbar
 * assigned to MainToolStrip gets a help button, and an examples drop-down lists folders under the
 * application's Examples directory. CanDo answers rename, duplicate and close commands, and
 * Execute carries them out.
 */
using ZENVAREL.Dialog;
using ZENVAREL.Exceptions;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using ZENVAREL.Properties;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers.Designer;
using ZENVAREL.Visualizers.Examples;
using ZENVAREL.Visualizers.Factory;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ZENVAREL.Visualizers
{
	[Designer(typeof(VisualizerDesigner))]
	public class ccVisualizerCore : UserControl, IVisualizerInstance, IComponent, IDisposable, IPackagePersistence, IXmlDataSerializer
	{
		/// <summary>
		/// Taken from VisualizerAttribute; it stays at its default when the type has no such
		/// attribute.
		/// </summary>
		protected readonly CreationId m_CreatorId;
		protected readonly bool m_bIsSingleton;
		private string m_strContentName;
		private TabNameProvider m_TabNameProvider;
		/// <summary>
		/// Looked up from the current site; null when unsited, so Close does nothing and CanDo
		/// refuses Close.
		/// </summary>
		private IVisualizerHostWindow m_Host;
		private bool m_bDisposed;
		private ToolStrip m_MainToolStrip;
		private ToolStripButton m_tsbHelp;
		private bool m_bShowHelpButton;
		protected string m_strRelativeHelpUrl;
		/// <summary>
		/// Gives child controls and toolstrip items their own sites; it is only created outside
		/// design mode.
		/// </summary>
		private MLPComponentContainer m_ControlContainer;
		/// <summary>
		/// Starts true, so a new visualizer counts as unsaved until a load or non-template save
		/// clears it.
		/// </summary>
		private bool m_bDirty = true;

		public ccVisualizerCore()
		{
			InstanceId = Guid.NewGuid().ToString();
			Type type = GetType();
			// The false argument reads attributes from the concrete subclass only; without them
			// ContentName and Text stay unset here.
			VisualizerAttribute visualizerAttribute = type.FindFirstAttribute<VisualizerAttribute>(false);
			if (visualizerAttribute != null)
			{
				m_CreatorId = visualizerAttribute.CreationId;
				m_strContentName = visualizerAttribute.ShortName;
				Text = m_strContentName;
			}
			else
			{
				_ = LicenseManager.UsageMode;
			}
			SingletonVisualizerAttribute singletonVisualizerAttribute = type.FindFirstAttribute<SingletonVisualizerAttribute>(false);
			m_bIsSingleton = singletonVisualizerAttribute != null && singletonVisualizerAttribute.Singleton;
			m_bShowHelpButton = true;
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes a second Dispose(true) call skip the tab name provider cleanup.
			if (disposing && !m_bDisposed)
			{
				if (m_TabNameProvider != null)
				{
					m_TabNameProvider.Dispose();
					m_TabNameProvider = null;
				}
				m_bDisposed = true;
			}
			base.Dispose(disposing);
		}

		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// Components registered for the old site are dropped before the site changes, so
				// none keep the old site's service provider.
				if (m_ControlContainer != null)
				{
					m_ControlContainer.RemoveAllComponents();
				}
				m_ControlContainer = null;
				m_Host = null;
				// Detach runs before base.Site is replaced, because the detach hooks need the old
				// site's services.
				if (base.Site != null)
				{
					IProjectFile service = Site.GetService<IProjectFile>();
					if (service != null)
					{
						DetachProjectPersistence(service);
					}
					if (base.Site.GetService(typeof(IDataStoreContainer)) is IDataStoreContainer manager)
					{
						DetachSharedDataManager(manager);
					}
					IServiceProvider ServiceProvider = base.Site.GetService(typeof(IServiceProvider)) as IServiceProvider;
					DetachFromServices(ServiceProvider);
				}
				base.Site = value;
				if (value != null)
				{
					m_Host = Site.GetService<IVisualizerHostWindow>();
					IProjectFile service = Site.GetService<IProjectFile>();
					if (service != null)
					{
						AttachProjectPersistence(service);
					}
					IVisualizerFactoryProvider service2 = Site.GetService<IVisualizerFactoryProvider>();
					if (service2 != null)
					{
						IVisualizerFactory withCreationId = service2.GetVisualizerFactoryWithCreationId(m_CreatorId);
						// The factory's description name overrides the attribute's ShortName once
						// the visualizer is sited.
						ContentName = withCreationId.Description.Name;
						Text = ContentName;
					}
					IDataStoreContainer service3 = Site.GetService<IDataStoreContainer>();
					if (service3 != null)
					{
						AttachSharedDataManager(service3);
					}
					if (value.GetService(typeof(IServiceProvider)) is IServiceProvider ServiceProvider)
					{
						// In design mode no container is built, so child controls keep whatever
						// sites the designer gives them.
						if (!value.DesignMode)
						{
							m_ControlContainer = new MLPComponentContainer(ServiceProvider);
							foreach (System.Windows.Forms.Control control in Controls)
							{
								RecursivelyAddToContainer(control, m_ControlContainer);
							}
						}
						AttachToServices(ServiceProvider);
					}
				}
				// Runs last because the help button's visibility depends on whether the new site
				// offers VisualizerHelp.
				UpdateToolbar();
			}
		}

		private void RecursivelyAddToContainer(System.Windows.Forms.Control control, System.ComponentModel.IContainer container)
		{
			// A control that already has a site is skipped together with its children.
			if (control.Site == null)
			{
				container.Add(control);

				if (control is ToolStrip ts)
				{
					// ts is statically a ToolStrip here, so this picks the overload that registers
					// the strip's items instead of its child controls.
					RecursivelyAddToContainer(ts, container);
				}
				else
				{
					// Add all child controls as well.
					foreach (System.Windows.Forms.Control childControl in control.Controls)
					{
						RecursivelyAddToContainer(childControl, container);
					}
				}
			}
		}

		private void RecursivelyAddToContainer(System.Windows.Forms.ToolStrip ts, System.ComponentModel.IContainer container)
		{
			foreach (ToolStripItem item in ts.Items)
			{
				if (item.Site == null)
				{
					// Only items without a site are added; items and child controls nested inside
					// them are not visited.
					container.Add(item);
				}
			}
		}

		protected virtual void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
		{
		}

		protected virtual void DetachSharedDataManager(IDataStoreContainer Manager)
		{
		}

		protected virtual void AttachProjectPersistence(IProjectFile Persistence)
		{
		}

		protected virtual void DetachProjectPersistence(IProjectFile Persistence)
		{
		}

		protected virtual void AttachToServices(IServiceProvider ServiceProvider)
		{
		}

		protected virtual void DetachFromServices(IServiceProvider ServiceProvider)
		{
		}

		protected TabNameProvider GetTabNameProvider()
		{
			if (m_TabNameProvider == null)
			{
				m_TabNameProvider = CreateTabNameProvider();
			}
			return m_TabNameProvider;
		}

		protected TProvider GetTabNameProvider<TProvider>() where TProvider : class
		{
			// Throws when CreateTabNameProvider was not overridden to return a TProvider.
			if (!(GetTabNameProvider() is TProvider result))
			{
				throw new InvalidCastException();
			}
			return result;
		}

		protected virtual TabNameProvider CreateTabNameProvider()
		{
			return new TabNameProvider(this);
		}

		[Browsable(false)]
		public System.Windows.Forms.Control UI
		{
			get
			{
				return this;
			}
		}

		public bool IsViewing(IContent Content)
		{
			return false;
		}

		protected IProjectFile GetProjectPersistence()
		{
			// Throws NotImplementedException when the site does not offer IProjectFile.
			IProjectFile service = Site.GetService<IProjectFile>();
			if (service == null)
			{
				throw new NotImplementedException("IProjectPersistence isn't available");
			}
			return service;
		}

		public void LoadState(IStoreReader Source)
		{
			// The stored instance id replaces the one made in the constructor before any
			// format-specific loading runs.
			InstanceId = Source.InstanceId;
			if (SupportsMLPZFiles())
			{
				LoadMLPZProject(Source);
			}
			else
			{
				LoadXmlProject(Source);
			}
			AppServices.Optionally((Action<IPolicyManager>)delegate (IPolicyManager pm)
			{
				ApplyPolicies(pm);
			});
			// Cleared last so changes made while loading or applying policies don't leave the
			// visualizer marked unsaved.
			Dirty = false;
		}

		protected virtual bool SupportsMLPZFiles()
		{
			return false;
		}

		public void SaveState(IStoreWriter Destination)
		{
			if (SupportsMLPZFiles())
			{
				SaveMLPZProject(Destination);
			}
			else
			{
				SaveXmlProject(Destination);
			}
		}

		protected virtual void SaveXmlProject(IStoreWriter Destination)
		{
			// Only project configuration is written on the XML path; user configuration has no XML
			// counterpart.
			if (Destination.SaveProjectConfiguration)
			{
				SaveState(Destination.Default, Destination.SavingTemplate);
			}
			else
			{
				// Nothing to do
			}
		}

		public virtual void SaveState(XmlWriter xDoc, bool bTemplate)
		{
			xDoc.WriteElementString("instance-id", InstanceId);
			xDoc.WriteElementString("TabTitle", ContentName);
			// Saving a template leaves Dirty as it was, since the project itself has not been
			// saved.
			if (!bTemplate)
			{
				Dirty = false;
			}
		}

		protected virtual void LoadXmlProject(IStoreReader Source)
		{
			if (Source.DefaultXmlDocumentExists)
			{
				LoadState(Source.DefaultAsXmlDocument.DocumentElement);
			}
			else
			{
				// Nothing to do
			}
		}

		public virtual void LoadState(XmlNode xnSavedState)
		{
			if (xnSavedState != null)
			{
				// The element names match what SaveState(XmlWriter, bool) writes; a missing
				// element leaves the current value unchanged.
				XmlNode xmlNode = xnSavedState.SelectSingleNode("instance-id/text()");
				if (xmlNode != null)
				{
					InstanceId = xmlNode.Value;
				}
				xmlNode = xnSavedState.SelectSingleNode("TabTitle/text()");
				if (xmlNode != null)
				{
					ContentName = xmlNode.Value;
				}
				else
				{
					// Nothing to do
				}
			}
			else
			{
				// Nothing to do
			}
			Dirty = false;
		}

		protected virtual void SaveMLPZProject(IStoreWriter Destination)
		{
			if (Destination.SaveProjectConfiguration)
			{
				IItemSettingsWriter projectSettings = Destination.ProjectSettings;
				projectSettings.Set("tab-title", ContentName);
				SaveProjectState(projectSettings);
			}
			else
			{
				// Nothing to do
			}
			// Project and user settings are written to separate writers, each only when the
			// destination asks for it.
			if (Destination.SaveUserConfiguration)
			{
				SaveUserState(Destination.UserSettings);
			}
			else
			{
				// Nothing to do
			}
			if (!Destination.SavingTemplate)
			{
				Dirty = false;
			}
		}

		protected virtual void SaveProjectState(IItemSettingsWriter Destination)
		{
		}

		protected virtual void SaveUserState(IItemSettingsWriter Destination)
		{
		}

		protected virtual void LoadMLPZProject(IStoreReader Source)
		{
			LoadSavedState(Source.ProjectSettings);
			// User settings load after project settings, so a tab-title in both ends up with the
			// user value.
			LoadSavedState(Source.UserSettings);
			Dirty = false;
		}

		protected virtual void LoadSavedState(IItemSettingsReader Source)
		{
			// Seeded with the current name so a failed TryGet leaves ContentName unchanged.
			string value = ContentName;
			if (Source.TryGet("tab-title", ref value))
			{
				ContentName = value;
			}
			else
			{
				// Nothing to do
			}
			// Called once per reader, so subclass overrides run twice per MLPZ load: once for
			// project and once for user settings.
			LoadState(Source);
		}

		protected virtual void LoadState(IItemSettingsReader Source)
		{
		}

		protected virtual void ApplyPolicies(IPolicyManager PolicyManager)
		{
		}

		/// <summary>
		/// Hides a separator when no available item comes before it since the previous separator.
		/// For items A, separator, hidden B, separator, C, the first separator stays visible (count
		/// 1) and the second is hidden (count 0).
		/// </summary>
		protected void UpdateToolbarSeparators()
		{
			if (MainToolStrip != null)
			{
				bool flag = false;
				int num = 0;
				foreach (ToolStripItem item in MainToolStrip.Items)
				{
					if (item is ToolStripSeparator)
					{
						item.Visible = num > 0;
						num = 0;
					}
					else if (item.Available)
					{
						num++;
					}
					else
					{
						// Nothing to do
					}
					flag |= item.Available;
				}
				// With no available item at all the whole strip is hidden; this method never shows
				// it again.
				if (!flag)
				{
					MainToolStrip.Visible = false;
				}
			}
			else
			{
				// Nothing to do
			}
		}

		[Category("Appearance")]
		[Description("Controls display of the help button for this visualizer")]
		[DefaultValue(true)]
		public bool ShowHelpButton
		{
			get
			{
				return m_bShowHelpButton;
			}
			set
			{
				m_bShowHelpButton = value;
				UpdateToolbar();
			}
		}

		protected string HelpPath
		{
			get
			{
				return m_strRelativeHelpUrl;
			}
			set
			{
				m_strRelativeHelpUrl = value;
				UpdateToolbar();
			}
		}

		protected virtual string ExamplesFolder
		{
			get
			{
				return null;
			}
		}

		protected ToolStrip MainToolStrip
		{
			get
			{
				return m_MainToolStrip;
			}
			set
			{
				m_MainToolStrip = value;
				UpdateToolbar();
			}
		}

		private void UpdateToolbar()
		{
			// At design time, or when no help path is set, an existing help button is hidden
			// instead.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !string.IsNullOrEmpty(m_strRelativeHelpUrl))
			{
				// The button and a separator before it are appended to the strip once; later calls
				// reuse m_tsbHelp.
				if (m_tsbHelp == null && MainToolStrip != null)
				{
					m_tsbHelp = new ToolStripButton(Resources.mnuHelp)
					{
						Alignment = ToolStripItemAlignment.Left,
						Image = Resources.Help,
						DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
						Text = "Help"
					};
					m_tsbHelp.Click += new EventHandler(tsbHelp_Click);
					MainToolStrip.Items.Add(new ToolStripSeparator());
					MainToolStrip.Items.Add(m_tsbHelp);
				}
				else
				{
					// Nothing to do
				}
				// Hidden when the site offers no VisualizerHelp service or ShowHelpButton is off;
				// this method never sets the button visible again.
				if (m_tsbHelp != null && ((Site != null && GetService(typeof(VisualizerHelp)) == null) || !m_bShowHelpButton))
				{
					m_tsbHelp.Visible = false;
				}
				else
				{
					// Nothing to do
				}
			}
			else if (m_tsbHelp != null)
			{
				m_tsbHelp.Visible = false;
			}
			else
			{
				// Nothing to do
			}
		}

		protected virtual void AddControls(ToolStrip Toolbar)
		{
		}

		private void tsbHelp_Click(object sender, EventArgs e)
		{
			if (GetService(typeof(VisualizerHelp)) is VisualizerHelp visualizerHelp)
			{
				visualizerHelp.ShowHelp(HelpPath);
			}

		}

		private void tsbExamples_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripDropDownButton toolStripDropDownButton = sender as ToolStripDropDownButton;
			// The menu is rebuilt on every opening, so added or removed example folders show up
			// without a restart.
			toolStripDropDownButton.DropDown.Items.Clear();
			string exampleFolder = ExamplesFolder;
			if (!string.IsNullOrEmpty(exampleFolder))
			{
				// Scans StartupPath\Examples\<group>\<ExamplesFolder>\<example>; each group with
				// at least one example gets its own submenu named after the group folder.
				string folderPath = Path.Combine(Application.StartupPath, "Examples");
				if (Directory.Exists(folderPath))
				{
					string[] names = Directory.GetDirectories(folderPath);
					foreach (var name in names)
					{
						var justDir = Path.GetFileName(name);
						var path = Path.Combine(name, exampleFolder);
						if (Directory.Exists(path))
						{
							var dirs = Directory.GetDirectories(path);
							// Its ProjectFileFilter picks the project file name for this group's
							// examples.
							var nd = new ExampleConfiguration(name);
							if (dirs.Length > 0)
							{
								var parent = new ToolStripMenuItem(justDir);
								toolStripDropDownButton.DropDown.Items.Add(parent);

								foreach (var child in dirs)
								{
									string project;
									string display;
									if (nd.ProjectFileFilter != null)
									{
										// The first top-level match becomes the project; with no
										// match both the project and the menu text are empty, so
										// clicking opens the folder.
										var files = System.IO.Directory.GetFiles(child, nd.ProjectFileFilter, System.IO.SearchOption.TopDirectoryOnly);
                                        project = files.Length > 0 ? System.IO.Path.GetFileName(files[0]) : string.Empty;
                                        display = project;
									}
									else
									{
										project = string.Empty;
										// Without a filter the item shows the example's folder
										// name and opens that folder when clicked.
										display = Path.GetFileName(child);
									}

									var mi = new ToolStripMenuItem(display);
									// name here is the full group folder path, not just its folder
									// name.
									mi.Tag = new ExampleProperties(name, child, project);
									mi.Click += new EventHandler(mnuExample_Click);
									parent.DropDown.Items.Add(mi);
								}
							}
						}
					}
				}
				else
				{
					// Nothing to do
				}
			}
			else
			{
				// Nothing to do
			}
		}

		private void mnuExample_Click(object sender, EventArgs e)
		{
			ExampleProperties ep = (sender as ToolStripMenuItem).Tag as ExampleProperties;
			// An empty project name means the example has no single file to open.
			if (String.IsNullOrEmpty(ep.ProjectFilename))
			{
				// Just show them the folder
				WindowsExplorer.ExploreFolder(ep.FolderPath);
			}
			else
			{
				// The combined folder and file path is passed to Process.Start.
				Process.Start(Path.Combine(ep.FolderPath, ep.ProjectFilename));
			}
		}

		private void tsbExamples_Click(object sender, EventArgs e)
		{
			// Here ExamplesFolder is used directly as a path, while the drop-down treats it as a
			// subfolder name under each group.
			if (string.IsNullOrEmpty(ExamplesFolder))
			{
				MessageBox.Show(this, Resources.NoExamples, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				WindowsExplorer.ExploreFolder(ExamplesFolder);
			}
		}

		[Browsable(false)]
		public CreationId CreationId
		{
			get
			{
				return m_CreatorId;
			}
		}

		[Browsable(false)]
		public string InstanceId { get; private set; }

		[Category("Appearance")]
		[Description("Name to show on tabs")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ContentName
		{
			get
			{
				return m_strContentName;
			}
			set
			{
				// Setting the same name raises no event and skips the tab text refresh.
				if (value != m_strContentName)
				{
					m_strContentName = value;
					RaiseContentNameChanged();
					// Refreshes only a provider that already exists; this setter does not create
					// one.
					m_TabNameProvider?.UpdateVisualizerText();
				}
				else
				{
					// Nothing to do
				}
			}
		}

		public event EventHandler ContentNameChanged;

		private void RaiseContentNameChanged()
		{
			// Handlers receive null instead of EventArgs.Empty.
			ContentNameChanged?.Invoke(this, null);
		}

		public ContextMenuStrip CreateContextMenu()
		{
			// Creates the tab name provider if it doesn't exist yet.
			return GetTabNameProvider().GetMenu();
		}

		[Browsable(false)]
		public virtual bool Dirty
		{
			get
			{
				return m_bDirty;
			}
			protected set
			{
				if (m_bDirty != value)
				{
					m_bDirty = value;
					// The tab text is refreshed only on an actual change, which may create the tab
					// name provider.
					UpdateTabTitle();
				}
				else
				{
					// Nothing to do
				}
				// Because & binds tighter than &&, a null Site makes the left side false and
				// Site.DesignMode is not reached. Setting true always re-marks the project dirty,
				// even when already dirty.
				if ((Site != null) & value && !Site.DesignMode)
				{
					Site.Expect((Action<IProjectFile>)delegate (IProjectFile pf)
					{
						pf.MarkDirty();
					});
				}
				else
				{
					// Nothing to do
				}
			}
		}

		protected void UpdateTabTitle()
		{
			GetTabNameProvider().UpdateVisualizerText();
		}

		public virtual bool CanDo(CommandID cmd)
		{
			if (cmd.Guid == VisualizerCommands.CommandGroup)
			{
				// Rename is always allowed; any command outside the visualizer command group
				// returns false.
				if (cmd.ID == VisualizerCommands.Rename.ID)
				{
					return true;
				}
				if (cmd.ID == VisualizerCommands.Close.ID)
				{
					return m_Host != null && m_Host.WindowManager.UserCanCloseVisualizers;
				}
				if (cmd.ID == VisualizerCommands.Duplicate.ID)
				{
					return !m_bIsSingleton;
				}
			}
			return false;
		}

		public void Execute(CommandID cmd)
		{
			// Each match is checked in turn, and a command that matches none of the three does
			// nothing.
			MatchAndDispatch(cmd, VisualizerCommands.Rename, OnRename);
			MatchAndDispatch(cmd, VisualizerCommands.Duplicate, OnDuplicate);
			MatchAndDispatch(cmd, VisualizerCommands.Close, OnClose);
		}

		protected bool MatchAndDispatch(CommandID cmdInvoke, CommandID cmdMatch, Action fn)
		{
			// CommandID equality compares both the group Guid and the numeric ID.
			if (cmdInvoke.Equals(cmdMatch))
			{
				fn();
				return true;
			}
			else
			{
				// Nothing to do
			}
			return false;
		}

		protected virtual void OnRename()
		{
			using (frmRenameTab frmRenameTab = new frmRenameTab())
			{
				frmRenameTab.CurrentName = ContentName;
				// Only OK applies the new name; the using block disposes the dialog either way.
				if (frmRenameTab.ShowDialog(this) == DialogResult.OK)
				{
					ContentName = frmRenameTab.CurrentName;
				}
				else
				{
					// No change - change cancelled
				}
			}
		}

		protected virtual void OnDuplicate()
		{
			// Checked again here so that calling OnDuplicate directly on a singleton also does
			// nothing.
			if (!m_bIsSingleton)
			{
				Site.Require((Action<IVisualizerHostWindowManager>)delegate (IVisualizerHostWindowManager hwm)
				{
					// The new visualizer gets the same creation id; InitializeDuplicate then lets
					// subclasses copy state into it.
					IVisualizerHostWindow iVisualizerHostWindow = hwm.NewHostedVisualizer(CreationId);
					InitializeDuplicate(iVisualizerHostWindow.Visualizer);
				});
			}
			else
			{
				// Nothing to do - singletons cannot be duplicated
			}
		}

		protected virtual void OnClose()
		{
			m_Host?.Close();
		}

		protected virtual void InitializeDuplicate(IVisualizerInstance viNew)
		{
		}
	}
}
