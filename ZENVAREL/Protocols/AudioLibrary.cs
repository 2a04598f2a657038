using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// The audio clips AUDIO messages play by name: each clip's wave data, saved in the project
	/// package under its name and read back when the project opens.
	/// </summary>
	public class AudioLibrary : IAudioLibraryCommands, IApplicationComponentPackagePersistor, IApplicationComponentPersistor
	{
		private const string c_strContainerName = "audio";
		private const string c_strClipElement = "clip";

		private readonly SoundFilePlayer m_Player = new SoundFilePlayer();
		private readonly string m_strClipFile = Path.Combine(Path.GetTempPath(), "evberex-clip.wav");
		private Dictionary<string, byte[]> m_Clips = new Dictionary<string, byte[]>();

		/// <summary>
		/// The project the clips are saved with; OK with a changed clip list marks it as changed.
		/// </summary>
		public Project.IProjectFile ProjectFile { get; set; }

		public void EditClips()
		{
			using (frmEditClips dlg = new frmEditClips(m_Clips))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Dictionary<string, byte[]> Clips = dlg.Clips;
					if (Clips.Count != m_Clips.Count || Clips.Any(c => !m_Clips.TryGetValue(c.Key, out byte[] Wave) || Wave != c.Value))
						ProjectFile?.MarkDirty();
					m_Clips = Clips;
				}
			}
		}

		/// <summary>
		/// The player is handed the clip's wave data as a sound file.
		/// </summary>
		public void PlayClip(string strName)
		{
			if (m_Clips.TryGetValue(strName, out byte[] Wave))
			{
				Stop();
				File.WriteAllBytes(m_strClipFile, Wave);
				m_Player.Play(m_strClipFile);
			}
			else
				AppServices.GetService<IErrorReporter>()?.ShowError("No audio clip named " + strName);
		}

		public void Stop()
		{
			m_Player.Stop();
		}

		#region Persistence
		void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
		{
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			CatalogEntry Entry = Catalog.Entries.FirstOrDefault();
			if (Entry == null)
				return;
			StoreReader sr = new StoreReader(Catalog.GetStoreContainer(Entry));
			foreach (XmlElement xeClip in sr.DefaultAsXmlDocument.DocumentElement.SelectNodes(c_strClipElement))
			{
				string strName = xeClip.GetAttribute("name");
				m_Clips[strName] = sr.FindAudioWave(strName, PersistentScopeSelection.Project).ToArray();
			}
		}

		void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
		{
			if (!Scope.HasFlag(PersistentScope.Project))
				return;
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			Catalog.AddOrUpdate(new CatalogEntry(c_strContainerName, c_strContainerName, c_strContainerName), PersistentScope.Project, sw =>
			{
				// The clip list is the default document, written even when empty.
				XmlWriter xwClips = sw.Default;
				foreach (KeyValuePair<string, byte[]> Clip in m_Clips)
				{
					xwClips.WriteStartElement(c_strClipElement);
					xwClips.WriteAttributeString("name", Clip.Key);
					xwClips.WriteEndElement();
					using (MemoryStream ms = new MemoryStream(Clip.Value))
						sw.ReplaceWaveClip(Clip.Key, ms, PersistentScopeSelection.Project);
				}
			});
		}

		bool IApplicationComponentPersistor.QueryClose()
		{
			return true;
		}

		void IApplicationComponentPersistor.DoClose()
		{
			m_Clips.Clear();
		}

		void IApplicationComponentPersistor.DoNew()
		{
			m_Clips.Clear();
		}

		void IApplicationComponentPersistor.DoLoadStarted()
		{
		}

		void IApplicationComponentPersistor.DoLoadComplete()
		{
		}
		#endregion
	}
}
