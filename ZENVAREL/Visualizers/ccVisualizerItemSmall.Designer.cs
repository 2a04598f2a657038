namespace ZENVAREL.Visualizers
{
    partial class ccVisualizerItemSmall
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
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.llName = new System.Windows.Forms.LinkLabel();
            this.llHelp = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbIcon.Location = new System.Drawing.Point(4, 3);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(16, 16);
            this.pbIcon.TabStop = false;
            this.pbIcon.Click += new System.EventHandler(this.Item_New);
            // 
            // llName
            // 
            this.llName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.llName.Location = new System.Drawing.Point(24, 3);
            this.llName.Name = "llName";
            this.llName.Size = new System.Drawing.Size(150, 18);
            this.llName.TabIndex = 0;
            this.llName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Item_New);
            // 
            // llHelp
            // 
            this.llHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llHelp.AutoSize = true;
            this.llHelp.Location = new System.Drawing.Point(200, 3);
            this.llHelp.Name = "llHelp";
            this.llHelp.TabIndex = 2;
            this.llHelp.Text = "Help";
            this.llHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llHelp_LinkClicked);
            // 
            // ccVisualizerItemSmall
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.llName);
            this.Controls.Add(this.llHelp);
            this.Name = "ccVisualizerItemSmall";
            this.Size = new System.Drawing.Size(236, 22);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.LinkLabel llName;
        private System.Windows.Forms.LinkLabel llHelp;
    }
}
