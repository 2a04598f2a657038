using System;
using System.Windows.Forms;
using ZENVAREL.Project;

namespace ZENVAREL.Reporting
{
	/// <summary>
	/// Edits the reporting configuration: the report folder, the interval between scheduled
	/// reports, which providers report and each provider's own report settings. A provider's
	/// settings and its reporting switch change as they are edited; the folder and interval on OK.
	/// </summary>
	public partial class frmReportConfiguration : Form
	{
		private readonly ReportingManager m_Manager;
		private readonly IProjectFile m_ProjectFile;

		public frmReportConfiguration(ReportingManager Manager, IProjectFile ProjectFile)
		{
			InitializeComponent();
			m_Manager = Manager;
			m_ProjectFile = ProjectFile;

			txtFolder.Text = Manager.ReportToFolderSettings.Folder;
			numInterval.Value = Math.Max(numInterval.Minimum, (decimal)Manager.Interval.TotalSeconds);
			foreach (IReportProvider Provider in Manager.Providers)
				clbProviders.Items.Add(new ProviderItem(Provider), Provider.ReportEnabled);
		}

		private class ProviderItem
		{
			public readonly IReportProvider Provider;

			public ProviderItem(IReportProvider Provider)
			{
				this.Provider = Provider;
			}

			public override string ToString() => Provider.ContentName;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = string.IsNullOrEmpty(txtFolder.Text) ? m_ProjectFile?.ProjectFolder : txtFolder.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					txtFolder.Text = dlg.SelectedPath;
			}
		}

		private void clbProviders_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			((ProviderItem)clbProviders.Items[e.Index]).Provider.ReportEnabled = (e.NewValue == CheckState.Checked);
		}

		private void clbProviders_SelectedIndexChanged(object sender, EventArgs e)
		{
			pnlSettings.Controls.Clear();
			if (clbProviders.SelectedItem is ProviderItem Item)
			{
				Control Settings = Item.Provider.CreateReportPropertiesUI();
				Settings.Dock = DockStyle.Fill;
				pnlSettings.Controls.Add(Settings);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			m_Manager.ReportToFolderSettings.Folder = txtFolder.Text;
			m_Manager.Interval = TimeSpan.FromSeconds((double)numInterval.Value);
		}
	}
}
