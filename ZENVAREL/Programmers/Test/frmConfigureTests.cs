using System;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.SerialEngine;
using ZENVAREL.Shell;

namespace ZENVAREL.Programmers.Test
{
	/// <summary>
	/// Edits a test validator: the connection the device reports on, the time allowed, the message
	/// that starts the tests and the list of tests (id and name; the order is the row order). Only
	/// OK writes back.
	/// </summary>
	public partial class frmConfigureTests : Form
	{
		private readonly TestInformation m_TestInfo;

		public frmConfigureTests(TestInformation TestInfo, SerialSourceManager SourceManager)
		{
			m_TestInfo = TestInfo ?? throw new ArgumentNullException(nameof(TestInfo));
			InitializeComponent();
			this.ApplyDefaultIcon();

			foreach (SerialSource Source in SourceManager.SortedSources)
			{
				int nIndex = cbSource.Items.Add(Source);
				if (Source.Id == m_TestInfo.SourceId)
				{
					cbSource.SelectedIndex = nIndex;
				}
			}
			numTimeOut.Value = Math.Min(numTimeOut.Maximum, Math.Max(numTimeOut.Minimum, m_TestInfo.TimeOut));
			chkSendStartMessage.Checked = m_TestInfo.SendMessageToStartTest;
			txtStartMessage.Text = m_TestInfo.MessageToStartTest;
			numStartDelay.Value = Math.Min(numStartDelay.Maximum, Math.Max(numStartDelay.Minimum, m_TestInfo.StartMessageDelay));
			foreach (TestRecord tr in m_TestInfo.Tests.OrderBy(x => x.Order))
			{
				dgvTests.Rows.Add(tr.Id.ToString(), tr.Name);
			}
			UpdateControls();
		}

		private void UpdateControls()
		{
			txtStartMessage.Enabled = chkSendStartMessage.Checked;
			numStartDelay.Enabled = chkSendStartMessage.Checked;
		}

		private void chkSendStartMessage_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Rows whose id is not a number from 0 to 65535 are dropped.
		/// </summary>
		private void bttnOK_Click(object sender, EventArgs e)
		{
			m_TestInfo.SourceId = (cbSource.SelectedItem as SerialSource)?.Id ?? -1;
			m_TestInfo.TimeOut = (int)numTimeOut.Value;
			m_TestInfo.SendMessageToStartTest = chkSendStartMessage.Checked;
			m_TestInfo.MessageToStartTest = txtStartMessage.Text;
			m_TestInfo.StartMessageDelay = (int)numStartDelay.Value;

			foreach (TestRecord tr in m_TestInfo.Tests.ToList())
			{
				m_TestInfo.RemoveTest(tr);
			}
			int nOrder = 0;
			foreach (DataGridViewRow Row in dgvTests.Rows)
			{
				if (!Row.IsNewRow && ushort.TryParse(Row.Cells[0].Value?.ToString(), out ushort uId))
				{
					m_TestInfo.AddTest(new TestRecord { Id = uId, Order = nOrder++, Name = Row.Cells[1].Value?.ToString() ?? string.Empty });
				}
			}
		}
	}
}
