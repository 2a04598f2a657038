/*
 * A modal form for editing a name in a text box, with two optional check boxes; the caller sets
 * the properties before showing it and reads them back after OK closes it. Both check boxes start
 * hidden, and only the property setters make them visible.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Dialog
{
	/// <summary>
	/// Asks for a visualizer's new tab name. The source and port options are shown only when the
	/// caller sets them.
	/// </summary>
	public class frmRenameTab : Form
	{
		private Label lblName;
		private TextBox txtName;
		private CheckBox chkShowSource;
		private CheckBox chkShowPort;
		private Button bttnOK;
		private Button bttnCancel;

		public frmRenameTab()
		{
			InitializeComponent();
		}

		public string CurrentName
		{
			get { return txtName.Text; }
			set { txtName.Text = value; }
		}

		public bool ShowSourceName
		{
			get { return chkShowSource.Checked; }
			// Setting the value, even to false, is what makes the box visible. A caller that never
			// sets it leaves the box hidden, and the getter then returns false.
			set { chkShowSource.Checked = value; chkShowSource.Visible = true; }
		}

		public bool ShowPortName
		{
			get { return chkShowPort.Checked; }
			set { chkShowPort.Checked = value; chkShowPort.Visible = true; }
		}

		private void InitializeComponent()
		{
			lblName = new Label();
			txtName = new TextBox();
			chkShowSource = new CheckBox();
			chkShowPort = new CheckBox();
			bttnOK = new Button();
			bttnCancel = new Button();
			SuspendLayout();
			lblName.AutoSize = true;
			lblName.Location = new Point(12, 15);
			lblName.Name = "lblName";
			lblName.Size = new Size(38, 13);
			lblName.TabIndex = 0;
			lblName.Text = "&Name:";
			txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtName.Location = new Point(56, 12);
			txtName.Name = "txtName";
			txtName.Size = new Size(236, 20);
			txtName.TabIndex = 1;
			chkShowSource.AutoSize = true;
			chkShowSource.Location = new Point(56, 38);
			chkShowSource.Name = "chkShowSource";
			chkShowSource.Size = new Size(115, 17);
			chkShowSource.TabIndex = 2;
			chkShowSource.Text = "Show &source name";
			chkShowSource.Visible = false;
			chkShowPort.AutoSize = true;
			chkShowPort.Location = new Point(56, 61);
			chkShowPort.Name = "chkShowPort";
			chkShowPort.Size = new Size(106, 17);
			chkShowPort.TabIndex = 3;
			chkShowPort.Text = "Show &port name";
			chkShowPort.Visible = false;
			bttnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnOK.DialogResult = DialogResult.OK;
			bttnOK.Location = new Point(136, 90);
			bttnOK.Name = "bttnOK";
			bttnOK.Size = new Size(75, 23);
			bttnOK.TabIndex = 4;
			bttnOK.Text = "OK";
			bttnOK.UseVisualStyleBackColor = true;
			bttnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnCancel.DialogResult = DialogResult.Cancel;
			bttnCancel.Location = new Point(217, 90);
			bttnCancel.Name = "bttnCancel";
			bttnCancel.Size = new Size(75, 23);
			bttnCancel.TabIndex = 5;
			bttnCancel.Text = "Cancel";
			bttnCancel.UseVisualStyleBackColor = true;
			AcceptButton = bttnOK;
			CancelButton = bttnCancel;
			ClientSize = new Size(304, 125);
			Controls.Add(lblName);
			Controls.Add(txtName);
			Controls.Add(chkShowSource);
			Controls.Add(chkShowPort);
			Controls.Add(bttnOK);
			Controls.Add(bttnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmRenameTab";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Rename";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
