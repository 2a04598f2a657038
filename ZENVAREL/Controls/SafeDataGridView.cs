using System;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
	//// <summary>
	//// Fix suggested in http://stackoverflow.com/q/35737197 for the exception caused by TopLeftHeaderCell being null
	//// </summary>
	public class SafeDataGridView : DataGridView
	{
		protected override void OnHandleCreated(EventArgs e)
		{
			// Evaluate TopLeftHeaderCell to init the TopLeftHeaderCell
			var headerCell = TopLeftHeaderCell;
			base.OnHandleCreated(e);
		}
	}
}
