namespace ZENVAREL.Visualizers
{
	partial class frmConfigure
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
			this.lblBufferSize = new System.Windows.Forms.Label();
			this.nudBufferSize = new System.Windows.Forms.NumericUpDown();
			this.lblBytes = new System.Windows.Forms.Label();
			this.chkEnableDiagnostics = new System.Windows.Forms.CheckBox();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudBufferSize)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBufferSize
			// 
			this.lblBufferSize.AutoSize = true;
			this.lblBufferSize.Location = new System.Drawing.Point(12, 14);
			this.lblBufferSize.Name = "lblBufferSize";
			this.lblBufferSize.TabIndex = 0;
			this.lblBufferSize.Text = "Device &receive buffer size:";
			// 
			// nudBufferSize
			// 
			this.nudBufferSize.Location = new System.Drawing.Point(160, 12);
			this.nudBufferSize.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.nudBufferSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudBufferSize.Name = "nudBufferSize";
			this.nudBufferSize.Size = new System.Drawing.Size(70, 20);
			this.nudBufferSize.TabIndex = 1;
			this.nudBufferSize.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// lblBytes
			// 
			this.lblBytes.AutoSize = true;
			this.lblBytes.Location = new System.Drawing.Point(236, 14);
			this.lblBytes.Name = "lblBytes";
			this.lblBytes.TabIndex = 2;
			this.lblBytes.Text = "bytes";
			// 
			// chkEnableDiagnostics
			// 
			this.chkEnableDiagnostics.AutoSize = true;
			this.chkEnableDiagnostics.Location = new System.Drawing.Point(15, 42);
			this.chkEnableDiagnostics.Name = "chkEnableDiagnostics";
			this.chkEnableDiagnostics.TabIndex = 3;
			this.chkEnableDiagnostics.Text = "Plot transfer &diagnostics (channel DFT)";
			this.chkEnableDiagnostics.UseVisualStyleBackColor = true;
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(136, 72);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 4;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(217, 72);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 5;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmConfigure
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(304, 107);
			this.Controls.Add(this.lblBufferSize);
			this.Controls.Add(this.nudBufferSize);
			this.Controls.Add(this.lblBytes);
			this.Controls.Add(this.chkEnableDiagnostics);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigure";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Device File Transfer Configuration";
			((System.ComponentModel.ISupportInitialize)(this.nudBufferSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblBufferSize;
		private System.Windows.Forms.NumericUpDown nudBufferSize;
		private System.Windows.Forms.Label lblBytes;
		private System.Windows.Forms.CheckBox chkEnableDiagnostics;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
