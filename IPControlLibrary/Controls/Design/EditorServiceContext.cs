/*
 * Acts both as the editor's context and as its editor service. EditValue finds the property by
 * name, gets its editor and passes this object in both roles, so service requests, change
 * notifications and dialogs all go to the designer component's site. Services it does not answer
 * itself come from that site, or are null when the component is unsited.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace IPControlLibrary.Controls.Design
{
    /// <summary>
    /// Runs a property's UITypeEditor from outside the property grid (e.g. a smart tag) and stores
    /// the edited value through the property, so the designer sees the change.
    /// </summary>
    internal class EditorServiceContext : IWindowsFormsEditorService, ITypeDescriptorContext
    {
        private readonly ComponentDesigner m_Designer;
        private readonly PropertyDescriptor m_Property;

        private EditorServiceContext(ComponentDesigner Designer, PropertyDescriptor Property)
        {
            m_Designer = Designer;
            m_Property = Property;
        }

        /// <summary>
        /// strPropertyName must name a property of oObjectToChange that has a UITypeEditor.
        /// </summary>
        public static object EditValue(ComponentDesigner Designer, object oObjectToChange, string strPropertyName)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(oObjectToChange)[strPropertyName];
            var Context = new EditorServiceContext(Designer, pd);
            var Editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
            object oValue = pd.GetValue(oObjectToChange);
            object oNewValue = Editor.EditValue(Context, Context, oValue);
            // This compares references, so a value changed in place and returned as the same
            // object is not written back, while a newly boxed value type counts as different even
            // if equal.
            if (oNewValue != oValue)
            {
                pd.SetValue(oObjectToChange, oNewValue);
            }
            return oNewValue;
        }

        #region ITypeDescriptorContext

        IContainer ITypeDescriptorContext.Container => m_Designer.Component.Site?.Container;

        object ITypeDescriptorContext.Instance => m_Designer.Component;

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor => m_Property;

        bool ITypeDescriptorContext.OnComponentChanging()
        {
            var cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            cs?.OnComponentChanging(m_Designer.Component, m_Property);
            // Always reports that the change may go ahead, whether or not a change service was
            // found.
            return true;
        }

        void ITypeDescriptorContext.OnComponentChanged()
        {
            var cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            cs?.OnComponentChanged(m_Designer.Component, m_Property, null, null);
        }

        #endregion

        public object GetService(Type serviceType)
        {
            // Answering these two itself means an editor asking the provider for the editor
            // service gets this object back.
            if (serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(ITypeDescriptorContext))
            {
                return this;
            }
            return m_Designer.Component.Site?.GetService(serviceType);
        }

        #region IWindowsFormsEditorService

        void IWindowsFormsEditorService.CloseDropDown()
        {
        }

        void IWindowsFormsEditorService.DropDownControl(Control control)
        {
        }

        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
            var uiService = (IUIService)GetService(typeof(IUIService));
            // Without an IUIService the dialog is shown with no owner window.
            return uiService != null ? uiService.ShowDialog(dialog) : dialog.ShowDialog();
        }

        #endregion
    }
}
