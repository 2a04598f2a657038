/*
 * Shows NamedObject items in a ListBox and moves the selected one a single slot up or down per
 * click. After OK, the caller reads the new order from SortedItems.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Dialog
{
	/// <summary>
	/// Lets the user put named items in a new order, top to bottom, with Move Up and Move Down.
	/// </summary>
	public class frmReorderPanels : Form
	{
		private ListBox lbItems;
		private Button bttnUp;
		private Button bttnDown;
		private Button bttnOK;
		private Button bttnCancel;

		public frmReorderPanels(List<NamedObject> Items)
		{
			InitializeComponent();
			lbItems.Items.AddRange(Items.ToArray());
			// Selecting the first entry lets Move Down work straight away. An empty list leaves
			// nothing selected, so both buttons then do nothing.
			if (lbItems.Items.Count > 0)
				lbItems.SelectedIndex = 0;
		}

		/// <summary>
		/// The items in the order the user left them.
		/// </summary>
		public IEnumerable<NamedObject> SortedItems => lbItems.Items.Cast<NamedObject>().ToList();

		/// <summary>
		/// Moves the selected item by nOffset slots (remove, then insert) and reselects it, so
		/// repeated clicks keep moving the same item. With 3 items and the last one selected,
		/// offset 1 gives index 3, which fails the range check and leaves the list unchanged; no
		/// selection (-1) also returns early.
		/// </summary>
		private void MoveSelected(int nOffset)
		{
			int nIndex = lbItems.SelectedIndex;
			int nNewIndex = nIndex + nOffset;
			if (nIndex < 0 || nNewIndex < 0 || nNewIndex >= lbItems.Items.Count)
				return;
			object Item = lbItems.Items[nIndex];
			lbItems.Items.RemoveAt(nIndex);
			lbItems.Items.Insert(nNewIndex, Item);
			lbItems.SelectedIndex = nNewIndex;
		}

		private void bttnUp_Click(object sender, System.EventArgs e)
		{
			MoveSelected(-1);
		}

		private void bttnDown_Click(object sender, System.EventArgs e)
		{
			MoveSelected(1);
		}

		private void InitializeComponent()
		{
			lbItems = new ListBox();
			bttnUp = new Button();
			bttnDown = new Button();
			bttnOK = new Button();
			bttnCancel = new Button();
			SuspendLayout();
			lbItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lbItems.IntegralHeight = false;
			lbItems.Location = new Point(12, 12);
			lbItems.Name = "lbItems";
			lbItems.Size = new Size(199, 170);
			lbItems.TabIndex = 0;
			bttnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			bttnUp.Location = new Point(217, 12);
			bttnUp.Name = "bttnUp";
			bttnUp.Size = new Size(75, 23);
			bttnUp.TabIndex = 1;
			bttnUp.Text = "Move &Up";
			bttnUp.UseVisualStyleBackColor = true;
			bttnUp.Click += bttnUp_Click;
			bttnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			bttnDown.Location = new Point(217, 41);
			bttnDown.Name = "bttnDown";
			bttnDown.Size = new Size(75, 23);
			bttnDown.TabIndex = 2;
			bttnDown.Text = "Move &Down";
			bttnDown.UseVisualStyleBackColor = true;
			bttnDown.Click += bttnDown_Click;
			bttnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnOK.DialogResult = DialogResult.OK;
			bttnOK.Location = new Point(136, 190);
			bttnOK.Name = "bttnOK";
			bttnOK.Size = new Size(75, 23);
			bttnOK.TabIndex = 3;
			bttnOK.Text = "OK";
			bttnOK.UseVisualStyleBackColor = true;
			bttnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnCancel.DialogResult = DialogResult.Cancel;
			bttnCancel.Location = new Point(217, 190);
			bttnCancel.Name = "bttnCancel";
			bttnCancel.Size = new Size(75, 23);
			bttnCancel.TabIndex = 4;
			bttnCancel.Text = "Cancel";
			bttnCancel.UseVisualStyleBackColor = true;
			AcceptButton = bttnOK;
			CancelButton = bttnCancel;
			ClientSize = new Size(304, 225);
			Controls.Add(lbItems);
			Controls.Add(bttnUp);
			Controls.Add(bttnDown);
			Controls.Add(bttnOK);
			Controls.Add(bttnCancel);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmReorderPanels";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Change Order";
			ResumeLayout(false);
		}
	}
}
