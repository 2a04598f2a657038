using System;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Edits a copy of the device file transfer configuration; the copy is in
	/// <see cref="Configuration"/> when the dialog closes with OK.
	/// </summary>
	public partial class frmConfigure : Form
	{
		private readonly DeviceFileTransferConfiguration m_Configuration;

		public frmConfigure(IDeviceFileTransferConfiguration Configuration)
		{
			InitializeComponent();
			m_Configuration = Configuration.Clone();
			nudBufferSize.Value = m_Configuration.DeviceReceiveBufferSize;
			chkEnableDiagnostics.Checked = m_Configuration.EnableTransferDiagnostics;
		}

		public IDeviceFileTransferConfiguration Configuration => m_Configuration;

		private void bttnOK_Click(object sender, EventArgs e)
		{
			m_Configuration.DeviceReceiveBufferSize = (int)nudBufferSize.Value;
			m_Configuration.EnableTransferDiagnostics = chkEnableDiagnostics.Checked;
		}
	}
}
