/*
 * A WinForms base control for visualizers that show data from one serial source at a time. It
 * holds the current SerialSource and subscribes to that source's connection, display-name and
 * disposal events. Derived classes are told about changes through the AttachToSource,
 * ReleaseSource and ConnectionStateChanged hooks, and outside listeners through the SourceChanged
 * event. The source comes from an ISerialSourceProvider service found when a non-design Site is
 * set, or else from a default selector that a derived class has already registered with
 * SetDefaultSourceSelector. The source id and reporting flag are saved and restored through XML
 * state and project settings, and messages are prefixed with the tab's content name before being
 * passed to site services.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.IO.Ports;
using ZENVAREL.Controls;
using ZENVAREL;
using ZENVAREL.Reporting;
using ZENVAREL.ErrorHandling;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Policy;
using ZENVAREL.Visualizers.Policy;
using ZENVAREL.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.Visualizers
{
	public class ccSerialVisualizer : ccVisualizerCore, ISerialVisualizer, IErrorReporter
	{
		public const string MegunoLinkLiteInstallCategory = "ZENVAREL.MLL";

		public const string VisualizerCategoryName = "Visualizer";
		/// <summary>
		/// Changed only through ChangeSource(SerialSource), which keeps the event subscriptions
		/// paired with whichever source is current.
		/// </summary>
		private SerialSource m_CurrentSource = null;
		/// <summary>
		/// Stays null until SetDefaultSourceSelector runs; it is only used as a provider if it is
		/// set before the Site is assigned.
		/// </summary>
		private ccSourceSelector m_DefaultSourceSelector = null;
		/// <summary>
		/// Cached connection state, refreshed on every source change and connection event, so
		/// derived classes can read it without touching the source.
		/// </summary>
		protected bool m_bConnected = false;
		private ISerialSourceProvider m_SourceProvider;
		public ccSerialVisualizer()
		{
			this.Font = System.Windows.Forms.Control.DefaultFont;
		}

		protected override TabNameProvider CreateTabNameProvider()
		{
			return new SerialVisualizerTabNameProvider(this);
		}


		/// <summary>
		/// Stored flag; ReportEnabled reports it only when this instance also implements
		/// IReportProvider.
		/// </summary>
		private bool m_bReportingEnabled = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		bool m_bDisposed = false;
		/// <summary>
		/// The m_bDisposed guard makes repeat calls skip the teardown. The source is dropped first
		/// so ReleaseSource runs before Cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && !m_bDisposed)
			{
				if(m_CurrentSource != null)
				{
					ChangeSource(null);
				}
				if(m_SourceProvider != null)
				{
					m_SourceProvider.SourceChanged -= SourceProvider_SourceChanged;
					m_SourceProvider = null;
				}
				Cleanup();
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
				// True for a null site or a runtime site; a design-time site only hides the
				// default selector and never wires up a source.
				if(value == null || (value != null && !value.DesignMode))
				{
					if(m_CurrentSource != null)
					{
						ChangeSource(null);
					}

					if(m_SourceProvider != null)
					{
						m_SourceProvider.SourceChanged -= SourceProvider_SourceChanged;
						m_SourceProvider = null;
					}
					// Unregisters from the old site's reporting manager while base.Site still
					// points at it, because the service lookup goes through that site.
					if(base.Site != null)
					{
						IReportProvider rp = this as IReportProvider;
						if(rp != null)
						{
							IReportingManager rm = base.Site.GetService(typeof(IReportingManager)) as IReportingManager;
							if(rm != null)
							{
								rm.RemoveProvider(rp);
							}
						}
					}

					base.Site = value;

					if(value != null)
					{
						IReportProvider rp = this as IReportProvider;
						if(rp != null)
						{
							IReportingManager rm = base.Site.GetService(typeof(IReportingManager)) as IReportingManager;
							if(rm != null)
							{
								rm.RegisterProvider(rp);
							}
						}
					}
					// A null site stops here with no provider and no source.
					if (value != null && !value.DesignMode)
					{
						SetupSourceProvider();
					}
				}
				else
				{
					base.Site = value;
					if(m_DefaultSourceSelector != null)
					{
						m_DefaultSourceSelector.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Prefers a site-supplied provider and hides the default selector so only one picker is
		/// shown. Otherwise the selector becomes the provider and is visible only outside
		/// design-time licensing mode.
		/// </summary>
		private void SetupSourceProvider()
		{
			m_SourceProvider = GetService(typeof(ISerialSourceProvider)) as ISerialSourceProvider;
			if (m_SourceProvider != null)
			{
				m_SourceProvider.SourceChanged += SourceProvider_SourceChanged;
				if (m_DefaultSourceSelector != null)
				{
					m_DefaultSourceSelector.Visible = false;
				}
			}
			else if (m_DefaultSourceSelector != null)
			{
				m_SourceProvider = m_DefaultSourceSelector;
				m_SourceProvider.SourceChanged += SourceProvider_SourceChanged;
				m_DefaultSourceSelector.Visible = (LicenseManager.UsageMode != LicenseUsageMode.Designtime);
			}
			// Applies the provider's current source at once. With no provider this is
			// ChangeSource(null), which does nothing when no source is set.
			ChangeSource(m_SourceProvider?.Source);
		}

		private void SourceProvider_SourceChanged(object sender, SerialSourceEventArgs e)
		{
			ChangeSource(e.Source);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// Stores the selector and attaches the app renderer to its owning tool strip.
		/// </summary>
		protected void SetDefaultSourceSelector(ccSourceSelector SourceSelector, ToolStripItem _ChannelSelector = null)
		{
			m_DefaultSourceSelector = SourceSelector;
			ZENVARELToolStripRenderer.Attach(m_DefaultSourceSelector.Owner);
		}

		/// <summary>
		/// Hook for derived classes; Dispose calls it once, after the source has been released.
		/// </summary>
		protected virtual void Cleanup()
		{
		}

		/// <summary>
		/// Example: ContentName "Plot" and message "Port closed" give "Plot: Port closed". Nothing
		/// is shown when the site has no IErrorReporter.
		/// </summary>
		void IErrorReporter.ShowInfo(string strMessage, bool bAddToHistory)
		{
			if (!string.IsNullOrEmpty(ContentName))
			{
				strMessage = ContentName + ": " + strMessage;
			}
			ServiceExtensions.Optionally<IErrorReporter>(Site, er => er.ShowInfo(strMessage, bAddToHistory));
		}

		void IErrorReporter.ShowError(string strMessage)
		{
			if (!string.IsNullOrEmpty(ContentName))
			{
				strMessage = ContentName + ": " + strMessage;
			}
			ServiceExtensions.Optionally<IErrorReporter>(Site, er => er.ShowError(strMessage));
		}

		/// <summary>
		/// Adds the same prefix and passes the text to the site reporter's ShowError.
		/// </summary>
		protected void ShowWarning(string strMessage)
		{
			if (!string.IsNullOrEmpty(ContentName))
			{
				strMessage = ContentName + ": " + strMessage;
			}
			ServiceExtensions.Optionally<IErrorReporter>(Site, er => er.ShowError(strMessage));
		}
		
		/// <summary>
		/// Uses the app-wide reporting engine when it is registered, and falls back to the global
		/// handler otherwise.
		/// </summary>
		protected void ShowErrorToUser(Exception ex)
		{
			IErrorReportingEngine engine = AppServices.GetService<IErrorReportingEngine>();
			if (engine != null)
			{
				engine.Report(ex, true);
			}
			else
			{
				GlobalErrorHandler.ReportError(ex, true);
			}
		}

		/// <summary>
		/// SourceId is written as -1 when there is no source. Template saves leave Dirty unchanged.
		/// </summary>
		public override void SaveState(XmlWriter xDoc, bool bTemplate)
		{
			base.SaveState(xDoc, bTemplate);

			SerialVisualizerTabNameProvider nameProvider = GetTabNameProvider<SerialVisualizerTabNameProvider>();
			xDoc.WriteElementString("ShowSourceInTitle", XmlConvert.ToString(nameProvider.ShowSourceName));
			xDoc.WriteElementString("ShowPortInTitle", XmlConvert.ToString(nameProvider.ShowPortName));
			xDoc.WriteElementString("SourceId", XmlConvert.ToString(CurrentSource == null ? -1 : CurrentSource.Id));

			xDoc.WriteElementString("reporting-enabled", XmlConvert.ToString(m_bReportingEnabled));

			if(!bTemplate)
			{
				Dirty = false;
			}
		}

		/// <summary>
		/// Each element is optional, and a missing one keeps the current value. A SourceId is
		/// applied only when the manager service exists and knows that id. Malformed numbers or
		/// booleans make XmlConvert throw.
		/// </summary>
		public override void LoadState(XmlNode xnSavedState)
		{
			base.LoadState(xnSavedState);

			if(xnSavedState != null)
			{
				XmlNode xn = xnSavedState.SelectSingleNode("SourceId/text()");
				if(xn != null)
				{
					var sm = GetService(typeof(SerialSourceManager)) as SerialSourceManager;
					if(sm != null)
					{
						int nSourceId = XmlConvert.ToInt32(xn.Value);
						if (sm.TryGetSource(nSourceId, out var Source))
						{
							ChangeSource(Source);
						}
					}
				}
				xn = xnSavedState.SelectSingleNode("TabTitle/text()");
				if(xn != null)
				{
					ContentName = xn.Value;
				}
				SerialVisualizerTabNameProvider nameProvider = GetTabNameProvider<SerialVisualizerTabNameProvider>();
				xn = xnSavedState.SelectSingleNode("ShowSourceInTitle/text()");
				if(xn != null)
				{
					nameProvider.ShowSourceName = XmlConvert.ToBoolean(xn.Value);
				}
				xn = xnSavedState.SelectSingleNode("ShowPortInTitle/text()");
				if(xn != null)
				{
					nameProvider.ShowPortName = XmlConvert.ToBoolean(xn.Value);
				}
				xn = xnSavedState.SelectSingleNode("reporting-enabled/text()");
				if(xn != null)
				{
					m_bReportingEnabled = XmlConvert.ToBoolean(xn.Value);
				}
			}
			// Runs last so the title reflects the restored source and flags.
			Dirty = false;
			UpdateTabTitle();
		}

		/// <summary>
		/// Uses the same keys and the same -1 convention as the XML state, but only when the
		/// destination saves project configuration.
		/// </summary>
		protected override void SaveMLPZProject(IStoreWriter Destination)
		{
			base.SaveMLPZProject(Destination);

			if(Destination.SaveProjectConfiguration)
			{
				var settings = Destination.ProjectSettings;
				settings.Set("source-id", CurrentSource == null ? -1 : CurrentSource.Id);
				settings.Set("reporting-enabled", m_bReportingEnabled);
			}

			if(!Destination.SavingTemplate)
			{
				Dirty = false;
			}
		}

		/// <summary>
		/// TryGet with ref leaves the default in place when a key is absent. An unknown source id
		/// leaves the current source unchanged.
		/// </summary>
		protected override void LoadSavedState(IItemSettingsReader Source)
		{
			base.LoadSavedState(Source);

			int nSourceId = -1;
			if(Source.TryGet("source-id", ref nSourceId))
			{
				ChangeSource(nSourceId);
			}

			Source.TryGet("reporting-enabled", ref m_bReportingEnabled);
		}


		[Category(VisualizerCategoryName), Browsable(false), Description("The serial source this visualizer displays data for")]
		public SerialSource CurrentSource
		{
			get { return m_CurrentSource; }
		}

		protected bool IsConnected { get { return CurrentSource != null && CurrentSource.IsConnected; } }

		/// <summary>
		/// Reassigning the same source does nothing. Otherwise the old source is unsubscribed and
		/// released before the new one is subscribed and attached. Then SourceChanged is raised,
		/// the connection hook runs, the default selector is synced and the title is refreshed. If
		/// the selector echoes its change back through the provider event, the re-entrant call hits
		/// the equality check and returns.
		/// </summary>
		public void ChangeSource(SerialSource NewSource)
		{
			if (NewSource != m_CurrentSource)
			{
				if (m_CurrentSource != null)
				{
					m_CurrentSource.ConnectionStateChanged -= Source_ConnectionStateChanged;
					m_CurrentSource.DisplayNameChanged -= Source_DisplayNameChanged;
					m_CurrentSource.Disposed -= Source_Disposed;
					ReleaseSource(m_CurrentSource);
					m_bConnected = false;
					m_CurrentSource = null;
				}
				m_CurrentSource = NewSource;
				if (m_CurrentSource != null)
				{
					m_CurrentSource.ConnectionStateChanged += Source_ConnectionStateChanged;
					m_CurrentSource.DisplayNameChanged += Source_DisplayNameChanged;
					m_CurrentSource.Disposed += Source_Disposed;
					m_bConnected = m_CurrentSource.IsConnected;
					AttachToSource(m_CurrentSource);
				}
				RaiseSourceChanged(NewSource);
				ConnectionStateChanged(m_CurrentSource != null && m_CurrentSource.IsConnected);

				if(m_DefaultSourceSelector != null)
				{
					m_DefaultSourceSelector.Source = m_CurrentSource;
				}
				UpdateTabTitle();
			}
		}

		/// <summary>
		/// Resolves the id through the manager service. If the service is missing or the id is
		/// unknown, the current source is kept.
		/// </summary>
		private void ChangeSource(int nSourceId)
		{
			var mgr = GetService(typeof(SerialSourceManager)) as SerialSourceManager;
			if (mgr != null)
			{
				if (mgr.TryGetSource(nSourceId, out var Source))
				{
					ChangeSource(Source);
				}
			}
		}


		protected virtual void ConnectionStateChanged(bool bConnected)
		{
		}

		protected virtual void AttachToSource(SerialSource NewSource)
		{
		}

		protected virtual void ReleaseSource(SerialSource Source)
		{
		}

		/// <summary>
		/// Re-reads IsConnected from the current source instead of from the event arguments.
		/// </summary>
		private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
		{
			m_bConnected = m_CurrentSource != null && m_CurrentSource.IsConnected;
			ConnectionStateChanged(m_bConnected);
			UpdateTabTitle();
		}

		private void Source_DisplayNameChanged(object sender, DisplayNameChangedEventArgs e)
		{
			UpdateTabTitle();
		}

		/// <summary>
		/// Drops the source only if the disposed sender is the current one; the title is refreshed
		/// either way.
		/// </summary>
		private void Source_Disposed(object sender, EventArgs e)
		{
			if(sender == m_CurrentSource)
			{
				ChangeSource(null);
			}
			UpdateTabTitle();
		}

		public event EventHandler<SerialSourceEventArgs> SourceChanged;

		private void RaiseSourceChanged(SerialSource NewSource)
		{
			SourceChanged?.Invoke(this, new SerialSourceEventArgs(NewSource));
		}

		[Category("Behavior"), Description("Enables report generation for this visualizer"), DefaultValue(false)]
		public bool ReportEnabled
		{
			// Setting true on a subclass that does not implement IReportProvider still returns
			// false here. The stored flag is still saved and loaded.
			get { return (this is IReportProvider) && m_bReportingEnabled; }
			set { m_bReportingEnabled = value; }
		}
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ccSerialVisualizer
			// 
			this.Name = "ccSerialVisualizer";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the source and the title flags to a serial-visualizer duplicate; any other
		/// duplicate type is left alone.
		/// </summary>
		protected override void InitializeDuplicate(IVisualizerInstance viNew)
		{
			ccSerialVisualizer New = viNew as ccSerialVisualizer;
			if(New != null)
			{
				New.ChangeSource(CurrentSource);
				var serialNameProvider = GetTabNameProvider<SerialVisualizerTabNameProvider>();
				var newNameProvider = New.GetTabNameProvider<SerialVisualizerTabNameProvider>();
				if (serialNameProvider != null && newNameProvider != null)
				{
					newNameProvider.ShowPortName = serialNameProvider.ShowPortName;
					newNameProvider.ShowSourceName = serialNameProvider.ShowSourceName;
				}
			}
		}

		/// <summary>
		/// The policy is looked up by ContentName. The separator stays visible while either
		/// selector remains visible. Toolbar separators are refreshed even when no policy matches.
		/// </summary>
		protected void ApplySerialVisualizerPolicy(IPolicyManager PolicyManager, ccSourceSelector ss, ToolStripItem tsChannelSelector = null, ToolStripSeparator tsSeparator = null)
        {
			if (PolicyManager.TryGetPolicy(out SerialVisualizerPolicy serialvisPolicy, ContentName))
			{
				if (ss != null)
				{
					ss.Visible = !serialvisPolicy.HideSourceSelector;
				}

				if (tsChannelSelector != null)
				{
					tsChannelSelector.Visible = !serialvisPolicy.HideChannelSelector;
				}

				ShowHelpButton = !serialvisPolicy.HideHelpButton;

				if (tsSeparator != null)
				{
					tsSeparator.Visible = !serialvisPolicy.HideChannelSelector || !serialvisPolicy.HideSourceSelector;
				}
				GetTabNameProvider().DisableContextMenu = serialvisPolicy.HideTabContextMenu;
			}
			UpdateToolbarSeparators();
		}
    }
}
