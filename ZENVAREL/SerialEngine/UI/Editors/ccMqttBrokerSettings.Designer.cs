namespace ZENVAREL.SerialEngine.UI.Editors
{
    partial class ccMqttBrokerSettings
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.cbProtocol = new System.Windows.Forms.ComboBox();
            this.lblSubProtocol = new System.Windows.Forms.Label();
            this.txtSubProtocol = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkUseTls = new System.Windows.Forms.CheckBox();
            this.chkCleanSession = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(3, 9);
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Server:";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(80, 6);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(160, 20);
            this.txtServer.TabIndex = 0;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(248, 9);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port:";
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point(282, 6);
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(70, 20);
            this.nudPort.TabIndex = 1;
            this.nudPort.Value = new decimal(new int[] { 1883, 0, 0, 0 });
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(3, 35);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Text = "Protocol:";
            // 
            // cbProtocol
            // 
            this.cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProtocol.Location = new System.Drawing.Point(80, 32);
            this.cbProtocol.Name = "cbProtocol";
            this.cbProtocol.Size = new System.Drawing.Size(90, 21);
            this.cbProtocol.TabIndex = 2;
            this.cbProtocol.SelectedIndexChanged += new System.EventHandler(this.cbProtocol_SelectedIndexChanged);
            // 
            // lblSubProtocol
            // 
            this.lblSubProtocol.AutoSize = true;
            this.lblSubProtocol.Location = new System.Drawing.Point(178, 35);
            this.lblSubProtocol.Name = "lblSubProtocol";
            this.lblSubProtocol.Text = "Path:";
            // 
            // txtSubProtocol
            // 
            this.txtSubProtocol.Enabled = false;
            this.txtSubProtocol.Location = new System.Drawing.Point(214, 32);
            this.txtSubProtocol.Name = "txtSubProtocol";
            this.txtSubProtocol.Size = new System.Drawing.Size(138, 20);
            this.txtSubProtocol.TabIndex = 3;
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Location = new System.Drawing.Point(3, 61);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Text = "Client id:";
            // 
            // txtClientId
            // 
            this.txtClientId.Location = new System.Drawing.Point(80, 58);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(272, 20);
            this.txtClientId.TabIndex = 4;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(3, 87);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(80, 84);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(272, 20);
            this.txtUserName.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(3, 113);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(80, 110);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(272, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // chkUseTls
            // 
            this.chkUseTls.AutoSize = true;
            this.chkUseTls.Location = new System.Drawing.Point(80, 137);
            this.chkUseTls.Name = "chkUseTls";
            this.chkUseTls.TabIndex = 7;
            this.chkUseTls.Text = "Use TLS";
            this.chkUseTls.UseVisualStyleBackColor = true;
            // 
            // chkCleanSession
            // 
            this.chkCleanSession.AutoSize = true;
            this.chkCleanSession.Checked = true;
            this.chkCleanSession.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCleanSession.Location = new System.Drawing.Point(180, 137);
            this.chkCleanSession.Name = "chkCleanSession";
            this.chkCleanSession.TabIndex = 8;
            this.chkCleanSession.Text = "Clean session";
            this.chkCleanSession.UseVisualStyleBackColor = true;
            // 
            // ccMqttBrokerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.lblProtocol);
            this.Controls.Add(this.cbProtocol);
            this.Controls.Add(this.lblSubProtocol);
            this.Controls.Add(this.txtSubProtocol);
            this.Controls.Add(this.lblClientId);
            this.Controls.Add(this.txtClientId);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkUseTls);
            this.Controls.Add(this.chkCleanSession);
            this.Name = "ccMqttBrokerSettings";
            this.Size = new System.Drawing.Size(356, 162);
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.ComboBox cbProtocol;
        private System.Windows.Forms.Label lblSubProtocol;
        private System.Windows.Forms.TextBox txtSubProtocol;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TextBox txtClientId;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkUseTls;
        private System.Windows.Forms.CheckBox chkCleanSession;
    }
}
