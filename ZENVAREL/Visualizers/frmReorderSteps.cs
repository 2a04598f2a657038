using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Programmers;
using ZENVAREL.Shell;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Moves the upload manager's steps up and down; Steps is the new order.
	/// </summary>
	public partial class frmReorderSteps : Form
	{
		public frmReorderSteps(IEnumerable<IProgrammingInfo> Steps)
		{
			InitializeComponent();
			this.ApplyDefaultIcon();
			lbSteps.DisplayMember = nameof(IProgrammingInfo.DisplayName);
			lbSteps.Items.AddRange(Steps.Cast<object>().ToArray());
			if (lbSteps.Items.Count > 0)
			{
				lbSteps.SelectedIndex = 0;
			}
		}

		public List<IProgrammingInfo> Steps => lbSteps.Items.Cast<IProgrammingInfo>().ToList();

		private void Move(int nOffset)
		{
			int nIndex = lbSteps.SelectedIndex;
			int nNewIndex = nIndex + nOffset;
			if (nIndex >= 0 && nNewIndex >= 0 && nNewIndex < lbSteps.Items.Count)
			{
				object Item = lbSteps.Items[nIndex];
				lbSteps.Items.RemoveAt(nIndex);
				lbSteps.Items.Insert(nNewIndex, Item);
				lbSteps.SelectedIndex = nNewIndex;
			}
		}

		private void bttnUp_Click(object sender, EventArgs e)
		{
			Move(-1);
		}

		private void bttnDown_Click(object sender, EventArgs e)
		{
			Move(1);
		}
	}
}
