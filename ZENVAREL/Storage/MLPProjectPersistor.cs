using System.IO;
using System.Globalization;
using ZENVAREL.Exceptions;
using ZENVAREL.Persistence;
using System.Xml;
using System.Text;

namespace ZENVAREL.Storage
{

	/// <summary>
	/// Handles the loading and saving of projects, individual windows and everything in-between
	/// </summary>
	class MLPProjectPersistor : PersistenceEngine<IXmlDataSerializer>
	{
		#region	- Constructors -

		/// <summary>
		/// Initializes a new instance of the <see cref="MLPProjectPersistor" /> class.
		/// </summary>
		public MLPProjectPersistor(string strRootName)
		{
			if (string.IsNullOrEmpty(strRootName)) throw new System.ArgumentNullException("strRootName");
			m_strRootNodeName = strRootName;
		}

		#endregion

		#region	- Const & Readonly -

		#region	Fields - Settings

		internal const uint c_uMajorVersion = 1;
		internal const uint c_uMinorVersion = 0;
		

		readonly string m_strRootNodeName;

		#endregion
		#endregion

		#region	- Implementation -

		#region	Public Methods - 

		/// <summary>
		/// Overriden IPersistenceEngine.Save method
		/// </summary>
		/// <exception cref="IOException">Thrown when file can not be saved for e.g. already open by another process.</exception>
		public override void Save(string strFilePath, bool bReplace, bool bTemplate)
		{
			// Make file free (not locked)
			string strDeadFile = strFilePath + ".temp";
			XmlTextWriter writer;
			try
			{
				using(writer = new XmlTextWriter(strDeadFile, Encoding.UTF8))
				{
					writer.Formatting = Formatting.Indented;
					writer.Indentation = 2;

					writer.WriteStartDocument();
					writer.WriteStartElement(m_strRootNodeName);
					// With major 1 and minor 0 this writes "1.0". Load compares against that
					// literal, so changing these constants alone makes saved files unreadable.
					writer.WriteAttributeString("version", string.Format("{0}.{1}", c_uMajorVersion, c_uMinorVersion));
					writer.WriteElementString("culture", CultureInfo.CurrentCulture.ToString());

					// Each momentor writes its own child elements under the root; its Load
					// counterpart reads them back from the same root element.
					foreach (IXmlDataSerializer oPersistor in this.Persistors)
					{
						oPersistor.SaveState(writer, bTemplate);
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();

					writer.Flush();
				}
				File.Copy(strDeadFile, strFilePath, true);
			}
			finally
			{
				if (File.Exists(strDeadFile))
				{
					File.Delete(strDeadFile);
				}
			}
		}

		/// <summary>
		/// Overridden IPersistenceEngine.Load method
		/// </summary>
		/// <exception cref="ProjectFileException">Invalid project file or project very old.</exception>
		public override void Load(string strFilePath, bool bTemplate)
		{
			XmlDocument xProjectFile = new XmlDocument();
			xProjectFile.Load(strFilePath);
			XmlNode oVersion = xProjectFile.DocumentElement.SelectSingleNode("@version");

			// Check if version attribute is there
			if (oVersion == null)
			{
				throw new ProjectFileException(Properties.Resources.Err_Invalid);
			}

			// Check project version
			if (!string.Equals(oVersion.Value, "1.0"))
			{
				throw new ProjectFileException(Properties.Resources.Err_ProjectToNew);
			}

			// Persistors are loaded in registration order, each one from the whole document
			// element.
			foreach (IXmlDataSerializer oPersistor in this.Persistors)
			{
				oPersistor.LoadState(xProjectFile.DocumentElement);
			}
		}

		#endregion
		#endregion

		
	}
}
