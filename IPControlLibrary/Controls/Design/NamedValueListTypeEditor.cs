using System;
using System.Linq;

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

using IPControlLibrary.Design;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Provides a dialog for editing a list of named values
	/// </summary>
	public class NamedValueListTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// This method is normally overriden to return the type of editor the user interface
			// will use when editing the property.  UITypeEditorEditStyle.Modal means the editor
			// will open a modal window when the user clicks the "..." button in the Property 
			// Browser next to a property which uses this UITypeEditor.  Returning
			// UITypeEditorEditStyle.None would mean that this UITypeEditor is NOT a UI editor.

			// context may be null sometimes, so we need to account for this to ensure we don't
			// throw an exception.
			if (context == null)
				return UITypeEditorEditStyle.None;

			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Edit the named value list
		/// </summary>
		/// <param name="context">The context for the editor instance.</param>
		/// <param name="provider">The interface to use to request editor services from in the edit process.</param>
		/// <param name="oValue">The value being edited.</param>
		/// <returns>The updated value</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object oValue)
		{
			// The dialog runs only for a non-null BindingList of value items with a provider;
			// other values go to the base editor unchanged.
			if (context.PropertyDescriptor.PropertyType == typeof(BindingList<IPValueListItem>)  && provider != null)
			{
				var items = oValue as BindingList<IPValueListItem>;
				if (items != null)
				{
					return EditWithDialog(provider, context, items);
				}
			}

			return base.EditValue(context, provider, oValue);
		}
		/// <summary>
		/// Run the gui editor
		/// </summary>
		private BindingList<IPValueListItem> EditWithDialog(IServiceProvider Services, ITypeDescriptorContext context, BindingList<IPValueListItem> Items)
		{
			IComponent x = null;
			// When editing from a smart tag the instance is the action list, so the owning
			// component is taken from it to raise change events.
			var actionList = context.Instance as DesignerActionList;
			if (actionList != null)
				x = actionList.Component;
			else
			{
				var comp = context.Instance as IComponent;
				if (comp != null)
					x = comp;
			}
			var cs = (x != null) ? x.GetService<IComponentChangeService>() : null;
			IWindowsFormsEditorService EditorService = Services.GetService<IWindowsFormsEditorService>();
			if (EditorService != null)
			{
				using (frmEditNamedValues frm = new frmEditNamedValues(Items))
				{
					// Nothing changes unless the user confirms with OK and the dialog reports an
					// edit.
					if (EditorService.ShowDialog(frm) == System.Windows.Forms.DialogResult.OK && frm.Dirty == true)
					{
						BindingList<IPValueListItem> arOld = null;
						if (context.Instance != null)
						{
							// Change needed to serialization.  For VS, this isn't working.
							cs?.OnComponentChanging(x, context.PropertyDescriptor);

							// A copy of the old items is taken before clearing, so the change
							// event can carry the previous contents.
							arOld = new BindingList<IPValueListItem>(Items);
						}

						// The list is refilled in place, so the caller gets back the same instance
						// it passed in.
						Items.Clear();
						foreach (var item in frm.NamedValues)
						{
							Items.Add(item);
						}

						// Change needed to serialization.  For VS, this isn't working.
						if (context.Instance != null)
							cs?.OnComponentChanged(x, context.PropertyDescriptor, arOld, Items);

					}
				}
			}

			return Items;
		}

	}
}
