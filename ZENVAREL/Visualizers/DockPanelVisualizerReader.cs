/*
 * Restores a saved dock layout. Load closes every open window, finds the layout element, and
 * passes its inner XML to the DockPanel's LoadFromXml while layout is suspended. For each saved
 * content string, the dock panel calls RecreatePersistedWindow. That method looks the string up in
 * the catalog, creates an empty host window through the window manager and attaches a visualizer
 * to it. If the factory does not know the creation id, the visualizer is an error placeholder.
 * Visualizers that support package persistence then reload their state from their store.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Visualizers {
	internal class DockPanelVisualizerReader {
		private readonly XmlNode m_xnWindowLayout = null;
		private readonly ZENVAREL.Persistence.Catalog m_PersistedContent = null;
		private readonly DockPanelWindowManager m_WindowManager = null;
		private readonly DockPanel m_DockManager = null;

		public const string LayoutNodeName = "window-layout";

		internal DockPanelVisualizerReader(
				DockPanelWindowManager WindowManager,
				DockPanel DockManager, XmlNode xnLayout,
				ZENVAREL.Persistence.Catalog PersistedContent) {
			if (WindowManager == null)
				throw new ArgumentNullException("WindowManager");
			m_WindowManager = WindowManager;
			if (DockManager == null)
				throw new ArgumentNullException("DockManager");
			m_DockManager = DockManager;
			if (xnLayout == null)
				throw new ArgumentNullException("xnLayout");
			m_xnWindowLayout = xnLayout;
			if (PersistedContent == null)
				throw new ArgumentNullException("PersistedContent");
			m_PersistedContent = PersistedContent;
		}

		internal void Load() {
			// Clearing first keeps restored windows from mixing with the current ones; CloseAll
			// throws InvalidOperationException if any window stays open.
			m_WindowManager.CloseAll();
			// The node may be the parent of window-layout or the window-layout element itself, so
			// both shapes are accepted; any other node throws ArgumentException.
			XmlNode xnLayout = m_xnWindowLayout.SelectSingleNode(LayoutNodeName);
			if (xnLayout == null && LayoutNodeName.Equals(m_xnWindowLayout.Name, StringComparison.Ordinal)) {
				xnLayout = m_xnWindowLayout;
			}
			if (xnLayout == null) throw new ArgumentException("Window layout node is missing");
			try {
				// InnerXml drops the window-layout wrapper, leaving just the dock panel XML that
				// DockPanelWindowManager.Save embedded without its declaration line.
				using (MemoryStream msIn = new MemoryStream(Encoding.UTF8.GetBytes(xnLayout.InnerXml))) {
					msIn.Seek(0L, SeekOrigin.Begin);
					m_DockManager.SuspendLayout(true);
					m_DockManager.LoadFromXml(msIn, new DeserializeDockContent(RecreatePersistedWindow), false);
				}
			} finally {
				// Runs even when LoadFromXml throws, so a failed load does not leave the panel
				// with layout suspended.
				m_DockManager.ResumeLayout(true, true);
			}
		}

		/// <summary>
		/// The persist string is what frmVisualizerHost.GetPersistString returned, the visualizer's
		/// instance id, and it keys both catalog lookups.
		/// </summary>
		private IDockContent RecreatePersistedWindow(string strPersistString) {
			string strCreationId = strPersistString;
			ZENVAREL.Persistence.CatalogEntry entry = m_PersistedContent.FindEntry(strCreationId);
			ZENVAREL.Persistence.StoreContainer stor = m_PersistedContent.GetStoreContainer(strCreationId);
			// A window with no catalog entry or no store aborts the whole load instead of being
			// skipped.
			if (entry == null || stor == null)
				throw new Visualizers.Factory.UnknownVisualizersException(strCreationId);

			frmVisualizerHost frmWindow = m_WindowManager.CreateEmptyWindow();
			// The visualizer type comes from the catalog entry's CreationId, not from the persist
			// string.
			IVisualizerInstance inst = CreateVisualizer(entry.CreationId, entry.InstanceId);
			frmWindow.Visualizer = inst;
			// Visualizers without IPackagePersistence are shown in their freshly created state.
			ZENVAREL.Persistence.IPackagePersistence psi = inst as ZENVAREL.Persistence.IPackagePersistence;
			if (psi != null) {
				ZENVAREL.Persistence.StoreReader sr = new ZENVAREL.Persistence.StoreReader(stor);
				psi.LoadState(sr);
			}
			return frmWindow;
		}

		private IVisualizerInstance CreateVisualizer(string strVisualizerCreationId, string strInstanceId) {
			// An empty id is rejected as well as null, both with ArgumentNullException.
			if (string.IsNullOrEmpty(strVisualizerCreationId)) {
				throw new ArgumentNullException(nameof(strVisualizerCreationId));
			}
			try {
				return m_WindowManager.VisualizerManager.GetOrCreateVisualizer(strVisualizerCreationId);
			} catch (Visualizers.Factory.UnknownVisualizersException) {
				// An unknown type becomes an error visualizer, so the layout still loads and the
				// tab keeps its place.
				return CreatePlaceholder(strVisualizerCreationId, strInstanceId);
			}
		}

		private IVisualizerInstance CreatePlaceholder(string strCreationId, string strInstanceId) {
			string strMessage = string.Format("This visualizer is not supported by {0}", Application.ProductName);
			return new ccErrorVisualizer(strCreationId, strInstanceId, strMessage);
		}
	}
}
