using System;
using System.Windows.Forms;
using ZENVAREL.ProtocolHandlers;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Edits a trigger's name and auto-reset; OK is enabled only for a valid name that no other
	/// trigger of the manager has.
	/// </summary>
	public partial class frmEditTrigger : Form
	{
		private readonly TriggerManager m_TriggerManager;
		private TriggerInfo m_Editing;

		public frmEditTrigger(TriggerManager Triggers)
		{
			m_TriggerManager = Triggers ?? throw new ArgumentNullException(nameof(Triggers));
			InitializeComponent();
			lblRule.Text = TriggerInfo.ValidNameDescription;
			bttnOK.Enabled = false;
		}

		public void Set(TriggerInfo ti)
		{
			m_Editing = ti;
			txtName.Text = ti.Name;
			cbAutoReset.Checked = ti.AutoReset;
		}

		public void Apply(TriggerInfo ti)
		{
			ti.Name = TriggerName;
			ti.AutoReset = cbAutoReset.Checked;
		}

		public TriggerInfo CreateTrigger()
		{
			var ti = new TriggerInfo(TriggerName);
			ti.AutoReset = cbAutoReset.Checked;
			return ti;
		}

		private string TriggerName => txtName.Text.Trim();

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			var Existing = m_TriggerManager.FindTrigger(TriggerName);
			bttnOK.Enabled = TriggerInfo.IsValidName(TriggerName) && (Existing == null || Existing == m_Editing);
		}
	}
}
