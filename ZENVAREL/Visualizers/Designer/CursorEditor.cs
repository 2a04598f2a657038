/*
 * Offers a modal property-grid editor for a plot control's cursor-list property, showing a cursor
 * dialog through the designer's editor service. EditValue takes the dialog path only when the
 * property type is exactly CursorObjList, the instance is a ccPlotter and a provider exists;
 * otherwise the base editor handles it. The dialog rewrites the same list object that was passed
 * in, and that object is returned.
 */
using System.Windows.Forms.Design;
using ZedGraph;

using System.ComponentModel;
namespace ZENVAREL.Visualizers.Designer
{
    public class CursorEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (null != context)
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            else
                return System.Drawing.Design.UITypeEditorEditStyle.None;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object oValue)
        {
            if (context.PropertyDescriptor.PropertyType == typeof(CursorObjList))
            {
                ccPlotter c = context.Instance as ccPlotter;
                if ((null != c) && (null != provider))
                {
                    return EditWithDialog(provider, context.Container, c, oValue);
                }
            }

            return base.EditValue(context, provider, oValue);
        }

        private CursorObjList EditWithDialog(System.IServiceProvider Services, IContainer DesignContainer, ccPlotter PlotControl, object oValue)
        {
            var val = (CursorObjList)oValue;

            var editorService = Services.GetService<IWindowsFormsEditorService>();
            // Without an editor service no dialog opens and the list comes back as it was.
            if (null != editorService)
            {
                using (var frm = new frmEditCursors(val, PlotControl, DesignContainer))
                {
                    editorService.ShowDialog(frm);
                }
            }

            return val;
        }
    }
}
