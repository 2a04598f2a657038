/*
 * Declares a visualizer component with creation and instance ids, a content name, its UI control,
 * a context menu, a dirty flag, a content check and command handling.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ZENVAREL.Factory;

namespace ZENVAREL.Visualizers
{
	public interface IVisualizerInstance : IComponent
	{
		CreationId CreationId { get; }

		String InstanceId { get; }

		String ContentName { get; }

		Control UI { get; }

		ContextMenuStrip CreateContextMenu();

		Boolean Dirty { get; }

		Boolean IsViewing(IContent Content);

		Boolean CanDo(CommandID cmd);

		void Execute(CommandID cmd);
	}
	#pragma warning disable CA1027 // Mark enums with FlagsAttribute
	/// <summary>
	/// Each nonzero value is a distinct power of two, so the options can be combined with bitwise
	/// OR even without FlagsAttribute.
	/// </summary>
	public enum LifetimeOptions
	#pragma warning restore CA1027
	{
		None = 0x0,
		PromptToClose = 0x1,
		Singleton = 0x2,
		Temporary = 0x4,
		NoBatch = 0x8,
	}
}
