namespace ZENVAREL.Visualizers.Sources
{
    partial class ccFile
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bttnReset;
        private System.Windows.Forms.Button bttnRemove;
        private System.Windows.Forms.TextBox txtName;
        private ZENVAREL.Controls.ccFilePath ccFilePath;
        private System.Windows.Forms.TrackBar tbPosition;
        private System.Windows.Forms.Button bttnAdvanced;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer tmrFilePosition;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZENVAREL.SerialEngine.UI.Editors.ccConnectButton ccConnectButton1;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccFile));
            this.bttnReset = new System.Windows.Forms.Button();
            this.bttnRemove = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.ccFilePath = new ZENVAREL.Controls.ccFilePath();
            this.tbPosition = new System.Windows.Forms.TrackBar();
            this.bttnAdvanced = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tmrFilePosition = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ccConnectButton1 = new ZENVAREL.SerialEngine.UI.Editors.ccConnectButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bttnReset
            // 
            this.bttnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnReset.Image = ZENVAREL.Properties.Resources.MoveFirst;
            this.bttnReset.Location = new System.Drawing.Point(371, 33);
            this.bttnReset.Name = "bttnReset";
            this.bttnReset.Size = new System.Drawing.Size(23, 23);
            this.bttnReset.TabIndex = 22;
            this.bttnReset.UseVisualStyleBackColor = true;
            this.bttnReset.Click += new System.EventHandler(this.bttnReset_Click);
            // 
            // bttnRemove
            // 
            this.bttnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnRemove.Image = ((System.Drawing.Image)(resources.GetObject("bttnRemove.Image")));
            this.bttnRemove.Location = new System.Drawing.Point(404, 5);
            this.bttnRemove.Name = "bttnRemove";
            this.bttnRemove.Size = new System.Drawing.Size(23, 23);
            this.bttnRemove.TabIndex = 20;
            this.bttnRemove.UseVisualStyleBackColor = true;
            this.bttnRemove.Click += new System.EventHandler(this.bttnRemove_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(3, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(136, 20);
            this.txtName.TabIndex = 19;
            this.txtName.Text = "Default";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // ccFilePath
            // 
            this.ccFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccFilePath.BrowseType = ZENVAREL.Controls.ccFilePath.EBrowse.OpenFile;
            this.ccFilePath.Filter = "Text files (*.txt)|*.txt|All files|*.*";
            this.ccFilePath.Label = "Source:";
            this.ccFilePath.Location = new System.Drawing.Point(145, 4);
            this.ccFilePath.Name = "ccFilePath";
            this.ccFilePath.SelectorEnabled = false;
            this.ccFilePath.Size = new System.Drawing.Size(253, 23);
            this.ccFilePath.TabIndex = 24;
            this.ccFilePath.Title = "";
            this.ccFilePath.PathChanged += new System.EventHandler(this.ccFilePath_PathChanged);
            // 
            // tbPosition
            // 
            this.tbPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPosition.AutoSize = false;
            this.tbPosition.Location = new System.Drawing.Point(188, 33);
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.Size = new System.Drawing.Size(177, 23);
            this.tbPosition.SmallChange = 2;
            this.tbPosition.TabIndex = 25;
            this.tbPosition.TickFrequency = 2;
            this.tbPosition.ValueChanged += new System.EventHandler(this.tbPosition_ValueChanged);
            // 
            // bttnAdvanced
            // 
            this.bttnAdvanced.Location = new System.Drawing.Point(107, 33);
            this.bttnAdvanced.Name = "bttnAdvanced";
            this.bttnAdvanced.Size = new System.Drawing.Size(75, 23);
            this.bttnAdvanced.TabIndex = 26;
            this.bttnAdvanced.Text = "Advanced";
            this.bttnAdvanced.UseVisualStyleBackColor = true;
            this.bttnAdvanced.Click += new System.EventHandler(this.bttnAdvanced_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 3);
            this.panel1.TabIndex = 27;
            // 
            // tmrFilePosition
            // 
            this.tmrFilePosition.Tick += new System.EventHandler(this.tmrFilePosition_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ZENVAREL.Properties.Resources.file_Icon;
            this.pictureBox1.Location = new System.Drawing.Point(404, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            // 
            // ccConnectButton1
            // 
            this.ccConnectButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ccConnectButton1.AutoCheck = false;
            this.ccConnectButton1.AutoSize = true;
            this.ccConnectButton1.Enabled = false;
            this.ccConnectButton1.Image = ((System.Drawing.Image)(resources.GetObject("ccConnectButton1.Image")));
            this.ccConnectButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ccConnectButton1.Location = new System.Drawing.Point(3, 33);
            this.ccConnectButton1.Margin = new System.Windows.Forms.Padding(0);
            this.ccConnectButton1.Name = "ccConnectButton1";
            this.ccConnectButton1.Size = new System.Drawing.Size(73, 23);
            this.ccConnectButton1.Source = null;
            this.ccConnectButton1.TabIndex = 39;
            this.ccConnectButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ccConnectButton1.UseVisualStyleBackColor = true;
            // 
            // ccFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ccConnectButton1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnAdvanced);
            this.Controls.Add(this.tbPosition);
            this.Controls.Add(this.ccFilePath);
            this.Controls.Add(this.bttnReset);
            this.Controls.Add(this.bttnRemove);
            this.Controls.Add(this.txtName);
            this.Name = "ccFile";
            this.Size = new System.Drawing.Size(430, 71);
            ((System.ComponentModel.ISupportInitialize)(this.tbPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
