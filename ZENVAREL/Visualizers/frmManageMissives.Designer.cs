namespace ZENVAREL.Visualizers
{
	partial class frmManageMissives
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
			this.lbMissives = new System.Windows.Forms.ListBox();
			this.bttnRename = new System.Windows.Forms.Button();
			this.bttnDelete = new System.Windows.Forms.Button();
			this.bttnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbMissives
			// 
			this.lbMissives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbMissives.Location = new System.Drawing.Point(12, 12);
			this.lbMissives.Name = "lbMissives";
			this.lbMissives.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbMissives.Size = new System.Drawing.Size(259, 173);
			this.lbMissives.TabIndex = 0;
			this.lbMissives.SelectedIndexChanged += new System.EventHandler(this.lbMissives_SelectedIndexChanged);
			// 
			// bttnRename
			// 
			this.bttnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnRename.Location = new System.Drawing.Point(277, 12);
			this.bttnRename.Name = "bttnRename";
			this.bttnRename.Size = new System.Drawing.Size(75, 23);
			this.bttnRename.TabIndex = 1;
			this.bttnRename.Text = "&Rename...";
			this.bttnRename.UseVisualStyleBackColor = true;
			this.bttnRename.Click += new System.EventHandler(this.bttnRename_Click);
			// 
			// bttnDelete
			// 
			this.bttnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnDelete.Location = new System.Drawing.Point(277, 41);
			this.bttnDelete.Name = "bttnDelete";
			this.bttnDelete.Size = new System.Drawing.Size(75, 23);
			this.bttnDelete.TabIndex = 2;
			this.bttnDelete.Text = "&Delete";
			this.bttnDelete.UseVisualStyleBackColor = true;
			this.bttnDelete.Click += new System.EventHandler(this.bttnDelete_Click);
			// 
			// bttnClose
			// 
			this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnClose.Location = new System.Drawing.Point(277, 162);
			this.bttnClose.Name = "bttnClose";
			this.bttnClose.Size = new System.Drawing.Size(75, 23);
			this.bttnClose.TabIndex = 3;
			this.bttnClose.Text = "Close";
			this.bttnClose.UseVisualStyleBackColor = true;
			// 
			// frmManageMissives
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnClose;
			this.ClientSize = new System.Drawing.Size(364, 197);
			this.Controls.Add(this.lbMissives);
			this.Controls.Add(this.bttnRename);
			this.Controls.Add(this.bttnDelete);
			this.Controls.Add(this.bttnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmManageMissives";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Missives";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListBox lbMissives;
		private System.Windows.Forms.Button bttnRename;
		private System.Windows.Forms.Button bttnDelete;
		private System.Windows.Forms.Button bttnClose;
	}
}
