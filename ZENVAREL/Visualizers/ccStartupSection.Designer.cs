namespace ZENVAREL.Visualizers
{
    partial class ccStartupSection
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.flpItems = new System.Windows.Forms.FlowLayoutPanel();
            this.llNote = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(600, 35);
            this.lblTitle.TabIndex = 0;
            // 
            // flpItems
            // 
            this.flpItems.AutoSize = true;
            this.flpItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpItems.Name = "flpItems";
            this.flpItems.TabIndex = 1;
            // 
            // llNote
            // 
            this.llNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.llNote.Name = "llNote";
            this.llNote.Padding = new System.Windows.Forms.Padding(5, 0, 0, 5);
            this.llNote.Size = new System.Drawing.Size(600, 25);
            this.llNote.TabIndex = 2;
            this.llNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llNote_LinkClicked);
            // 
            // ccStartupSection
            // 
            this.Controls.Add(this.flpItems);
            this.Controls.Add(this.llNote);
            this.Controls.Add(this.lblTitle);
            this.Name = "ccStartupSection";
            this.Size = new System.Drawing.Size(600, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.FlowLayoutPanel flpItems;
        private System.Windows.Forms.LinkLabel llNote;
    }
}
