/*
 * Dialog that copies an ID writer configuration into its controls when built and copies the edited
 * values back only in the OK click handler, so Cancel leaves the object unchanged.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Shell;

namespace ZENVAREL.Programmers.AVRDude
{
	/// <summary>
	/// Edits the layout of the ID an ID writer writes: format, sizes, byte order and address. Only
	/// OK writes back.
	/// </summary>
	public partial class frmConfigureIdWriter : Form
	{
		private readonly IdWriterConfiguration m_Configuration;

		public frmConfigureIdWriter(IdWriterConfiguration Configuration)
		{
			m_Configuration = Configuration ?? throw new ArgumentNullException(nameof(Configuration));
			InitializeComponent();
			this.ApplyDefaultIcon();

			cbFormat.DataSource = Enum.GetValues(typeof(IdFormat));
			// SelectedItem is set after DataSource so the value exists among the list items.
			cbFormat.SelectedItem = m_Configuration.Format;
			numAlphabeticSize.Value = m_Configuration.AlphabeticIdSize;
			numNumericSize.Value = m_Configuration.NumbericIdSize;
			chkBigEndian.Checked = m_Configuration.BigEndian;
			// A stored value outside a control's range (letters 0–16, number 0–4, address 0–65535)
			// makes the NumericUpDown throw here.
			numAddress.Value = m_Configuration.Address;
		}

		private void bttnOK_Click(object sender, EventArgs e)
		{
			m_Configuration.Format = (IdFormat)cbFormat.SelectedItem;
			m_Configuration.AlphabeticIdSize = (int)numAlphabeticSize.Value;
			m_Configuration.NumbericIdSize = (int)numNumericSize.Value;
			m_Configuration.BigEndian = chkBigEndian.Checked;
			// The cast cannot overflow because the address control's maximum is 65535.
			m_Configuration.Address = (ushort)numAddress.Value;
		}
	}
}
