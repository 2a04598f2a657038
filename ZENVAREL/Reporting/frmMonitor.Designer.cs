namespace ZENVAREL.Reporting
{
    partial class frmMonitor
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
            this.lblInstallId = new System.Windows.Forms.Label();
            this.txtInstallId = new System.Windows.Forms.TextBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstallId
            // 
            this.lblInstallId.AutoSize = true;
            this.lblInstallId.Location = new System.Drawing.Point(12, 15);
            this.lblInstallId.Name = "lblInstallId";
            this.lblInstallId.TabIndex = 0;
            this.lblInstallId.Text = "Install id:";
            // 
            // txtInstallId
            // 
            this.txtInstallId.Location = new System.Drawing.Point(80, 12);
            this.txtInstallId.Name = "txtInstallId";
            this.txtInstallId.ReadOnly = true;
            this.txtInstallId.Size = new System.Drawing.Size(212, 20);
            this.txtInstallId.TabIndex = 1;
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(217, 44);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 2;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            // 
            // frmMonitor
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnOK;
            this.ClientSize = new System.Drawing.Size(304, 79);
            this.Controls.Add(this.lblInstallId);
            this.Controls.Add(this.txtInstallId);
            this.Controls.Add(this.bttnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMonitor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stats Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInstallId;
        private System.Windows.Forms.TextBox txtInstallId;
        private System.Windows.Forms.Button bttnOK;
    }
}
