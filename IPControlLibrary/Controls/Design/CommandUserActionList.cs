using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using IPControlLibrary.Protocols;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Provides designer actions for a CommandUser control
	/// </summary>
	public class CommandUserActionList : DesignerActionList, ICommandUser
	{
		/// <summary>
		/// Intializes the action list
		/// </summary>
		/// <param name="Component">The host control</param>
		/// <param name="CommandNameProperties">Command name properties</param>
		public CommandUserActionList(IComponent Component, PropertyDescriptorCollection CommandNameProperties)
			: base(Component)
		{
			// The action list forwards CommandManager to the host, so a component that is not an
			// ICommandUser is rejected here rather than failing later.
			m_CommandUser = Component as ICommandUser;
			if (m_CommandUser == null)
				throw new ArgumentOutOfRangeException("Component", "Doesn't implement ICommandUser");
			// Verify Text property is available
			PropertyDescriptor pTextProperty = TypeDescriptor.GetProperties(Component)["Text"];
			m_bHasText = pTextProperty != null && pTextProperty.IsBrowsable == true;

			m_UIService = (DesignerActionUIService)GetService(typeof(DesignerActionUIService));
			m_CommandNameProperties = CommandNameProperties;

			AutoShow = true;
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection coll = new DesignerActionItemCollection();
			coll.Add(new DesignerActionHeaderItem(Properties.Resources.DAH_Communications));
			// Each command name property is offered as an action item, up to the four supported.
			for (int nProperty = 0; nProperty < 4; nProperty++)
				AddCommandNameProperty(nProperty, coll);

			return coll;
		}

		/// <summary>
		/// Dynamically add command name properties to the action list
		/// </summary>
		/// <param name="nProperty">Property number</param>
		/// <param name="ActionItems">Action item collection to add to</param>
		private void AddCommandNameProperty(int nProperty, DesignerActionItemCollection ActionItems)
		{
			// At most four command name properties are supported, matching the CommandName0 to
			// CommandName3 properties below; an index past the collection or past 3 adds nothing.
			if (m_CommandNameProperties != null && nProperty < m_CommandNameProperties.Count && nProperty < 4)
			{
				DesignerActionPropertyItem item;
				// Every property in the collection is expected to carry a CommandNameAttribute,
				// since its label is read without a null check.
				CommandNameAttribute cna = (CommandNameAttribute)m_CommandNameProperties[nProperty].Attributes[typeof(CommandNameAttribute)];

				// The item's member name must match one of the CommandNameN properties on this
				// list, so the index builds that name.
				item = new DesignerActionPropertyItem(string.Format("CommandName{0}", nProperty), cna.Label, Properties.Resources.CAT_Communications);
				item.AllowAssociate = true;
				ActionItems.Add(item);
			}
		}

		/// <summary>
		/// Accesses the CommandManager property of the host control
		/// </summary>
		public ICommandManager CommandManager
		{
			get { return m_CommandUser.CommandManager; }
			set
			{
				// This keeps things compatible with VS
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["CommandManager"];
				// Setting through the property descriptor, not the host directly, lets the
				// designer record the change for undo and serialization.
				descriptor.SetValue(m_CommandUser, value);
			}
		}

		[Editor(typeof(CommandChooser), typeof(UITypeEditor))]
		public string CommandName0
		{
			get
			{
				return GetCommandNameValue(0);
			}
			set
			{
				SetCommandNameValue(0, value);
			}
		}

		[Editor(typeof(CommandChooser), typeof(UITypeEditor))]
		public string CommandName1
		{
			get
			{
				return GetCommandNameValue(1);
			}
			set
			{
				SetCommandNameValue(1, value);
			}
		}

		[Editor(typeof(CommandChooser), typeof(UITypeEditor))]
		public string CommandName2
		{
			get
			{
				return GetCommandNameValue(2);
			}
			set
			{
				SetCommandNameValue(2, value);
			}
		}

		[Editor(typeof(CommandChooser), typeof(UITypeEditor))]
		public string CommandName3
		{
			get
			{
				return GetCommandNameValue(3);
			}
			set
			{
				SetCommandNameValue(3, value);
			}
		}


		/// <summary>
		/// Set the command name value.  0-3 are supports
		/// </summary>
		private void SetCommandNameValue(int nProperty, string value)
		{
			// nProperty must be below the collection count; writes go through the descriptor so
			// the designer sees the change.
			m_CommandNameProperties[nProperty].SetValue(Component, value);
		}

		/// <summary>
		/// Gets the command name value
		/// </summary>
		private string GetCommandNameValue(int nProperty)
		{
			return (string)m_CommandNameProperties[nProperty].GetValue(Component);
		}
		/// <summary>
		/// The host control
		/// </summary>
		readonly ICommandUser m_CommandUser;
		/// <summary>
		/// The designer user interface service
		/// </summary>
		readonly DesignerActionUIService m_UIService;
		/// <summary>
		/// True if the component has a text property.  Used to change label
		/// </summary>
		readonly bool m_bHasText;
		private readonly PropertyDescriptorCollection m_CommandNameProperties;
	}
}
