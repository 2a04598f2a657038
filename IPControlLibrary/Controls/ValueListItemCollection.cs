/*
 * Presents a non-generic IList of IPValueListItem objects as a typed list. Storage is forwarded to
 * the wrapped list, and each item's Owner is kept pointing back at this collection. Add, Insert
 * and the indexer setter set Owner, Remove clears it when the item was found, and RemoveAt and
 * Clear leave it as it was.
 */
using System.Collections;
using System.Collections.Generic;

namespace IPControlLibrary.Controls
{
    class ValueListItemCollection : IList<IPValueListItem>
    {
        private IList m_WrappedCollection;

        public ValueListItemCollection(IList WrappedCollection)
        {
            m_WrappedCollection = WrappedCollection;
        }

        #region IList<IPValueListItem> Members

        public bool ShowItemValue { get; set; }

        /// <summary>
        /// Takes a snapshot of the items, empties the wrapped list and adds them back in the same
        /// order; an empty list is left alone.
        /// </summary>
        public void RefreshItems()
        {
            if (m_WrappedCollection.Count > 0)
            {
                var array = new object[m_WrappedCollection.Count];
                m_WrappedCollection.CopyTo(array, 0);

                m_WrappedCollection.Clear();
                foreach (var o in array)
                {
                    m_WrappedCollection.Add(o);  // Re-add item to force it to be refreshed
                }
            }
        }


        public int IndexOf(IPValueListItem item)
        {
            return m_WrappedCollection.IndexOf(item);
        }

        public void Insert(int index, IPValueListItem item)
        {
            // Owner is set before the item is stored, so a null item throws before the wrapped
            // list changes.
            item.Owner = this;
            m_WrappedCollection.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_WrappedCollection.RemoveAt(index);
        }

        public IPValueListItem this[int index]
        {
            get => (IPValueListItem)m_WrappedCollection[index];
            // Here the slot is written first and Owner is set afterwards; the item it replaces
            // keeps its Owner.
            set { m_WrappedCollection[index] = value; value.Owner = this; }
        }

        #endregion

        #region ICollection<IPValueListItem> Members

        public void Add(IPValueListItem item)
        {
            item.Owner = this;
            m_WrappedCollection.Add(item);
        }

        public void Clear()
        {
            m_WrappedCollection.Clear();
        }

        public bool Contains(IPValueListItem item)
        {
            return m_WrappedCollection.Contains(item);
        }

        /// <summary>
        /// Each element is cast to IPValueListItem as it is read, and writing starts at arrayIndex
        /// without checking the array length first.
        /// </summary>
        public void CopyTo(IPValueListItem[] array, int arrayIndex)
        {
            foreach (IPValueListItem oItm in m_WrappedCollection)
            {
                // This writes the stored items themselves, so edits to them reach the list.
                array[arrayIndex++] = oItm;
            }
        }

        public int Count => m_WrappedCollection.Count;

        public bool IsReadOnly => m_WrappedCollection.IsReadOnly;

        public bool Remove(IPValueListItem item)
        {
            // Owner is cleared only when the item was actually present, so an item held by another
            // collection is not detached by a miss.
            if (m_WrappedCollection.Contains(item))
            {
                m_WrappedCollection.Remove(item);
                item.Owner = null;
                return true;
            }

            return false;
        }

        #endregion

        #region IEnumerable<IPValueListItem> Members

        public IEnumerator<IPValueListItem> GetEnumerator()
        {
            foreach (IPValueListItem oItm in m_WrappedCollection)
            {
                yield return oItm;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
