namespace ZENVAREL.SerialEngine.UI.Editors
{
    partial class ccMLPDeviceNetworkClient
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccMLPDeviceNetworkClient));
            this.ccConnectButton1 = new ZENVAREL.SerialEngine.UI.Editors.ccConnectButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bttnRemove = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.bttnConfigureBroker = new System.Windows.Forms.Button();
            this.cbTargetDevice = new System.Windows.Forms.ComboBox();
            this.ttProvider = new System.Windows.Forms.ToolTip(this.components);
            this.llFeedback = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ccConnectButton1
            // 
            this.ccConnectButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ccConnectButton1.AutoCheck = false;
            this.ccConnectButton1.AutoSize = true;
            this.ccConnectButton1.Enabled = false;
            this.ccConnectButton1.Image = ((System.Drawing.Image)(resources.GetObject("ccConnectButton1.Image")));
            this.ccConnectButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ccConnectButton1.Location = new System.Drawing.Point(3, 30);
            this.ccConnectButton1.Margin = new System.Windows.Forms.Padding(0);
            this.ccConnectButton1.Name = "ccConnectButton1";
            this.ccConnectButton1.Size = new System.Drawing.Size(73, 23);
            this.ccConnectButton1.Source = null;
            this.ccConnectButton1.TabIndex = 39;
            this.ccConnectButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttProvider.SetToolTip(this.ccConnectButton1, "Connect to the broker");
            this.ccConnectButton1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Title";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::ZENVAREL.Properties.Resources.MqttDeviceNetworkConnection;
            this.pictureBox1.Location = new System.Drawing.Point(350, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 3);
            this.panel1.TabIndex = 41;
            // 
            // bttnRemove
            // 
            this.bttnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnRemove.Image = ((System.Drawing.Image)(resources.GetObject("bttnRemove.Image")));
            this.bttnRemove.Location = new System.Drawing.Point(354, 2);
            this.bttnRemove.Name = "bttnRemove";
            this.bttnRemove.Size = new System.Drawing.Size(23, 23);
            this.bttnRemove.TabIndex = 38;
            this.ttProvider.SetToolTip(this.bttnRemove, "Remove this source");
            this.bttnRemove.UseVisualStyleBackColor = true;
            this.bttnRemove.Click += new System.EventHandler(this.bttnRemove_Click);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(36, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(78, 20);
            this.txtName.TabIndex = 37;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // bttnConfigureBroker
            // 
            this.bttnConfigureBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnConfigureBroker.Image = global::ZENVAREL.Properties.Resources.MqttBroker;
            this.bttnConfigureBroker.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnConfigureBroker.Location = new System.Drawing.Point(267, 1);
            this.bttnConfigureBroker.Name = "bttnConfigureBroker";
            this.bttnConfigureBroker.Size = new System.Drawing.Size(77, 23);
            this.bttnConfigureBroker.TabIndex = 43;
            this.bttnConfigureBroker.Text = "Configure";
            this.bttnConfigureBroker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttProvider.SetToolTip(this.bttnConfigureBroker, "Configure the MQTT connection");
            this.bttnConfigureBroker.UseVisualStyleBackColor = true;
            this.bttnConfigureBroker.Click += new System.EventHandler(this.bttnConfigureBroker_Click);
            // 
            // cbTargetDevice
            // 
            this.cbTargetDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTargetDevice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbTargetDevice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cbTargetDevice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTargetDevice.DropDownHeight = 300;
            this.cbTargetDevice.FormattingEnabled = true;
            this.cbTargetDevice.IntegralHeight = false;
            this.cbTargetDevice.ItemHeight = 16;
            this.cbTargetDevice.Location = new System.Drawing.Point(99, 32);
            this.cbTargetDevice.Name = "cbTargetDevice";
            this.cbTargetDevice.Size = new System.Drawing.Size(245, 22);
            this.cbTargetDevice.TabIndex = 44;
            this.ttProvider.SetToolTip(this.cbTargetDevice, "Default device where MegunoLink will send commands");
            this.cbTargetDevice.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbTargetDevice_DrawItem);
            this.cbTargetDevice.DropDown += new System.EventHandler(this.cbTargetDevice_DropDown);
            this.cbTargetDevice.SelectionChangeCommitted += new System.EventHandler(this.cbTargetDevice_SelectionChangeCommitted);
            this.cbTargetDevice.TextUpdate += new System.EventHandler(this.cbTargetDevice_TextUpdate);
            this.cbTargetDevice.Enter += new System.EventHandler(this.cbTargetDevice_Enter);
            this.cbTargetDevice.Leave += new System.EventHandler(this.cbTargetDevice_Leave);
            // 
            // llFeedback
            // 
            this.llFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llFeedback.AutoSize = true;
            this.llFeedback.LinkArea = new System.Windows.Forms.LinkArea(14, 27);
            this.llFeedback.Location = new System.Drawing.Point(120, 6);
            this.llFeedback.Name = "llFeedback";
            this.llFeedback.Size = new System.Drawing.Size(146, 17);
            this.llFeedback.TabIndex = 46;
            this.llFeedback.TabStop = true;
            this.llFeedback.Text = "Experimental; give feedback";
            this.ttProvider.SetToolTip(this.llFeedback, "Help shape new features by providing feedback on your use-cases");
            this.llFeedback.UseCompatibleTextRendering = true;
            this.llFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llFeedback_LinkClicked);
            // 
            // ccMLPDeviceNetworkClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.llFeedback);
            this.Controls.Add(this.cbTargetDevice);
            this.Controls.Add(this.bttnConfigureBroker);
            this.Controls.Add(this.ccConnectButton1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnRemove);
            this.Controls.Add(this.txtName);
            this.MinimumSize = new System.Drawing.Size(380, 0);
            this.Name = "ccMLPDeviceNetworkClient";
            this.Size = new System.Drawing.Size(380, 65);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ccConnectButton ccConnectButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bttnRemove;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button bttnConfigureBroker;
        private System.Windows.Forms.ComboBox cbTargetDevice;
        private System.Windows.Forms.ToolTip ttProvider;
        private System.Windows.Forms.LinkLabel llFeedback;
    }
}
