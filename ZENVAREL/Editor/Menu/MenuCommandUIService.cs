using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ZENVAREL.Editor.Menu
{
    /// <summary>
    /// Ties menu and toolbar items to designer commands: an item runs its command through the
    /// IMenuCommandService of the service provider, and shows the command's enabled and checked
    /// state.
    /// </summary>
    public class MenuCommandUIService : Component
    {
        private readonly IServiceProvider m_Services;
        private readonly Dictionary<ToolStripItem, CommandID> m_Items = new Dictionary<ToolStripItem, CommandID>();

        public MenuCommandUIService(IServiceProvider Services)
        {
            m_Services = Services ?? throw new ArgumentNullException(nameof(Services));
        }

        public void Add(ToolStripItem Item, CommandID Command)
        {
            m_Items[Item] = Command;
        }

        /// <summary>
        /// Disables the associated items on a tool strip and in its drop downs.
        /// </summary>
        public void Disable(ToolStrip Strip)
        {
            Disable(Strip.Items);
        }

        private void Disable(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem Item in Items)
            {
                if (m_Items.ContainsKey(Item))
                {
                    Item.Enabled = false;
                }
                if (Item is ToolStripDropDownItem DropDown)
                {
                    Disable(DropDown.DropDownItems);
                }
            }
        }

        /// <summary>
        /// Shows each item's command state; an item whose command is not found is disabled.
        /// </summary>
        public void UpdateUIItems()
        {
            foreach (var Entry in m_Items)
            {
                UpdateItem(Entry.Key, FindCommand(Entry.Value));
            }
        }

        public void MenuCommandsChanged(MenuCommandsChangedEventArgs e)
        {
            if (e.Command == null)
            {
                UpdateUIItems();
                return;
            }
            foreach (var Entry in m_Items)
            {
                if (Entry.Value.Equals(e.Command.CommandID))
                {
                    UpdateItem(Entry.Key, e.ChangeType == MenuCommandsChangedType.CommandRemoved ? null : e.Command);
                }
            }
        }

        /// <summary>
        /// Runs the command associated with a menu or toolbar item.
        /// </summary>
        public bool ExecuteAssociatedCommand(object Sender)
        {
            return Sender is ToolStripItem Item && m_Items.TryGetValue(Item, out CommandID Command) && ExecuteAssociatedCommand(Command);
        }

        public bool ExecuteAssociatedCommand(CommandID Command)
        {
            var MenuService = (IMenuCommandService)m_Services.GetService(typeof(IMenuCommandService));
            return MenuService != null && MenuService.GlobalInvoke(Command);
        }

        private MenuCommand FindCommand(CommandID Command)
        {
            var MenuService = (IMenuCommandService)m_Services.GetService(typeof(IMenuCommandService));
            return MenuService?.FindCommand(Command);
        }

        private static void UpdateItem(ToolStripItem Item, MenuCommand Command)
        {
            Item.Enabled = Command != null && Command.Enabled;
            bool bChecked = Command != null && Command.Checked;
            if (Item is ToolStripMenuItem MenuItem)
            {
                MenuItem.Checked = bChecked;
            }
            else if (Item is ToolStripButton Button)
            {
                Button.Checked = bChecked;
            }
        }
    }
}
