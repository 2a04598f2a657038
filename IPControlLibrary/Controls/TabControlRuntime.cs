/*
 * Wraps a TabControl so its selected tab is exposed through INamedValues. The object acts as its
 * own value object and takes both its identity and its name from the control's Site name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    class TabControlRuntime : IComponentWithValue, INamedValues
    {
        readonly TabControl m_Control;

        public TabControlRuntime( TabControl tc )
        {
            m_Control = tc ?? throw new ArgumentNullException(nameof(tc));
        }

        #region INamedValues Members
 
        Type INamedValues.GetValueType()
        {
            return typeof(TabControlRuntime);
        }

        IEnumerable<ValueExample> INamedValues.GetExamples()
        {
            yield return new ValueExample(typeof(int), "ActiveTab");
            yield return new ValueExample(typeof(void), "SetTab(TabIndex)");
        }

        #endregion

        #region INamedValues Members

         string INamedValues.Name => m_Control.Site.Name;


        #endregion


        #region IComponentWithValue Members

        /// <summary>
        /// The control must be sited, because the identity is read through Site.
        /// </summary>
        string IComponentWithValue.Identity => m_Control.Site.Name;

         INamedValues IComponentWithValue.Value => this;

         Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }

        #endregion

        public int ActiveTab
        {
            get => m_Control.SelectedIndex;
            // The value is clamped into 0..TabCount-1: with 3 tabs, 7 selects index 2 and -4
            // selects 0. With no tabs, Math.Min yields at most -1, so 0 is written.
            set => m_Control.SelectedIndex = Math.Max(0, Math.Min(m_Control.TabCount - 1, value));
        }

        public void SetTab(int nTab)
        {
            ActiveTab = nTab;
        }
    }
}
