/*
 * Command ids for the tab menu actions. They share one group Guid and are told apart by the
 * numbers 1 to 3.
 */
using System;
using System.ComponentModel.Design;

namespace ZENVAREL.Visualizers
{
	public static class VisualizerCommands
	{
		public static readonly Guid CommandGroup = new Guid( "{56B90029-E010-4E9F-B3CA-53618C7CC49B}" );

		#region Standard context menu commands

		public static readonly CommandID Rename = new CommandID( CommandGroup, 0x0001 );
		public static readonly CommandID Duplicate = new CommandID( CommandGroup, 0x0002 );
		public static readonly CommandID Close = new CommandID( CommandGroup, 0x0003 );
		#endregion
	}
}
