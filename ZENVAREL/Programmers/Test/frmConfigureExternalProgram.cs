/*
 * Edits an ExternalProgramConfiguration in place. The constructor copies the object's values into
 * the controls, and the OK click writes them back. Cancel leaves the object as it was. Each
 * checkbox handler calls UpdateControls, which enables an input only while its checkbox is ticked.
 */
using System;
using System.Windows.Forms;

using ZENVAREL.Shell;
using ZENVAREL.Project;

namespace ZENVAREL.Programmers.Test
{
	public partial class frmConfigureExternalProgram : Form
	{
		private readonly ExternalProgramConfiguration m_Config;

		public frmConfigureExternalProgram(ExternalProgramConfiguration Config, IProjectFile ProjectData)
		{
			if(Config == null)
				throw new ArgumentNullException("Config");
			
			m_Config = Config;
			// The controls are created here, so they must not be touched before this call.
			InitializeComponent();
			this.ApplyDefaultIcon();
			
			ccProgramPath.Path = m_Config.ProgramPath;
			ccProgramPath.ProjectData = ProjectData;
			ccProgramPath.SelectorEnabled = true;
			chkWaitForProgramToClose.Checked = m_Config.WaitForProgramToClose;
			// numTimeOut only accepts values from 10 to 65535, so a stored time-out outside that
			// range is rejected here.
			numTimeOut.Value = (decimal)m_Config.TimeOut;
			chkCheckResultCode.Checked = m_Config.CheckResultCodeForSuccess;
			numSuccessResultCode.Value = (decimal)m_Config.ResultForSuccess;
			chkClosePorts.Checked = m_Config.ClosePorts;
			txtPortsList.Text = m_Config.PortsToClose;

			
			// A Checked value that does not change raises no CheckedChanged event, so the enabled
			// states are set explicitly.
			UpdateControls();
		}

		private void UpdateControls()
		{
			numTimeOut.Enabled = chkWaitForProgramToClose.Checked;
			numSuccessResultCode.Enabled = chkCheckResultCode.Checked;
			txtPortsList.Enabled = chkClosePorts.Checked;

		}

		private void bttnOK_Click(object sender, EventArgs e)
		{
			m_Config.ProgramPath = ccProgramPath.Path;
			m_Config.WaitForProgramToClose = chkWaitForProgramToClose.Checked;
			m_Config.TimeOut = (int)numTimeOut.Value;
			m_Config.CheckResultCodeForSuccess = chkCheckResultCode.Checked;
			m_Config.ResultForSuccess = (int)numSuccessResultCode.Value;
			m_Config.ClosePorts = chkClosePorts.Checked;
			// The text is saved even while the box is disabled.
			m_Config.PortsToClose = txtPortsList.Text;
			
		}
		
		private void chkWaitForProgramToClose_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		
		private void chkCheckResultCode_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		
		private void chkClosePorts_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
	}
}
