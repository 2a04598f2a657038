namespace ZENVAREL.Programmers.Test
{
	partial class frmConfigureExternalProgram
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.bttnOK = new System.Windows.Forms.Button();
			this.chkWaitForProgramToClose = new System.Windows.Forms.CheckBox();
			this.chkCheckResultCode = new System.Windows.Forms.CheckBox();
			this.numSuccessResultCode = new System.Windows.Forms.NumericUpDown();
			this.chkClosePorts = new System.Windows.Forms.CheckBox();
			this.txtPortsList = new System.Windows.Forms.TextBox();
			this.lblClosePortsHelp = new System.Windows.Forms.Label();
			this.numTimeOut = new System.Windows.Forms.NumericUpDown();
			this.lblTimeOutUnits = new System.Windows.Forms.Label();
			this.lblTimeOut = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.ccProgramPath = new ZENVAREL.Controls.ccFilePath();
			((System.ComponentModel.ISupportInitialize)(this.numSuccessResultCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).BeginInit();
			this.SuspendLayout();
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(162, 190);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 11;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// chkWaitForProgramToClose
			// 
			this.chkWaitForProgramToClose.AutoSize = true;
			this.chkWaitForProgramToClose.Location = new System.Drawing.Point(58, 41);
			this.chkWaitForProgramToClose.Name = "chkWaitForProgramToClose";
			this.chkWaitForProgramToClose.Size = new System.Drawing.Size(144, 17);
			this.chkWaitForProgramToClose.TabIndex = 1;
			this.chkWaitForProgramToClose.Text = "Wait for program to close";
			this.chkWaitForProgramToClose.UseVisualStyleBackColor = true;
			this.chkWaitForProgramToClose.CheckedChanged += new System.EventHandler(this.chkWaitForProgramToClose_CheckedChanged);
			// 
			// chkCheckResultCode
			// 
			this.chkCheckResultCode.AutoSize = true;
			this.chkCheckResultCode.Location = new System.Drawing.Point(58, 85);
			this.chkCheckResultCode.Name = "chkCheckResultCode";
			this.chkCheckResultCode.Size = new System.Drawing.Size(169, 17);
			this.chkCheckResultCode.TabIndex = 5;
			this.chkCheckResultCode.Text = "Check result code for success";
			this.chkCheckResultCode.UseVisualStyleBackColor = true;
			this.chkCheckResultCode.CheckedChanged += new System.EventHandler(this.chkCheckResultCode_CheckedChanged);
			// 
			// numSuccessResultCode
			// 
			this.numSuccessResultCode.Location = new System.Drawing.Point(143, 108);
			this.numSuccessResultCode.Name = "numSuccessResultCode";
			this.numSuccessResultCode.Size = new System.Drawing.Size(69, 20);
			this.numSuccessResultCode.TabIndex = 7;
			// 
			// chkClosePorts
			// 
			this.chkClosePorts.AutoSize = true;
			this.chkClosePorts.Location = new System.Drawing.Point(59, 134);
			this.chkClosePorts.Name = "chkClosePorts";
			this.chkClosePorts.Size = new System.Drawing.Size(78, 17);
			this.chkClosePorts.TabIndex = 8;
			this.chkClosePorts.Text = "Close ports";
			this.chkClosePorts.UseVisualStyleBackColor = true;
			this.chkClosePorts.CheckedChanged += new System.EventHandler(this.chkClosePorts_CheckedChanged);
			// 
			// txtPortsList
			// 
			this.txtPortsList.Location = new System.Drawing.Point(143, 134);
			this.txtPortsList.Name = "txtPortsList";
			this.txtPortsList.Size = new System.Drawing.Size(175, 20);
			this.txtPortsList.TabIndex = 9;
			// 
			// lblClosePortsHelp
			// 
			this.lblClosePortsHelp.AutoSize = true;
			this.lblClosePortsHelp.Location = new System.Drawing.Point(76, 157);
			this.lblClosePortsHelp.Name = "lblClosePortsHelp";
			this.lblClosePortsHelp.Size = new System.Drawing.Size(243, 13);
			this.lblClosePortsHelp.TabIndex = 10;
			this.lblClosePortsHelp.Text = "* for all, or comma separated list (eg COM1,COM4)";
			// 
			// numTimeOut
			// 
			this.numTimeOut.Location = new System.Drawing.Point(143, 59);
			this.numTimeOut.Maximum = new decimal(new int[] {
									65535,
									0,
									0,
									0});
			this.numTimeOut.Minimum = new decimal(new int[] {
									10,
									0,
									0,
									0});
			this.numTimeOut.Name = "numTimeOut";
			this.numTimeOut.Size = new System.Drawing.Size(71, 20);
			this.numTimeOut.TabIndex = 3;
			this.numTimeOut.Value = new decimal(new int[] {
									10,
									0,
									0,
									0});
			// 
			// lblTimeOutUnits
			// 
			this.lblTimeOutUnits.AutoSize = true;
			this.lblTimeOutUnits.Location = new System.Drawing.Point(220, 61);
			this.lblTimeOutUnits.Name = "lblTimeOutUnits";
			this.lblTimeOutUnits.Size = new System.Drawing.Size(47, 13);
			this.lblTimeOutUnits.TabIndex = 4;
			this.lblTimeOutUnits.Text = "seconds";
			// 
			// lblTimeOut
			// 
			this.lblTimeOut.AutoSize = true;
			this.lblTimeOut.Location = new System.Drawing.Point(85, 61);
			this.lblTimeOut.Name = "lblTimeOut";
			this.lblTimeOut.Size = new System.Drawing.Size(51, 13);
			this.lblTimeOut.TabIndex = 2;
			this.lblTimeOut.Text = "Time-out:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(85, 110);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Result:";
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(243, 190);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 12;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// ccProgramPath
			// 
			this.ccProgramPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ccProgramPath.BrowseType = ZENVAREL.Controls.ccFilePath.EBrowse.OpenFile;
			this.ccProgramPath.Filter = "Programs|*.exe;*.bat|All files|*.*";
			this.ccProgramPath.Label = "Program:";
			this.ccProgramPath.Location = new System.Drawing.Point(12, 12);
			this.ccProgramPath.Name = "ccProgramPath";
			this.ccProgramPath.SelectorEnabled = false;
			this.ccProgramPath.Size = new System.Drawing.Size(306, 23);
			this.ccProgramPath.TabIndex = 0;
			this.ccProgramPath.Title = "";
			// 
			// frmConfigureExternalProgram
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(330, 225);
			this.Controls.Add(this.numTimeOut);
			this.Controls.Add(this.lblTimeOutUnits);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblTimeOut);
			this.Controls.Add(this.lblClosePortsHelp);
			this.Controls.Add(this.txtPortsList);
			this.Controls.Add(this.chkClosePorts);
			this.Controls.Add(this.numSuccessResultCode);
			this.Controls.Add(this.chkCheckResultCode);
			this.Controls.Add(this.chkWaitForProgramToClose);
			this.Controls.Add(this.ccProgramPath);
			this.Controls.Add(this.bttnCancel);
			this.Controls.Add(this.bttnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigureExternalProgram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure External Program";
			((System.ComponentModel.ISupportInitialize)(this.numSuccessResultCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private ZENVAREL.Controls.ccFilePath ccProgramPath;
		private System.Windows.Forms.CheckBox chkWaitForProgramToClose;
		private System.Windows.Forms.CheckBox chkCheckResultCode;
		private System.Windows.Forms.NumericUpDown numSuccessResultCode;
		private System.Windows.Forms.CheckBox chkClosePorts;
		private System.Windows.Forms.TextBox txtPortsList;
		private System.Windows.Forms.Label lblClosePortsHelp;
		private System.Windows.Forms.NumericUpDown numTimeOut;
		private System.Windows.Forms.Label lblTimeOutUnits;
		private System.Windows.Forms.Label lblTimeOut;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bttnCancel;
		private System.Windows.Forms.Button bttnOK;
	}
}
