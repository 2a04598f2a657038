namespace ZENVAREL.Programmers.AVRDude
{
	partial class frmConfigureIdWriter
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
			this.lblFormat = new System.Windows.Forms.Label();
			this.cbFormat = new System.Windows.Forms.ComboBox();
			this.lblAlphabeticSize = new System.Windows.Forms.Label();
			this.numAlphabeticSize = new System.Windows.Forms.NumericUpDown();
			this.lblNumericSize = new System.Windows.Forms.Label();
			this.numNumericSize = new System.Windows.Forms.NumericUpDown();
			this.chkBigEndian = new System.Windows.Forms.CheckBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.numAddress = new System.Windows.Forms.NumericUpDown();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numAlphabeticSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumericSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFormat
			// 
			this.lblFormat.AutoSize = true;
			this.lblFormat.Location = new System.Drawing.Point(12, 15);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.TabIndex = 0;
			this.lblFormat.Text = "&Format:";
			// 
			// cbFormat
			// 
			this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFormat.Location = new System.Drawing.Point(140, 12);
			this.cbFormat.Name = "cbFormat";
			this.cbFormat.Size = new System.Drawing.Size(120, 21);
			this.cbFormat.TabIndex = 1;
			// 
			// lblAlphabeticSize
			// 
			this.lblAlphabeticSize.AutoSize = true;
			this.lblAlphabeticSize.Location = new System.Drawing.Point(12, 42);
			this.lblAlphabeticSize.Name = "lblAlphabeticSize";
			this.lblAlphabeticSize.TabIndex = 2;
			this.lblAlphabeticSize.Text = "&Letters (bytes):";
			// 
			// numAlphabeticSize
			// 
			this.numAlphabeticSize.Location = new System.Drawing.Point(140, 40);
			this.numAlphabeticSize.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
			this.numAlphabeticSize.Name = "numAlphabeticSize";
			this.numAlphabeticSize.Size = new System.Drawing.Size(60, 20);
			this.numAlphabeticSize.TabIndex = 3;
			// 
			// lblNumericSize
			// 
			this.lblNumericSize.AutoSize = true;
			this.lblNumericSize.Location = new System.Drawing.Point(12, 68);
			this.lblNumericSize.Name = "lblNumericSize";
			this.lblNumericSize.TabIndex = 4;
			this.lblNumericSize.Text = "&Number (bytes):";
			// 
			// numNumericSize
			// 
			this.numNumericSize.Location = new System.Drawing.Point(140, 66);
			this.numNumericSize.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numNumericSize.Name = "numNumericSize";
			this.numNumericSize.Size = new System.Drawing.Size(60, 20);
			this.numNumericSize.TabIndex = 5;
			// 
			// chkBigEndian
			// 
			this.chkBigEndian.AutoSize = true;
			this.chkBigEndian.Location = new System.Drawing.Point(140, 92);
			this.chkBigEndian.Name = "chkBigEndian";
			this.chkBigEndian.TabIndex = 6;
			this.chkBigEndian.Text = "&Big endian";
			this.chkBigEndian.UseVisualStyleBackColor = true;
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(12, 120);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.TabIndex = 7;
			this.lblAddress.Text = "&Address:";
			// 
			// numAddress
			// 
			this.numAddress.Hexadecimal = true;
			this.numAddress.Location = new System.Drawing.Point(140, 118);
			this.numAddress.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numAddress.Name = "numAddress";
			this.numAddress.Size = new System.Drawing.Size(80, 20);
			this.numAddress.TabIndex = 8;
			// 
			// bttnOK
			// 
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(104, 152);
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
			this.bttnCancel.Location = new System.Drawing.Point(185, 152);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 10;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmConfigureIdWriter
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(272, 187);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.cbFormat);
			this.Controls.Add(this.lblAlphabeticSize);
			this.Controls.Add(this.numAlphabeticSize);
			this.Controls.Add(this.lblNumericSize);
			this.Controls.Add(this.numNumericSize);
			this.Controls.Add(this.chkBigEndian);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.numAddress);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigureIdWriter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure ID Writer";
			((System.ComponentModel.ISupportInitialize)(this.numAlphabeticSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumericSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.ComboBox cbFormat;
		private System.Windows.Forms.Label lblAlphabeticSize;
		private System.Windows.Forms.NumericUpDown numAlphabeticSize;
		private System.Windows.Forms.Label lblNumericSize;
		private System.Windows.Forms.NumericUpDown numNumericSize;
		private System.Windows.Forms.CheckBox chkBigEndian;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.NumericUpDown numAddress;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
