using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using ZENVAREL.Persistence;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Writes the dock panel layout for the .mlx project file: the dock panel's own xml, where each
	/// Content keeps its ID, holds the visualizer's creation id as PersistString and the
	/// visualizer's state as child elements. MLPDockPanelReader reads it back; its converter
	/// (Properties.Resources.DockPanelConverter) strips the state and puts the ID in PersistString.
	/// </summary>
	internal static class MLPDockPersistor
	{
		public static void SaveAsXml(DockPanel DockPanel, XmlWriter xDoc, bool bTemplate)
		{
			XmlDocument xdLayout = new XmlDocument();
			using (MemoryStream msLayout = new MemoryStream())
			{
				DockPanel.SaveAsXml(msLayout, Encoding.UTF8, true);
				msLayout.Position = 0L;
				xdLayout.Load(msLayout);
			}

			foreach (XmlElement xeContent in xdLayout.DocumentElement.SelectNodes("Contents/Content"))
			{
				int nContent = int.Parse(xeContent.GetAttribute("ID"), CultureInfo.InvariantCulture);
				IVisualizerInstance Visualizer = (DockPanel.Contents[nContent] as frmVisualizerHost)?.Visualizer;
				if (Visualizer == null)
					continue;

				xeContent.SetAttribute("PersistString", Visualizer.CreationId);
				if (Visualizer is IXmlDataSerializer Serializer)
				{
					using (XmlWriter xwState = xeContent.CreateNavigator().AppendChild())
					{
						Serializer.SaveState(xwState, bTemplate);
					}
				}
			}

			xdLayout.DocumentElement.WriteTo(xDoc);
		}
	}
}
