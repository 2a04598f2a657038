namespace ZENVAREL.SerialEngine.Xbee
{
    partial class ccXBeePort
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.CheckBox chkEscaped;
        private System.Windows.Forms.Button bttnRemove;
        private System.Windows.Forms.Panel panel1;
        private ZENVAREL.SerialEngine.UI.Editors.ccConnectButton ccConnectButton1;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.chkEscaped = new System.Windows.Forms.CheckBox();
            this.bttnRemove = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ccConnectButton1 = new ZENVAREL.SerialEngine.UI.Editors.ccConnectButton();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(3, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(136, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(145, 10);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port:";
            // 
            // cbPort
            // 
            this.cbPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPort.Location = new System.Drawing.Point(180, 6);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(218, 21);
            this.cbPort.TabIndex = 2;
            this.cbPort.TextChanged += new System.EventHandler(this.cbPort_TextChanged);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(100, 38);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(35, 13);
            this.lblBaudRate.TabIndex = 4;
            this.lblBaudRate.Text = "Baud:";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Location = new System.Drawing.Point(141, 34);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(80, 21);
            this.cbBaudRate.TabIndex = 5;
            this.cbBaudRate.TextChanged += new System.EventHandler(this.cbBaudRate_TextChanged);
            // 
            // chkEscaped
            // 
            this.chkEscaped.AutoSize = true;
            this.chkEscaped.Location = new System.Drawing.Point(231, 36);
            this.chkEscaped.Name = "chkEscaped";
            this.chkEscaped.Size = new System.Drawing.Size(125, 17);
            this.chkEscaped.TabIndex = 6;
            this.chkEscaped.Text = "Escaped characters";
            this.chkEscaped.UseVisualStyleBackColor = true;
            this.chkEscaped.CheckedChanged += new System.EventHandler(this.chkEscaped_CheckedChanged);
            // 
            // bttnRemove
            // 
            this.bttnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnRemove.Image = XBeeTools.Properties.Resources.Remove;
            this.bttnRemove.Location = new System.Drawing.Point(404, 5);
            this.bttnRemove.Name = "bttnRemove";
            this.bttnRemove.Size = new System.Drawing.Size(23, 23);
            this.bttnRemove.TabIndex = 7;
            this.bttnRemove.UseVisualStyleBackColor = true;
            this.bttnRemove.Click += new System.EventHandler(this.bttnRemove_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 3);
            this.panel1.TabIndex = 8;
            // 
            // ccConnectButton1
            // 
            this.ccConnectButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ccConnectButton1.AutoCheck = false;
            this.ccConnectButton1.AutoSize = true;
            this.ccConnectButton1.Enabled = false;
            this.ccConnectButton1.Image = XBeeTools.Properties.Resources.Connect;
            this.ccConnectButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ccConnectButton1.Location = new System.Drawing.Point(3, 33);
            this.ccConnectButton1.Margin = new System.Windows.Forms.Padding(0);
            this.ccConnectButton1.Name = "ccConnectButton1";
            this.ccConnectButton1.Size = new System.Drawing.Size(73, 23);
            this.ccConnectButton1.TabIndex = 3;
            this.ccConnectButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ccConnectButton1.UseVisualStyleBackColor = true;
            // 
            // ccXBeePort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ccConnectButton1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnRemove);
            this.Controls.Add(this.chkEscaped);
            this.Controls.Add(this.cbBaudRate);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtName);
            this.Name = "ccXBeePort";
            this.Size = new System.Drawing.Size(430, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
