namespace ZENVAREL.Visualizers
{
	partial class frmConfirmOverwrite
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
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lbFiles = new System.Windows.Forms.ListBox();
			this.bttnOverwrite = new System.Windows.Forms.Button();
			this.bttnSkip = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(12, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.TabIndex = 0;
			this.lblPrompt.Text = "These files already exist. Overwrite them?";
			// 
			// lbFiles
			// 
			this.lbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbFiles.FormattingEnabled = true;
			this.lbFiles.Location = new System.Drawing.Point(12, 30);
			this.lbFiles.Name = "lbFiles";
			this.lbFiles.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lbFiles.Size = new System.Drawing.Size(310, 108);
			this.lbFiles.TabIndex = 1;
			// 
			// bttnOverwrite
			// 
			this.bttnOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOverwrite.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOverwrite.Location = new System.Drawing.Point(85, 148);
			this.bttnOverwrite.Name = "bttnOverwrite";
			this.bttnOverwrite.Size = new System.Drawing.Size(75, 23);
			this.bttnOverwrite.TabIndex = 2;
			this.bttnOverwrite.Text = "&Overwrite";
			this.bttnOverwrite.UseVisualStyleBackColor = true;
			// 
			// bttnSkip
			// 
			this.bttnSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnSkip.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.bttnSkip.Location = new System.Drawing.Point(166, 148);
			this.bttnSkip.Name = "bttnSkip";
			this.bttnSkip.Size = new System.Drawing.Size(75, 23);
			this.bttnSkip.TabIndex = 3;
			this.bttnSkip.Text = "&Skip these";
			this.bttnSkip.UseVisualStyleBackColor = true;
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(247, 148);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 4;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmConfirmOverwrite
			// 
			this.AcceptButton = this.bttnOverwrite;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(334, 183);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.lbFiles);
			this.Controls.Add(this.bttnOverwrite);
			this.Controls.Add(this.bttnSkip);
			this.Controls.Add(this.bttnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfirmOverwrite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Confirm Overwrite";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.ListBox lbFiles;
		private System.Windows.Forms.Button bttnOverwrite;
		private System.Windows.Forms.Button bttnSkip;
		private System.Windows.Forms.Button bttnCancel;
	}
}
