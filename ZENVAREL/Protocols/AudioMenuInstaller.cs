/*
 * Adds two commands to the Tools menu when the plugin is installed and removes them again by their
 * command ids. Each command looks up its service only when it is clicked, so if that service is
 * absent the click does nothing.
 */
using System;
using System.ComponentModel.Design;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Menu;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// Puts the audio clip list and the speech settings, which AUDIO messages use, on the Tools menu.
	/// </summary>
	[Plugin("ZENVAREL.Standard")]
	public class AudioMenuInstaller : IToolsMenuExtensionInstaller
	{
		private static readonly Guid m_guidAudioMenus = Guid.Parse("{3D6F2B8E-9A41-4C57-B0E3-71C5D2A94F16}");
		/// <summary>
		/// The shared group GUID with the numbers 1 and 2 gives each command a fixed CommandID,
		/// which is how RemoveMenuExtension finds the same commands again.
		/// </summary>
		private static readonly CommandID m_cidEditClips = new CommandID(m_guidAudioMenus, 1);
		private static readonly CommandID m_cidSpeechSettings = new CommandID(m_guidAudioMenus, 2);

		void IToolsMenuExtensionInstaller.InstallMenuExtension(IExtendibleMenuProvider MenuProvider, IServiceProvider Services)
		{
			// If no Tools menu exists, Tools is null and neither command is added.
			IExtendibleMenu Tools = MenuProvider.FindMenu(MenuExtensionPoints.Tools);
			Tools?.AddCommand("Audio Clips", new MenuCommand((s, a) => AppServices.GetService<IAudioLibraryCommands>()?.EditClips(), m_cidEditClips), 300);
			Tools?.AddCommand("Text to Speech Settings", new MenuCommand((s, a) => AppServices.GetService<ITextToSpeechCommands>()?.PromptForConfiguration(), m_cidSpeechSettings), 310);
		}

		void IToolsMenuExtensionInstaller.RemoveMenuExtension(IExtendibleMenuProvider MenuProvider, IServiceProvider Services)
		{
			// FindMenu is called again for each removal, and if the menu is missing each line does
			// nothing.
			MenuProvider.FindMenu(MenuExtensionPoints.Tools)?.RemoveCommand(m_cidEditClips);
			MenuProvider.FindMenu(MenuExtensionPoints.Tools)?.RemoveCommand(m_cidSpeechSettings);
		}
	}
}
