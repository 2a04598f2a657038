using System.IO;
using Microsoft.Win32;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// Speech for AUDIO messages. Windows' speech engine is not there under Mono, so the words go
	/// to Debian's espeak-ng, which writes them to a sound file that is then played; without
	/// espeak-ng speech is reported as unavailable. The espeak-ng voice is a user setting.
	/// </summary>
	public class TextToSpeech : ITextToSpeechCommands
	{
		private const string c_strVoiceSetting = "SpeechVoice";

		private readonly SoundFilePlayer m_Player = new SoundFilePlayer();
		private readonly string m_strSpeechFile = Path.Combine(Path.GetTempPath(), "evberex-speech.wav");

		public bool IsSpeaking => m_Player.IsPlaying;

		public void Speak(string strMessage)
		{
			Stop();
			string strVoice = Voice;
			using (var Speech = SoundFilePlayer.Run("espeak-ng", (string.IsNullOrEmpty(strVoice) ? "" : "-v \"" + strVoice + "\" ") + "--stdin -w \"" + m_strSpeechFile + "\"",
				"Speech is unavailable: espeak-ng is not installed"))
			{
				if (Speech == null)
					return;
				Speech.StandardInput.Write(strMessage);
				Speech.StandardInput.Close();
				Speech.WaitForExit();
			}
			m_Player.Play(m_strSpeechFile);
		}

		public void Stop()
		{
			m_Player.Stop();
		}

		public void PromptForConfiguration()
		{
			string strVoice = Microsoft.VisualBasic.Interaction.InputBox("espeak-ng voice (blank for its default):", "Text to Speech", Voice);
			using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false))
				rk.SetValue(c_strVoiceSetting, strVoice);
		}

		private static string Voice
		{
			get
			{
				using (RegistryKey rk = Persistence.Storage.UserAppDataRegistry(false))
					return rk.GetValue(c_strVoiceSetting) as string;
			}
		}
	}
}
