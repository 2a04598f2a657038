/*
 * Reads the parts of one store container: the default xml document, the project and user settings,
 * icons, images and wave clips. Each part is located by a part URI built from a name. Every Find
 * method returns null when the part is absent. The settings readers are loaded on first access and
 * then cached, so later changes to the container are not seen through the same reader.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
	public class StoreReader : IStoreReader
	{
		internal const string DefaultName = "default";
		internal const string ProjectSettingsName = "project-settings";
		internal const string UserSettingsName = "user-settings";

		private readonly StoreContainer m_Container;
		private ItemSettings m_ProjectSettings;
		private ItemSettings m_UserSettings;

		public StoreReader(StoreContainer Container)
		{
			m_Container = Container;
		}

		public string InstanceId => m_Container.InstanceId;

		/// <summary>
		/// Searches any scope for the part that StoreWriter.Default writes.
		/// </summary>
		public bool DefaultXmlDocumentExists => m_Container.FindPart(m_Container.Path.CreateXmlPartUri(DefaultName), PersistentScopeSelection.Any) != null;

		public XDocument DefaultAsXDocument
		{
			get
			{
				var Part = m_Container.FindPart(m_Container.Path.CreateXmlPartUri(DefaultName), PersistentScopeSelection.Any);
				if (Part == null)
					return null;
				// The document is parsed straight from the part stream, which is closed before
				// returning.
				using (var s = Part.GetStream(FileMode.Open, FileAccess.Read))
					return XDocument.Load(s);
			}
		}

		public XmlDocument DefaultAsXmlDocument => FindXmlDocument(DefaultName, PersistentScopeSelection.Any);

		/// <summary>
		/// Loaded once from project scope. A missing part gives empty settings.
		/// </summary>
		public IItemSettingsReader ProjectSettings => m_ProjectSettings ?? (m_ProjectSettings = ItemSettings.Load(m_Container, ProjectSettingsName, PersistentScopeSelection.Project));

		public IItemSettingsReader UserSettings => m_UserSettings ?? (m_UserSettings = ItemSettings.Load(m_Container, UserSettingsName, PersistentScopeSelection.User));

		public Icon FindIcon(string strName, PersistentScopeSelection Scope)
		{
			var Part = m_Container.FindPart(m_Container.Path.CreateImagePartUri(strName), Scope);
			if (Part == null)
				return null;
			using (var s = Part.GetStream(FileMode.Open, FileAccess.Read))
				return new Icon(s);
		}

		public Image FindImage(string strName, PersistentScopeSelection Scope)
		{
			var Part = m_Container.FindPart(m_Container.Path.CreateImagePartUri(strName), Scope);
			if (Part == null)
				return null;
			// The image is copied out so it does not keep the part stream open.
			using (var s = Part.GetStream(FileMode.Open, FileAccess.Read))
			using (var i = Image.FromStream(s))
				return new Bitmap(i);
		}

		public MemoryStream FindAudioWave(string strName, PersistentScopeSelection Scope)
		{
			var Part = m_Container.FindPart(m_Container.Path.CreateAudioWavePartUri(strName), Scope);
			if (Part == null)
				return null;
			// The whole part is copied into memory and rewound to the start, so the returned
			// stream does not depend on the part. The caller owns it and must dispose it.
			var ms = new MemoryStream();
			using (var s = Part.GetStream(FileMode.Open, FileAccess.Read))
				s.CopyTo(ms);
			ms.Position = 0;
			return ms;
		}

		public XmlDocument FindXmlDocument(string strName, PersistentScopeSelection Scope) => m_Container.FindXmlDocument(strName, Scope);
	}
}
