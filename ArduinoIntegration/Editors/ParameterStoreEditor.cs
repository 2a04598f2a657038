/*
 * Opens a modal window listing each entry of the store's Parameters with its raw value and the
 * value TryResolveValue gives for its key. The window is shown through the property grid's editor
 * service. Nothing is edited: the same object comes back whatever the user does.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ArduinoIntegration.Editors
{
   /// <summary>
   /// Shows the parameters of a ParameterStore (its own and its parents', with placeholders
   /// resolved) in a modal list from the property grid. The store is returned unchanged.
   /// </summary>
   public class ParameterStoreEditor : UITypeEditor
   {
      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
      {
         // With no context the style is None, so no editor button is offered.
         return context == null ? UITypeEditorEditStyle.None : UITypeEditorEditStyle.Modal;
      }

      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object oValue)
      {
         var Store = oValue as ParameterStore;
         var EditorService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
         // When the value is not a ParameterStore or no editor service is available, the base
         // editor handles it, which hands the value back.
         if (Store == null || EditorService == null)
            return base.EditValue(context, provider, oValue);

         using (var frm = new Form { Text = "Parameters", Width = 640, Height = 420, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
         {
            var lvParameters = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvParameters.Columns.Add("Name", 180);
            lvParameters.Columns.Add("Value", 200);
            lvParameters.Columns.Add("Resolved value", 220);
            foreach (var kv in Store.Parameters)
            {
               string strResolved;
               // The bool result is not checked, so the third column shows whatever the out value
               // holds even when resolving fails.
               Store.TryResolveValue(kv.Key, out strResolved);
               lvParameters.Items.Add(new ListViewItem(new[] { kv.Key, kv.Value, strResolved }));
            }
            frm.Controls.Add(lvParameters);
            EditorService.ShowDialog(frm);
         }
         // The original reference is returned, so the grid records no change.
         return oValue;
      }
   }
}
