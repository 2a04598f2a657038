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
  /// Component for numerically indexed combo box
  /// </summary>
  [ToolboxBitmap(typeof(ComboBox))]
  [DisplayName("Value Combo Box")]
  [Designer(typeof(ListCommandUserDesigner))]
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Customized user interface control")]
  public class IPValueComboBox : ComboBox, IComponentWithValue, ICommandUser
  {
    /// <summary>
    /// Wraps the base item list so that items display through IPValueListItem.ToString and follow
    /// ShowItemValue.
    /// </summary>
    private readonly ValueListItemCollection m_Items;
    private int m_nDefaultSelection = -1;

    /// <summary>
    /// Creates a new instance of the control
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Form generator creates these all over the place")]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Simple no side effect call")]
    public IPValueComboBox()
    {
      // Make sure our items list has it's own pointer to the display list so we can control general behaviors
      // like whether we show value names. We can't use the base item collection because we want to be able
      // to have status Failed, ControllerTimeout, etc, which are all reserved in ComboBoxes
      m_Items = new ValueListItemCollection(Items) { ShowItemValue = true };
      // NamedValues shares the wrapped list, so edits made through it reach the visible items.
      NamedValues = new BindingList<IPValueListItem>(m_Items);

      // Update defaults
      ApplyDefaultSelection(m_nDefaultSelection);

      //Adjust the base class
      base.DropDownStyle = ComboBoxStyle.DropDownList;
      // Set on the base because the new properties below hide these settings and discard writes.
      base.AutoCompleteMode = AutoCompleteMode.None;
      // The base setting is kept at None, so the hidden AutoCompleteSource below has no effect on
      // the control.
      base.AutoCompleteSource = AutoCompleteSource.None;
    }

    /// <summary>
    /// Bindable property used to define selection changed message
    /// </summary>
    [CommandName("When selection changes send")]
    [Description("The message to send when the collection changes")]
    [Category("Communications")]
    [DefaultValue("")]
    [Editor(typeof(CommandChooser), typeof(UITypeEditor))]
    [MessageSource]
    public string OnSelectionChangedSend
    {
      get;
      set;
    } = string.Empty;

    /// <summary>
    /// Local command manager used to send data over the network
    /// </summary>
    [Description("The manager of commands we can send")]
    [Category("Communications")]
    [DefaultValue((string)null)]
    [Browsable(false)]
    public ICommandManager CommandManager { get; set; }

    #region Hidden Properties
    /// <summary>
    /// Hides the base Items from designers and callers, so items are changed only through
    /// NamedValues.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private new ObjectCollection Items
    {
      get { return base.Items; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
      }
    }

    /// <summary>
    /// The style is always DropDownList, which keeps the user to listed items; any write is
    /// ignored.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ComboBoxStyle DropDownStyle
    {
      get
      {
        return ComboBoxStyle.DropDownList;
      }
      set
      {
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoCompleteMode AutoCompleteMode { get; set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoCompleteStringCollection AutoCompleteCustomSource { get; set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoCompleteSource AutoCompleteSource { get; set; }
    #endregion

    /// <summary>
    /// Bindable property that provides access to a collection of numbers and their text descriptions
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
    [Description("Zero based index of the item to select by default")]
    public int DefaultSelection
    {
      get
      {
        return m_nDefaultSelection;
      }
      set
      {
        m_nDefaultSelection = value;
        // The selection is applied right away, but an index past the current item count clears it
        // instead.
        ApplyDefaultSelection(value);
      }
    }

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
        // Refreshing the items can lose the selection, so the index is saved and put back
        // afterwards.
        var nLast = SelectedIndex;
        m_Items.ShowItemValue = value;
        m_Items.RefreshItems();
        SelectedIndex = nLast;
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
        // An index of -1 or one beyond the list clears the selection rather than throwing.
        return;
      }

      // Setting SelectedIndex raises OnSelectedIndexChanged, which sends the selection message.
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
        return new IPValueComboBoxValues(this);
      }
    }

    Type IComponentWithValue.GetComponentType()
    {
      return GetType();
    }
  }
}
