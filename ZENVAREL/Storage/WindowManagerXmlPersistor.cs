using System;
using System.Xml;
using ZENVAREL.Exceptions;
using ZENVAREL.Persistence;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Handles the saving and loading of hosted visualizer data root collection in the project file. 
	/// Also handles creation of the window persistor and the providing of an empty window.
	/// </summary>
	public class WindowManagerXmlPersistor : IXmlDataSerializer
	{
		readonly DockPanelWindowManager m_WindowManager;

		public WindowManagerXmlPersistor(DockPanelWindowManager WindowManager)
		{
			if (null == WindowManager)
				throw new ArgumentNullException("WindowManager");

			m_WindowManager = WindowManager;
		}

		public void LoadState(XmlNode xnContainer)
		{
			// Windows are closed before the file is checked, so a file without a windows element
			// still leaves the panel empty.
			m_WindowManager.CloseAll();

			XmlNode oWindows = xnContainer.SelectSingleNode("windows");
			if (oWindows == null)
				throw new ProjectFileException(Properties.Resources.Err_Invalid);

			var oDockPanelReader = new MLPDockPanelReader(m_WindowManager, oWindows);
			oDockPanelReader.Load();
		}

		public void SaveState(XmlWriter xDoc, bool bTemplate)
		{
			xDoc.WriteStartElement("windows");
			// The dock layout is nested as windows/window, and the reader expects a DockPanel
			// element inside that window node.
			xDoc.WriteStartElement(MLPDockPanelReader.LayoutNodeName);
			MLPDockPersistor.SaveAsXml(m_WindowManager.DockPanelWindowHost, xDoc, bTemplate);
			xDoc.WriteEndElement();
			xDoc.WriteEndElement();
		}
	}
}
