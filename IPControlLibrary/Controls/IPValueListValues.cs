namespace IPControlLibrary.Controls
{
  using IPControlLibrary.Controls.Design;
  using ZENVAREL.Protocols.Expressions;
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Windows.Forms;

  /// <summary>
  /// Script-facing values for a list box; it also acts as the appendable collection of selected
  /// indices used for persistence.
  /// </summary>
  internal class IPValueListValues : BasicControlValue, INamedValues, IAppendableCollection, IEnumerable
  {
    private IPValueList m_Owner;

    /// <summary>
    /// Creates a new instance of the class
    /// </summary>
    /// <param name="Owner">Owner of the named values</param>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Form generator creates these all over the place")]
    public IPValueListValues(IPValueList Owner) : base(Owner, typeof(IPValueListValues))
    {
      m_Owner = Owner ?? throw new ArgumentNullException("Owner");
    }

    /// <summary>
    /// Gets and sets the raw selected indices used to control the list selection
    /// </summary>
    [Browsable(false)]
    [UserValue()]
    [PersistValue(PersistValueAttribute.PersistenceVisibility.Content)]
    public IAppendableCollection RawSelectedIndices
    {
      // Returning the object itself lets persistence restore the selection by calling Add once per
      // saved index.
      get
      {
        // Return ourselves
        return this;
      }
    }

    /// <summary>
    /// Gets and sets the selected index - setting to -1 causes the selected value to be cleared
    /// </summary>
    [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
    public int SelectedIndex
    {
      get
      {
        // Make sure we're in single selection mode
        if (m_Owner.SelectionMode == SelectionMode.One)
        {
          if (m_Owner.SelectedIndex == -1)
          {
            throw new ValueException(string.Format("No item selected in {0}", Name));
          }
          return m_Owner.SelectedIndex;
        }
        throw new ValueException(string.Format("{0}.SelectedIndex only supported for single selection lists", Name));
      }
      set
      {
        // Setting an index in multi-select mode adds to the current selection; -1 clears all.
        if ((value >= 0 && value < m_Owner.Items.Count) || value == -1)
        {
          m_Owner.SelectedIndex = value;
        }
        else
        {
          throw new ValueException(string.Format("Value out of range setting {0}.Selected index to {1}", Name, value));
        }
      }
    }

    /// <summary>
    /// Gets the name value for the selection from the key value list
    /// </summary>
    [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
    public string SelectedName
    {
      get
      {
        // Make sure we're in single selection mode
        if (m_Owner.SelectionMode == SelectionMode.One)
        {
          if (m_Owner.SelectedIndex == -1)
          {
            throw new ValueException(string.Format("No item selected in {0}", Name));
          }
          return m_Owner.NamedValues[SelectedIndex].Name;
        }
        throw new ValueException(string.Format("{0}.SelectedName only supported for single selection lists", Name));
      }
      set
      {
        var nIndex = 0;
        foreach (IPValueListItem Item in m_Owner.NamedValues)
        {
          if (string.Equals(Item.Name, value, StringComparison.OrdinalIgnoreCase))
          {
            m_Owner.SelectedIndex = nIndex;
            return;
          }
          nIndex++;
        }
        throw new ValueException("Value named " + value + " was not found in " + Name);
      }
    }

    /// <summary>
    /// Gets the integer value for the selection from the key value list
    /// </summary>
    [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
    public uint Value
    {
      get
      {
        if (m_Owner.SelectedIndex == -1)
        {
          throw new ValueException(string.Format("No item selected in {0}", Name));
        }
        var uResult = 0u;
        // With several items selected, their values are ORed together; selecting 1 and 4 gives 5.
        foreach (IPValueListItem Item in m_Owner.SelectedItems)
        {
          uResult |= Item.Value;
        }

        return uResult;
      }
      set
      {
        // Are we doing single selection?
        if (m_Owner.SelectionMode == SelectionMode.One)
        {
          // In single-select mode only an exact value match is selected; with no match, nothing
          // stays selected.
          m_Owner.ClearSelected();
          for (var n = 0; n < m_Owner.NamedValues.Count; n++)
          {
            if (m_Owner.NamedValues[n].Value == value)
            {
              m_Owner.SetSelected(n, true);
            }
          }
        }
        else
        {
          for (var n = 0; n < m_Owner.NamedValues.Count; n++)
          {
            // In multi-select mode each item whose bits are all set in the value is selected;
            // value 5 selects items 1, 4 and 5 but not 2, and items with value 0 are always
            // selected.
            m_Owner.SetSelected(n, (m_Owner.NamedValues[n].Value & value) == m_Owner.NamedValues[n].Value);
          }
        }
      }
    }

    #region IAppendableCollection
    /// <summary>
    /// Adds an item to the list - used to support multiple selection
    /// </summary>
    /// <param name="o">Value to add</param>
    /// <remarks>Throws an exception if directly supported when not in multi-selection mode</remarks>
    void IAppendableCollection.Add(object o)
    {
      // Non-int objects throw on the cast; indices outside the list are ignored.
      var nSelect = (int)o;
      if (nSelect >= 0 && nSelect < m_Owner.Items.Count)
      {
        m_Owner.SetSelected(nSelect, true);
      }
    }
    #endregion

    #region IEnumerable Interface
    /// <summary>
    /// Provides an enumerator for our indices
    /// </summary>
    /// <returns>The ienumerator we expose</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_Owner.SelectedIndices.GetEnumerator();
    }
    #endregion

    /// <summary>
    /// Clears the items in the control
    /// </summary>
    public void ClearListOptions()
    {
      m_Owner.Items.Clear();
    }

    /// <summary>
    /// Sets an item in the control
    /// </summary>
    /// <param name="nValue">Value for the item</param>
    /// <param name="strDisplayValue">Display text for the item</param>
    public void SetListOption(int nValue, string strDisplayValue)
    {
      SetListOption((uint)nValue, strDisplayValue);
    }

    /// <summary>
    /// Sets an item in the control
    /// </summary>
    /// <param name="uValue">Value for the item</param>
    /// <param name="strDisplayValue">Display text for the item</param>
    public void SetListOption(uint uValue, string strDisplayValue)
    {
      // Try and find the existing name for this item
      var vlvItem = FindItem(uValue);
      // Items are keyed by value, so an existing value is renamed rather than added twice.
      if (vlvItem == null)
      {
        // New item, just add it now
        vlvItem = new IPValueListItem { Name = strDisplayValue, Value = uValue };
        m_Owner.NamedValues.Add(vlvItem);
      }
      else
      {
        var nIndex = m_Owner.Items.IndexOf(vlvItem);
        vlvItem.Name = strDisplayValue;
        m_Owner.NamedValues[nIndex] = vlvItem;
      }
    }

    /// <summary>
    /// Finds an item in the dropdown list based upon its value
    /// </summary>
    /// <param name="uValue">Value to find in the list</param>
    /// <returns>The object found in the combo box or null</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Control is verified in the constructor")]
    private IPValueListItem FindItem(uint uValue)
    {
      foreach (IPValueListItem vliItem in m_Owner.Items)
      {
        if (vliItem.Value == uValue)
        {
          return vliItem;
        }
      }

      // Didn't find the item
      return null;
    }
  }
}
