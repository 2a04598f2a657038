/*
 * Gives each designer command a fixed identity: every CommandID pairs the one shared group GUID
 * with a small integer, so commands differ only by number. The numbers fall in bands, 0 to 5 for
 * design and file actions, 100 to 120 for view toggles and 200 to 205 for help. The class holds no
 * instance state, only static read-only fields.
 */
using System;
using System.ComponentModel.Design;

namespace InterfaceDesigner
{
	//=============================================================================
	internal class DesignerCommands
	{
		/// <summary>
		/// These numbers must stay unique within the group GUID, because CommandID equality
		/// compares the GUID and the number together; reusing one would make two commands
		/// indistinguishable.
		/// </summary>
		private const int CMD_Exit = 0;
		private const int CMD_CloseDesign = 1;
		private const int CMD_ExportDesign = 2;
		private const int CMD_ImportDesign = 3;
		private const int CMD_ApplyDesignAndDefaultValues = 4;
		private const int CMD_ApplyDesignOnly = 5;
		private const int CMD_ViewGardeRa = 100;
		private const int CMD_ViewToolbox = 101;
		private const int CMD_ViewProperties = 102;
		private const int CMD_ViewOutline = 103;
		private const int CMD_ViewCodeSamples = 104;
		private const int CMD_ViewSmartTagAutomatically = 120;
		private const int CMD_HelpDesigner = 200;
		private const int CMD_HelpControls = 201;
		private const int CMD_HelpDynamic = 202;
		private const int CMD_HelpSerialCmds = 203;
		private const int CMD_HelpArduinoUpdates = 204;
		private const int CMD_HelpArduinoReference = 205;

		//=============================================================================
		private static readonly Guid guidCommandGroup = new Guid("{CC2CEE53-386D-4829-B54A-D0A174C7BB27}");

		//=============================================================================
		public static readonly CommandID Exit = new CommandID(guidCommandGroup, CMD_Exit);
		/// <summary>
		/// Field order here does not follow the numbers, for example ExportDesign (2) comes after
		/// ApplyDesignOnly (5); only the number given to each CommandID matters.
		/// </summary>
		public static readonly CommandID CloseDesign = new CommandID(guidCommandGroup, CMD_CloseDesign);
		public static readonly CommandID ApplyDesignAndDefaultValues = new CommandID(guidCommandGroup, CMD_ApplyDesignAndDefaultValues);
		public static readonly CommandID ApplyDesignOnly = new CommandID(guidCommandGroup, CMD_ApplyDesignOnly);
		public static readonly CommandID ExportDesign = new CommandID(guidCommandGroup, CMD_ExportDesign);
		public static readonly CommandID ImportDesign = new CommandID(guidCommandGroup, CMD_ImportDesign);
		public static readonly CommandID ViewGardeRa = new CommandID(guidCommandGroup, CMD_ViewGardeRa);
		public static readonly CommandID ViewToolbox = new CommandID(guidCommandGroup, CMD_ViewToolbox);
		public static readonly CommandID ViewProperties = new CommandID(guidCommandGroup, CMD_ViewProperties);
		public static readonly CommandID ViewOutline = new CommandID(guidCommandGroup, CMD_ViewOutline);
		public static readonly CommandID ViewCodeSamples = new CommandID(guidCommandGroup, CMD_ViewCodeSamples);
		/// <summary>
		/// The public name says Show while the constant says View; both refer to the same ID, 120.
		/// </summary>
		public static readonly CommandID ShowSmartTagAutomatically = new CommandID(guidCommandGroup, CMD_ViewSmartTagAutomatically);
		public static readonly CommandID HelpDesigner = new CommandID(guidCommandGroup, CMD_HelpDesigner);
		public static readonly CommandID HelpControls = new CommandID(guidCommandGroup, CMD_HelpControls);
		public static readonly CommandID HelpDynamic = new CommandID(guidCommandGroup, CMD_HelpDynamic);
		public static readonly CommandID HelpSerialCmds = new CommandID(guidCommandGroup, CMD_HelpSerialCmds);
		public static readonly CommandID HelpArduinoUpdates = new CommandID(guidCommandGroup, CMD_HelpArduinoUpdates);
		public static readonly CommandID HelpArduinoReference = new CommandID(guidCommandGroup, CMD_HelpArduinoReference);

	}
}
