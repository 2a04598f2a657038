using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace IPControlLibrary.Protocols.Text.Design
{
    /// <summary>
    /// Contains the editor for the Commands property
    /// </summary>
    public class CommandEditor : UITypeEditor
    {
        /// <summary>
        /// This method indicates the editing style of UITypeEditor is Modal. 
        /// This means that EditValue is called when the user begins editing an object of this type.
        /// </summary>
        /// <param name="context">Not used: needed to override the standard class</param>
        /// <returns>DialogType</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show a button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// This method is automatically called to edit the value. It shows the command editor form as a modal dialog.
        /// </summary>
        /// <param name="context">Provides the container of the component being edited.</param>
        /// <param name="provider">Provides the editor service used to show the dialog.</param>
        /// <param name="oValue">Contains the instance of the object being edited, in this case a CommandCollection.</param>
        /// <returns>The edited commands, or the original value if the dialog was cancelled</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object oValue)
        {
            // Values of any other type go to the base editor, which returns the value unchanged.
            if (oValue is CommandCollection)
            {
                CommandCollection cc = (CommandCollection)oValue;
                IContainer container = (IContainer)provider.GetService(typeof(IContainer));

                frmCommandEditor frm = new frmCommandEditor(cc, context.Container);
                IWindowsFormsEditorService frmDesigner = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // Only OK returns the form's commands, which the property grid then assigns to
                // Commands. Any other result returns the same object that was passed in, so the
                // property stays as it was.
                if (frmDesigner.ShowDialog(frm) == System.Windows.Forms.DialogResult.OK)
                {
                    return frm.Commands;
                }
                else
                    return oValue; // return what we passed in
            }
            return base.EditValue(context, provider, oValue);
        }

    }
}
