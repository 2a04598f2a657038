/*
 * Shows every missive of a MessageMonkeyData in a list box and rebuilds the list after each rename
 * or delete so it matches the store. Rename needs exactly one selected item and asks for the new
 * name through frmPromptForName. Delete removes each selected missive by its Id.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Lists the project's saved missives to rename or delete them.
	/// </summary>
	public partial class frmManageMissives : Form
	{
		private readonly MessageMonkeyData m_MonkeyData;

		public frmManageMissives(MessageMonkeyData MonkeyData)
		{
			m_MonkeyData = MonkeyData ?? throw new ArgumentNullException(nameof(MonkeyData));
			InitializeComponent();
			FillList();
		}

		private void FillList()
		{
			lbMissives.Items.Clear();
			foreach (var Missive in m_MonkeyData.Missives)
			{
				lbMissives.Items.Add(Missive);
			}
			UpdateControls();
		}

		private void UpdateControls()
		{
			bttnRename.Enabled = lbMissives.SelectedItems.Count == 1;
			bttnDelete.Enabled = lbMissives.SelectedItems.Count > 0;
		}

		private void lbMissives_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void bttnRename_Click(object sender, EventArgs e)
		{
			// A click with no MonkeyMissiveStore selected does nothing.
			if (lbMissives.SelectedItem is MonkeyMissiveStore Missive)
			{
				using (var prompt = new frmPromptForName { MissiveName = Missive.Name })
				{
					if (prompt.ShowDialog(this) == DialogResult.OK)
					{
						Missive.Name = prompt.MissiveName;
						FillList();
					}
				}
			}
		}

		private void bttnDelete_Click(object sender, EventArgs e)
		{
			// The list box is not changed inside the loop, and FillList runs once after all
			// removals.
			foreach (MonkeyMissiveStore Missive in lbMissives.SelectedItems)
			{
				m_MonkeyData.Remove(Missive.Id);
			}
			FillList();
		}
	}
}
