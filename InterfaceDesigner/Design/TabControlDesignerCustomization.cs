/*
 * Replaces the tab control designer's remove-page verb with one that deletes the selected page
 * inside a designer transaction. The replacement also raises change notices for the page's sited
 * associated components, collected recursively. CustomizeDesigner builds an instance holding the
 * control, swaps the verb at position 1 for a new verb with the same text, and keeps the old verb
 * subscribed so that its enabled state is copied onto the new verb. The old verb finds the new one
 * through an entry in its Properties dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ZENVAREL;

namespace InterfaceDesigner.Design
{
    class TabControlDesignerCustomization
    {
        private readonly IDesigner m_TabControlDesigner;
        private readonly TabControl m_Control;

        /// <summary>
        /// Both arguments are required; a null designer or control throws at once.
        /// </summary>
        TabControlDesignerCustomization(IDesigner Original, TabControl Control)
        {
            m_TabControlDesigner = Original ?? throw new ArgumentNullException(nameof(Original));
            m_Control = Control ?? throw new ArgumentNullException(nameof(Control));
        }

        const string DictionaryNameForNewVerb = "New";

        public static void CustomizeDesigner(IDesigner Designer, TabControl Control)
        {
            var verbs = Designer.Verbs;
            // Verbs are taken by position, so this depends on the order given in the trailing
            // comment.
            var removePageVerb = verbs[1]; // 0 = New Tabpage, 1 = Remove Tabpage

            TabControlDesignerCustomization me = new TabControlDesignerCustomization(Designer,Control);
            DesignerVerb customResetVerb = new DesignerVerb(removePageVerb.Text, me.TabControl_CustomRemovePage);
            // The old verb no longer runs anything; it stays only as the source of enabled-state
            // changes, which the handler copies to the new verb.
            removePageVerb.CommandChanged += me.TabControl_CustomCommandChanged;
            // The key must match DictionaryNameForNewVerb, which the handler uses to find the
            // replacement verb.
            removePageVerb.Properties["New"] = customResetVerb;

            // The replacement goes to the end of the list, so after this call it no longer sits at
            // position 1.
            verbs.RemoveAt(1);
            verbs.Add(customResetVerb);

        }
        private void TabControl_CustomCommandChanged(object sender, System.EventArgs e)
        {
            if (sender is MenuCommand command &&
                command.Properties[DictionaryNameForNewVerb] is DesignerVerb newVerb)
            {
                newVerb.Enabled = command.Enabled;
            }
        }

        private void TabControl_CustomRemovePage(object sender, EventArgs e)
        {
            // With no pages the verb does nothing: no transaction and no notices.
            if (m_Control.TabPages.Count > 0)
            {
                IDesignerHost host = m_Control.GetRequiredService<IDesignerHost>();
                IComponentChangeService componentChangeService = m_Control.GetRequiredService<IComponentChangeService>();

                var selectedTab = m_Control.SelectedTab;
                DesignerTransaction transaction = null;
                var tabpagesDescriptor = TypeDescriptor.GetProperties(m_Control)["Controls"];
                var AssociatedComponents = new List<IComponent>();
                try
                {
                    // The transaction name is built from the site names, e.g. "Remove tabPage2
                    // from tabControl1".
                    transaction = host.CreateTransaction("Remove " + selectedTab.Site.Name + " from " + m_Control.Site.Name);

                    // The changing notices for the Controls property and for each associated
                    // component come before DestroyComponent, so listeners see the state before
                    // removal; the changed notices follow in the same order.
                    componentChangeService.OnComponentChanging(m_Control, tabpagesDescriptor);
                    GetAssociatedComponents(selectedTab, host, AssociatedComponents);
                    foreach (var item in AssociatedComponents)
                    {
                        componentChangeService.OnComponentChanging(item, null);
                    }
                    host.DestroyComponent(selectedTab);

                    componentChangeService.OnComponentChanged(m_Control, tabpagesDescriptor, null, null);
                    foreach (var item in AssociatedComponents)
                    {
                        componentChangeService.OnComponentChanged(item, null, null, null);
                    }
                }
                finally
                {
                    // The transaction is committed rather than cancelled, so if anything above
                    // throws, whatever has already happened is kept as a single step.
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// Walks depth first, appending each sited associated component before that component's own
        /// associates. Unsited ones and their subtrees are skipped, and duplicates are not
        /// filtered.
        /// </summary>
        private void GetAssociatedComponents(IComponent Component, IDesignerHost Host, List<IComponent> AssociatedComponents)
        {
            if (Host.GetDesigner(Component) is ComponentDesigner cd)
            {
                foreach (IComponent item in cd.AssociatedComponents)
                {
                    if (item.Site != null)
                    {
                        AssociatedComponents.Add(item);
                        GetAssociatedComponents(item, Host, AssociatedComponents);
                    }
                }
            }
        }
    }
}
