/*
 * Declares speech commands to speak text, stop, check whether speaking is in progress, and prompt
 * for configuration.
 */
namespace ZENVAREL.Protocols
	{
	public interface ITextToSpeechCommands
		{
		void Speak(string strMessage);
		void Stop();
		bool IsSpeaking { get; }
		void PromptForConfiguration();
		}
	}
