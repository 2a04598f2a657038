/*
 * Restores the docked window layout from a project's window node. The constructor finds the
 * DockPanel element under "window". Load closes the open windows, runs that element through an
 * XSLT stylesheet kept in resources, and passes the transformed XML to the dock panel. For each
 * persisted content, the dock panel calls back RecreatePersistedWindow. That method finds the
 * matching Content element by ID, creates an empty window, attaches a visualizer resolved from the
 * element's PersistString, and lets the visualizer restore its own state from that element. An
 * unknown visualizer id produces an error visualizer, so the load does not stop.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using WeifenLuo.WinFormsUI.Docking;
using ZENVAREL.Exceptions;
using ZENVAREL.Persistence;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Dock panel xml reader -- convert-add open visualizers into dock panel window
	/// </summary>
	internal class MLPDockPanelReader
	{
		/// <summary>
		/// The untransformed DockPanel element, kept so RecreatePersistedWindow can read per-window
		/// Content elements while the dock panel loads.
		/// </summary>
		private readonly XmlNode m_xnDockPanelLayout;

		private readonly DockPanelWindowManager m_WindowManager;

		public const string LayoutNodeName = "window";

		internal MLPDockPanelReader(DockPanelWindowManager WindowManager, XmlNode xnWindowLayout)
		{
			if(null == WindowManager)
			{
				throw new ArgumentNullException("WindowManager");
			}

			m_WindowManager = WindowManager;

			if(null == xnWindowLayout)
			{
				throw new ArgumentNullException("xnLayout");
			}

			// Specific .NET dock panel persistence format
			m_xnDockPanelLayout = xnWindowLayout.SelectSingleNode("window/DockPanel");
			// A missing DockPanel element rejects the layout here, so Load and the callback can
			// use the field without null checks.
			if(null == m_xnDockPanelLayout)
			{
				throw new ArgumentException("Window layout node is missing");
			}
		}

		internal void Load()
		{
			m_WindowManager.CloseAll();

			DockPanel oDockPanel = m_WindowManager.DockPanelWindowHost;

			MemoryStream msDockPanelLayout = new MemoryStream();

			try
			{
				string strDockPanelConverter = Properties.Resources.DockPanelConverter;

				var oXmlTransform = new XslCompiledTransform();
				using (StringReader stringReader = new StringReader(strDockPanelConverter))
				using (var oDockLayoutStylesheetReader = XmlReader.Create(stringReader, new XmlReaderSettings() { CloseInput = false }))
				{
					// CloseOutput = false keeps the memory stream open after the writer, so it can
					// be rewound and read below.
					XmlWriter xwDockLayout = XmlWriter.Create(msDockPanelLayout, new XmlWriterSettings() { CloseOutput = false });
					oXmlTransform.Load(oDockLayoutStylesheetReader);
					oXmlTransform.Transform(m_xnDockPanelLayout.CreateNavigator(), xwDockLayout);

					// The transform leaves the stream positioned at the end of its output, so it
					// is rewound before LoadFromXml reads it.
					msDockPanelLayout.Seek(0, SeekOrigin.Begin);

					// Layout is suspended while windows are added and resumed in the finally
					// block, even if loading throws.
					oDockPanel.SuspendLayout(true);

					oDockPanel.LoadFromXml(msDockPanelLayout, RecreatePersistedWindow, true);
				}
			}
			finally
			{
				msDockPanelLayout.Close();

				// This causes the collection of controls to resize (repaint), so save CPU by disabling it above
				oDockPanel.ResumeLayout(true, true);
			}
		}

		private IDockContent RecreatePersistedWindow(string strPersistString)
		{
			var frmVisualizer = m_WindowManager.CreateEmptyWindow();
			// The persist string passed in is matched against a Content element's ID attribute;
			// that element's PersistString attribute names the visualizer.
			XmlNode xnVisualizer = m_xnDockPanelLayout.SelectSingleNode("Contents/Content[@ID='" + strPersistString + "']");

			string strVisualizerId = xnVisualizer.Attributes["PersistString"].Value;

			IVisualizerInstance oVisualizer = CreateVisualizer(strVisualizerId);
			frmVisualizer.Visualizer = oVisualizer;
			// Only visualizers that implement IXmlDataSerializer restore extra state, and they
			// read it from the same Content element.
			if (oVisualizer is IXmlDataSerializer oSerializer)
			{
				oSerializer.LoadState(xnVisualizer);
			}
			return frmVisualizer;
		}

		private IVisualizerInstance CreateVisualizer(string strVisualizerId)
		{
			// A null or empty id is rejected with ArgumentNullException in both cases.
			if (string.IsNullOrEmpty(strVisualizerId))
			{
				throw new ArgumentNullException("strVisualizerId");
			}

			try
			{
				return m_WindowManager.VisualizerManager.GetOrCreateVisualizer(strVisualizerId);
			}
			// active visualizer id is missing, create placeholder
			catch (ZENVAREL.Visualizers.Factory.UnknownVisualizersException)
			{
				// Only UnknownVisualizersException becomes a placeholder; any other exception from
				// the visualizer manager propagates out of LoadFromXml.
				return CreatePlaceholder(strVisualizerId);
			}
		}

		private IVisualizerInstance CreatePlaceholder(string strCreationId)
		{
			string.Format("This visualizer is not supported by {0}", System.Windows.Forms.Application.ProductName);
			return new ccMLPErrorVisualizer(strCreationId);
		}
	}
}
