namespace ZENVAREL.Programmers.Test
{
	partial class frmConfigureTests
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblSource = new System.Windows.Forms.Label();
			this.cbSource = new System.Windows.Forms.ComboBox();
			this.lblTimeOut = new System.Windows.Forms.Label();
			this.numTimeOut = new System.Windows.Forms.NumericUpDown();
			this.chkSendStartMessage = new System.Windows.Forms.CheckBox();
			this.txtStartMessage = new System.Windows.Forms.TextBox();
			this.lblStartDelay = new System.Windows.Forms.Label();
			this.numStartDelay = new System.Windows.Forms.NumericUpDown();
			this.dgvTests = new System.Windows.Forms.DataGridView();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTests)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.Location = new System.Drawing.Point(12, 15);
			this.lblSource.Name = "lblSource";
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = "&Connection:";
			// 
			// cbSource
			// 
			this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSource.Location = new System.Drawing.Point(130, 12);
			this.cbSource.Name = "cbSource";
			this.cbSource.Size = new System.Drawing.Size(220, 21);
			this.cbSource.TabIndex = 1;
			// 
			// lblTimeOut
			// 
			this.lblTimeOut.AutoSize = true;
			this.lblTimeOut.Location = new System.Drawing.Point(12, 42);
			this.lblTimeOut.Name = "lblTimeOut";
			this.lblTimeOut.TabIndex = 2;
			this.lblTimeOut.Text = "&Time-out (seconds):";
			// 
			// numTimeOut
			// 
			this.numTimeOut.Location = new System.Drawing.Point(130, 40);
			this.numTimeOut.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
			this.numTimeOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numTimeOut.Name = "numTimeOut";
			this.numTimeOut.Size = new System.Drawing.Size(70, 20);
			this.numTimeOut.TabIndex = 3;
			this.numTimeOut.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// chkSendStartMessage
			// 
			this.chkSendStartMessage.AutoSize = true;
			this.chkSendStartMessage.Location = new System.Drawing.Point(12, 68);
			this.chkSendStartMessage.Name = "chkSendStartMessage";
			this.chkSendStartMessage.TabIndex = 4;
			this.chkSendStartMessage.Text = "&Send to start:";
			this.chkSendStartMessage.UseVisualStyleBackColor = true;
			this.chkSendStartMessage.CheckedChanged += new System.EventHandler(this.chkSendStartMessage_CheckedChanged);
			// 
			// txtStartMessage
			// 
			this.txtStartMessage.Location = new System.Drawing.Point(130, 66);
			this.txtStartMessage.Name = "txtStartMessage";
			this.txtStartMessage.Size = new System.Drawing.Size(220, 20);
			this.txtStartMessage.TabIndex = 5;
			// 
			// lblStartDelay
			// 
			this.lblStartDelay.AutoSize = true;
			this.lblStartDelay.Location = new System.Drawing.Point(12, 94);
			this.lblStartDelay.Name = "lblStartDelay";
			this.lblStartDelay.TabIndex = 6;
			this.lblStartDelay.Text = "Send &after (ms):";
			// 
			// numStartDelay
			// 
			this.numStartDelay.Increment = new decimal(new int[] { 100, 0, 0, 0 });
			this.numStartDelay.Location = new System.Drawing.Point(130, 92);
			this.numStartDelay.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
			this.numStartDelay.Name = "numStartDelay";
			this.numStartDelay.Size = new System.Drawing.Size(70, 20);
			this.numStartDelay.TabIndex = 7;
			// 
			// dgvTests
			// 
			this.dgvTests.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colId, this.colName });
			this.dgvTests.Location = new System.Drawing.Point(12, 120);
			this.dgvTests.Name = "dgvTests";
			this.dgvTests.RowHeadersWidth = 24;
			this.dgvTests.Size = new System.Drawing.Size(338, 150);
			this.dgvTests.TabIndex = 8;
			// 
			// colId
			// 
			this.colId.HeaderText = "ID";
			this.colId.Name = "colId";
			this.colId.Width = 60;
			// 
			// colName
			// 
			this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colName.HeaderText = "Test name";
			this.colName.Name = "colName";
			// 
			// bttnOK
			// 
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(194, 282);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 9;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// bttnCancel
			// 
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(275, 282);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 10;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmConfigureTests
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(362, 317);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.cbSource);
			this.Controls.Add(this.lblTimeOut);
			this.Controls.Add(this.numTimeOut);
			this.Controls.Add(this.chkSendStartMessage);
			this.Controls.Add(this.txtStartMessage);
			this.Controls.Add(this.lblStartDelay);
			this.Controls.Add(this.numStartDelay);
			this.Controls.Add(this.dgvTests);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigureTests";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Tests";
			((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvTests)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.ComboBox cbSource;
		private System.Windows.Forms.Label lblTimeOut;
		private System.Windows.Forms.NumericUpDown numTimeOut;
		private System.Windows.Forms.CheckBox chkSendStartMessage;
		private System.Windows.Forms.TextBox txtStartMessage;
		private System.Windows.Forms.Label lblStartDelay;
		private System.Windows.Forms.NumericUpDown numStartDelay;
		private System.Windows.Forms.DataGridView dgvTests;
		private System.Windows.Forms.DataGridViewTextBoxColumn colId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
