/*
 * Declares commands for editing audio clips, playing a clip by name, and stopping playback.
 */
namespace ZENVAREL.Protocols
	{
	public interface IAudioLibraryCommands
		{
		void EditClips();
		void PlayClip(string strName);
		void Stop();
		}
	}
