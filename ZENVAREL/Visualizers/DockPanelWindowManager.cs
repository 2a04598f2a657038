/*
 * Adapts the visualizer window manager to a DockPanelSuite DockPanel. Host windows are
 * frmVisualizerHost forms. Re-parenting one marks the project dirty, and making one visible raises
 * an active-visualizer change. Show places each window by its visualizer's DockingAttribute:
 * either at an edge with the configured portions, or as a document next to the active document.
 * Save embeds the panel's XML layout in a window-layout element, and Load hands it to
 * DockPanelVisualizerReader, which calls CloseAll first. DoLoadStarted and DoLoadComplete suspend
 * and resume layout around a load.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Visualizers {
	using Project;

	public class DockPanelWindowManager : VisualizerWindowManager {
		private readonly DockPanel m_DockingWindowHost;

		/// <summary>
		/// bAllowClose becomes UserCanCloseVisualizers, which each frmVisualizerHost reads in its
		/// constructor to show or hide its close button.
		/// </summary>
		public DockPanelWindowManager(DockPanel DockingHost, IVisualizerManager vm, bool bAllowClose = true) : base(vm) {
			m_DockingWindowHost = DockingHost ?? throw new ArgumentNullException(nameof(DockingHost));
			m_DockingWindowHost.ShowDocumentIcon = true;
			m_DockingWindowHost.ActivePaneChanged += DockingWindowHost_ActivePaneChanged;
			this.UserCanCloseVisualizers = bAllowClose;
		}

		public override IVisualizerHostWindow ActiveVisualizer {
			get {
				// Under Mono DockPanelSuite tracks no focus, so ActiveContent stays null; the tab
				// shown in the document pane is then the active one.
				return (m_DockingWindowHost.ActiveContent ?? m_DockingWindowHost.ActiveDocumentPane?.ActiveContent) as IVisualizerHostWindow;
			}
		}

		private void DockingWindowHost_ActivePaneChanged(object sender, EventArgs e) {
			RaiseActiveVisualizerChanged();
		}

		public DockPanel DockPanelWindowHost {
			get { return m_DockingWindowHost; }
		}

		#region Window Capture/Creation

		/// <summary>
		/// Only builds and wires the form; registering and showing it are left to the base class.
		/// </summary>
		protected override IVisualizerHostWindow CreateWindow() {
			frmVisualizerHost frmNewHost = new frmVisualizerHost(this);
			ConfigureWindow(frmNewHost);
			return frmNewHost;
		}

		/// <summary>
		/// Registers the window but does not show it, because DockPanelVisualizerReader returns it
		/// to LoadFromXml, which places it.
		/// </summary>
		public frmVisualizerHost CreateEmptyWindow() {
			frmVisualizerHost frmNewHost = new frmVisualizerHost(this);
			ConfigureWindow(frmNewHost);
			AddWindow(frmNewHost);
			return frmNewHost;
		}

		public void Show(frmVisualizerHost frmNewWindow) {
			Show((IVisualizerHostWindow)frmNewWindow);
		}

		private void ConfigureWindow(frmVisualizerHost NewHost) {
			NewHost.ParentChanged += HostWindow_ParentChanged;
			NewHost.VisibleChanged += HostWindow_VisibleChanged;
		}

		/// <summary>
		/// A tab brought to the front becomes visible. Under Mono, where ActivePaneChanged is never
		/// raised, this is the only sign of it.
		/// </summary>
		private void HostWindow_VisibleChanged(object sender, EventArgs e) {
			if (((Control)sender).Visible)
				RaiseActiveVisualizerChanged();
		}

		/// <summary>
		/// Any change of parent, such as the dock panel moving the form to another pane or a float
		/// window, counts as an unsaved layout change.
		/// </summary>
		private void HostWindow_ParentChanged(object sender, EventArgs e) {
			MarkDirty();
		}

		private void MarkDirty() {
			this.Site.Expect<IProjectFile>(x => x.MarkDirty());
		}

		/// <summary>
		/// Keeps a caller-given id instead of drawing one from the counter, and registers and shows
		/// the window at once.
		/// </summary>
		private IVisualizerHostWindow CreateWindow(int nWindowId) {
			frmVisualizerHost frmNewHost = new frmVisualizerHost(nWindowId, this);
			ConfigureWindow(frmNewHost);
			AddWindow(frmNewHost);
			Show(frmNewHost);
			return frmNewHost;
		}

		protected override void Show(IVisualizerHostWindow Host) {
			if (Host is DockContent wndDockContent) {
				DockState dstDefaultState = DockState.Document;
				// NaN means "not set": only values supplied by a DockingAttribute override what
				// the panel already has.
				double dPortion = double.NaN;
				double dBottomPortion = double.NaN;
				double dTopPortion = double.NaN;
				double dLeftPortion = double.NaN;
				double dRightPortion = double.NaN;
				IVisualizerInstance viz = Host.Visualizer;
				if (viz != null) {
					// Takes the first DockingAttribute found, inherited ones included; without one
					// the window opens as a document with default dock areas.
					DockingAttribute attr = viz.GetType().GetAttributes<DockingAttribute>(true).FirstOrDefault();
					if (attr != null) {
						wndDockContent.DockAreas = attr.AllowedDockingAreas;
						dstDefaultState = attr.InitialDockState;
						dPortion = attr.AutoHidePortion;
						dBottomPortion = attr.DockBottomPorition;
						dTopPortion = attr.DockTopPorition;
						dLeftPortion = attr.DockLeftPorition;
						dRightPortion = attr.DockRightPorition;
					}
				}
				// Edge, float and auto-hide states go straight to that state on the panel.
				if (dstDefaultState != DockState.Document) {
					wndDockContent.Show(m_DockingWindowHost, dstDefaultState);
					if (!double.IsNaN(dPortion)) wndDockContent.AutoHidePortion = dPortion;
					// The edge portions belong to the whole DockPanel, so the last visualizer
					// shown with such an attribute sets them for every window on that edge.
					if (wndDockContent.DockPanel != null) {
						if (!double.IsNaN(dBottomPortion)) wndDockContent.DockPanel.DockBottomPortion = dBottomPortion;
						if (!double.IsNaN(dTopPortion)) wndDockContent.DockPanel.DockTopPortion = dTopPortion;
						if (!double.IsNaN(dLeftPortion)) wndDockContent.DockPanel.DockLeftPortion = dLeftPortion;
						if (!double.IsNaN(dRightPortion)) wndDockContent.DockPanel.DockRightPortion = dRightPortion;
					}
				} else {
					// This is just a hack to try and have the visualizer created appear in the
					//	same pane as the window that called for it to be created.
					if (!(!(m_DockingWindowHost.ActiveDocument is DockContent dockContent) ||
						dockContent.Pane == null || dstDefaultState == DockState.Float)) {
						// Opening in the active document's pane, placed relative to that document,
						// keeps a new document beside the one that asked for it.
						wndDockContent.Show(dockContent.Pane, dockContent);
					} else {
						// With no active DockContent document that has a pane, the window goes to
						// the panel's default document area.
						wndDockContent.Show(m_DockingWindowHost, dstDefaultState);
					}
				}
			}
		}

		#endregion

		public override void Save(XmlWriter xwLayout) {
			xwLayout.WriteStartElement(DockPanelVisualizerReader.LayoutNodeName);
			using (MemoryStream msLayout = new MemoryStream()) {
				// SaveAsXml writes a full document that begins with an XML declaration line.
				m_DockingWindowHost.SaveAsXml(msLayout, Encoding.UTF8, true);
				msLayout.Position = 0L;
				using (StreamReader sr = new StreamReader(msLayout)) {
					// The declaration is dropped so the rest can be written raw inside
					// window-layout; a declaration there would not be valid XML.
					sr.ReadLine();
					string strOutput = sr.ReadToEnd();
					xwLayout.WriteRaw(strOutput);
				}
			}
			xwLayout.WriteEndElement();
		}

		public override void Load(XmlNode xnLayoutData, ZENVAREL.Persistence.Catalog VisualizerContainer) {
			DockPanelVisualizerReader reader = new DockPanelVisualizerReader(this, m_DockingWindowHost,
				xnLayoutData, VisualizerContainer);
			reader.Load();
		}

		public override void CloseAll() {
			// The count is taken once and index 0 is closed each pass, because a closed content
			// leaves Contents; the fixed count stops the loop if a window refuses to close.
			int nCount = m_DockingWindowHost.Contents.Count;
			while (nCount-- > 0) {
				// Ensure they are allowed to be closed.
				if (m_DockingWindowHost.Contents[0].DockHandler.Form is frmVisualizerHost frm) {
					// Turning off the prompt keeps singleton visualizers from asking the user
					// during a bulk close.
					frm.PromptOnClose = false;
				}
				// Close the visualizer.
				m_DockingWindowHost.Contents[0].DockHandler.Close();
			}
			// Any window still open turns into an exception listing the tab text and dock state of
			// each, e.g. "Unable to close all windows. 1 left open: (Log, Document), ".
			if (m_DockingWindowHost.Contents.Count != 0) {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(string.Format("Unable to close all windows. {0} left open: ", m_DockingWindowHost.Contents.Count));
				foreach (var content in m_DockingWindowHost.Contents) {
					sb.Append(string.Format("({0}, {1}), ", content.DockHandler.TabText, content.DockHandler.DockState));
				}
				// Error message.
				throw new System.InvalidOperationException(sb.ToString());
			}
		}

		public override void DoLoadStarted() {
			// Layout is suspended before the base start hook and resumed after the base completion
			// hook, so all work of the load happens while layout is suspended.
			m_DockingWindowHost.SuspendLayout(true);
			base.DoLoadStarted();
		}

		public override void DoLoadComplete() {
			base.DoLoadComplete();
			m_DockingWindowHost.ResumeLayout(true, true);
		}
	}
}
