using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Security.Permissions;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Designer for host controls.  The host controls must implement ICommandUser
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class CommandUserDesigner : InterfacePanelControlDesigner
	{
		protected override void CreateActionLists()
		{
			base.CreateActionLists();
			// Setup the action lists
			PropertyDescriptorCollection p = TypeDescriptor.GetProperties(Component, new Attribute[] { new CommandNameAttribute(string.Empty) });
			// Added after the base lists, so the name and text actions come before the
			// communications actions.
			m_Actions.Add(new CommandUserActionList(Component, p));
		}
	}

}
