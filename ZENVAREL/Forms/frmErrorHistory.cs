using System.Collections.Generic;
using System.Windows.Forms;
using ZENVAREL.Controls;

namespace ZENVAREL.Forms
{
	/// <summary>
	/// Lists the status strip's message history, oldest first. Clear history closes it with
	/// DialogResult.Ignore, which the strip takes as a request to clear.
	/// </summary>
	public partial class frmErrorHistory : Form
	{
		public frmErrorHistory(IEnumerable<TimeStampedMessage> Messages)
		{
			InitializeComponent();

			foreach (TimeStampedMessage Message in Messages)
			{
				lvHistory.Items.Add(new ListViewItem(new[] { Message.TimeStamp.ToString(), Message.Message }));
			}
		}
	}
}
