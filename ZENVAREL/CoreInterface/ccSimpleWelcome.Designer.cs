namespace ZENVAREL.CoreInterface
{
    partial class ccSimpleWelcome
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
            this.lblThanks = new System.Windows.Forms.Label();
            this.lblTrialPeriodRemaining = new System.Windows.Forms.Label();
            this.bttnClose = new System.Windows.Forms.Button();
            this.bttnBuyNow = new System.Windows.Forms.Button();
            this.bttnEnterKey = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bttnSignupForNewsletter = new System.Windows.Forms.Button();
            this.lblSignupInstructions = new System.Windows.Forms.Label();
            this.lblOptOut = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.epEmailAddress = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.bttnRequestTrialExtension = new System.Windows.Forms.Button();
            this.pnlExtendTrial = new System.Windows.Forms.Panel();
            this.bttnEnterTrialExtensionCode = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epEmailAddress)).BeginInit();
            this.pnlExtendTrial.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblThanks
            // 
            this.lblThanks.AutoSize = true;
            this.lblThanks.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThanks.Location = new System.Drawing.Point(5, 12);
            this.lblThanks.Name = "lblThanks";
            this.lblThanks.Size = new System.Drawing.Size(346, 24);
            this.lblThanks.TabIndex = 1;
            this.lblThanks.Text = "Thank you for installing MegunoLink Pro";
            // 
            // lblTrialPeriodRemaining
            // 
            this.lblTrialPeriodRemaining.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrialPeriodRemaining.ForeColor = System.Drawing.Color.Red;
            this.lblTrialPeriodRemaining.Location = new System.Drawing.Point(6, 46);
            this.lblTrialPeriodRemaining.Name = "lblTrialPeriodRemaining";
            this.lblTrialPeriodRemaining.Size = new System.Drawing.Size(631, 32);
            this.lblTrialPeriodRemaining.TabIndex = 2;
            this.lblTrialPeriodRemaining.Text = "Take a look around today, we\'ll start your free trial next time";
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Image = global::ZENVAREL.Properties.Resources.TryNow;
            this.bttnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnClose.Location = new System.Drawing.Point(435, 120);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnClose.Size = new System.Drawing.Size(202, 42);
            this.bttnClose.TabIndex = 10;
            this.bttnClose.Text = "Try MegunoLink";
            this.bttnClose.UseVisualStyleBackColor = true;
            // 
            // bttnBuyNow
            // 
            this.bttnBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnBuyNow.Image = global::ZENVAREL.Properties.Resources.BuyNow;
            this.bttnBuyNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnBuyNow.Location = new System.Drawing.Point(9, 120);
            this.bttnBuyNow.Name = "bttnBuyNow";
            this.bttnBuyNow.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnBuyNow.Size = new System.Drawing.Size(202, 42);
            this.bttnBuyNow.TabIndex = 8;
            this.bttnBuyNow.Text = "Buy MegunoLink Now";
            this.bttnBuyNow.UseVisualStyleBackColor = true;
            // 
            // bttnEnterKey
            // 
            this.bttnEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnEnterKey.Image = global::ZENVAREL.Properties.Resources.EnterRegistrationKey;
            this.bttnEnterKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnEnterKey.Location = new System.Drawing.Point(222, 120);
            this.bttnEnterKey.Name = "bttnEnterKey";
            this.bttnEnterKey.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnEnterKey.Size = new System.Drawing.Size(202, 42);
            this.bttnEnterKey.TabIndex = 9;
            this.bttnEnterKey.Text = "Enter License Information";
            this.bttnEnterKey.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.bttnSignupForNewsletter);
            this.panel1.Controls.Add(this.lblSignupInstructions);
            this.panel1.Controls.Add(this.lblOptOut);
            this.panel1.Controls.Add(this.txtEmailAddress);
            this.panel1.Controls.Add(this.lblEmailAddress);
            this.panel1.Location = new System.Drawing.Point(0, 251);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 86);
            this.panel1.TabIndex = 11;
            // 
            // bttnSignupForNewsletter
            // 
            this.bttnSignupForNewsletter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnSignupForNewsletter.Image = global::ZENVAREL.Properties.Resources.Email;
            this.bttnSignupForNewsletter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnSignupForNewsletter.Location = new System.Drawing.Point(434, 27);
            this.bttnSignupForNewsletter.Name = "bttnSignupForNewsletter";
            this.bttnSignupForNewsletter.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnSignupForNewsletter.Size = new System.Drawing.Size(202, 42);
            this.bttnSignupForNewsletter.TabIndex = 21;
            this.bttnSignupForNewsletter.Text = "Sign-up to free Newsletter";
            this.bttnSignupForNewsletter.UseVisualStyleBackColor = true;
            // 
            // lblSignupInstructions
            // 
            this.lblSignupInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignupInstructions.Location = new System.Drawing.Point(7, 7);
            this.lblSignupInstructions.Name = "lblSignupInstructions";
            this.lblSignupInstructions.Size = new System.Drawing.Size(413, 20);
            this.lblSignupInstructions.TabIndex = 20;
            this.lblSignupInstructions.Text = "Sign-up to our newsletter for tips, tricks and updates:";
            // 
            // lblOptOut
            // 
            this.lblOptOut.AutoSize = true;
            this.lblOptOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptOut.ForeColor = System.Drawing.Color.Gray;
            this.lblOptOut.Location = new System.Drawing.Point(82, 61);
            this.lblOptOut.Name = "lblOptOut";
            this.lblOptOut.Size = new System.Drawing.Size(332, 15);
            this.lblOptOut.TabIndex = 19;
            this.lblOptOut.Text = "We will never share your e-mail address. We hate spam too!";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::ZENVAREL.Properties.Settings.Default, "EmailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtEmailAddress.Location = new System.Drawing.Point(86, 39);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(324, 20);
            this.txtEmailAddress.TabIndex = 18;
            this.txtEmailAddress.Text = global::ZENVAREL.Properties.Settings.Default.EmailAddress;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point(7, 42);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(73, 13);
            this.lblEmailAddress.TabIndex = 17;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // epEmailAddress
            // 
            this.epEmailAddress.ContainerControl = this;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(252, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 52);
            this.label1.TabIndex = 12;
            this.label1.Text = "Haven\'t had enough time to evaluate MegunoLink?\r\nNo worries; everyone gets busy!\r\n";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bttnRequestTrialExtension
            // 
            this.bttnRequestTrialExtension.Location = new System.Drawing.Point(435, 3);
            this.bttnRequestTrialExtension.Name = "bttnRequestTrialExtension";
            this.bttnRequestTrialExtension.Size = new System.Drawing.Size(202, 23);
            this.bttnRequestTrialExtension.TabIndex = 13;
            this.bttnRequestTrialExtension.Text = "Please extend my free trial";
            this.bttnRequestTrialExtension.UseVisualStyleBackColor = true;
            // 
            // pnlExtendTrial
            // 
            this.pnlExtendTrial.Controls.Add(this.bttnEnterTrialExtensionCode);
            this.pnlExtendTrial.Controls.Add(this.bttnRequestTrialExtension);
            this.pnlExtendTrial.Controls.Add(this.label1);
            this.pnlExtendTrial.Location = new System.Drawing.Point(0, 182);
            this.pnlExtendTrial.Name = "pnlExtendTrial";
            this.pnlExtendTrial.Size = new System.Drawing.Size(650, 63);
            this.pnlExtendTrial.TabIndex = 14;
            // 
            // bttnEnterTrialExtensionCode
            // 
            this.bttnEnterTrialExtensionCode.Location = new System.Drawing.Point(435, 32);
            this.bttnEnterTrialExtensionCode.Name = "bttnEnterTrialExtensionCode";
            this.bttnEnterTrialExtensionCode.Size = new System.Drawing.Size(202, 23);
            this.bttnEnterTrialExtensionCode.TabIndex = 14;
            this.bttnEnterTrialExtensionCode.Text = "Enter Trial Extension Code";
            this.bttnEnterTrialExtensionCode.UseVisualStyleBackColor = true;
            // 
            // ccSimpleWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlExtendTrial);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.bttnBuyNow);
            this.Controls.Add(this.bttnEnterKey);
            this.Controls.Add(this.lblTrialPeriodRemaining);
            this.Controls.Add(this.lblThanks);
            this.Name = "ccSimpleWelcome";
            this.Size = new System.Drawing.Size(650, 340);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epEmailAddress)).EndInit();
            this.pnlExtendTrial.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblThanks;
        private System.Windows.Forms.Label lblTrialPeriodRemaining;
        private System.Windows.Forms.Button bttnClose;
        private System.Windows.Forms.Button bttnBuyNow;
        private System.Windows.Forms.Button bttnEnterKey;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOptOut;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.Label lblSignupInstructions;
        private System.Windows.Forms.Button bttnSignupForNewsletter;
        private System.Windows.Forms.ErrorProvider epEmailAddress;
        private System.Windows.Forms.Button bttnRequestTrialExtension;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlExtendTrial;
        private System.Windows.Forms.Button bttnEnterTrialExtensionCode;
    }
}
