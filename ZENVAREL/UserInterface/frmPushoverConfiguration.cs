/*
 * Edits a Pushover configuration object in a modal dialog. The constructor copies the object's
 * values into the controls, and OK copies the control values back into that same object. Every
 * radio button and text box event calls one method that recomputes which controls are enabled.
 * That keeps the key box, the device box and the Test button in step with what is entered. Test
 * builds a one-off client from the current, unsaved control values, sends a message and reports
 * the returned status in a message box.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Pushover;
using ZENVAREL.Services;
using PushoverClient;
using ZENVAREL.Documentation;
using ZENVAREL.Shell;

namespace ZENVAREL.UserInterface
{
	public class frmPushoverConfiguration : Form
	{
		/// <summary>
		/// The caller's object, edited in place and never null because the constructor rejects
		/// null.
		/// </summary>
		private readonly ZENVAREL.Pushover.Configuration m_ConfigToEdit;

		/// <summary>
		/// The two constants plus a fixed topic string are what the Help button passes to the
		/// documentation provider.
		/// </summary>
		private const string DocumentationContext = "Pushover";

		private const string HelpPage = "Documentation";

		private System.ComponentModel.IContainer components;

		private CheckBox chkAllowSerialCommands;

		private NumericUpDown numMinMessageInterval;

		private Label label3;

		private Label lblMessageIntervalUnit;

		private LinkLabel llPushoverUrl;

		private Label lblAPIKeyInfo;

		private TextBox txtUserKey;

		private RadioButton rbUserKey;

		private RadioButton rbMLPTrialKey;

		private Button bttnOK;

		private Button bttnCancel;

		private GroupBox groupBox1;

		private GroupBox gbRecipient;

		private ComboBox cbDefaultSound;

		private ComboBox cbDefaultPriority;

		private RadioButton rbSendToDevice;

		private TextBox txtDevice;

		private RadioButton rbSendToAllDevices;

		private TextBox txtRecepientKey;

		private Label lblDefaultSound;

		private Label lblDefaultPriority;

		private Label lblRecipientDevice;

		private Label lblRecepientKey;

		private Button bttnHelp;

		private Button bttnTest;

		public frmPushoverConfiguration(ZENVAREL.Pushover.Configuration ConfigToEdit)
		{
			// Null is rejected before any control is built, so later reads of the object need no
			// null check of their own; only its Recipient is treated as optional.
			m_ConfigToEdit = ConfigToEdit ?? throw new ArgumentNullException("ConfigToEdit");
			InitializeComponent();
			this.ApplyDefaultIcon();
			// The enum values must be listed before SelectedItem is set below, or there is nothing
			// to select.
			foreach (NotificationSound value in Enum.GetValues(typeof(NotificationSound)))
			{
				cbDefaultSound.Items.Add(value);
			}
			foreach (Priority priority in Enum.GetValues(typeof(Priority)))
			{
				cbDefaultPriority.Items.Add(priority);
			}
			chkAllowSerialCommands.Checked = ConfigToEdit.EnablePushoverSerial;
			rbMLPTrialKey.Checked = !ConfigToEdit.UseCustomKey;
			rbUserKey.Checked = ConfigToEdit.UseCustomKey;
			txtUserKey.Text = ConfigToEdit.CustomAPIKey;
			// NumericUpDown throws if the stored interval falls outside the designer range of 1 to
			// 60 minutes.
			numMinMessageInterval.Value = ConfigToEdit.MinimumMessageInterval;
			txtRecepientKey.Text = ConfigToEdit.Recipient?.Key ?? string.Empty;
			txtDevice.Text = ConfigToEdit.Recipient?.Device ?? string.Empty;
			// A missing Recipient means sending to all devices, so exactly one device option is
			// checked.
			rbSendToAllDevices.Checked = ConfigToEdit.Recipient?.SendToAllDevices ?? true;
			rbSendToDevice.Checked = ConfigToEdit.Recipient?.SendToAllDevices == false;
			// SelectedItem matches by equality against the boxed enum values added above.
			cbDefaultPriority.SelectedItem = ConfigToEdit.DefaultPriority;
			cbDefaultSound.SelectedItem = ConfigToEdit.DefaultSound;
			// This runs after every field is loaded so the enabled state matches the loaded
			// values.
			UpdateControls();
		}

		/// <summary>
		/// Called from the constructor and from every relevant change event, so enabled states are
		/// never cached elsewhere.
		/// </summary>
		private void UpdateControls()
		{
			txtUserKey.Enabled = rbUserKey.Checked;
			txtDevice.Enabled = rbSendToDevice.Checked;
			// Test needs a key source (the trial key, or a non-empty custom key), a recipient key,
			// and either all devices or a named device.
			bool bHasKeySource = rbMLPTrialKey.Checked || txtUserKey.TextLength > 0;
			bool bHasRecipientKey = txtRecepientKey.TextLength > 0;
			bool bHasDeviceTarget = rbSendToAllDevices.Checked || txtDevice.TextLength > 0;
			// All three flags must hold. Example: trial key checked, recipient key "abc", send to
			// device with empty device text gives true, true, false, so Test stays disabled.
			bttnTest.Enabled = bHasKeySource & bHasRecipientKey & bHasDeviceTarget;
		}

		/// <summary>
		/// Checking the trial key unchecks this button and raises this event too, so one handler
		/// per radio pair covers both directions.
		/// </summary>
		private void rbUserKey_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void rbSendToDevice_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Only OK writes back to m_ConfigToEdit; Cancel leaves it unchanged.
		/// </summary>
		private void bttnOK_Click(object sender, EventArgs e)
		{
			m_ConfigToEdit.EnablePushoverSerial = chkAllowSerialCommands.Checked;
			m_ConfigToEdit.UseCustomKey = rbUserKey.Checked;
			m_ConfigToEdit.CustomAPIKey = txtUserKey.Text;
			// The control shows no decimal places and is limited to 1 to 60, so the cast keeps a
			// whole minute count.
			m_ConfigToEdit.MinimumMessageInterval = (int)numMinMessageInterval.Value;
			// Recipient is always replaced, and device text is kept even when all devices is
			// chosen.
			m_ConfigToEdit.Recipient = new ZENVAREL.Pushover.User(string.Empty, txtRecepientKey.Text, txtDevice.Text, rbSendToAllDevices.Checked);
			// No selection stores the enum default.
			if (cbDefaultPriority.SelectedItem != null)
			{
				m_ConfigToEdit.DefaultPriority = (Priority)cbDefaultPriority.SelectedItem;
			}
			else
			{
				m_ConfigToEdit.DefaultPriority = default(Priority);
			}
			if (cbDefaultSound.SelectedItem != null)
			{
				m_ConfigToEdit.DefaultSound = (NotificationSound)cbDefaultSound.SelectedItem;
			}
			else
			{
				m_ConfigToEdit.DefaultSound = default(NotificationSound);
			}
		}

		private void llPushoverUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The label text doubles as the address, so changing that text changes where the
			// browser goes; new Uri throws if the text is not an absolute URI.
			ZENVAREL.Shell.WebBrowser.ShowUrl(new Uri(llPushoverUrl.Text));
		}

		private void bttnHelp_Click(object sender, EventArgs e)
		{
			AppServices.Expect<IDocProvider>((d) => d.ShowHelp(DocumentationContext, HelpPage, "PushoverConfiguration"));
		}

		private void bttnTest_Click(object sender, EventArgs e)
		{
			// The shared key is used unless the custom key option is checked.
			string strApiToken = "WW91ckFwaVRva2Vu".Format64();
			if (rbUserKey.Checked)
			{
				strApiToken = txtUserKey.Text;
			}
			// An empty device sends the test to all of the recipient's devices.
			string strDevice = string.Empty;
			if (rbSendToDevice.Checked)
			{
				strDevice = txtDevice.Text;
			}
			// The client is built on each click from the chosen token, so a test works without
			// pressing OK first.
			PushoverClient.Pushover pushover = new PushoverClient.Pushover(strApiToken);
			Priority priority = (Priority)cbDefaultPriority.SelectedItem;
			NotificationSound sound = (NotificationSound)cbDefaultSound.SelectedItem;
			// Push returns its response directly, so the dialog waits on this call. The current
			// time is sent as the message timestamp.
			PushResponse response = pushover.Push("MegunoLink", "Hello from MegunoLink", txtRecepientKey.Text, strDevice, priority, DateTime.Now, sound);
			// Status 1 counts as sent; any other status lists the returned errors.
			if (response.Status == 1)
			{
				MessageBox.Show(this, "Message sent", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show(this, "Error sending message: " + string.Join("; ", response.Errors), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Each text edit can add or remove a required key or device, so it rechecks the Test
		/// button.
		/// </summary>
		private void txtRecepientKey_TextChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void txtUserKey_TextChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void txtDevice_TextChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Designer components are released only on explicit disposal; Form then disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, lays them out and wires the handlers, so the constructor runs it
		/// before touching any control field. The interval box allows 1 to 60 with a start value of
		/// 10, OK and Cancel set the dialog result, and the custom key box masks its text.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkAllowSerialCommands = new System.Windows.Forms.CheckBox();
			this.numMinMessageInterval = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMessageIntervalUnit = new System.Windows.Forms.Label();
			this.llPushoverUrl = new System.Windows.Forms.LinkLabel();
			this.lblAPIKeyInfo = new System.Windows.Forms.Label();
			this.txtUserKey = new System.Windows.Forms.TextBox();
			this.rbUserKey = new System.Windows.Forms.RadioButton();
			this.rbMLPTrialKey = new System.Windows.Forms.RadioButton();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbRecipient = new System.Windows.Forms.GroupBox();
			this.cbDefaultSound = new System.Windows.Forms.ComboBox();
			this.cbDefaultPriority = new System.Windows.Forms.ComboBox();
			this.rbSendToDevice = new System.Windows.Forms.RadioButton();
			this.txtDevice = new System.Windows.Forms.TextBox();
			this.rbSendToAllDevices = new System.Windows.Forms.RadioButton();
			this.txtRecepientKey = new System.Windows.Forms.TextBox();
			this.lblDefaultSound = new System.Windows.Forms.Label();
			this.lblDefaultPriority = new System.Windows.Forms.Label();
			this.lblRecipientDevice = new System.Windows.Forms.Label();
			this.lblRecepientKey = new System.Windows.Forms.Label();
			this.bttnHelp = new System.Windows.Forms.Button();
			this.bttnTest = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.numMinMessageInterval).BeginInit();
			this.groupBox1.SuspendLayout();
			this.gbRecipient.SuspendLayout();
			base.SuspendLayout();
			this.chkAllowSerialCommands.AutoSize = true;
			this.chkAllowSerialCommands.Location = new System.Drawing.Point(12, 12);
			this.chkAllowSerialCommands.Name = "chkAllowSerialCommands";
			this.chkAllowSerialCommands.Size = new System.Drawing.Size(268, 17);
			this.chkAllowSerialCommands.TabIndex = 0;
			this.chkAllowSerialCommands.Text = "Allow serial commands to send Pushover messages";
			this.chkAllowSerialCommands.UseVisualStyleBackColor = true;
			this.numMinMessageInterval.Location = new System.Drawing.Point(170, 132);
			this.numMinMessageInterval.Maximum = new decimal(new int[4] { 60, 0, 0, 0 });
			this.numMinMessageInterval.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.numMinMessageInterval.Name = "numMinMessageInterval";
			this.numMinMessageInterval.Size = new System.Drawing.Size(59, 20);
			this.numMinMessageInterval.TabIndex = 6;
			this.numMinMessageInterval.Value = new decimal(new int[4] { 10, 0, 0, 0 });
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(235, 135);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "minutes";
			this.lblMessageIntervalUnit.AutoSize = true;
			this.lblMessageIntervalUnit.Location = new System.Drawing.Point(31, 135);
			this.lblMessageIntervalUnit.Name = "lblMessageIntervalUnit";
			this.lblMessageIntervalUnit.Size = new System.Drawing.Size(133, 13);
			this.lblMessageIntervalUnit.TabIndex = 5;
			this.lblMessageIntervalUnit.Text = "Minimum message interval:";
			this.llPushoverUrl.AutoSize = true;
			this.llPushoverUrl.Location = new System.Drawing.Point(65, 58);
			this.llPushoverUrl.Name = "llPushoverUrl";
			this.llPushoverUrl.Size = new System.Drawing.Size(160, 13);
			this.llPushoverUrl.TabIndex = 1;
			this.llPushoverUrl.TabStop = true;
			this.llPushoverUrl.Text = "https://pushover.net/apps/build";
			this.llPushoverUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(llPushoverUrl_LinkClicked);
			this.lblAPIKeyInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblAPIKeyInfo.Location = new System.Drawing.Point(6, 16);
			this.lblAPIKeyInfo.Name = "lblAPIKeyInfo";
			this.lblAPIKeyInfo.Size = new System.Drawing.Size(332, 51);
			this.lblAPIKeyInfo.TabIndex = 0;
			this.lblAPIKeyInfo.Text = "You can use our shared key to test Pushover messages. It is limited to 1 message every 5 minutes with a maximum of 10 messages per day. To send more messages, obtain a key from:";
			this.txtUserKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtUserKey.Location = new System.Drawing.Point(99, 105);
			this.txtUserKey.Name = "txtUserKey";
			this.txtUserKey.Size = new System.Drawing.Size(239, 20);
			this.txtUserKey.TabIndex = 4;
			this.txtUserKey.UseSystemPasswordChar = true;
			this.txtUserKey.TextChanged += new System.EventHandler(txtUserKey_TextChanged);
			this.rbUserKey.AutoSize = true;
			this.rbUserKey.Location = new System.Drawing.Point(6, 106);
			this.rbUserKey.Name = "rbUserKey";
			this.rbUserKey.Size = new System.Drawing.Size(80, 17);
			this.rbUserKey.TabIndex = 3;
			this.rbUserKey.TabStop = true;
			this.rbUserKey.Text = "Custom key";
			this.rbUserKey.UseVisualStyleBackColor = true;
			this.rbUserKey.CheckedChanged += new System.EventHandler(rbUserKey_CheckedChanged);
			this.rbMLPTrialKey.AutoSize = true;
			this.rbMLPTrialKey.Location = new System.Drawing.Point(6, 83);
			this.rbMLPTrialKey.Name = "rbMLPTrialKey";
			this.rbMLPTrialKey.Size = new System.Drawing.Size(123, 17);
			this.rbMLPTrialKey.TabIndex = 2;
			this.rbMLPTrialKey.TabStop = true;
			this.rbMLPTrialKey.Text = "MegunoLink trial key";
			this.rbMLPTrialKey.UseVisualStyleBackColor = true;
			this.bttnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(200, 388);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 4;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			this.bttnOK.Click += new System.EventHandler(bttnOK_Click);
			this.bttnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(281, 388);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 5;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.numMinMessageInterval);
			this.groupBox1.Controls.Add(this.rbMLPTrialKey);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.rbUserKey);
			this.groupBox1.Controls.Add(this.lblMessageIntervalUnit);
			this.groupBox1.Controls.Add(this.txtUserKey);
			this.groupBox1.Controls.Add(this.llPushoverUrl);
			this.groupBox1.Controls.Add(this.lblAPIKeyInfo);
			this.groupBox1.Location = new System.Drawing.Point(12, 35);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 166);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "API Key";
			this.gbRecipient.Controls.Add(this.cbDefaultSound);
			this.gbRecipient.Controls.Add(this.cbDefaultPriority);
			this.gbRecipient.Controls.Add(this.rbSendToDevice);
			this.gbRecipient.Controls.Add(this.txtDevice);
			this.gbRecipient.Controls.Add(this.rbSendToAllDevices);
			this.gbRecipient.Controls.Add(this.txtRecepientKey);
			this.gbRecipient.Controls.Add(this.lblDefaultSound);
			this.gbRecipient.Controls.Add(this.lblDefaultPriority);
			this.gbRecipient.Controls.Add(this.lblRecipientDevice);
			this.gbRecipient.Controls.Add(this.lblRecepientKey);
			this.gbRecipient.Location = new System.Drawing.Point(12, 207);
			this.gbRecipient.Name = "gbRecipient";
			this.gbRecipient.Size = new System.Drawing.Size(344, 165);
			this.gbRecipient.TabIndex = 2;
			this.gbRecipient.TabStop = false;
			this.gbRecipient.Text = "Recipient";
			this.cbDefaultSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDefaultSound.FormattingEnabled = true;
			this.cbDefaultSound.Location = new System.Drawing.Point(99, 130);
			this.cbDefaultSound.Name = "cbDefaultSound";
			this.cbDefaultSound.Size = new System.Drawing.Size(121, 21);
			this.cbDefaultSound.TabIndex = 9;
			this.cbDefaultPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDefaultPriority.FormattingEnabled = true;
			this.cbDefaultPriority.Location = new System.Drawing.Point(99, 103);
			this.cbDefaultPriority.Name = "cbDefaultPriority";
			this.cbDefaultPriority.Size = new System.Drawing.Size(121, 21);
			this.cbDefaultPriority.TabIndex = 7;
			this.rbSendToDevice.AutoSize = true;
			this.rbSendToDevice.Location = new System.Drawing.Point(99, 77);
			this.rbSendToDevice.Name = "rbSendToDevice";
			this.rbSendToDevice.Size = new System.Drawing.Size(65, 17);
			this.rbSendToDevice.TabIndex = 4;
			this.rbSendToDevice.TabStop = true;
			this.rbSendToDevice.Text = "Send to:";
			this.rbSendToDevice.UseVisualStyleBackColor = true;
			this.rbSendToDevice.CheckedChanged += new System.EventHandler(rbSendToDevice_CheckedChanged);
			this.txtDevice.Location = new System.Drawing.Point(170, 76);
			this.txtDevice.Name = "txtDevice";
			this.txtDevice.Size = new System.Drawing.Size(168, 20);
			this.txtDevice.TabIndex = 5;
			this.txtDevice.TextChanged += new System.EventHandler(txtDevice_TextChanged);
			this.rbSendToAllDevices.AutoSize = true;
			this.rbSendToAllDevices.Location = new System.Drawing.Point(99, 54);
			this.rbSendToAllDevices.Name = "rbSendToAllDevices";
			this.rbSendToAllDevices.Size = new System.Drawing.Size(115, 17);
			this.rbSendToAllDevices.TabIndex = 3;
			this.rbSendToAllDevices.TabStop = true;
			this.rbSendToAllDevices.Text = "Send to all devices";
			this.rbSendToAllDevices.UseVisualStyleBackColor = true;
			this.txtRecepientKey.Location = new System.Drawing.Point(99, 27);
			this.txtRecepientKey.Name = "txtRecepientKey";
			this.txtRecepientKey.Size = new System.Drawing.Size(239, 20);
			this.txtRecepientKey.TabIndex = 1;
			this.txtRecepientKey.TextChanged += new System.EventHandler(txtRecepientKey_TextChanged);
			this.lblDefaultSound.AutoSize = true;
			this.lblDefaultSound.Location = new System.Drawing.Point(6, 133);
			this.lblDefaultSound.Name = "lblDefaultSound";
			this.lblDefaultSound.Size = new System.Drawing.Size(76, 13);
			this.lblDefaultSound.TabIndex = 8;
			this.lblDefaultSound.Text = "Default sound:";
			this.lblDefaultPriority.AutoSize = true;
			this.lblDefaultPriority.Location = new System.Drawing.Point(6, 106);
			this.lblDefaultPriority.Name = "lblDefaultPriority";
			this.lblDefaultPriority.Size = new System.Drawing.Size(77, 13);
			this.lblDefaultPriority.TabIndex = 6;
			this.lblDefaultPriority.Text = "Default priority:";
			this.lblRecipientDevice.AutoSize = true;
			this.lblRecipientDevice.Location = new System.Drawing.Point(6, 56);
			this.lblRecipientDevice.Name = "lblRecipientDevice";
			this.lblRecipientDevice.Size = new System.Drawing.Size(44, 13);
			this.lblRecipientDevice.TabIndex = 2;
			this.lblRecipientDevice.Text = "Device:";
			this.lblRecepientKey.AutoSize = true;
			this.lblRecepientKey.Location = new System.Drawing.Point(6, 30);
			this.lblRecepientKey.Name = "lblRecepientKey";
			this.lblRecepientKey.Size = new System.Drawing.Size(52, 13);
			this.lblRecepientKey.TabIndex = 0;
			this.lblRecepientKey.Text = "User key:";
			this.bttnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.bttnHelp.Location = new System.Drawing.Point(12, 388);
			this.bttnHelp.Name = "bttnHelp";
			this.bttnHelp.Size = new System.Drawing.Size(75, 23);
			this.bttnHelp.TabIndex = 3;
			this.bttnHelp.Text = "Help";
			this.bttnHelp.UseVisualStyleBackColor = true;
			this.bttnHelp.Click += new System.EventHandler(bttnHelp_Click);
			this.bttnTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.bttnTest.Location = new System.Drawing.Point(93, 388);
			this.bttnTest.Name = "bttnTest";
			this.bttnTest.Size = new System.Drawing.Size(75, 23);
			this.bttnTest.TabIndex = 10;
			this.bttnTest.Text = "Test";
			this.bttnTest.UseVisualStyleBackColor = true;
			this.bttnTest.Click += new System.EventHandler(bttnTest_Click);
			this.AcceptButton = this.bttnOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			base.ClientSize = new System.Drawing.Size(368, 423);
			base.Controls.Add(this.bttnTest);
			base.Controls.Add(this.bttnHelp);
			base.Controls.Add(this.gbRecipient);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.bttnOK);
			base.Controls.Add(this.bttnCancel);
			base.Controls.Add(this.chkAllowSerialCommands);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmPushoverConfiguration";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pushover Bridge Settings";
			((System.ComponentModel.ISupportInitialize)this.numMinMessageInterval).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbRecipient.ResumeLayout(false);
			this.gbRecipient.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
