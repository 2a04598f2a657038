namespace IPControlLibrary.Controls
{
  using IPControlLibrary.Controls.Design;
  using IPControlLibrary.Design;
  using IPControlLibrary.Protocols;
  using ZENVAREL.Protocols.Expressions;
  using System;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Windows.Forms;

  /// <summary>
  /// Provides a control that behaves like a list control with multiple selection support and
  /// message sending if the selection changes.
  /// </summary>
  [ToolboxBitmap(typeof(ListBox))]
  [DisplayName("ValueList")]
  [Designer(typeof(ListCommandUserDesigner))]
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Customized user interface control")]
  public class IPValueList : ListBox, IComponentWithValue, ICommandUser
  {
    /// <summary>
    /// Wraps the base item list so items display through IPValueListItem.ToString and follow
    /// ShowItemValue.
    /// </summary>
    private readonly ValueListItemCollection m_Items;
    private int m_nDefaultSelection = -1;

    /// <summary>
    /// Creates a new instance of the control
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Form generator creates these all over the place")]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Simple no side effect call")]
    public IPValueList()
    {
      // Make sure our items list has it's own pointer to the display list so we can control general behaviors.
      // We can't use the base item collection because we want to be able to have status Failed, ControllerTimeout, etc.
      // which are all reserved in ListBoxs
      m_Items = new ValueListItemCollection(Items) { ShowItemValue = true };
      NamedValues = new BindingList<IPValueListItem>(m_Items);

      // Update defaults
      ApplyDefaultSelection(m_nDefaultSelection);
    }

    /// <summary>
    /// Property used to define selection changed message
    /// </summary>
    [CommandName("When selection changes send")]
    [Description("The message to send when the collection changes")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
    [MessageSource]
    public string OnSelectionChangedSend { get; set; } = string.Empty;

    /// <summary>
    /// Local command manager used to send data over the network
    /// </summary>
    [Description("The manager of commands we can send")]
    [Category("Communications")]
    [DefaultValue((string)null)]
    [Browsable(false)]
    public ICommandManager CommandManager { get; set; }

    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Indicates whether the item values should be displayed after the item name")]
    public bool ShowItemValue
    {
      get
      {
        return m_Items.ShowItemValue;
      }
      set
      {
        // Refreshing the items can lose the selection, so the index is saved and restored; in
        // multi-select mode only the first index survives.
        var nLast = SelectedIndex;
        m_Items.ShowItemValue = value;
        m_Items.RefreshItems();
        SelectedIndex = nLast;
      }
    }

    #region hide base members
    /// <summary>
    /// Hides the base Items from designers and callers, so items are edited only through
    /// NamedValues.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private new ObjectCollection Items
    {
      get { return base.Items; }
    }

    /// <summary>
    /// Creates an item collection
    /// </summary>
    /// <returns>The collection object</returns>
    protected override ObjectCollection CreateItemCollection()
    {
      return base.CreateItemCollection();
    }
    #endregion

    /// <summary>
    /// Bindable property that provides access to a collection of valid selections
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("Data")]
    [Editor(typeof(NamedValueListTypeEditor), typeof(UITypeEditor))]
    public BindingList<IPValueListItem> NamedValues { get; }

    /// <summary>
    /// Gets the value to be selected by default
    /// </summary>
    [Category("Data")]
    [DefaultValue(-1)]
    public int DefaultSelection
    {
      get
      {
        return m_nDefaultSelection;
      }
      set
      {
        m_nDefaultSelection = value;
        ApplyDefaultSelection(value);
      }
    }

    /// <summary>
    /// Applies the default item selection to the control
    /// </summary>
    /// <param name="value"></param>
    private void ApplyDefaultSelection(int value)
    {
      // Sanity check - make sure we have enough items in the list
      if (value < 0 || value >= m_Items.Count)
      {
        // Turn off whatever was selected
        SelectedIndex = -1;
        // An out-of-range default, -1 included, clears the selection instead of throwing.
        return;
      }

      SelectedIndex = value;
    }

    /// <summary>
    /// Called whenever the selected index changes
    /// </summary>
    /// <param name="e"></param>
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      // Call the base first as usual
      base.OnSelectedIndexChanged(e);

      // See if we need to send a message
      if (!string.IsNullOrEmpty(OnSelectionChangedSend))
      {
        // Send out a message
        SendHelper.Send(OnSelectionChangedSend, CommandManager, Site, null);
      }
    }

    string IComponentWithValue.Identity
    {
      get
      {
        return Site.Name;
      }
    }

    INamedValues IComponentWithValue.Value
    {
      get
      {
        return new IPValueListValues(this);
      }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }
  }

  /// <summary>
  /// An item with a name and a numeric value shown in value lists
  /// </summary>
  [Serializable()]
  public class IPValueListItem
  {
    /// <summary>
    /// The collection this item is in
    /// </summary>
    [NonSerialized()]
    internal ValueListItemCollection Owner;

    /// <summary>
    /// Gets or sets the name for the item
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the value for the item
    /// </summary>
    public uint Value { get; set; }

    /// <summary>
    /// Provides a default constructor
    /// </summary>
    public IPValueListItem()
    {
    }

    /// <summary>
    /// Gets the string description of the item
    /// </summary>
    /// <returns>Text used to display this item in pick lists, etc.</returns>
    public override string ToString()
    {
      // An item not yet in a collection always shows its value, for example "Low (2)".
      if (Owner == null || Owner.ShowItemValue)
      {
        return string.Format("{0} ({1})", Name, Value);
      }
      else
      {
        return Name;
      }
    }
  }
}
