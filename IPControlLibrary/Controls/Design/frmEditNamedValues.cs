using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IPControlLibrary.Controls.Design
{
  /// <summary>
  /// Edits a copy of a value list's items (name and value); the caller takes NamedValues back when
  /// the user confirms and something was changed.
  /// </summary>
  public partial class frmEditNamedValues : Form
  {
    private readonly BindingList<IPValueListItem> m_Items = new BindingList<IPValueListItem>();

    public frmEditNamedValues(BindingList<IPValueListItem> Items)
    {
      InitializeComponent();
      foreach (var item in Items)
      {
        m_Items.Add(new IPValueListItem { Name = item.Name, Value = item.Value });
      }
      m_Items.ListChanged += (s, e) => Dirty = true;
      dgvValues.AutoGenerateColumns = false;
      dgvValues.DataSource = m_Items;
    }

    /// <summary>
    /// True once an item was added, removed or changed.
    /// </summary>
    public bool Dirty { get; private set; }

    public IEnumerable<IPValueListItem> NamedValues
    {
      get { return m_Items; }
    }
  }
}
