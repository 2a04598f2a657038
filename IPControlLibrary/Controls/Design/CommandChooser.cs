using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using ZENVAREL.Protocols.Expressions;

using IPControlLibrary.Design;


namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Provides a dialog for the configuration of a command
	/// </summary>
	public class CommandChooser : UITypeEditor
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
		/// Yes, we can resize the drop down dialog
		/// </summary>
		public override bool IsDropDownResizable
		{
			get { return true; }
		}

		/// <summary>
		/// Edit the command string
		/// </summary>
		/// <param name="context">The context for the editor instance.</param>
		/// <param name="provider">The interface to use to request editor services from in the edit process.</param>
		/// <param name="oValue">The value being edited.</param>
		/// <returns>The updated value</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object oValue)
		{
			// Only string properties get the dialog, and only when a service provider is given;
			// anything else falls back to the base editor, which leaves the value unchanged.
			if (context.PropertyDescriptor.PropertyType == typeof(string)  && provider != null)
			{
				return EditWithDialog(provider, context.Container, oValue);
			}

			return base.EditValue(context, provider, oValue);
		}
		/// <summary>
		/// Run the gui editor
		/// </summary>
		private string EditWithDialog(IServiceProvider Services, IContainer DesignContainer, object oValue)
		{
			// A null value is edited as an empty command, so the dialog never receives null.
			string strCommand = oValue == null ? string.Empty : (string)oValue;
			IWindowsFormsEditorService EditorService = Services.GetService<IWindowsFormsEditorService>();
			IExpressionEvaluator ExpressionEvaluator = FindService<IExpressionEvaluator>(Services, DesignContainer);
			// When no value service is registered on the provider or any sited component, a fresh
			// one is built over the design container so the dialog always has one.
			IControlValueService ValueService = FindService<IControlValueService>(Services, DesignContainer) ?? new ControlValueService(DesignContainer);

			// Without an editor service no dialog can be shown, and the incoming command is
			// returned as is.
			if (EditorService != null)
				using (frmCommandEditor of = new frmCommandEditor(strCommand, ValueService, ExpressionEvaluator))
				{
					// Cancel or any result other than OK keeps the original command.
					if (EditorService.ShowDialog(of) == System.Windows.Forms.DialogResult.OK)
						return of.Command;
				}

			return strCommand;
		}

		/// <summary>
		/// Looks on the editor's own provider first, then on each sited component in container
		/// order, and returns the first match; unsited components are skipped. Returns null when
		/// nothing supplies the service.
		/// </summary>
		private T FindService<T>(IServiceProvider Services, IContainer DesignContainer) where T : class
		{
			T obj = Services.GetService<T>();
			if (obj != null)
				return obj;

			foreach (IComponent comp in DesignContainer.Components)
			{
				obj = comp.Site?.GetService<T>();
				if (obj != null)
					return obj;
			}

			return null;
		}
	}
}
