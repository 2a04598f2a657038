namespace ZENVAREL.Feedback
{
    partial class frmSurvey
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
            this.lblQuestion = new System.Windows.Forms.Label();
            this.bttnYes = new System.Windows.Forms.Button();
            this.bttnNo = new System.Windows.Forms.Button();
            this.bttnNotNow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.Location = new System.Drawing.Point(12, 12);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(340, 45);
            this.lblQuestion.TabIndex = 0;
            this.lblQuestion.Text = "Would you recommend {0} to a friend or colleague? Your answer opens a short survey page in your web browser.";
            // 
            // bttnYes
            // 
            this.bttnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bttnYes.Location = new System.Drawing.Point(115, 66);
            this.bttnYes.Name = "bttnYes";
            this.bttnYes.Size = new System.Drawing.Size(75, 23);
            this.bttnYes.TabIndex = 1;
            this.bttnYes.Text = "&Yes";
            this.bttnYes.UseVisualStyleBackColor = true;
            // 
            // bttnNo
            // 
            this.bttnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bttnNo.Location = new System.Drawing.Point(196, 66);
            this.bttnNo.Name = "bttnNo";
            this.bttnNo.Size = new System.Drawing.Size(75, 23);
            this.bttnNo.TabIndex = 2;
            this.bttnNo.Text = "&No";
            this.bttnNo.UseVisualStyleBackColor = true;
            // 
            // bttnNotNow
            // 
            this.bttnNotNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNotNow.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnNotNow.Location = new System.Drawing.Point(277, 66);
            this.bttnNotNow.Name = "bttnNotNow";
            this.bttnNotNow.Size = new System.Drawing.Size(75, 23);
            this.bttnNotNow.TabIndex = 3;
            this.bttnNotNow.Text = "No &thanks";
            this.bttnNotNow.UseVisualStyleBackColor = true;
            // 
            // frmSurvey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnNotNow;
            this.ClientSize = new System.Drawing.Size(364, 101);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.bttnYes);
            this.Controls.Add(this.bttnNo);
            this.Controls.Add(this.bttnNotNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurvey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button bttnYes;
        private System.Windows.Forms.Button bttnNo;
        private System.Windows.Forms.Button bttnNotNow;
    }
}
