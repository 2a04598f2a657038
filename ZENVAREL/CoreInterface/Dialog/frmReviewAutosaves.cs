using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Storage;

namespace ZENVAREL.CoreInterface.Dialog
{
    /// <summary>
    /// Lists the autosaved projects left by an earlier session, newest first, so one can be
    /// opened. OK (or a double-click) closes with the chosen item in Selected.
    /// </summary>
    public partial class frmReviewAutosaves : Form
    {
        public frmReviewAutosaves(List<AutosaveItem> Autosaves)
        {
            InitializeComponent();
            foreach (AutosaveItem Item in Autosaves.OrderByDescending(x => x.TimeStamp))
            {
                lvAutosaves.Items.Add(new ListViewItem(new[] { Item.TimeStamp.ToString("g"), Item.Filename }) { Tag = Item });
            }
            bttnOpen.Enabled = false;
        }

        public AutosaveItem Selected => lvAutosaves.SelectedItems.Count > 0 ? (AutosaveItem)lvAutosaves.SelectedItems[0].Tag : null;

        private void lvAutosaves_SelectedIndexChanged(object sender, EventArgs e)
        {
            bttnOpen.Enabled = Selected != null;
        }

        private void lvAutosaves_ItemActivate(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
