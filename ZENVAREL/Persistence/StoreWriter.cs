/*
 * Writes the parts of one store container for a save whose scope flags tell callers what to
 * include. The default xml writer and the two settings objects are created lazily on first access.
 * Dispose finishes whatever was created, closing the default document's root element and saving
 * the settings, so their content is not complete until Dispose runs. The Replace methods write
 * their part at once.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mime;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Writes one catalog entry's store for a save of the given scope. Dispose closes the default
	/// document and saves the settings.
	/// </summary>
	public class StoreWriter : IStoreWriter, IDisposable
	{
		private readonly StoreContainer m_Container;
		private readonly PersistentScope m_Scope;
		private XmlWriter m_Default;
		private ItemSettings m_ProjectSettings;
		private ItemSettings m_UserSettings;

		public StoreWriter(StoreContainer Container, PersistentScope Scope)
		{
			m_Container = Container ?? throw new ArgumentNullException(nameof(Container));
			m_Scope = Scope;
		}

		public bool SavingTemplate => m_Scope.HasFlag(PersistentScope.Template);

		public bool SaveProjectConfiguration => m_Scope.HasFlag(PersistentScope.Project);

		public bool SaveUserConfiguration => m_Scope.HasFlag(PersistentScope.User);

		/// <summary>
		/// The default document gets a root element, so callers may write several elements into it;
		/// readers get that root as DocumentElement.
		/// </summary>
		public XmlWriter Default
		{
			get
			{
				// The root element is opened once here and closed only in Dispose, so callers must
				// not write an end element for it.
				if (m_Default == null)
				{
					// The default document always goes to project scope.
					m_Default = CreateWriter(StoreReader.DefaultName, PersistentScopeSelection.Project);
					m_Default.WriteStartElement(StoreReader.DefaultName);
				}
				return m_Default;
			}
		}

		public XmlWriter CreateWriter(string strName, PersistentScopeSelection Scope)
		{
			var s = m_Container.CreatePartStream(m_Container.Path.CreateXmlPartUri(strName), MediaTypeNames.Text.Xml, Scope);
			// CloseOutput makes closing the writer also close the part stream.
			return XmlWriter.Create(s, new XmlWriterSettings() { Indent = true, CloseOutput = true });
		}

		public void Replace(string strName, Icon ico, PersistentScopeSelection Scope)
		{
			using (var s = m_Container.CreatePartStream(m_Container.Path.CreateImagePartUri(strName), "image/x-icon", Scope))
				ico.Save(s);
		}

		public void Replace(string strName, Image ico, PersistentScopeSelection Scope)
		{
			// Saved as PNG whatever the format of the source image.
			using (var s = m_Container.CreatePartStream(m_Container.Path.CreateImagePartUri(strName), "image/png", Scope))
				ico.Save(s, ImageFormat.Png);
		}

		public void ReplaceWaveClip(string strName, Stream ms, PersistentScopeSelection Scope)
		{
			// Copies from the stream's current position, so the caller must rewind it first.
			using (var s = m_Container.CreatePartStream(m_Container.Path.CreateAudioWavePartUri(strName), "audio/wav", Scope))
				ms.CopyTo(s);
		}

		public void Replace(string strName, XDocument xd, PersistentScopeSelection Scope)
		{
			using (var s = m_Container.CreatePartStream(m_Container.Path.CreateXmlPartUri(strName), MediaTypeNames.Text.Xml, Scope))
				xd.Save(s);
		}

		public void RemoveImage(string strName, PersistentScopeSelection Scope)
		{
			m_Container.DeletePart(m_Container.Path.CreateImagePartUri(strName), Scope);
		}

		/// <summary>
		/// Create starts from empty settings, so on Dispose the stored project settings are
		/// replaced by only the values set through this writer.
		/// </summary>
		public IItemSettingsWriter ProjectSettings => m_ProjectSettings ?? (m_ProjectSettings = ItemSettings.Create(m_Container, StoreReader.ProjectSettingsName, PersistentScopeSelection.Project));

		public IItemSettingsWriter UserSettings => m_UserSettings ?? (m_UserSettings = ItemSettings.Create(m_Container, StoreReader.UserSettingsName, PersistentScopeSelection.User));

		public void Dispose()
		{
			if (m_Default != null)
			{
				// A second Dispose skips this block because m_Default is cleared, but it saves any
				// settings again.
				m_Default.WriteEndElement();
				m_Default.Close();
				m_Default = null;
			}
			// Settings that were never accessed are not saved, and their stored parts stay as they
			// were.
			m_ProjectSettings?.Save();
			m_UserSettings?.Save();
		}
	}
}
