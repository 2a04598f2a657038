namespace ZENVAREL.CoreInterface.Dialog
{
    partial class frmProjectProperties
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblYouTubeId = new System.Windows.Forms.Label();
            this.txtYouTubeId = new System.Windows.Forms.TextBox();
            this.lblDocumentationLink = new System.Windows.Forms.Label();
            this.txtDocumentationLink = new System.Windows.Forms.TextBox();
            this.lblRelativeCodePath = new System.Windows.Forms.Label();
            this.txtRelativeCodePath = new System.Windows.Forms.TextBox();
            this.lblSortOrder = new System.Windows.Forms.Label();
            this.nudSortOrder = new System.Windows.Forms.NumericUpDown();
            this.lblPreview = new System.Windows.Forms.Label();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.bttnBrowseImage = new System.Windows.Forms.Button();
            this.bttnClearImage = new System.Windows.Forms.Button();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudSortOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "&Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(120, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(300, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 41);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "&Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(120, 38);
            this.txtDescription.Multiline = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 60);
            this.txtDescription.TabIndex = 3;
            // 
            // lblYouTubeId
            // 
            this.lblYouTubeId.AutoSize = true;
            this.lblYouTubeId.Location = new System.Drawing.Point(12, 107);
            this.lblYouTubeId.Name = "lblYouTubeId";
            this.lblYouTubeId.TabIndex = 4;
            this.lblYouTubeId.Text = "&YouTube id:";
            // 
            // txtYouTubeId
            // 
            this.txtYouTubeId.Location = new System.Drawing.Point(120, 104);
            this.txtYouTubeId.Name = "txtYouTubeId";
            this.txtYouTubeId.Size = new System.Drawing.Size(300, 20);
            this.txtYouTubeId.TabIndex = 5;
            // 
            // lblDocumentationLink
            // 
            this.lblDocumentationLink.AutoSize = true;
            this.lblDocumentationLink.Location = new System.Drawing.Point(12, 133);
            this.lblDocumentationLink.Name = "lblDocumentationLink";
            this.lblDocumentationLink.TabIndex = 6;
            this.lblDocumentationLink.Text = "Documentation &link:";
            // 
            // txtDocumentationLink
            // 
            this.txtDocumentationLink.Location = new System.Drawing.Point(120, 130);
            this.txtDocumentationLink.Name = "txtDocumentationLink";
            this.txtDocumentationLink.Size = new System.Drawing.Size(300, 20);
            this.txtDocumentationLink.TabIndex = 7;
            // 
            // lblRelativeCodePath
            // 
            this.lblRelativeCodePath.AutoSize = true;
            this.lblRelativeCodePath.Location = new System.Drawing.Point(12, 159);
            this.lblRelativeCodePath.Name = "lblRelativeCodePath";
            this.lblRelativeCodePath.TabIndex = 8;
            this.lblRelativeCodePath.Text = "&Code path:";
            // 
            // txtRelativeCodePath
            // 
            this.txtRelativeCodePath.Location = new System.Drawing.Point(120, 156);
            this.txtRelativeCodePath.Name = "txtRelativeCodePath";
            this.txtRelativeCodePath.Size = new System.Drawing.Size(300, 20);
            this.txtRelativeCodePath.TabIndex = 9;
            // 
            // lblSortOrder
            // 
            this.lblSortOrder.AutoSize = true;
            this.lblSortOrder.Location = new System.Drawing.Point(12, 185);
            this.lblSortOrder.Name = "lblSortOrder";
            this.lblSortOrder.TabIndex = 10;
            this.lblSortOrder.Text = "&Sort order:";
            // 
            // nudSortOrder
            // 
            this.nudSortOrder.Location = new System.Drawing.Point(120, 182);
            this.nudSortOrder.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudSortOrder.Minimum = new decimal(new int[] { -2147483648, 0, 0, -2147483648 });
            this.nudSortOrder.Name = "nudSortOrder";
            this.nudSortOrder.Size = new System.Drawing.Size(100, 20);
            this.nudSortOrder.TabIndex = 11;
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(12, 211);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.TabIndex = 12;
            this.lblPreview.Text = "Preview image:";
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Location = new System.Drawing.Point(120, 208);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(160, 90);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 13;
            this.pbPreview.TabStop = false;
            // 
            // bttnBrowseImage
            // 
            this.bttnBrowseImage.Location = new System.Drawing.Point(286, 208);
            this.bttnBrowseImage.Name = "bttnBrowseImage";
            this.bttnBrowseImage.Size = new System.Drawing.Size(75, 23);
            this.bttnBrowseImage.TabIndex = 14;
            this.bttnBrowseImage.Text = "&Browse...";
            this.bttnBrowseImage.UseVisualStyleBackColor = true;
            this.bttnBrowseImage.Click += new System.EventHandler(this.bttnBrowseImage_Click);
            // 
            // bttnClearImage
            // 
            this.bttnClearImage.Location = new System.Drawing.Point(286, 237);
            this.bttnClearImage.Name = "bttnClearImage";
            this.bttnClearImage.Size = new System.Drawing.Size(75, 23);
            this.bttnClearImage.TabIndex = 15;
            this.bttnClearImage.Text = "C&lear";
            this.bttnClearImage.UseVisualStyleBackColor = true;
            this.bttnClearImage.Click += new System.EventHandler(this.bttnClearImage_Click);
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(264, 310);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 16;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(345, 310);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 17;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // frmProjectProperties
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(432, 345);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblYouTubeId);
            this.Controls.Add(this.txtYouTubeId);
            this.Controls.Add(this.lblDocumentationLink);
            this.Controls.Add(this.txtDocumentationLink);
            this.Controls.Add(this.lblRelativeCodePath);
            this.Controls.Add(this.txtRelativeCodePath);
            this.Controls.Add(this.lblSortOrder);
            this.Controls.Add(this.nudSortOrder);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.bttnBrowseImage);
            this.Controls.Add(this.bttnClearImage);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Properties";
            ((System.ComponentModel.ISupportInitialize)(this.nudSortOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblYouTubeId;
        private System.Windows.Forms.TextBox txtYouTubeId;
        private System.Windows.Forms.Label lblDocumentationLink;
        private System.Windows.Forms.TextBox txtDocumentationLink;
        private System.Windows.Forms.Label lblRelativeCodePath;
        private System.Windows.Forms.TextBox txtRelativeCodePath;
        private System.Windows.Forms.Label lblSortOrder;
        private System.Windows.Forms.NumericUpDown nudSortOrder;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.Button bttnBrowseImage;
        private System.Windows.Forms.Button bttnClearImage;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
    }
}
