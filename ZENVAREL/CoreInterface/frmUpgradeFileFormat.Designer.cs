namespace ZENVAREL.CoreInterface
{
    partial class frmUpgradeFileFormat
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.bttnUpgrade = new System.Windows.Forms.Button();
            this.bttnKeep = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(340, 60);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "This project is saved in the older .mlx file format. Upgrade it to the .mlpz format? " +
    "Upgrading saves the project as a new .mlpz file; the .mlx file is left unchanged.";
            // 
            // bttnUpgrade
            // 
            this.bttnUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnUpgrade.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bttnUpgrade.Location = new System.Drawing.Point(166, 82);
            this.bttnUpgrade.Name = "bttnUpgrade";
            this.bttnUpgrade.Size = new System.Drawing.Size(90, 23);
            this.bttnUpgrade.TabIndex = 1;
            this.bttnUpgrade.Text = "&Upgrade...";
            this.bttnUpgrade.UseVisualStyleBackColor = true;
            // 
            // bttnKeep
            // 
            this.bttnKeep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnKeep.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bttnKeep.Location = new System.Drawing.Point(262, 82);
            this.bttnKeep.Name = "bttnKeep";
            this.bttnKeep.Size = new System.Drawing.Size(90, 23);
            this.bttnKeep.TabIndex = 2;
            this.bttnKeep.Text = "&Keep .mlx";
            this.bttnKeep.UseVisualStyleBackColor = true;
            // 
            // frmUpgradeFileFormat
            // 
            this.AcceptButton = this.bttnUpgrade;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnKeep;
            this.ClientSize = new System.Drawing.Size(364, 117);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.bttnUpgrade);
            this.Controls.Add(this.bttnKeep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpgradeFileFormat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button bttnUpgrade;
        private System.Windows.Forms.Button bttnKeep;
    }
}
