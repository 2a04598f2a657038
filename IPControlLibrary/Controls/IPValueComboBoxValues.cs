namespace IPControlLibrary.Controls
{
  using ZENVAREL.Protocols.Expressions;
  using System;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Named values interface for combo box
  /// </summary>
  internal class IPValueComboBoxValues : BasicControlValue, INamedValues
  {
    /// <summary>
    /// Named values exposed to scripts for a combo box, reading and writing the owner's selection.
    /// </summary>
    private IPValueComboBox m_Owner;

    /// <summary>
    /// Creates a new instance of the class
    /// </summary>
    /// <param name="Owner">Owner of the named values</param>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Form generator creates these all over the place")]
    public IPValueComboBoxValues(IPValueComboBox Owner) : base(Owner, typeof(IPValueComboBoxValues))
    {
      m_Owner = Owner ?? throw new ArgumentNullException("Owner");
    }

    /// <summary>
    /// Gets and sets the selected index - setting to -1 causes the selected value to be cleared
    /// </summary>
    [UserValue()]
    public int SelectedIndex
    {
      get
      {
        // Note: If nothing selected this will return -1 - don't throw an exception like we do for others
        return m_Owner.SelectedIndex;
      }
      set
      {
        // -1 clears the selection; any other index outside the list raises a ValueException for
        // the script.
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
        if (m_Owner.SelectedIndex == -1)
        {
          throw new ValueException(string.Format("No item selected in {0}", Name));
        }
        // This assumes NamedValues and Items keep the same order, which holds because they share
        // one list.
        return m_Owner.NamedValues[SelectedIndex].Name;
      }
      set
      {
        var nIndex = 0;
        // Names are matched case-insensitively, and only the first match is selected; a name that
        // is not found throws.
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
        return ((IPValueListItem)m_Owner.SelectedItem).Value;
      }
      // Unlike the name setter, an unknown value clears the selection instead of throwing.
      set
      {
        // Default to not found
        for (var n = 0; n < m_Owner.NamedValues.Count; n++)
        {
          if (m_Owner.NamedValues[n].Value == value)
          {
            m_Owner.SelectedIndex = n;
            return;
          }
        }
        // If not found, set no selection
        m_Owner.SelectedIndex = -1;
      }
    }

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
      // Negative ints wrap when cast, so -1 becomes 4294967295.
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
      // Items are keyed by value, so setting an existing value renames it instead of adding a
      // duplicate.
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
        // Reassigning through the binding list lets the display pick up the renamed text.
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
