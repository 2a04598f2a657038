using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Permissions;

using IPControlLibrary.Controls;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Base designer for Command Users that have DesignerActionLists
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	class ListCommandUserDesigner : CommandUserDesigner
	{
		/// <summary>
		/// Alter visible properties
		/// </summary>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties(properties);
			// Items and ItemHeight are hidden from the grid; list values are edited through the
			// value list action list instead.
			if (properties.Contains(nameof(IPValueList.Items)))
				properties.Remove(nameof(IPValueList.Items));
			if (properties.Contains(nameof(IPValueList.ItemHeight)))
				properties.Remove(nameof(IPValueList.ItemHeight));
		}

		protected override void CreateActionLists()
		{
			// The value list actions come after the command name actions added by the base
			// designers.
			base.CreateActionLists();
			// Setup the action lists
			m_Actions.Add(new ValueListActionList(Component, this));
		}
	}
}
