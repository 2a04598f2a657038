/*
 * Keeps creator callbacks in a dictionary and maps every IToolboxService call onto the subclass's
 * containers, categories and selection. Overloads that take a host, a filter list or creators
 * behave like the ones without. Adding wraps the item in a new container, removing drops every
 * container that holds it, and listing unwraps them in container order. Serialising puts the item
 * in a DataObject under its type name; deserialising reads it back from there or falls back to a
 * creator registered for a format that is present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace InterfaceDesigner
{
    /// <summary>
    /// The designer's own base for its toolbox service, in place of the framework's ToolboxService
    /// and ToolboxItemContainer (whose constructors throw NotImplementedException on Mono). Being in
    /// this namespace, these are the ones Toolbox derives from and uses. Items are kept in the
    /// containers the subclass gives; a dragged tool travels as the ToolboxItem itself.
    /// </summary>
    public abstract class ToolboxService : IToolboxService
    {
        /// <summary>
        /// Deserialize also looks under this key, so items from SerializeToolboxItem round-trip.
        /// </summary>
        private static readonly string DataFormat = typeof(ToolboxItem).FullName;
        /// <summary>
        /// One callback per format; adding a format again replaces the earlier callback.
        /// </summary>
        private readonly Dictionary<string, ToolboxItemCreatorCallback> m_Creators = new Dictionary<string, ToolboxItemCreatorCallback>();

        protected abstract CategoryNameCollection CategoryNames { get; }

        protected abstract string SelectedCategory { get; set; }

        protected abstract ToolboxItemContainer SelectedItemContainer { get; set; }

        protected abstract IList GetItemContainers();

        protected abstract IList GetItemContainers(string categoryName);

        protected abstract void Refresh();

        CategoryNameCollection IToolboxService.CategoryNames => CategoryNames;

        string IToolboxService.SelectedCategory
        {
            get => SelectedCategory;
            set => SelectedCategory = value;
        }

        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format) => m_Creators[format] = creator;

        /// <summary>
        /// The host is ignored, so creators are shared across all designer hosts.
        /// </summary>
        void IToolboxService.AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) => m_Creators[format] = creator;

        void IToolboxService.RemoveCreator(string format) => m_Creators.Remove(format);

        void IToolboxService.RemoveCreator(string format, IDesignerHost host) => m_Creators.Remove(format);

        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) => GetItemContainers().Add(new ToolboxItemContainer(toolboxItem));

        /// <summary>
        /// Linked items are stored exactly like ordinary ones.
        /// </summary>
        void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) => GetItemContainers(category).Add(new ToolboxItemContainer(toolboxItem));

        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem) => GetItemContainers().Add(new ToolboxItemContainer(toolboxItem));

        void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem, string category) => GetItemContainers(category).Add(new ToolboxItemContainer(toolboxItem));

        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem) => Remove(GetItemContainers(), toolboxItem);

        void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem, string category) => Remove(GetItemContainers(category), toolboxItem);

        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject) => Deserialize(serializedObject, null);

        ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject, IDesignerHost host) => Deserialize(serializedObject, host);

        object IToolboxService.SerializeToolboxItem(ToolboxItem toolboxItem) => new DataObject(DataFormat, toolboxItem);

        /// <summary>
        /// The container ignores the creators argument, so null is enough.
        /// </summary>
        ToolboxItem IToolboxService.GetSelectedToolboxItem() => SelectedItemContainer?.GetToolboxItem(null);

        ToolboxItem IToolboxService.GetSelectedToolboxItem(IDesignerHost host) => SelectedItemContainer?.GetToolboxItem(null);

        /// <summary>
        /// A new container is made rather than finding the listed one, so the selection is a
        /// different object from the containers in the lists.
        /// </summary>
        void IToolboxService.SetSelectedToolboxItem(ToolboxItem toolboxItem) => SelectedItemContainer = toolboxItem == null ? null : new ToolboxItemContainer(toolboxItem);

        /// <summary>
        /// Clearing the selection once a tool is placed makes SetCursor return false again.
        /// </summary>
        void IToolboxService.SelectedToolboxItemUsed() => SelectedItemContainer = null;

        ToolboxItemCollection IToolboxService.GetToolboxItems() => Items(GetItemContainers());

        ToolboxItemCollection IToolboxService.GetToolboxItems(IDesignerHost host) => Items(GetItemContainers());

        ToolboxItemCollection IToolboxService.GetToolboxItems(string category) => Items(GetItemContainers(category));

        ToolboxItemCollection IToolboxService.GetToolboxItems(string category, IDesignerHost host) => Items(GetItemContainers(category));

        bool IToolboxService.IsSupported(object serializedObject, IDesignerHost host) => Deserialize(serializedObject, host) != null;

        /// <summary>
        /// filterAttributes is not consulted; any object that deserialises counts as supported.
        /// </summary>
        bool IToolboxService.IsSupported(object serializedObject, ICollection filterAttributes) => Deserialize(serializedObject, null) != null;

        bool IToolboxService.IsToolboxItem(object serializedObject) => Deserialize(serializedObject, null) != null;

        bool IToolboxService.IsToolboxItem(object serializedObject, IDesignerHost host) => Deserialize(serializedObject, host) != null;

        void IToolboxService.Refresh() => Refresh();

        /// <summary>
        /// While a tool is selected, the pointer is a cross.
        /// </summary>
        bool IToolboxService.SetCursor()
        {
            if (SelectedItemContainer == null)
            {
                return false;
            }
            Cursor.Current = Cursors.Cross;
            return true;
        }

        /// <summary>
        /// The order is: a ToolboxItem passes straight through, then a data object is read under
        /// DataFormat, then the creators are tried in the dictionary's enumeration order. The first
        /// creator whose format is present decides, even if its callback returns null. Anything
        /// else, including null, gives null.
        /// </summary>
        private ToolboxItem Deserialize(object serializedObject, IDesignerHost host)
        {
            if (serializedObject is ToolboxItem Item)
            {
                return Item;
            }
            if (serializedObject is IDataObject Data)
            {
                if (Data.GetData(DataFormat) is ToolboxItem DataItem)
                {
                    return DataItem;
                }
                foreach (var Creator in m_Creators)
                {
                    if (Data.GetDataPresent(Creator.Key))
                    {
                        return Creator.Value(Data, Creator.Key);
                    }
                }
            }
            return null;
        }

        private static void Remove(IList Containers, ToolboxItem Item)
        {
            // ToList takes a snapshot first, because removing from the list while the query
            // enumerates it would break the enumeration. Every container holding the item goes,
            // duplicates included, and Cast throws if the list holds anything but
            // ToolboxItemContainer.
            foreach (ToolboxItemContainer Container in Containers.Cast<ToolboxItemContainer>().Where(c => c.GetToolboxItem(null) == Item).ToList())
            {
                Containers.Remove(Container);
            }
        }

        private static ToolboxItemCollection Items(IList Containers)
        {
            // The items keep the containers' order, and the list must hold only
            // ToolboxItemContainer objects.
            return new ToolboxItemCollection(Containers.Cast<ToolboxItemContainer>().Select(c => c.GetToolboxItem(null)).ToArray());
        }
    }

    /// <summary>
    /// Holds one toolbox item for the toolbox service.
    /// </summary>
    public class ToolboxItemContainer
    {
        private readonly ToolboxItem m_Item;

        public ToolboxItemContainer(ToolboxItem item)
        {
            // A null item is rejected here, so every container that Items and Remove read has an
            // item.
            m_Item = item ?? throw new ArgumentNullException(nameof(item));
        }

        public ToolboxItem GetToolboxItem(ICollection creators) => m_Item;
    }
}
