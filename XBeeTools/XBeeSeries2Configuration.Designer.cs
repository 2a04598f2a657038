namespace XBeeTools
{
    partial class XBeeSeries2Configuration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XBeeSeries2Configuration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector1 = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.tsBttnDiscovery = new System.Windows.Forms.ToolStripButton();
            this.pnlTxRequest = new System.Windows.Forms.Panel();
            this.cbDestinationAddresses = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvPayload = new ZENVAREL.Controls.SafeDataGridView();
            this.clmNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmChar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.bttnSend = new System.Windows.Forms.Button();
            this.bttnByteAdd = new System.Windows.Forms.Button();
            this.bttnClear = new System.Windows.Forms.Button();
            this.tbStringForPayload = new System.Windows.Forms.TextBox();
            this.bttnStringAdd = new System.Windows.Forms.Button();
            this.nudByteForPayload = new System.Windows.Forms.NumericUpDown();
            this.pnlATCommand = new System.Windows.Forms.Panel();
            this.cbLocalNetworkWatchdog = new System.Windows.Forms.ComboBox();
            this.lblLocalNetworkWatchdog = new System.Windows.Forms.Label();
            this.cbLocalChannelVerification = new System.Windows.Forms.ComboBox();
            this.lblLocalChannelVerification = new System.Windows.Forms.Label();
            this.bttnNetworkReset = new System.Windows.Forms.Button();
            this.tbLocalNodeIdentifier = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbLocalRSSI = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbLocalOperatingChannel = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.bttnCommitLocal = new System.Windows.Forms.Button();
            this.bttbLocalFacReset = new System.Windows.Forms.Button();
            this.cbLocalAPIEnabled = new System.Windows.Forms.ComboBox();
            this.cbLocalBaudRate = new System.Windows.Forms.ComboBox();
            this.bttnSetLocalXbeeSettings = new System.Windows.Forms.Button();
            this.bttnGetLocalXbeeSettings = new System.Windows.Forms.Button();
            this.tbLocalHardware = new System.Windows.Forms.TextBox();
            this.tbLocalFirmware = new System.Windows.Forms.TextBox();
            this.tbLocalPanID = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRemoteAddresses = new System.Windows.Forms.ComboBox();
            this.lblDA = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbRemoteNetworkWatchdog = new System.Windows.Forms.ComboBox();
            this.lblRemoteNetworkWatchdog = new System.Windows.Forms.Label();
            this.cbRemoteChannelVerification = new System.Windows.Forms.ComboBox();
            this.lblRemoteChannelVerification = new System.Windows.Forms.Label();
            this.tbRemoteNodeIdentifier = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbRemoteRSSI = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbRemoteOperatingChannel = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.bttnCommitRemote = new System.Windows.Forms.Button();
            this.bttnRemoteFactoryReset = new System.Windows.Forms.Button();
            this.cbRemoteAPIEnabled = new System.Windows.Forms.ComboBox();
            this.cbRemoteBaudRate = new System.Windows.Forms.ComboBox();
            this.bttnSetRemoteXBeeSettings = new System.Windows.Forms.Button();
            this.bttnGetRemoteXBeeSettings = new System.Windows.Forms.Button();
            this.tbRemoteHardware = new System.Windows.Forms.TextBox();
            this.tbRemoteFirmware = new System.Windows.Forms.TextBox();
            this.tbRemotePanID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            this.pnlTxRequest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudByteForPayload)).BeginInit();
            this.pnlATCommand.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector1,
            this.tsBttnDiscovery});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(460, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ccSourceSelector1
            // 
            this.ccSourceSelector1.AllowSelection = true;
            this.ccSourceSelector1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccSourceSelector1.Name = "tsbSources";
            this.ccSourceSelector1.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector1.Tag = -1;
            // 
            // tsBttnDiscovery
            // 
            this.tsBttnDiscovery.Image = ((System.Drawing.Image)(resources.GetObject("tsBttnDiscovery.Image")));
            this.tsBttnDiscovery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBttnDiscovery.Name = "tsBttnDiscovery";
            this.tsBttnDiscovery.Size = new System.Drawing.Size(110, 22);
            this.tsBttnDiscovery.Text = "Node Discovery";
            this.tsBttnDiscovery.Click += new System.EventHandler(this.tsBttnDiscovery_Click);
            // 
            // pnlTxRequest
            // 
            this.pnlTxRequest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTxRequest.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlTxRequest.Controls.Add(this.cbDestinationAddresses);
            this.pnlTxRequest.Controls.Add(this.label5);
            this.pnlTxRequest.Controls.Add(this.label3);
            this.pnlTxRequest.Controls.Add(this.dgvPayload);
            this.pnlTxRequest.Controls.Add(this.label4);
            this.pnlTxRequest.Controls.Add(this.bttnSend);
            this.pnlTxRequest.Controls.Add(this.bttnByteAdd);
            this.pnlTxRequest.Controls.Add(this.bttnClear);
            this.pnlTxRequest.Controls.Add(this.tbStringForPayload);
            this.pnlTxRequest.Controls.Add(this.bttnStringAdd);
            this.pnlTxRequest.Controls.Add(this.nudByteForPayload);
            this.pnlTxRequest.Location = new System.Drawing.Point(3, 3);
            this.pnlTxRequest.MinimumSize = new System.Drawing.Size(370, 0);
            this.pnlTxRequest.Name = "pnlTxRequest";
            this.pnlTxRequest.Size = new System.Drawing.Size(381, 350);
            this.pnlTxRequest.TabIndex = 2;
            // 
            // cbDestinationAddresses
            // 
            this.cbDestinationAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDestinationAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestinationAddresses.FormattingEnabled = true;
            this.cbDestinationAddresses.Location = new System.Drawing.Point(116, 295);
            this.cbDestinationAddresses.Name = "cbDestinationAddresses";
            this.cbDestinationAddresses.Size = new System.Drawing.Size(249, 21);
            this.cbDestinationAddresses.TabIndex = 26;
            this.cbDestinationAddresses.SelectedIndexChanged += new System.EventHandler(this.cbDestinationAddresses_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 298);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "Destination Address";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Add string to payload";
            // 
            // dgvPayload
            // 
            this.dgvPayload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPayload.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPayload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPayload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNum,
            this.clmChar,
            this.clmDec,
            this.clmHex});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPayload.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPayload.EnableHeadersVisualStyles = false;
            this.dgvPayload.Location = new System.Drawing.Point(15, 63);
            this.dgvPayload.Name = "dgvPayload";
            this.dgvPayload.RowHeadersVisible = false;
            this.dgvPayload.Size = new System.Drawing.Size(350, 226);
            this.dgvPayload.TabIndex = 22;
            // 
            // clmNum
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            this.clmNum.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmNum.HeaderText = "Num";
            this.clmNum.Name = "clmNum";
            this.clmNum.Width = 40;
            // 
            // clmChar
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            this.clmChar.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmChar.HeaderText = "Char";
            this.clmChar.Name = "clmChar";
            // 
            // clmDec
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            this.clmDec.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmDec.HeaderText = "Dec";
            this.clmDec.Name = "clmDec";
            // 
            // clmHex
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            this.clmHex.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmHex.HeaderText = "Hex";
            this.clmHex.Name = "clmHex";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Add byte to payload";
            // 
            // bttnSend
            // 
            this.bttnSend.Location = new System.Drawing.Point(298, 323);
            this.bttnSend.Name = "bttnSend";
            this.bttnSend.Size = new System.Drawing.Size(67, 23);
            this.bttnSend.TabIndex = 23;
            this.bttnSend.Text = "Send";
            this.bttnSend.UseVisualStyleBackColor = true;
            this.bttnSend.Click += new System.EventHandler(this.bttnSend_Click);
            // 
            // bttnByteAdd
            // 
            this.bttnByteAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnByteAdd.Location = new System.Drawing.Point(298, 36);
            this.bttnByteAdd.Name = "bttnByteAdd";
            this.bttnByteAdd.Size = new System.Drawing.Size(67, 23);
            this.bttnByteAdd.TabIndex = 21;
            this.bttnByteAdd.Text = "Add";
            this.bttnByteAdd.UseVisualStyleBackColor = true;
            this.bttnByteAdd.Click += new System.EventHandler(this.bttnByteAdd_Click);
            // 
            // bttnClear
            // 
            this.bttnClear.Location = new System.Drawing.Point(212, 323);
            this.bttnClear.Name = "bttnClear";
            this.bttnClear.Size = new System.Drawing.Size(67, 23);
            this.bttnClear.TabIndex = 25;
            this.bttnClear.Text = "Clear";
            this.bttnClear.UseVisualStyleBackColor = true;
            this.bttnClear.Click += new System.EventHandler(this.bttnClear_Click);
            // 
            // tbStringForPayload
            // 
            this.tbStringForPayload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStringForPayload.Location = new System.Drawing.Point(116, 7);
            this.tbStringForPayload.MaxLength = 72;
            this.tbStringForPayload.Name = "tbStringForPayload";
            this.tbStringForPayload.Size = new System.Drawing.Size(176, 20);
            this.tbStringForPayload.TabIndex = 18;
            // 
            // bttnStringAdd
            // 
            this.bttnStringAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnStringAdd.Location = new System.Drawing.Point(298, 7);
            this.bttnStringAdd.Name = "bttnStringAdd";
            this.bttnStringAdd.Size = new System.Drawing.Size(67, 23);
            this.bttnStringAdd.TabIndex = 20;
            this.bttnStringAdd.Text = "Add";
            this.bttnStringAdd.UseVisualStyleBackColor = true;
            this.bttnStringAdd.Click += new System.EventHandler(this.bttnStringAdd_Click);
            // 
            // nudByteForPayload
            // 
            this.nudByteForPayload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudByteForPayload.Location = new System.Drawing.Point(116, 36);
            this.nudByteForPayload.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudByteForPayload.Name = "nudByteForPayload";
            this.nudByteForPayload.Size = new System.Drawing.Size(176, 20);
            this.nudByteForPayload.TabIndex = 19;
            // 
            // pnlATCommand
            // 
            this.pnlATCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlATCommand.BackColor = System.Drawing.Color.LightBlue;
            this.pnlATCommand.Controls.Add(this.cbLocalNetworkWatchdog);
            this.pnlATCommand.Controls.Add(this.lblLocalNetworkWatchdog);
            this.pnlATCommand.Controls.Add(this.cbLocalChannelVerification);
            this.pnlATCommand.Controls.Add(this.lblLocalChannelVerification);
            this.pnlATCommand.Controls.Add(this.bttnNetworkReset);
            this.pnlATCommand.Controls.Add(this.tbLocalNodeIdentifier);
            this.pnlATCommand.Controls.Add(this.label20);
            this.pnlATCommand.Controls.Add(this.tbLocalRSSI);
            this.pnlATCommand.Controls.Add(this.label17);
            this.pnlATCommand.Controls.Add(this.tbLocalOperatingChannel);
            this.pnlATCommand.Controls.Add(this.label15);
            this.pnlATCommand.Controls.Add(this.bttnCommitLocal);
            this.pnlATCommand.Controls.Add(this.bttbLocalFacReset);
            this.pnlATCommand.Controls.Add(this.cbLocalAPIEnabled);
            this.pnlATCommand.Controls.Add(this.cbLocalBaudRate);
            this.pnlATCommand.Controls.Add(this.bttnSetLocalXbeeSettings);
            this.pnlATCommand.Controls.Add(this.bttnGetLocalXbeeSettings);
            this.pnlATCommand.Controls.Add(this.tbLocalHardware);
            this.pnlATCommand.Controls.Add(this.tbLocalFirmware);
            this.pnlATCommand.Controls.Add(this.tbLocalPanID);
            this.pnlATCommand.Controls.Add(this.label11);
            this.pnlATCommand.Controls.Add(this.label10);
            this.pnlATCommand.Controls.Add(this.label9);
            this.pnlATCommand.Controls.Add(this.label6);
            this.pnlATCommand.Controls.Add(this.label2);
            this.pnlATCommand.Location = new System.Drawing.Point(3, 3);
            this.pnlATCommand.MinimumSize = new System.Drawing.Size(370, 330);
            this.pnlATCommand.Name = "pnlATCommand";
            this.pnlATCommand.Size = new System.Drawing.Size(380, 347);
            this.pnlATCommand.TabIndex = 3;
            // 
            // cbLocalNetworkWatchdog
            // 
            this.cbLocalNetworkWatchdog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocalNetworkWatchdog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalNetworkWatchdog.FormattingEnabled = true;
            this.cbLocalNetworkWatchdog.Items.AddRange(new object[] {
            "Disabled",
            "3 minutes",
            "6 minutes",
            "9 minutes",
            "12 minutes",
            "15 minutes",
            "18 minutes",
            "21 minutes",
            "24 minutes",
            "27 minutes",
            "30 minutes"});
            this.cbLocalNetworkWatchdog.Location = new System.Drawing.Point(116, 223);
            this.cbLocalNetworkWatchdog.Name = "cbLocalNetworkWatchdog";
            this.cbLocalNetworkWatchdog.Size = new System.Drawing.Size(249, 21);
            this.cbLocalNetworkWatchdog.TabIndex = 53;
            // 
            // lblLocalNetworkWatchdog
            // 
            this.lblLocalNetworkWatchdog.AutoSize = true;
            this.lblLocalNetworkWatchdog.Location = new System.Drawing.Point(12, 226);
            this.lblLocalNetworkWatchdog.Name = "lblLocalNetworkWatchdog";
            this.lblLocalNetworkWatchdog.Size = new System.Drawing.Size(100, 13);
            this.lblLocalNetworkWatchdog.TabIndex = 52;
            this.lblLocalNetworkWatchdog.Text = "Network Watchdog";
            // 
            // cbLocalChannelVerification
            // 
            this.cbLocalChannelVerification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocalChannelVerification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalChannelVerification.FormattingEnabled = true;
            this.cbLocalChannelVerification.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cbLocalChannelVerification.Location = new System.Drawing.Point(116, 194);
            this.cbLocalChannelVerification.Name = "cbLocalChannelVerification";
            this.cbLocalChannelVerification.Size = new System.Drawing.Size(249, 21);
            this.cbLocalChannelVerification.TabIndex = 51;
            // 
            // lblLocalChannelVerification
            // 
            this.lblLocalChannelVerification.AutoSize = true;
            this.lblLocalChannelVerification.Location = new System.Drawing.Point(12, 197);
            this.lblLocalChannelVerification.Name = "lblLocalChannelVerification";
            this.lblLocalChannelVerification.Size = new System.Drawing.Size(104, 13);
            this.lblLocalChannelVerification.TabIndex = 50;
            this.lblLocalChannelVerification.Text = "Channel Verification:";
            // 
            // bttnNetworkReset
            // 
            this.bttnNetworkReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNetworkReset.Location = new System.Drawing.Point(269, 276);
            this.bttnNetworkReset.Name = "bttnNetworkReset";
            this.bttnNetworkReset.Size = new System.Drawing.Size(96, 23);
            this.bttnNetworkReset.TabIndex = 46;
            this.bttnNetworkReset.Text = "Network Reset";
            this.bttnNetworkReset.UseVisualStyleBackColor = true;
            this.bttnNetworkReset.Visible = false;
            this.bttnNetworkReset.Click += new System.EventHandler(this.bttnNetworkReset_Click);
            // 
            // tbLocalNodeIdentifier
            // 
            this.tbLocalNodeIdentifier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalNodeIdentifier.Location = new System.Drawing.Point(116, 250);
            this.tbLocalNodeIdentifier.MaxLength = 20;
            this.tbLocalNodeIdentifier.Name = "tbLocalNodeIdentifier";
            this.tbLocalNodeIdentifier.Size = new System.Drawing.Size(249, 20);
            this.tbLocalNodeIdentifier.TabIndex = 45;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 253);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "Node Identifier:";
            // 
            // tbLocalRSSI
            // 
            this.tbLocalRSSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalRSSI.Enabled = false;
            this.tbLocalRSSI.Location = new System.Drawing.Point(116, 62);
            this.tbLocalRSSI.MaxLength = 72;
            this.tbLocalRSSI.Name = "tbLocalRSSI";
            this.tbLocalRSSI.Size = new System.Drawing.Size(249, 20);
            this.tbLocalRSSI.TabIndex = 43;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 65);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 42;
            this.label17.Text = "RSSI:";
            // 
            // tbLocalOperatingChannel
            // 
            this.tbLocalOperatingChannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalOperatingChannel.Enabled = false;
            this.tbLocalOperatingChannel.Location = new System.Drawing.Point(116, 88);
            this.tbLocalOperatingChannel.MaxLength = 72;
            this.tbLocalOperatingChannel.Name = "tbLocalOperatingChannel";
            this.tbLocalOperatingChannel.Size = new System.Drawing.Size(249, 20);
            this.tbLocalOperatingChannel.TabIndex = 40;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(101, 13);
            this.label15.TabIndex = 39;
            this.label15.Text = "Operating Channel: ";
            // 
            // bttnCommitLocal
            // 
            this.bttnCommitLocal.Location = new System.Drawing.Point(180, 323);
            this.bttnCommitLocal.Name = "bttnCommitLocal";
            this.bttnCommitLocal.Size = new System.Drawing.Size(67, 23);
            this.bttnCommitLocal.TabIndex = 38;
            this.bttnCommitLocal.Text = "Commit";
            this.bttnCommitLocal.UseVisualStyleBackColor = true;
            this.bttnCommitLocal.Click += new System.EventHandler(this.bttnCommit_Click);
            // 
            // bttbLocalFacReset
            // 
            this.bttbLocalFacReset.Location = new System.Drawing.Point(298, 323);
            this.bttbLocalFacReset.Name = "bttbLocalFacReset";
            this.bttbLocalFacReset.Size = new System.Drawing.Size(67, 23);
            this.bttbLocalFacReset.TabIndex = 37;
            this.bttbLocalFacReset.Text = "Fac. Reset";
            this.bttbLocalFacReset.UseVisualStyleBackColor = true;
            this.bttbLocalFacReset.Click += new System.EventHandler(this.bttbFacReset_Click);
            // 
            // cbLocalAPIEnabled
            // 
            this.cbLocalAPIEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocalAPIEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalAPIEnabled.FormattingEnabled = true;
            this.cbLocalAPIEnabled.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.cbLocalAPIEnabled.Location = new System.Drawing.Point(116, 167);
            this.cbLocalAPIEnabled.Name = "cbLocalAPIEnabled";
            this.cbLocalAPIEnabled.Size = new System.Drawing.Size(249, 21);
            this.cbLocalAPIEnabled.TabIndex = 36;
            // 
            // cbLocalBaudRate
            // 
            this.cbLocalBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocalBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocalBaudRate.FormattingEnabled = true;
            this.cbLocalBaudRate.Location = new System.Drawing.Point(116, 140);
            this.cbLocalBaudRate.Name = "cbLocalBaudRate";
            this.cbLocalBaudRate.Size = new System.Drawing.Size(249, 21);
            this.cbLocalBaudRate.TabIndex = 35;
            // 
            // bttnSetLocalXbeeSettings
            // 
            this.bttnSetLocalXbeeSettings.Location = new System.Drawing.Point(96, 323);
            this.bttnSetLocalXbeeSettings.Name = "bttnSetLocalXbeeSettings";
            this.bttnSetLocalXbeeSettings.Size = new System.Drawing.Size(67, 23);
            this.bttnSetLocalXbeeSettings.TabIndex = 34;
            this.bttnSetLocalXbeeSettings.Text = "Set";
            this.bttnSetLocalXbeeSettings.UseVisualStyleBackColor = true;
            this.bttnSetLocalXbeeSettings.Click += new System.EventHandler(this.bttnSetXbeeSettings_Click);
            // 
            // bttnGetLocalXbeeSettings
            // 
            this.bttnGetLocalXbeeSettings.Location = new System.Drawing.Point(14, 323);
            this.bttnGetLocalXbeeSettings.Name = "bttnGetLocalXbeeSettings";
            this.bttnGetLocalXbeeSettings.Size = new System.Drawing.Size(67, 23);
            this.bttnGetLocalXbeeSettings.TabIndex = 27;
            this.bttnGetLocalXbeeSettings.Text = "Get";
            this.bttnGetLocalXbeeSettings.UseVisualStyleBackColor = true;
            this.bttnGetLocalXbeeSettings.Click += new System.EventHandler(this.bttnGetXbeeSettings_Click);
            // 
            // tbLocalHardware
            // 
            this.tbLocalHardware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalHardware.Enabled = false;
            this.tbLocalHardware.Location = new System.Drawing.Point(116, 36);
            this.tbLocalHardware.MaxLength = 72;
            this.tbLocalHardware.Name = "tbLocalHardware";
            this.tbLocalHardware.Size = new System.Drawing.Size(249, 20);
            this.tbLocalHardware.TabIndex = 33;
            // 
            // tbLocalFirmware
            // 
            this.tbLocalFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalFirmware.Enabled = false;
            this.tbLocalFirmware.Location = new System.Drawing.Point(116, 7);
            this.tbLocalFirmware.MaxLength = 72;
            this.tbLocalFirmware.Name = "tbLocalFirmware";
            this.tbLocalFirmware.Size = new System.Drawing.Size(249, 20);
            this.tbLocalFirmware.TabIndex = 32;
            // 
            // tbLocalPanID
            // 
            this.tbLocalPanID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalPanID.Location = new System.Drawing.Point(116, 114);
            this.tbLocalPanID.MaxLength = 16;
            this.tbLocalPanID.Name = "tbLocalPanID";
            this.tbLocalPanID.Size = new System.Drawing.Size(249, 20);
            this.tbLocalPanID.TabIndex = 29;
            this.tbLocalPanID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPanID_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 39);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Hardware Version: ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Firmware Version:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 170);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Escaped Characters:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "PAN ID (hex): ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Baud Rate: ";
            // 
            // cbRemoteAddresses
            // 
            this.cbRemoteAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemoteAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteAddresses.FormattingEnabled = true;
            this.cbRemoteAddresses.Location = new System.Drawing.Point(116, 296);
            this.cbRemoteAddresses.Name = "cbRemoteAddresses";
            this.cbRemoteAddresses.Size = new System.Drawing.Size(249, 21);
            this.cbRemoteAddresses.TabIndex = 19;
            this.cbRemoteAddresses.SelectedIndexChanged += new System.EventHandler(this.cbAddresses_SelectedIndexChanged);
            // 
            // lblDA
            // 
            this.lblDA.AutoSize = true;
            this.lblDA.Location = new System.Drawing.Point(12, 299);
            this.lblDA.Name = "lblDA";
            this.lblDA.Size = new System.Drawing.Size(85, 13);
            this.lblDA.TabIndex = 20;
            this.lblDA.Text = "Remote Address";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Status: ";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(31, 54);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(400, 385);
            this.tabControl1.TabIndex = 29;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlATCommand);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(392, 359);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Local Settings";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(392, 359);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Remote Settings";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.PeachPuff;
            this.panel1.Controls.Add(this.cbRemoteNetworkWatchdog);
            this.panel1.Controls.Add(this.lblRemoteNetworkWatchdog);
            this.panel1.Controls.Add(this.cbRemoteChannelVerification);
            this.panel1.Controls.Add(this.lblRemoteChannelVerification);
            this.panel1.Controls.Add(this.tbRemoteNodeIdentifier);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.tbRemoteRSSI);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.tbRemoteOperatingChannel);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.bttnCommitRemote);
            this.panel1.Controls.Add(this.bttnRemoteFactoryReset);
            this.panel1.Controls.Add(this.cbRemoteAPIEnabled);
            this.panel1.Controls.Add(this.cbRemoteAddresses);
            this.panel1.Controls.Add(this.lblDA);
            this.panel1.Controls.Add(this.cbRemoteBaudRate);
            this.panel1.Controls.Add(this.bttnSetRemoteXBeeSettings);
            this.panel1.Controls.Add(this.bttnGetRemoteXBeeSettings);
            this.panel1.Controls.Add(this.tbRemoteHardware);
            this.panel1.Controls.Add(this.tbRemoteFirmware);
            this.panel1.Controls.Add(this.tbRemotePanID);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.MinimumSize = new System.Drawing.Size(370, 330);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 347);
            this.panel1.TabIndex = 4;
            // 
            // cbRemoteNetworkWatchdog
            // 
            this.cbRemoteNetworkWatchdog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemoteNetworkWatchdog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteNetworkWatchdog.FormattingEnabled = true;
            this.cbRemoteNetworkWatchdog.Items.AddRange(new object[] {
            "Disabled",
            "3 minutes",
            "6 minutes",
            "9 minutes",
            "12 minutes",
            "15 minutes",
            "18 minutes",
            "21 minutes",
            "24 minutes",
            "27 minutes",
            "30 minutes"});
            this.cbRemoteNetworkWatchdog.Location = new System.Drawing.Point(116, 223);
            this.cbRemoteNetworkWatchdog.Name = "cbRemoteNetworkWatchdog";
            this.cbRemoteNetworkWatchdog.Size = new System.Drawing.Size(249, 21);
            this.cbRemoteNetworkWatchdog.TabIndex = 51;
            // 
            // lblRemoteNetworkWatchdog
            // 
            this.lblRemoteNetworkWatchdog.AutoSize = true;
            this.lblRemoteNetworkWatchdog.Location = new System.Drawing.Point(12, 226);
            this.lblRemoteNetworkWatchdog.Name = "lblRemoteNetworkWatchdog";
            this.lblRemoteNetworkWatchdog.Size = new System.Drawing.Size(103, 13);
            this.lblRemoteNetworkWatchdog.TabIndex = 50;
            this.lblRemoteNetworkWatchdog.Text = "Network Watchdog:";
            // 
            // cbRemoteChannelVerification
            // 
            this.cbRemoteChannelVerification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemoteChannelVerification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteChannelVerification.FormattingEnabled = true;
            this.cbRemoteChannelVerification.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cbRemoteChannelVerification.Location = new System.Drawing.Point(116, 194);
            this.cbRemoteChannelVerification.Name = "cbRemoteChannelVerification";
            this.cbRemoteChannelVerification.Size = new System.Drawing.Size(249, 21);
            this.cbRemoteChannelVerification.TabIndex = 49;
            // 
            // lblRemoteChannelVerification
            // 
            this.lblRemoteChannelVerification.AutoSize = true;
            this.lblRemoteChannelVerification.Location = new System.Drawing.Point(12, 197);
            this.lblRemoteChannelVerification.Name = "lblRemoteChannelVerification";
            this.lblRemoteChannelVerification.Size = new System.Drawing.Size(104, 13);
            this.lblRemoteChannelVerification.TabIndex = 48;
            this.lblRemoteChannelVerification.Text = "Channel Verification:";
            // 
            // tbRemoteNodeIdentifier
            // 
            this.tbRemoteNodeIdentifier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemoteNodeIdentifier.Location = new System.Drawing.Point(116, 250);
            this.tbRemoteNodeIdentifier.MaxLength = 20;
            this.tbRemoteNodeIdentifier.Name = "tbRemoteNodeIdentifier";
            this.tbRemoteNodeIdentifier.Size = new System.Drawing.Size(249, 20);
            this.tbRemoteNodeIdentifier.TabIndex = 47;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 253);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 13);
            this.label19.TabIndex = 46;
            this.label19.Text = "Node Identifier:";
            // 
            // tbRemoteRSSI
            // 
            this.tbRemoteRSSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemoteRSSI.Enabled = false;
            this.tbRemoteRSSI.Location = new System.Drawing.Point(116, 62);
            this.tbRemoteRSSI.MaxLength = 72;
            this.tbRemoteRSSI.Name = "tbRemoteRSSI";
            this.tbRemoteRSSI.Size = new System.Drawing.Size(249, 20);
            this.tbRemoteRSSI.TabIndex = 45;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 65);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 13);
            this.label18.TabIndex = 44;
            this.label18.Text = "RSSI:";
            // 
            // tbRemoteOperatingChannel
            // 
            this.tbRemoteOperatingChannel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemoteOperatingChannel.Enabled = false;
            this.tbRemoteOperatingChannel.Location = new System.Drawing.Point(116, 88);
            this.tbRemoteOperatingChannel.MaxLength = 72;
            this.tbRemoteOperatingChannel.Name = "tbRemoteOperatingChannel";
            this.tbRemoteOperatingChannel.Size = new System.Drawing.Size(249, 20);
            this.tbRemoteOperatingChannel.TabIndex = 42;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 91);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(101, 13);
            this.label16.TabIndex = 41;
            this.label16.Text = "Operating Channel: ";
            // 
            // bttnCommitRemote
            // 
            this.bttnCommitRemote.Location = new System.Drawing.Point(180, 323);
            this.bttnCommitRemote.Name = "bttnCommitRemote";
            this.bttnCommitRemote.Size = new System.Drawing.Size(67, 23);
            this.bttnCommitRemote.TabIndex = 38;
            this.bttnCommitRemote.Text = "Commit";
            this.bttnCommitRemote.UseVisualStyleBackColor = true;
            this.bttnCommitRemote.Click += new System.EventHandler(this.bttnCommitRemote_Click);
            // 
            // bttnRemoteFactoryReset
            // 
            this.bttnRemoteFactoryReset.Location = new System.Drawing.Point(298, 323);
            this.bttnRemoteFactoryReset.Name = "bttnRemoteFactoryReset";
            this.bttnRemoteFactoryReset.Size = new System.Drawing.Size(67, 23);
            this.bttnRemoteFactoryReset.TabIndex = 37;
            this.bttnRemoteFactoryReset.Text = "Fac. Reset";
            this.bttnRemoteFactoryReset.UseVisualStyleBackColor = true;
            this.bttnRemoteFactoryReset.Click += new System.EventHandler(this.bttnRemoteFactoryReset_Click);
            // 
            // cbRemoteAPIEnabled
            // 
            this.cbRemoteAPIEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemoteAPIEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteAPIEnabled.FormattingEnabled = true;
            this.cbRemoteAPIEnabled.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cbRemoteAPIEnabled.Location = new System.Drawing.Point(116, 167);
            this.cbRemoteAPIEnabled.Name = "cbRemoteAPIEnabled";
            this.cbRemoteAPIEnabled.Size = new System.Drawing.Size(249, 21);
            this.cbRemoteAPIEnabled.TabIndex = 36;
            // 
            // cbRemoteBaudRate
            // 
            this.cbRemoteBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRemoteBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemoteBaudRate.FormattingEnabled = true;
            this.cbRemoteBaudRate.Location = new System.Drawing.Point(116, 140);
            this.cbRemoteBaudRate.Name = "cbRemoteBaudRate";
            this.cbRemoteBaudRate.Size = new System.Drawing.Size(249, 21);
            this.cbRemoteBaudRate.TabIndex = 35;
            // 
            // bttnSetRemoteXBeeSettings
            // 
            this.bttnSetRemoteXBeeSettings.Location = new System.Drawing.Point(96, 323);
            this.bttnSetRemoteXBeeSettings.Name = "bttnSetRemoteXBeeSettings";
            this.bttnSetRemoteXBeeSettings.Size = new System.Drawing.Size(67, 23);
            this.bttnSetRemoteXBeeSettings.TabIndex = 34;
            this.bttnSetRemoteXBeeSettings.Text = "Set";
            this.bttnSetRemoteXBeeSettings.UseVisualStyleBackColor = true;
            this.bttnSetRemoteXBeeSettings.Click += new System.EventHandler(this.bttnSetRemoteXBeeSettings_Click);
            // 
            // bttnGetRemoteXBeeSettings
            // 
            this.bttnGetRemoteXBeeSettings.Location = new System.Drawing.Point(14, 323);
            this.bttnGetRemoteXBeeSettings.Name = "bttnGetRemoteXBeeSettings";
            this.bttnGetRemoteXBeeSettings.Size = new System.Drawing.Size(67, 23);
            this.bttnGetRemoteXBeeSettings.TabIndex = 27;
            this.bttnGetRemoteXBeeSettings.Text = "Get";
            this.bttnGetRemoteXBeeSettings.UseVisualStyleBackColor = true;
            this.bttnGetRemoteXBeeSettings.Click += new System.EventHandler(this.bttnGetRemoteXBeeSettings_Click);
            // 
            // tbRemoteHardware
            // 
            this.tbRemoteHardware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemoteHardware.Enabled = false;
            this.tbRemoteHardware.Location = new System.Drawing.Point(116, 36);
            this.tbRemoteHardware.MaxLength = 72;
            this.tbRemoteHardware.Name = "tbRemoteHardware";
            this.tbRemoteHardware.Size = new System.Drawing.Size(249, 20);
            this.tbRemoteHardware.TabIndex = 33;
            // 
            // tbRemoteFirmware
            // 
            this.tbRemoteFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemoteFirmware.Enabled = false;
            this.tbRemoteFirmware.Location = new System.Drawing.Point(116, 7);
            this.tbRemoteFirmware.MaxLength = 72;
            this.tbRemoteFirmware.Name = "tbRemoteFirmware";
            this.tbRemoteFirmware.Size = new System.Drawing.Size(249, 20);
            this.tbRemoteFirmware.TabIndex = 32;
            // 
            // tbRemotePanID
            // 
            this.tbRemotePanID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRemotePanID.Location = new System.Drawing.Point(116, 114);
            this.tbRemotePanID.MaxLength = 16;
            this.tbRemotePanID.Name = "tbRemotePanID";
            this.tbRemotePanID.Size = new System.Drawing.Size(249, 20);
            this.tbRemotePanID.TabIndex = 29;
            this.tbRemotePanID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPanID_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "Hardware Version: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Firmware Version:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 170);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(109, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Escaped Characters: ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 117);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "PAN ID (hex): ";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 143);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Baud Rate: ";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.pnlTxRequest);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(392, 359);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Transmit Payload";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cbStatus
            // 
            this.cbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Location = new System.Drawing.Point(80, 28);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(347, 21);
            this.cbStatus.TabIndex = 30;
            this.cbStatus.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbStatus_DrawItem);
            this.cbStatus.SelectedIndexChanged += new System.EventHandler(this.cbStatus_SelectedIndexChanged);
            // 
            // XBeeSeries2Configuration
            // 
            this.Controls.Add(this.cbStatus);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "XBeeSeries2Configuration";
            this.Size = new System.Drawing.Size(460, 451);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTxRequest.ResumeLayout(false);
            this.pnlTxRequest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPayload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudByteForPayload)).EndInit();
            this.pnlATCommand.ResumeLayout(false);
            this.pnlATCommand.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector1;
        private System.Windows.Forms.Panel pnlTxRequest;
        private System.Windows.Forms.Panel pnlATCommand;
        private System.Windows.Forms.Label label3;
        private ZENVAREL.Controls.SafeDataGridView dgvPayload;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bttnByteAdd;
        private System.Windows.Forms.TextBox tbStringForPayload;
        private System.Windows.Forms.Button bttnStringAdd;
        private System.Windows.Forms.NumericUpDown nudByteForPayload;
        private System.Windows.Forms.ComboBox cbRemoteAddresses;
        private System.Windows.Forms.Label lblDA;
        private System.Windows.Forms.Button bttnSend;
        private System.Windows.Forms.Button bttnClear;
        private System.Windows.Forms.Button bttnSetLocalXbeeSettings;
        private System.Windows.Forms.Button bttnGetLocalXbeeSettings;
        private System.Windows.Forms.TextBox tbLocalHardware;
        private System.Windows.Forms.TextBox tbLocalFirmware;
        private System.Windows.Forms.TextBox tbLocalPanID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbLocalBaudRate;
        private System.Windows.Forms.ComboBox cbLocalAPIEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bttnCommitLocal;
        private System.Windows.Forms.Button bttbLocalFacReset;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bttnCommitRemote;
        private System.Windows.Forms.Button bttnRemoteFactoryReset;
        private System.Windows.Forms.ComboBox cbRemoteAPIEnabled;
        private System.Windows.Forms.ComboBox cbRemoteBaudRate;
        private System.Windows.Forms.Button bttnSetRemoteXBeeSettings;
        private System.Windows.Forms.Button bttnGetRemoteXBeeSettings;
        private System.Windows.Forms.TextBox tbRemoteHardware;
        private System.Windows.Forms.TextBox tbRemoteFirmware;
        private System.Windows.Forms.TextBox tbRemotePanID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbDestinationAddresses;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbLocalOperatingChannel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbRemoteOperatingChannel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.TextBox tbLocalRSSI;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbRemoteRSSI;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbLocalNodeIdentifier;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbRemoteNodeIdentifier;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmChar;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDec;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmHex;
        private System.Windows.Forms.Button bttnNetworkReset;
        private System.Windows.Forms.ToolStripButton tsBttnDiscovery;
        private System.Windows.Forms.ComboBox cbRemoteChannelVerification;
        private System.Windows.Forms.Label lblRemoteChannelVerification;
        private System.Windows.Forms.ComboBox cbLocalChannelVerification;
        private System.Windows.Forms.Label lblLocalChannelVerification;
        private System.Windows.Forms.ComboBox cbLocalNetworkWatchdog;
        private System.Windows.Forms.Label lblLocalNetworkWatchdog;
        private System.Windows.Forms.ComboBox cbRemoteNetworkWatchdog;
        private System.Windows.Forms.Label lblRemoteNetworkWatchdog;
        private System.Windows.Forms.ComboBox cbStatus;
    }
}
