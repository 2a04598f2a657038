namespace ZENVAREL.Controls
{
    partial class StreamViewer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HorizontalScrollBar = new System.Windows.Forms.HScrollBar();
            this.VerticalScrollBar = new System.Windows.Forms.VScrollBar();
            this.pnlText = new System.Windows.Forms.Panel();
            this.cmsText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsText_CopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsText_CopyReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsText_CopySent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsText_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.cmsText.SuspendLayout();
            this.SuspendLayout();
            // 
            // HorizontalScrollBar
            // 
            this.HorizontalScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HorizontalScrollBar.Location = new System.Drawing.Point(0, 373);
            this.HorizontalScrollBar.Name = "HorizontalScrollBar";
            this.HorizontalScrollBar.Size = new System.Drawing.Size(408, 17);
            this.HorizontalScrollBar.TabIndex = 1;
            this.HorizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HorizontalScrollBar_Scroll);
            this.HorizontalScrollBar.ValueChanged += new System.EventHandler(this.HorizontalScrollBar_ValueChanged);
            // 
            // VerticalScrollBar
            // 
            this.VerticalScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.VerticalScrollBar.Location = new System.Drawing.Point(408, 0);
            this.VerticalScrollBar.Name = "VerticalScrollBar";
            this.VerticalScrollBar.Size = new System.Drawing.Size(17, 390);
            this.VerticalScrollBar.TabIndex = 2;
            this.VerticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VerticalScrollBar_Scroll);
            this.VerticalScrollBar.ValueChanged += new System.EventHandler(this.VerticalScrollBar_ValueChanged);
            // 
            // pnlText
            // 
            this.pnlText.ContextMenuStrip = this.cmsText;
            this.pnlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlText.Location = new System.Drawing.Point(0, 0);
            this.pnlText.Name = "pnlText";
            this.pnlText.Size = new System.Drawing.Size(408, 373);
            this.pnlText.TabIndex = 3;
            // 
            // cmsText
            // 
            this.cmsText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsText_CopyAll,
            this.cmsText_CopyReceived,
            this.cmsText_CopySent,
            this.toolStripMenuItem1,
            this.cmsText_SelectAll});
            this.cmsText.Name = "cmsText";
            this.cmsText.Size = new System.Drawing.Size(227, 98);
            this.cmsText.Opening += new System.ComponentModel.CancelEventHandler(this.cmsText_Opening);
            // 
            // cmsText_CopyAll
            // 
            this.cmsText_CopyAll.Name = "cmsText_CopyAll";
            this.cmsText_CopyAll.ShortcutKeyDisplayString = "Ctrl+C";
            this.cmsText_CopyAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.cmsText_CopyAll.Size = new System.Drawing.Size(226, 22);
            this.cmsText_CopyAll.Text = "Copy";
            this.cmsText_CopyAll.Click += new System.EventHandler(this.cmsText_Copy_Click);
            // 
            // cmsText_CopyReceived
            // 
            this.cmsText_CopyReceived.Name = "cmsText_CopyReceived";
            this.cmsText_CopyReceived.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.cmsText_CopyReceived.Size = new System.Drawing.Size(226, 22);
            this.cmsText_CopyReceived.Text = "Copy Received";
            this.cmsText_CopyReceived.Click += new System.EventHandler(this.cmsText_CopyReceived_Click);
            // 
            // cmsText_CopySent
            // 
            this.cmsText_CopySent.Name = "cmsText_CopySent";
            this.cmsText_CopySent.Size = new System.Drawing.Size(226, 22);
            this.cmsText_CopySent.Text = "Copy Sent";
            this.cmsText_CopySent.Click += new System.EventHandler(this.cmsText_CopySent_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(223, 6);
            // 
            // cmsText_SelectAll
            // 
            this.cmsText_SelectAll.Name = "cmsText_SelectAll";
            this.cmsText_SelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.cmsText_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.cmsText_SelectAll.Size = new System.Drawing.Size(226, 22);
            this.cmsText_SelectAll.Text = "Select All";
            this.cmsText_SelectAll.Click += new System.EventHandler(this.cmsText_SelectAll_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 150;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // StreamViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.pnlText);
            this.Controls.Add(this.HorizontalScrollBar);
            this.Controls.Add(this.VerticalScrollBar);
            this.Name = "StreamViewer";
            this.Size = new System.Drawing.Size(425, 390);
            this.Click += new System.EventHandler(this.StreamViewer_Click);
            this.Resize += new System.EventHandler(this.StreamViewer_Resize);
            this.cmsText.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip cmsText;
        private System.Windows.Forms.ToolStripMenuItem cmsText_CopyAll;
        private System.Windows.Forms.ToolStripMenuItem cmsText_CopyReceived;
        private System.Windows.Forms.ToolStripMenuItem cmsText_CopySent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmsText_SelectAll;
        private System.Windows.Forms.Timer tmrUpdate;
        internal System.Windows.Forms.HScrollBar HorizontalScrollBar;
        internal System.Windows.Forms.VScrollBar VerticalScrollBar;
        internal System.Windows.Forms.Panel pnlText;
    }
}
