namespace ZENVAREL.CoreInterface.Welcome
{
    partial class ccTrialEnds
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTrialStatus = new System.Windows.Forms.Label();
            this.bttnBuyNow = new System.Windows.Forms.Button();
            this.bttnEnterKey = new System.Windows.Forms.Button();
            this.bttnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(440, 60);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "The trial evaluation time for this session has finished. Buy a license to keep working without interruption.";
            // 
            // lblTrialStatus
            // 
            this.lblTrialStatus.Location = new System.Drawing.Point(20, 90);
            this.lblTrialStatus.Name = "lblTrialStatus";
            this.lblTrialStatus.Size = new System.Drawing.Size(440, 20);
            this.lblTrialStatus.TabIndex = 1;
            // 
            // bttnBuyNow
            // 
            this.bttnBuyNow.Image = global::ZENVAREL.Properties.Resources.BuyNow;
            this.bttnBuyNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnBuyNow.Location = new System.Drawing.Point(20, 130);
            this.bttnBuyNow.Name = "bttnBuyNow";
            this.bttnBuyNow.Size = new System.Drawing.Size(140, 40);
            this.bttnBuyNow.TabIndex = 2;
            this.bttnBuyNow.Text = "Buy Now";
            this.bttnBuyNow.UseVisualStyleBackColor = true;
            // 
            // bttnEnterKey
            // 
            this.bttnEnterKey.Image = global::ZENVAREL.Properties.Resources.EnterRegistrationKey;
            this.bttnEnterKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnEnterKey.Location = new System.Drawing.Point(170, 130);
            this.bttnEnterKey.Name = "bttnEnterKey";
            this.bttnEnterKey.Size = new System.Drawing.Size(140, 40);
            this.bttnEnterKey.TabIndex = 3;
            this.bttnEnterKey.Text = "Enter License";
            this.bttnEnterKey.UseVisualStyleBackColor = true;
            // 
            // bttnClose
            // 
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Image = global::ZENVAREL.Properties.Resources.TryNow;
            this.bttnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnClose.Location = new System.Drawing.Point(320, 130);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(140, 40);
            this.bttnClose.TabIndex = 4;
            this.bttnClose.Text = "Continue";
            this.bttnClose.UseVisualStyleBackColor = true;
            // 
            // ccTrialEnds
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTrialStatus);
            this.Controls.Add(this.bttnBuyNow);
            this.Controls.Add(this.bttnEnterKey);
            this.Controls.Add(this.bttnClose);
            this.Name = "ccTrialEnds";
            this.Size = new System.Drawing.Size(480, 190);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblTrialStatus;
        private System.Windows.Forms.Button bttnBuyNow;
        private System.Windows.Forms.Button bttnEnterKey;
        private System.Windows.Forms.Button bttnClose;
    }
}
