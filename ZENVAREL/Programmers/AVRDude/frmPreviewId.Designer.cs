namespace ZENVAREL.Programmers.AVRDude
{
	partial class frmPreviewId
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
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblData = new System.Windows.Forms.Label();
			this.txtData = new System.Windows.Forms.TextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.bttnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(12, 15);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.TabIndex = 0;
			this.lblAddress.Text = "Address:";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(80, 12);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.Size = new System.Drawing.Size(80, 20);
			this.txtAddress.TabIndex = 1;
			// 
			// lblData
			// 
			this.lblData.AutoSize = true;
			this.lblData.Location = new System.Drawing.Point(12, 41);
			this.lblData.Name = "lblData";
			this.lblData.TabIndex = 2;
			this.lblData.Text = "Bytes:";
			// 
			// txtData
			// 
			this.txtData.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtData.Location = new System.Drawing.Point(80, 38);
			this.txtData.Name = "txtData";
			this.txtData.ReadOnly = true;
			this.txtData.Size = new System.Drawing.Size(260, 20);
			this.txtData.TabIndex = 3;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Location = new System.Drawing.Point(12, 67);
			this.lblText.Name = "lblText";
			this.lblText.TabIndex = 4;
			this.lblText.Text = "Text:";
			// 
			// txtText
			// 
			this.txtText.Font = new System.Drawing.Font("Consolas", 9F);
			this.txtText.Location = new System.Drawing.Point(80, 64);
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.Size = new System.Drawing.Size(260, 20);
			this.txtText.TabIndex = 5;
			// 
			// bttnClose
			// 
			this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnClose.Location = new System.Drawing.Point(265, 96);
			this.bttnClose.Name = "bttnClose";
			this.bttnClose.Size = new System.Drawing.Size(75, 23);
			this.bttnClose.TabIndex = 6;
			this.bttnClose.Text = "Close";
			this.bttnClose.UseVisualStyleBackColor = true;
			// 
			// frmPreviewId
			// 
			this.AcceptButton = this.bttnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnClose;
			this.ClientSize = new System.Drawing.Size(352, 131);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblData);
			this.Controls.Add(this.txtData);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.bttnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPreviewId";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ID Preview";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label lblData;
		private System.Windows.Forms.TextBox txtData;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Button bttnClose;
	}
}
