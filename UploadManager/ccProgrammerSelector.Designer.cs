namespace UploadManager
{
    partial class ccProgrammerSelector
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cbProgrammer;
        private System.Windows.Forms.ComboBox cbDevice;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.ToolTip ccToolTipProvider;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbProgrammer = new System.Windows.Forms.ComboBox();
            this.cbDevice = new System.Windows.Forms.ComboBox();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.ccToolTipProvider = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cbProgrammer
            // 
            this.cbProgrammer.DropDownHeight = 150;
            this.cbProgrammer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProgrammer.DropDownWidth = 160;
            this.cbProgrammer.FormattingEnabled = true;
            this.cbProgrammer.IntegralHeight = false;
            this.cbProgrammer.Location = new System.Drawing.Point(0, 0);
            this.cbProgrammer.Name = "cbProgrammer";
            this.cbProgrammer.Size = new System.Drawing.Size(90, 21);
            this.cbProgrammer.TabIndex = 14;
            this.ccToolTipProvider.SetToolTip(this.cbProgrammer, "Select programming hardware");
            this.cbProgrammer.SelectedIndexChanged += new System.EventHandler(this.cbProgrammer_SelectedIndexChanged);
            // 
            // cbDevice
            // 
            this.cbDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevice.DropDownWidth = 200;
            this.cbDevice.FormattingEnabled = true;
            this.cbDevice.Location = new System.Drawing.Point(96, 0);
            this.cbDevice.Name = "cbDevice";
            this.cbDevice.Size = new System.Drawing.Size(224, 21);
            this.cbDevice.TabIndex = 15;
            this.ccToolTipProvider.SetToolTip(this.cbDevice, "Select the device to program");
            this.cbDevice.SelectedIndexChanged += new System.EventHandler(this.cbDevice_SelectedIndexChanged);
            // 
            // cbPort
            // 
            this.cbPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(326, 0);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(80, 21);
            this.cbPort.Sorted = true;
            this.cbPort.TabIndex = 16;
            this.ccToolTipProvider.SetToolTip(this.cbPort, "Select the communications port for programming");
            this.cbPort.DropDown += new System.EventHandler(this.cbPort_DropDown);
            this.cbPort.SelectedIndexChanged += new System.EventHandler(this.cbPort_SelectedIndexChanged);
            // 
            // ccProgrammerSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbPort);
            this.Controls.Add(this.cbProgrammer);
            this.Controls.Add(this.cbDevice);
            this.Name = "ccProgrammerSelector";
            this.Size = new System.Drawing.Size(406, 21);
            this.ResumeLayout(false);
        }
    }
}
