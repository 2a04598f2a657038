namespace ZENVAREL.Visualizers
{
	partial class frmCustomInterval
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
			this.lblInterval = new System.Windows.Forms.Label();
			this.nudSeconds = new System.Windows.Forms.NumericUpDown();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInterval
			// 
			this.lblInterval.AutoSize = true;
			this.lblInterval.Location = new System.Drawing.Point(12, 15);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.TabIndex = 0;
			this.lblInterval.Text = "&Send a line every";
			// 
			// nudSeconds
			// 
			this.nudSeconds.DecimalPlaces = 3;
			this.nudSeconds.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.nudSeconds.Location = new System.Drawing.Point(112, 12);
			this.nudSeconds.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
			this.nudSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
			this.nudSeconds.Name = "nudSeconds";
			this.nudSeconds.Size = new System.Drawing.Size(90, 20);
			this.nudSeconds.TabIndex = 1;
			this.nudSeconds.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lblSeconds
			// 
			this.lblSeconds.AutoSize = true;
			this.lblSeconds.Location = new System.Drawing.Point(208, 15);
			this.lblSeconds.Name = "lblSeconds";
			this.lblSeconds.TabIndex = 2;
			this.lblSeconds.Text = "seconds";
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(116, 44);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 3;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(197, 44);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 4;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmCustomInterval
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(284, 79);
			this.Controls.Add(this.lblInterval);
			this.Controls.Add(this.nudSeconds);
			this.Controls.Add(this.lblSeconds);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCustomInterval";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Interval";
			((System.ComponentModel.ISupportInitialize)(this.nudSeconds)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.NumericUpDown nudSeconds;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
