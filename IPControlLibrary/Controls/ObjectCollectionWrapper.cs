/*
 * Presents a non-generic IList as an IList<T> without copying it, forwarding every call to the
 * wrapped list, so changes made through either view show in the other. Elements are cast to T only
 * when read, through the indexer, CopyTo or enumeration, so a stored element of another type fails
 * with an InvalidCastException at that point.
 */
using System.Collections;
using System.Collections.Generic;

namespace IPControlLibrary.Controls
{
    public class ObjectCollectionWrapper<T> : IList<T>
    {
        private readonly IList m_WrappedCollection;

        public ObjectCollectionWrapper(IList WrappedCollection)
        {
            m_WrappedCollection = WrappedCollection;
        }

        #region IList<T> Members

        public int IndexOf(T item)
        {
            return m_WrappedCollection.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            m_WrappedCollection.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_WrappedCollection.RemoveAt(index);
        }

        public T this[int index]
        {
            get => (T)m_WrappedCollection[index];
            set => m_WrappedCollection[index] = value;
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            m_WrappedCollection.Add(item);
        }

        public void Clear()
        {
            m_WrappedCollection.Clear();
        }

        public bool Contains(T item)
        {
            return m_WrappedCollection.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Elements are written in order from arrayIndex with no length check first. If the
            // array is too short, the elements before the overflow are already copied when the
            // IndexOutOfRangeException is thrown.
            foreach (var itm in m_WrappedCollection)
            {
                array[arrayIndex++] = (T)itm;
            }
        }

        public int Count => m_WrappedCollection.Count;

        public bool IsReadOnly => m_WrappedCollection.IsReadOnly;

        public bool Remove(T item)
        {
            // Contains is checked first so the result tells whether anything was removed;
            // IList.Remove itself returns nothing.
            if (m_WrappedCollection.Contains(item))
            {
                m_WrappedCollection.Remove(item);
                return true;
            }

            return false;
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            foreach (T oItm in m_WrappedCollection)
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
