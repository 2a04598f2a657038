using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENVAREL.Controls;
using ZENVAREL.Services;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// The audio clips AUDIO messages play by name: a list of names and sound files kept in the
	/// user's settings.
	/// </summary>
	public class AudioLibrary : IAudioLibraryCommands
	{
		private const string c_strClipsKey = "AudioClips";

		private readonly SoundFilePlayer m_Player = new SoundFilePlayer();

		public void EditClips()
		{
			using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_strClipsKey))
			using (frmEditClips dlg = new frmEditClips(rk.GetValueNames().ToDictionary(n => n, n => (string)rk.GetValue(n))))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				foreach (string strName in rk.GetValueNames())
					rk.DeleteValue(strName);
				foreach (KeyValuePair<string, string> Clip in dlg.Clips)
					rk.SetValue(Clip.Key, Clip.Value);
			}
		}

		public void PlayClip(string strName)
		{
			string strFile;
			using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_strClipsKey))
				strFile = rk.GetValue(strName) as string;
			if (strFile != null)
				m_Player.Play(strFile);
			else
				AppServices.GetService<IErrorReporter>()?.ShowError("No audio clip named " + strName);
		}

		public void Stop()
		{
			m_Player.Stop();
		}
	}
}
