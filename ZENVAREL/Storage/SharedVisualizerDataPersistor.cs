/*
 * Saves and restores the shared visualizer data stores as part of the project file. SaveState
 * writes a data/shared-visualizer-data element with one data child per stored item. Each child
 * carries the type id, item name and instance id as attributes and holds the item's own state
 * inside. LoadState reads the same path back, recreates each item through the manager's factory,
 * loads its state and adds it to the manager. Closing clears the manager; the other lifecycle
 * hooks do nothing.
 */
using System;
using System.Xml;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Visualizers;
using NLog;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Handles the saving and loading of shared visualizer data root collection in the project file. 
	/// Also handles creation of the window persistor and the providing of an empty window.
	/// </summary>
	internal class SharedVisualizerDataPersistor : IXmlDataSerializer, IApplicationComponentPersistor
	{
		/// <summary>
		/// Read on save, filled on load and cleared on close.
		/// </summary>
		readonly IDataStoreManager m_DataStoreManager;

		public SharedVisualizerDataPersistor(IDataStoreManager DataStoreManager)
		{
			if (null == DataStoreManager)
				throw new ArgumentNullException("DataStoreManager");

			m_DataStoreManager = DataStoreManager;
		}

		/// <summary>
		/// Never blocks a close.
		/// </summary>
		bool IApplicationComponentPersistor.QueryClose()
		{
			return true;
		}

		public void DoClose()
		{
			m_DataStoreManager.Clear();
		}

		public void DoLoadComplete()
		{
		}

		public void DoLoadStarted()
		{
		}

		public void DoNew()
		{
		}

		public void LoadState(XmlNode xnContainer)
		{
			foreach (XmlNode oSharedVisualizer in xnContainer.SelectNodes("data/shared-visualizer-data/data"))
			{
				// The id attribute is required. instance-id and name may be absent, and name then
				// becomes an empty string.
				string strSharedVisualizerId = oSharedVisualizer.Attributes["id"].Value;
				string strInstanceId = oSharedVisualizer.Attributes["instance-id"]?.Value;
				string strDataName = oSharedVisualizer.Attributes["name"]?.Value ?? string.Empty;

				// Used to create missing data stores from legacy project files.
				if(string.IsNullOrEmpty(strInstanceId))
				{
					// A new GUID is made on each load, so such an item gets a different instance
					// id each time the file is opened until it is saved again.
					strInstanceId = Guid.NewGuid().ToString();
				}

				// TryCreate returning null skips this element with a warning instead of failing
				// the whole load.
				VisualizerData oSharedData = (VisualizerData)m_DataStoreManager.Factory.TryCreate(new CreationId(strSharedVisualizerId), m_DataStoreManager);
				if (null != oSharedData)
				{
					// State is loaded before Add, so the item is already restored when it is
					// registered.
					oSharedData.LoadState(oSharedVisualizer);
					m_DataStoreManager.Add(new CreationId(strSharedVisualizerId), strInstanceId, strDataName, oSharedData);
				}
				else
				{
					string strMessage = "Unable to create " + strSharedVisualizerId;
					NLog.LogManager.GetCurrentClassLogger().Warn(strMessage);
				}
			}
		}

		public void SaveState(XmlWriter xDoc, bool bTemplate)
		{
			// add in the visuals if present
			xDoc.WriteStartElement("data");

			xDoc.WriteStartElement("shared-visualizer-data");
			WriteSharedVisualizerData(xDoc, bTemplate);
			xDoc.WriteEndElement();

			xDoc.WriteEndElement();
		}

		void WriteSharedVisualizerData(XmlWriter xDoc, bool bTemplate)
		{
			// Output order follows DataStores and then each type's Items; LoadState adds items
			// back in document order.
			foreach (IDataStoreType oType in m_DataStoreManager.DataStores)
			{
				foreach (INamedItem oItem in oType.Items)
				{
					string strName = oItem.Name;
					string strSharedVisualizerId = oType.Id.Id;
					string strInstanceId = oItem.Id.ToString();

					// Every stored item is cast to VisualizerData, matching the cast in LoadState.
					VisualizerData oData = (VisualizerData)oItem.Data;

					xDoc.WriteStartElement("data");
					xDoc.WriteAttributeString("id", strSharedVisualizerId);
					xDoc.WriteAttributeString("name", strName);
					xDoc.WriteAttributeString("instance-id", strInstanceId);
					oData.SaveState(xDoc, bTemplate);
					xDoc.WriteEndElement();
				}
			}
		}
	}
}
