namespace ZENVAREL.Protocols.UI
	{
	partial class frmChannelEditor
		{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.clbChannels = new System.Windows.Forms.CheckedListBox();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(12, 12);
			this.chkAll.Name = "chkAll";
			this.chkAll.Text = "All channels";
			// 
			// clbChannels
			// 
			this.clbChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.clbChannels.CheckOnClick = true;
			this.clbChannels.Location = new System.Drawing.Point(12, 38);
			this.clbChannels.Name = "clbChannels";
			this.clbChannels.Size = new System.Drawing.Size(260, 184);
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.Location = new System.Drawing.Point(116, 230);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.Text = "OK";
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(197, 230);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.Text = "Cancel";
			// 
			// frmChannelEditor
			// 
			this.AcceptButton = this.bttnOK;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.clbChannels);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "frmChannelEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Channels";
			this.ResumeLayout(false);
			this.PerformLayout();
			}

		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.CheckedListBox clbChannels;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
		}
	}
