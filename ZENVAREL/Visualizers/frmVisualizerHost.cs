/*
 * Dockable tab that hosts one visualizer's UI control. Setting Visualizer disposes any previous
 * visualizer and fills the form with the new UI. It also mirrors the UI's text as the tab title,
 * takes an icon from the visualizer's factory when one is available, sets close prompting from
 * VisualizerLifetimeAttribute and installs the visualizer's context menu on the tab. Window ids
 * come from a static counter that is kept above any id passed in. The dock layout stores the
 * visualizer's instance id through GetPersistString, while Save and Load write and read a window
 * element keyed by id. Siting the form creates a child service container that publishes the form
 * as IVisualizerHostWindow.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Resources = ZENVAREL.Visualizers.Properties.Resources;

namespace ZENVAREL.Visualizers {
	using ZENVAREL.ServicesModel;
	using System.Xml;
	using WeifenLuo.WinFormsUI.Docking;

	public partial class frmVisualizerHost : DockContent, IVisualizerHostWindow {
		/// <summary>
		/// Shared by all host forms; the next id to hand out.
		/// </summary>
		private static int s_nNextWindowId = 0;
		private readonly int m_nWindowId;
		private readonly IVisualizerHostWindowManager m_WindowManager;
		private IVisualizerInstance m_Visualizer = null;
		private ZENVARELServiceContainer m_Components = null;
        private bool m_bPromptToClose = false;

		public frmVisualizerHost(IVisualizerHostWindowManager wm)
			: this(s_nNextWindowId++, wm) {
		}

		public frmVisualizerHost(int nWindowId, IVisualizerHostWindowManager wm) {
			InitializeComponent();
			if (wm == null) throw new ArgumentNullException(nameof(wm));
			m_WindowManager = wm;
			// Both the close button and Ctrl+F4 (see ProcessCmdKey) follow the manager's setting.
			CloseButton = m_WindowManager.UserCanCloseVisualizers;
			CloseButtonVisible = m_WindowManager.UserCanCloseVisualizers;

			m_nWindowId = nWindowId;
			// Keeps the counter above explicit ids. Example: counter 3, window created with id 7,
			// counter becomes 8, so later windows never reuse 7.
			if (s_nNextWindowId <= nWindowId)
				s_nNextWindowId = nWindowId + 1;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				if (m_Components != null) {
					m_Components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override ISite Site {
			get { return base.Site; }
			set {
				// Each new site replaces the child container; the old one is disposed first.
				if (m_Components != null) {
					m_Components.Dispose();
					m_Components = null;
				}
				base.Site = value;
				if (value != null) {
					// create a new container that we can use to hold our child components
					IServiceProvider provider = GetService(typeof(IServiceProvider)) as IServiceProvider;
					m_Components = new ZENVARELServiceContainer(provider);
					// Components sited in the container can look up their hosting window as
					// IVisualizerHostWindow.
					m_Components.GetService<IServiceContainer>().AddService(typeof(IVisualizerHostWindow), this);
				}
			}
		}

		internal void Save(XmlWriter xwDestination) {
			xwDestination.WriteStartElement("window");
			xwDestination.WriteAttributeString("id", XmlConvert.ToString(m_nWindowId));
			// A window without a visualizer writes an empty type, which Load then skips.
			xwDestination.WriteAttributeString("type", m_Visualizer == null ? string.Empty : (string)m_Visualizer.CreationId);
			ZENVAREL.Persistence.IXmlPersistence pers = Visualizer as ZENVAREL.Persistence.IXmlPersistence;
			if (pers != null) {
				pers.Save(xwDestination);
			}
			xwDestination.WriteEndElement();
		}

		internal void Load(XmlNode xrSource, DockPanelWindowManager WindowManager) {
			// Matches this window's own id, so a window only reloads the element written under its
			// id.
			XmlNode xnLayoutForThisInstance = xrSource.SelectSingleNode(string.Format("window[@id='{0}']", this.m_nWindowId));
			if (xnLayoutForThisInstance != null) {
				string strCreationId = xnLayoutForThisInstance.Attributes["type"].Value;
				if (!string.IsNullOrEmpty(strCreationId)) {
					this.Visualizer = WindowManager.VisualizerManager.GetOrCreateVisualizer(strCreationId);
					ZENVAREL.Persistence.IXmlPersistence pers = Visualizer as ZENVAREL.Persistence.IXmlPersistence;
					if (pers != null) {
						pers.Load(xnLayoutForThisInstance);
					}
				}
			}
		}

		protected override string GetPersistString() {
			// The dock layout stores this string, which the reader later passes to its catalog
			// lookup; a window with no visualizer has none.
			return Visualizer?.InstanceId;
		}

		public void Activate() {
			// An auto-hidden tab is switched to its matching docked state first, so activation
			// actually shows it.
			if (DockHelper.IsDockStateAutoHide(DockState))
				DockState = DockHelper.ToggleAutoHideState(DockState);
			base.Activate();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Returning true marks the key as handled, so Ctrl+F4 cannot close a window whose
			// close button is disabled.
			if (!CloseButton && keyData == (Keys.Control | Keys.F4))
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region IVisualizerHostWindow Members

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public IVisualizerInstance Visualizer {
			get { return m_Visualizer; }
			set {
				// The old visualizer is disposed before the new one is stored.
				this.ClearVisualizer();
				m_Visualizer = value;
				if (m_Visualizer != null) {
					this.Text = m_Visualizer.UI.Text;
					// A UI with no text falls back to its type name as the tab title.
					if (string.IsNullOrEmpty(this.Text))
						Text = m_Visualizer.UI.GetType().Name;
					try {
						this.SuspendLayout();
						// Update the form title as the visualizer changes it.
						m_Visualizer.UI.TextChanged += UI_TextChanged;
						m_Visualizer.UI.Dock = DockStyle.Fill;
						this.Controls.Add(m_Visualizer.UI);
						// The UI is added as a child component only when the form is sited.
						if (m_Components != null) {
							m_Components.Add(m_Visualizer.UI);
						}
					} finally {
						this.ResumeLayout();
					}
					this.Icon = Resources.DefaultVisualizerIcon;
					// The default icon stays unless a factory for this creation id supplies one,
					// which is converted to 16 by 16.
					Site.Optionally<Factory.IVisualizerFactoryProvider>(  vf => {
						if (vf.TryGetVisualizerFactory((string)m_Visualizer.CreationId, out Factory.IVisualizerFactory vsf)) {
							var icon = vsf.Description.Icon;
							if (icon != null) this.Icon = new System.Drawing.Icon(icon, 16, 16);
						}
					});
					// Without the attribute, the prompt flag keeps its current value.
					VisualizerLifetimeAttribute attr = m_Visualizer.GetType().GetAttributes<VisualizerLifetimeAttribute>(true).FirstOrDefault();
					if (attr != null) {
						switch (attr.Options) {
							case LifetimeOptions.Singleton:
								// A singleton requires the user to verify closing.
								m_bPromptToClose = true;
                                break;
							case LifetimeOptions.Temporary:
								// Temporary is completely fine being closed.  The user need not be prompted.
								m_bPromptToClose = false;
								break;
						}
					}
					// Ensure the context menu is hooked up for when a tab appears in the window manager.
					this.TabPageContextMenuStrip = m_Visualizer.CreateContextMenu();
				} else {
					// A null assignment leaves an empty form titled "No visualizer".
					this.Text = "No visualizer";
				}
			}
		}

		private void UI_TextChanged(object sender, EventArgs e) {
			// This should never be null as it owns the UI hooked up to this event.
			if (m_Visualizer != null) Text = m_Visualizer.UI.Text;
		}

		/// <summary>
		/// Order matters: events are unhooked and the UI leaves the container before the visualizer
		/// is disposed, and the tab menu from CreateContextMenu is disposed last.
		/// </summary>
		private void ClearVisualizer() {
			// This null check is mostly a safe check as this is run in the initial state.
			if (m_Visualizer != null) {
				// Stop future events from making calls to this.
				m_Visualizer.UI.TextChanged -= UI_TextChanged;

				// Remove the UI from the child component container.
				if (m_Components != null) {
					m_Components.Remove(m_Visualizer.UI);
				}

				// Clean up the instance.
				m_Visualizer.Dispose();
				m_Visualizer = null;

				// Clean up the context menu.
				ContextMenuStrip tabPageMenu = this.TabPageContextMenuStrip;
				this.TabPageContextMenuStrip = null;
				if (tabPageMenu != null) tabPageMenu.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Lets DockPanelWindowManager.CloseAll turn off the confirmation before closing windows in
		/// bulk.
		/// </summary>
		internal bool PromptOnClose {
			get {
                return m_bPromptToClose;
			} set {
                m_bPromptToClose = value;
			}
		}

		public IVisualizerHostWindowManager WindowManager {
			get { return m_WindowManager; }
		}

		private void frmVisualizerHost_FormClosing(object sender, FormClosingEventArgs e) {
			// Closes started by code or by the application shutting down never prompt; only the
			// user's own close of a visualizer with the flag set does.
			if (e.CloseReason == CloseReason.UserClosing) {
				if (this.m_bPromptToClose && this.m_Visualizer != null) {
					if (MessageBox.Show(this, "Are you sure you want to close " + this.m_Visualizer.UI.Text + "? This change can not be undone.", "Close " + this.m_Visualizer.UI.Text,
							MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) {
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// The interface events forward to the form's own events, so handlers attached through
		/// IVisualizerHostWindow see ordinary form closing and closed events.
		/// </summary>
		event FormClosingEventHandler IVisualizerHostWindow.FormClosing {
			add { this.FormClosing += value; }
			remove { this.FormClosing -= value; }
		}

		event FormClosedEventHandler IVisualizerHostWindow.FormClosed {
			add { this.FormClosed += value; }
			remove { this.FormClosed -= value; }
		}

		void IVisualizerHostWindow.Close() {
			Close();
		}
	}
}
