namespace ZENVAREL.Persistence
{
	partial class RecentFileItem
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lnkName = new System.Windows.Forms.LinkLabel();
			this.lblPin = new System.Windows.Forms.Label();
			this.ttItem = new System.Windows.Forms.ToolTip(this.components);
			this.cmsItem = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// lnkName
			// 
			this.lnkName.AutoEllipsis = true;
			this.lnkName.ContextMenuStrip = this.cmsItem;
			this.lnkName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lnkName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkName.Location = new System.Drawing.Point(0, 0);
			this.lnkName.Name = "lnkName";
			this.lnkName.Size = new System.Drawing.Size(180, 20);
			this.lnkName.TabIndex = 0;
			this.lnkName.TabStop = true;
			this.lnkName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkName_LinkClicked);
			this.lnkName.MouseEnter += new System.EventHandler(this.lnkName_MouseEnter);
			this.lnkName.MouseLeave += new System.EventHandler(this.lnkName_MouseLeave);
			// 
			// lblPin
			// 
			this.lblPin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPin.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblPin.Location = new System.Drawing.Point(180, 0);
			this.lblPin.Name = "lblPin";
			this.lblPin.Size = new System.Drawing.Size(20, 20);
			this.lblPin.TabIndex = 1;
			this.lblPin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblPin.Click += new System.EventHandler(this.lblPin_Click);
			// 
			// cmsItem
			// 
			this.cmsItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuPin,
            this.mnuRemove});
			this.cmsItem.Name = "cmsItem";
			this.cmsItem.Size = new System.Drawing.Size(165, 70);
			this.cmsItem.Opening += new System.ComponentModel.CancelEventHandler(this.cmsItem_Opening);
			// 
			// mnuOpen
			// 
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.Size = new System.Drawing.Size(164, 22);
			this.mnuOpen.Text = "Open";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuPin
			// 
			this.mnuPin.Name = "mnuPin";
			this.mnuPin.Size = new System.Drawing.Size(164, 22);
			this.mnuPin.Text = "Pin to list";
			this.mnuPin.Click += new System.EventHandler(this.mnuPin_Click);
			// 
			// mnuRemove
			// 
			this.mnuRemove.Name = "mnuRemove";
			this.mnuRemove.Size = new System.Drawing.Size(164, 22);
			this.mnuRemove.Text = "Remove from list";
			this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
			// 
			// RecentFileItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.cmsItem;
			this.Controls.Add(this.lnkName);
			this.Controls.Add(this.lblPin);
			this.Name = "RecentFileItem";
			this.Size = new System.Drawing.Size(200, 20);
			this.cmsItem.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.LinkLabel lnkName;
		private System.Windows.Forms.Label lblPin;
		private System.Windows.Forms.ToolTip ttItem;
		private System.Windows.Forms.ContextMenuStrip cmsItem;
		private System.Windows.Forms.ToolStripMenuItem mnuOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuPin;
		private System.Windows.Forms.ToolStripMenuItem mnuRemove;
	}
}
