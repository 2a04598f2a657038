/*
 * Provides a modal property-grid editor that finds the plot control behind the edited property and
 * opens a plot-properties dialog on it. The control comes either from a designer action list's
 * component or from the edited instance itself. The dialog works on that control directly, and the
 * original value is handed back unchanged.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System;
using System.Windows.Forms.Design;

namespace ZENVAREL.Visualizers.Design
{
    internal class PlotPropertiesEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
                return UITypeEditorEditStyle.Modal;
            return UITypeEditorEditStyle.None;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider Services, object value)
        {
            // Determine which visualizer instance to operate on.
            ccPlotter plotControl = null;
            // A smart-tag action list wraps the control, so its Component is checked first.
            DesignerActionList dal = context.Instance as DesignerActionList;
            if (null != dal)
            {
                ccPlotter p = dal.Component as ccPlotter;
                if (null != p)
                    plotControl = p;
            }

            // Falls back to the property grid's own instance when no action list supplied a plot.
            if (plotControl == null)
            {
                ccPlotter p = context.Instance as ccPlotter;
                if (null != p)
                    plotControl = p;
            }

            if (null != plotControl)
            {
                var changeService = plotControl.GetService<IComponentChangeService>();
            }

            IWindowsFormsEditorService editorService = Services.GetService<IWindowsFormsEditorService>();
            // With no plot found, no dialog opens.
            if (null != plotControl)
            {
                using (var frm = new frmEditPlotProperties(plotControl))
                {
                    editorService.ShowDialog(frm);
                }
            }

            return value;
        }
    }
}
