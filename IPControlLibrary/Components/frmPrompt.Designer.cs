namespace IPControlLibrary.Components {
    partial class frmPrompt {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bttnNo = new System.Windows.Forms.Button();
            this.bttnYes = new System.Windows.Forms.Button();
            this.tmrSend = new System.Windows.Forms.Timer(this.components);
            this.lblPrompt = new System.Windows.Forms.Label();
            this.scPrompts = new System.Windows.Forms.SplitContainer();
            this.bttnSelectAll = new System.Windows.Forms.Button();
            this.bttnStopSending = new System.Windows.Forms.Button();
            this.lbPrompts = new System.Windows.Forms.ListBox();
            this.bttnIgnore = new System.Windows.Forms.Button();
            this.lblSending = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.scPrompts)).BeginInit();
            this.scPrompts.Panel1.SuspendLayout();
            this.scPrompts.Panel2.SuspendLayout();
            this.scPrompts.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnNo
            // 
            this.bttnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bttnNo.Location = new System.Drawing.Point(496, 124);
            this.bttnNo.Name = "bttnNo";
            this.bttnNo.Size = new System.Drawing.Size(75, 23);
            this.bttnNo.TabIndex = 4;
            this.bttnNo.Text = "No";
            this.bttnNo.UseVisualStyleBackColor = true;
            this.bttnNo.Click += new System.EventHandler(this.bttnNo_Click);
            // 
            // bttnYes
            // 
            this.bttnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bttnYes.Location = new System.Drawing.Point(415, 124);
            this.bttnYes.Name = "bttnYes";
            this.bttnYes.Size = new System.Drawing.Size(75, 23);
            this.bttnYes.TabIndex = 3;
            this.bttnYes.Text = "Yes";
            this.bttnYes.UseVisualStyleBackColor = true;
            this.bttnYes.Click += new System.EventHandler(this.bttnYes_Click);
            // 
            // tmrSend
            // 
            this.tmrSend.Enabled = true;
            this.tmrSend.Tick += new System.EventHandler(this.tmrSend_Tick);
            // 
            // lblPrompt
            // 
            this.lblPrompt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrompt.Location = new System.Drawing.Point(0, 0);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(186, 103);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "Launch the missle?";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // scPrompts
            // 
            this.scPrompts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scPrompts.Location = new System.Drawing.Point(12, 12);
            this.scPrompts.Name = "scPrompts";
            // 
            // scPrompts.Panel1
            // 
            this.scPrompts.Panel1.Controls.Add(this.lblPrompt);
            // 
            // scPrompts.Panel2
            // 
            this.scPrompts.Panel2.Controls.Add(this.lbPrompts);
            this.scPrompts.Size = new System.Drawing.Size(559, 103);
            this.scPrompts.SplitterDistance = 186;
            this.scPrompts.TabIndex = 2;
            // 
            // bttnSelectAll
            // 
            this.bttnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnSelectAll.Location = new System.Drawing.Point(93, 124);
            this.bttnSelectAll.Name = "bttnSelectAll";
            this.bttnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.bttnSelectAll.TabIndex = 0;
            this.bttnSelectAll.Text = "Select All";
            this.bttnSelectAll.UseVisualStyleBackColor = true;
            this.bttnSelectAll.Click += new System.EventHandler(this.bttnSelectAll_Click);
            // 
            // bttnStopSending
            // 
            this.bttnStopSending.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnStopSending.Location = new System.Drawing.Point(174, 124);
            this.bttnStopSending.Name = "bttnStopSending";
            this.bttnStopSending.Size = new System.Drawing.Size(75, 23);
            this.bttnStopSending.TabIndex = 1;
            this.bttnStopSending.Text = "Stop";
            this.bttnStopSending.UseVisualStyleBackColor = true;
            this.bttnStopSending.Click += new System.EventHandler(this.bttnStopSending_Click);
            // 
            // lbPrompts
            // 
            this.lbPrompts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPrompts.FormattingEnabled = true;
            this.lbPrompts.Location = new System.Drawing.Point(0, 0);
            this.lbPrompts.Name = "lbPrompts";
            this.lbPrompts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbPrompts.Size = new System.Drawing.Size(369, 103);
            this.lbPrompts.TabIndex = 0;
            this.lbPrompts.SelectedIndexChanged += new System.EventHandler(this.lbPrompts_SelectedIndexChanged);
            // 
            // bttnIgnore
            // 
            this.bttnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnIgnore.Location = new System.Drawing.Point(12, 124);
            this.bttnIgnore.Name = "bttnIgnore";
            this.bttnIgnore.Size = new System.Drawing.Size(75, 23);
            this.bttnIgnore.TabIndex = 2;
            this.bttnIgnore.Text = "Ignore";
            this.bttnIgnore.UseVisualStyleBackColor = true;
            this.bttnIgnore.Click += new System.EventHandler(this.bttnIgnore_Click);
            // 
            // lblSending
            // 
            this.lblSending.AutoSize = true;
            this.lblSending.Location = new System.Drawing.Point(255, 129);
            this.lblSending.Name = "lblSending";
            this.lblSending.Size = new System.Drawing.Size(97, 13);
            this.lblSending.TabIndex = 5;
            this.lblSending.Text = "Sending responses";
            // 
            // frmPrompt
            // 
            this.AcceptButton = this.bttnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnNo;
            this.ClientSize = new System.Drawing.Size(583, 156);
            this.Controls.Add(this.lblSending);
            this.Controls.Add(this.bttnIgnore);
            this.Controls.Add(this.bttnStopSending);
            this.Controls.Add(this.bttnSelectAll);
            this.Controls.Add(this.scPrompts);
            this.Controls.Add(this.bttnYes);
            this.Controls.Add(this.bttnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrompt";
            this.Text = "MegunoLink";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrompt_FormClosing);
            this.scPrompts.Panel1.ResumeLayout(false);
            this.scPrompts.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPrompts)).EndInit();
            this.scPrompts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bttnNo;
        private System.Windows.Forms.Button bttnYes;
        private System.Windows.Forms.Timer tmrSend;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.SplitContainer scPrompts;
        private System.Windows.Forms.Button bttnSelectAll;
        private System.Windows.Forms.Button bttnStopSending;
        private System.Windows.Forms.ListBox lbPrompts;
        private System.Windows.Forms.Button bttnIgnore;
        private System.Windows.Forms.Label lblSending;
    }
}
