namespace ZENVAREL.DocumentationEditor
{
    partial class ccImageEditor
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.bttnNewFromFile = new System.Windows.Forms.Button();
            this.bttnNewFromClipboard = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.ofnImportImage = new System.Windows.Forms.OpenFileDialog();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.bttnNewFromFile);
            this.pnlHeader.Controls.Add(this.bttnNewFromClipboard);
            this.pnlHeader.Controls.Add(this.txtName);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(529, 28);
            this.pnlHeader.TabIndex = 0;
            // 
            // bttnNewFromFile
            // 
            this.bttnNewFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNewFromFile.Location = new System.Drawing.Point(302, 1);
            this.bttnNewFromFile.Name = "bttnNewFromFile";
            this.bttnNewFromFile.Size = new System.Drawing.Size(109, 23);
            this.bttnNewFromFile.TabIndex = 2;
            this.bttnNewFromFile.Text = "New from File";
            this.bttnNewFromFile.UseVisualStyleBackColor = true;
            this.bttnNewFromFile.Click += new System.EventHandler(this.bttnNewFromFile_Click);
            // 
            // bttnNewFromClipboard
            // 
            this.bttnNewFromClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNewFromClipboard.Location = new System.Drawing.Point(417, 1);
            this.bttnNewFromClipboard.Name = "bttnNewFromClipboard";
            this.bttnNewFromClipboard.Size = new System.Drawing.Size(109, 23);
            this.bttnNewFromClipboard.TabIndex = 3;
            this.bttnNewFromClipboard.Text = "New from Clipboard";
            this.bttnNewFromClipboard.UseVisualStyleBackColor = true;
            this.bttnNewFromClipboard.Click += new System.EventHandler(this.bttnNewFromClipboard_Click);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(47, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(249, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // pbImage
            // 
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImage.Location = new System.Drawing.Point(0, 28);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(529, 495);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 3;
            this.pbImage.TabStop = false;
            // 
            // ofnImportImage
            // 
            this.ofnImportImage.FileName = "ofnImportImage";
            this.ofnImportImage.Filter = "Supported Images|*.jpg;*.jpeg;*.png|All files|*.*";
            this.ofnImportImage.Title = "Import Image";
            // 
            // ccImageEditor
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.pnlHeader);
            this.Name = "ccImageEditor";
            this.Size = new System.Drawing.Size(529, 523);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ccImageEditor_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ccImageEditor_DragEnter);
            this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.ccImageEditor_GiveFeedback);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Button bttnNewFromFile;
        private System.Windows.Forms.Button bttnNewFromClipboard;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.OpenFileDialog ofnImportImage;
    }
}
