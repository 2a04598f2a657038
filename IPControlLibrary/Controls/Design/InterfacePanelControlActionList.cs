using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace IPControlLibrary.Controls.Design
{
    /// <summary>
    /// Tiny action list designer to provide access to a component name and text.  These properties are not visible to the mere mortals otherwise.
    /// </summary>
	public class InterfacePanelControlActionList : DesignerActionList
	{
		/// <summary>
		/// Called by InterfacePanelControlDesigner to create the actionlist for the component
		/// </summary>
		public InterfacePanelControlActionList(IComponent component) :
			base(component)
		{
		    // Text is offered as an action only when the component exposes it as browsable.
		    PropertyDescriptor pdText = TypeDescriptor.GetProperties(Component)["Text"];
		    m_bHasText = pdText != null && pdText.IsBrowsable;
			m_UIService = (DesignerActionUIService)GetService(typeof(DesignerActionUIService));

			AutoShow = true;
		}
		/// <summary>
		/// Returns the sorted items to populate the designer view
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
		    DesignerActionItemCollection items = new DesignerActionItemCollection();

			items = new DesignerActionItemCollection();
			// The member names given here must match the Name and Text properties on this list.
			items.Add(new DesignerActionPropertyItem("Name", "Name"));
            if (m_bHasText)
                items.Add(new DesignerActionPropertyItem("Text", "Text"));

			return items;
		}

		/// <summary>
		/// Control name
		/// </summary>
		public string Name
		{
			get
			{
				// Reads the site name, so the component must be sited while the action list is in
				// use.
				return Component.Site.Name;
			}
			set
			{
				// Renaming goes through the descriptor so the designer updates the site and
				// generated code.
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["Name"];
				descriptor.SetValue(Component, value);
			}
		}

		/// <summary>
		/// Text value for the component
		/// </summary>
		public string Text
		{
			get
			{
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["Text"];
				return (string)descriptor.GetValue(Component);
			}
			set
			{
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(Component)["Text"];
				descriptor.SetValue(Component, value);
			}
		}

	    readonly DesignerActionUIService m_UIService;

        private readonly bool m_bHasText;
    }
	
}
