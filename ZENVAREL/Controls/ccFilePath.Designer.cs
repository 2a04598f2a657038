namespace ZENVAREL.Controls
{
    partial class ccFilePath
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
            this.bttnBrowse = new System.Windows.Forms.Button();
            this.txtSource = new System.Windows.Forms.Label();
            this.cmsSourcePath = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpenSourceFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyPath = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMakeRelativePath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMakeAbsolutePath = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLabel = new System.Windows.Forms.Label();
            this.sfnDestination = new System.Windows.Forms.SaveFileDialog();
            this.ofnSource = new System.Windows.Forms.OpenFileDialog();
            this.cmsSourcePath.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnBrowse
            // 
            this.bttnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnBrowse.Image = global::ZENVAREL.Visualizers.Properties.Resources.OpenBrowse;
            this.bttnBrowse.Location = new System.Drawing.Point(268, -1);
            this.bttnBrowse.Name = "bttnBrowse";
            this.bttnBrowse.Size = new System.Drawing.Size(26, 23);
            this.bttnBrowse.TabIndex = 8;
            this.bttnBrowse.UseVisualStyleBackColor = true;
            this.bttnBrowse.Click += new System.EventHandler(this.bttnBrowse_Click);
            // 
            // txtSource
            // 
            this.txtSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSource.AutoEllipsis = true;
            this.txtSource.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtSource.ContextMenuStrip = this.cmsSourcePath;
            this.txtSource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtSource.Location = new System.Drawing.Point(47, 1);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(215, 20);
            this.txtSource.TabIndex = 6;
            this.txtSource.Text = "Source:";
            this.txtSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmsSourcePath
            // 
            this.cmsSourcePath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenSourceFolder,
            this.mnuCopyPath,
            this.toolStripMenuItem1,
            this.mnuMakeRelativePath,
            this.mnuMakeAbsolutePath});
            this.cmsSourcePath.Name = "cmsSourcePath";
            this.cmsSourcePath.Size = new System.Drawing.Size(245, 98);
            this.cmsSourcePath.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSourcePath_Opening);
            // 
            // mnuOpenSourceFolder
            // 
            this.mnuOpenSourceFolder.Name = "mnuOpenSourceFolder";
            this.mnuOpenSourceFolder.Size = new System.Drawing.Size(244, 22);
            this.mnuOpenSourceFolder.Text = "Open containing folder";
            // 
            // mnuCopyPath
            // 
            this.mnuCopyPath.Name = "mnuCopyPath";
            this.mnuCopyPath.Size = new System.Drawing.Size(244, 22);
            this.mnuCopyPath.Text = "Copy path";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuMakeRelativePath
            // 
            this.mnuMakeRelativePath.Name = "mnuMakeRelativePath";
            this.mnuMakeRelativePath.Size = new System.Drawing.Size(244, 22);
            this.mnuMakeRelativePath.Text = "Make path relative to project file";
            // 
            // mnuMakeAbsolutePath
            // 
            this.mnuMakeAbsolutePath.Name = "mnuMakeAbsolutePath";
            this.mnuMakeAbsolutePath.Size = new System.Drawing.Size(244, 22);
            this.mnuMakeAbsolutePath.Text = "Make path absolute";
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.Location = new System.Drawing.Point(-3, 4);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(44, 13);
            this.lblLabel.TabIndex = 7;
            this.lblLabel.Text = "Source:";
            // 
            // ccFilePath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bttnBrowse);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblLabel);
            this.Name = "ccFilePath";
            this.Size = new System.Drawing.Size(297, 23);
            this.cmsSourcePath.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bttnBrowse;
        private System.Windows.Forms.Label txtSource;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.ContextMenuStrip cmsSourcePath;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenSourceFolder;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyPath;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuMakeRelativePath;
        private System.Windows.Forms.ToolStripMenuItem mnuMakeAbsolutePath;
        private System.Windows.Forms.SaveFileDialog sfnDestination;
        private System.Windows.Forms.OpenFileDialog ofnSource;
    }
}
