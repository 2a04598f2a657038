/*
 * Lets commands be added to an existing tool strip drop-down next to a marker separator.
 * ToolStripMenuExtension inserts one menu item per command, ordered by a number kept with the
 * command in the item's Tag. RemoveCommand takes an item out by command ID. Each time the
 * drop-down opens, UpdateMenuCommands is raised and each command's Checked, Enabled and Visible
 * state is copied onto its item. Clicking an item invokes its command. The other interfaces let
 * callers look up menus by ID and let installers add and remove their commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers.Menu
{
    /// <summary>
    /// Chooses whether extension items are placed above or below the marker separator.
    /// </summary>
    public enum ExtensionDirection
    {
        BeforeExtensionPoint,
        AfterExtensionPoint
    }

    public interface IExtendibleMenu
    {
        void AddCommand(
                string strCommandText,
                MenuCommand cmd,
                int Priority);

        void RemoveCommand(
                CommandID cmd);

        event EventHandler<ExtendibleMenuEventArgs> UpdateMenuCommands;
    }

    public interface IExtendibleMenuProvider
    {
        IExtendibleMenu FindMenu(
            string strMenuId);
    }

    public interface IToolsMenuExtensionInstaller
    {
        void InstallMenuExtension(
            IExtendibleMenuProvider MenuProvider,
            IServiceProvider Services);

        void RemoveMenuExtension(
            IExtendibleMenuProvider MenuProvider,
            IServiceProvider Services);
    }

    public static class MenuExtensionPoints
    {
        public const string Tools = "Tools";
        public const string Visualizers = "Visualizers";
    }

    public class ToolStripMenuExtension
        : IExtendibleMenu
    {
        /// <summary>
        /// The marker must already be one of Host's drop-down items, otherwise ArgumentException is
        /// thrown. The first extension slot is the marker's index, or one past it for
        /// AfterExtensionPoint. With the marker at index 3, items start at 3 (pushing the marker
        /// down) or at 4.
        /// </summary>
        public ToolStripMenuExtension(
            ToolStripDropDownItem Host,
            ToolStripSeparator ExtensionPoint,
            ExtensionDirection Direction)
        {
            m_Host = Host ?? throw new ArgumentNullException("Host");
            m_ExtensionPoint = ExtensionPoint ??
                throw new ArgumentNullException("ExtensionPoint");
            m_ExtensionDirection = Direction;

            m_nFirstExtensionItem = Host.DropDownItems.IndexOf(ExtensionPoint);
            if (m_nFirstExtensionItem < 0)
                throw new ArgumentException("ExtensionPoint is not in Host");

            if (m_ExtensionDirection == ExtensionDirection.AfterExtensionPoint)
                ++m_nFirstExtensionItem;

            // Subscribing here lets command state be refreshed every time the menu is shown.
            m_Host.DropDownOpening += Host_DropDownOpening;
        }

        #region IExtendibleMenu Members

        /// <summary>
        /// Empty or null text and a null command are rejected with NullReferenceException. The new
        /// item goes where FindInsertionPoint puts it by order.
        /// </summary>
        public void AddCommand(
            string strCommandText,
            MenuCommand cmd,
            int nOrder)
        {
            if (string.IsNullOrEmpty(strCommandText))
                throw new NullReferenceException("strCommandText");
            if (cmd == null)
                throw new NullReferenceException("cmd");

            int nInsertionPoint = FindInsertionPoint(nOrder);

            var tsm = new ToolStripMenuItem(strCommandText);
            // The Tag is read back by the click handler, RemoveCommand and the opening refresh, so
            // every extension item must carry an ExtensionItem.
            tsm.Tag = new ExtensionItem(cmd, nOrder);
            tsm.Click += mnuExtension_Click;
            m_Host.DropDownItems.Insert(nInsertionPoint, tsm);
            m_ExtensionItems.Add(tsm);
        }

        /// <summary>
        /// Only the first item whose command ID equals id is removed. An unknown ID changes
        /// nothing.
        /// </summary>
        public void RemoveCommand(
            CommandID id)
        {
            var tsm = m_ExtensionItems
                .FirstOrDefault(x => GetExtensionItem(x).Command.CommandID.Equals(id));

            if (tsm != null)
            {
                m_Host.DropDownItems.Remove(tsm);
                m_ExtensionItems.Remove(tsm);
            }
        }

        private ExtensionItem GetExtensionItem(
            ToolStripMenuItem tsm)
        {
            return (ExtensionItem)tsm.Tag;
        }

        public bool HideExtensionPointIfNoExtensionItems
        { get; set; }
        #endregion

        private readonly List<ToolStripMenuItem> m_ExtensionItems =
            new List<ToolStripMenuItem>();

        private readonly ToolStripDropDownItem m_Host;
        private readonly ToolStripItem m_ExtensionPoint;
        private int m_nFirstExtensionItem;
        private ExtensionDirection m_ExtensionDirection;

        /// <summary>
        /// Scans from the first extension slot up to the marker or the list end, skipping items
        /// without an ExtensionItem. It returns the first position whose order is greater than
        /// nOrder. Because the test is strict, equal orders keep insertion order. With orders 1 and
        /// 5 at indexes 4 and 5, order 3 returns 5 and order 5 returns 6.
        /// </summary>
        private int FindInsertionPoint(
            int nOrder)
        {
            int i = m_nFirstExtensionItem;
            for (; i < m_Host.DropDownItems.Count && (m_Host.DropDownItems[i] != m_ExtensionPoint); ++i)
            {
                var ext = (m_Host.DropDownItems[i] as ToolStripMenuItem)?.Tag as ExtensionItem;
                if (ext != null  && nOrder < ext.Order)
                    return i;
            }
            return i;
        }

        private void Host_DropDownOpening(
            object sender,
            EventArgs e)
        {
            // Handlers run before the copy below, so command state they change shows in this same
            // opening.
            EventHelper.Dispatch(
                UpdateMenuCommands,
                this,
                () => new ExtendibleMenuEventArgs(this));

            foreach (var tsm in m_ExtensionItems)
            {
                ExtensionItem ext = GetExtensionItem(tsm);

                tsm.Checked = ext.Command.Checked;
                tsm.Enabled = ext.Command.Enabled;
                tsm.Visible = ext.Command.Visible;
            }

			// Counts all extension items, including those whose command is currently not visible.
			if (HideExtensionPointIfNoExtensionItems)
				m_ExtensionPoint.Visible = m_ExtensionItems.Count > 0;
        }
        public event EventHandler<ExtendibleMenuEventArgs> UpdateMenuCommands;

        private void mnuExtension_Click(
            object sender,
            EventArgs e)
        {
            var ext = (ExtensionItem)((ToolStripMenuItem)sender).Tag;
            ext.Command.Invoke();
        }
    }

    /// <summary>
    /// Immutable pairing of a command with the order used to place its menu item.
    /// </summary>
    internal class ExtensionItem
    {
        public ExtensionItem(
            MenuCommand cmd,
            int nOrder)
        {
            Command = cmd;
            Order = nOrder;
        }

        public MenuCommand Command { get; }
        public int Order { get; }
    }
}
