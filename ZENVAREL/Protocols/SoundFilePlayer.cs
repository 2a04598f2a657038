using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Media;
using System.Threading.Tasks;
using ZENVAREL.Controls;
using ZENVAREL.Services;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// Plays a sound file for the audio commands: through SoundPlayer on Windows; under Mono by
	/// handing the file to the command-line player aplay (alsa-utils). A player that is not
	/// installed is reported as unavailable.
	/// </summary>
	internal class SoundFilePlayer
	{
		private Process m_Player;
		private SoundPlayer m_SoundPlayer;
		private Task m_Playing = Task.CompletedTask;

		public bool IsPlaying => !m_Playing.IsCompleted;

		public void Play(string strFile)
		{
			Stop();
			if (Type.GetType("Mono.Runtime") == null)
			{
				m_SoundPlayer = new SoundPlayer(strFile);
				m_Playing = Task.Run(() => m_SoundPlayer.PlaySync());
			}
			else
			{
				m_Player = Run("aplay", "-q \"" + strFile + "\"", "Sound is unavailable: aplay (alsa-utils) is not installed");
				if (m_Player != null)
					m_Playing = Task.Run(() => m_Player.WaitForExit());
			}
		}

		public void Stop()
		{
			m_SoundPlayer?.Stop();
			if (m_Player != null && !m_Player.HasExited)
				m_Player.Kill();
		}

		/// <summary>
		/// Starts a command-line program; null, with the message shown, when it is not installed.
		/// </summary>
		internal static Process Run(string strProgram, string strArguments, string strUnavailable)
		{
			try
			{
				return Process.Start(new ProcessStartInfo(strProgram, strArguments) { UseShellExecute = false, RedirectStandardInput = true });
			}
			catch (Win32Exception)
			{
				AppServices.GetService<IErrorReporter>()?.ShowError(strUnavailable);
				return null;
			}
		}
	}
}
