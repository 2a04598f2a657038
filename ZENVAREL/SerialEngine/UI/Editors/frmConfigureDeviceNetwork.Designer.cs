namespace ZENVAREL.SerialEngine.UI.Editors
{
    partial class frmConfigureDeviceNetwork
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

        private void InitializeComponent()
        {
            this.grpBroker = new System.Windows.Forms.GroupBox();
            this.ccBroker = new ZENVAREL.SerialEngine.UI.Editors.ccMqttBrokerSettings();
            this.grpTopics = new System.Windows.Forms.GroupBox();
            this.lblRootTopic = new System.Windows.Forms.Label();
            this.txtRootTopic = new System.Windows.Forms.TextBox();
            this.lblStatusTopic = new System.Windows.Forms.Label();
            this.txtStatusTopic = new System.Windows.Forms.TextBox();
            this.lblStreamTopic = new System.Windows.Forms.Label();
            this.txtStreamTopic = new System.Windows.Forms.TextBox();
            this.lblCommandTopic = new System.Windows.Forms.Label();
            this.txtCommandTopic = new System.Windows.Forms.TextBox();
            this.lblResponseTopic = new System.Windows.Forms.Label();
            this.txtResponseTopic = new System.Windows.Forms.TextBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.grpBroker.SuspendLayout();
            this.grpTopics.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBroker
            // 
            this.grpBroker.Controls.Add(this.ccBroker);
            this.grpBroker.Location = new System.Drawing.Point(8, 8);
            this.grpBroker.Name = "grpBroker";
            this.grpBroker.Size = new System.Drawing.Size(372, 184);
            this.grpBroker.TabIndex = 0;
            this.grpBroker.TabStop = false;
            this.grpBroker.Text = "Broker";
            // 
            // ccBroker
            // 
            this.ccBroker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccBroker.Location = new System.Drawing.Point(8, 16);
            this.ccBroker.Name = "ccBroker";
            this.ccBroker.Size = new System.Drawing.Size(356, 162);
            this.ccBroker.TabIndex = 0;
            // 
            // grpTopics
            // 
            this.grpTopics.Controls.Add(this.lblRootTopic);
            this.grpTopics.Controls.Add(this.txtRootTopic);
            this.grpTopics.Controls.Add(this.lblStatusTopic);
            this.grpTopics.Controls.Add(this.txtStatusTopic);
            this.grpTopics.Controls.Add(this.lblStreamTopic);
            this.grpTopics.Controls.Add(this.txtStreamTopic);
            this.grpTopics.Controls.Add(this.lblCommandTopic);
            this.grpTopics.Controls.Add(this.txtCommandTopic);
            this.grpTopics.Controls.Add(this.lblResponseTopic);
            this.grpTopics.Controls.Add(this.txtResponseTopic);
            this.grpTopics.Location = new System.Drawing.Point(8, 198);
            this.grpTopics.Name = "grpTopics";
            this.grpTopics.Size = new System.Drawing.Size(372, 100);
            this.grpTopics.TabIndex = 1;
            this.grpTopics.TabStop = false;
            this.grpTopics.Text = "Topics (root/device/leaf)";
            // 
            // lblRootTopic
            // 
            this.lblRootTopic.AutoSize = true;
            this.lblRootTopic.Location = new System.Drawing.Point(8, 21);
            this.lblRootTopic.Name = "lblRootTopic";
            this.lblRootTopic.Text = "Root:";
            // 
            // txtRootTopic
            // 
            this.txtRootTopic.Location = new System.Drawing.Point(88, 18);
            this.txtRootTopic.Name = "txtRootTopic";
            this.txtRootTopic.Size = new System.Drawing.Size(272, 20);
            this.txtRootTopic.TabIndex = 0;
            // 
            // lblStatusTopic
            // 
            this.lblStatusTopic.AutoSize = true;
            this.lblStatusTopic.Location = new System.Drawing.Point(8, 47);
            this.lblStatusTopic.Name = "lblStatusTopic";
            this.lblStatusTopic.Text = "Status:";
            // 
            // txtStatusTopic
            // 
            this.txtStatusTopic.Location = new System.Drawing.Point(88, 44);
            this.txtStatusTopic.Name = "txtStatusTopic";
            this.txtStatusTopic.Size = new System.Drawing.Size(100, 20);
            this.txtStatusTopic.TabIndex = 1;
            // 
            // lblStreamTopic
            // 
            this.lblStreamTopic.AutoSize = true;
            this.lblStreamTopic.Location = new System.Drawing.Point(196, 47);
            this.lblStreamTopic.Name = "lblStreamTopic";
            this.lblStreamTopic.Text = "Stream:";
            // 
            // txtStreamTopic
            // 
            this.txtStreamTopic.Location = new System.Drawing.Point(260, 44);
            this.txtStreamTopic.Name = "txtStreamTopic";
            this.txtStreamTopic.Size = new System.Drawing.Size(100, 20);
            this.txtStreamTopic.TabIndex = 2;
            // 
            // lblCommandTopic
            // 
            this.lblCommandTopic.AutoSize = true;
            this.lblCommandTopic.Location = new System.Drawing.Point(8, 73);
            this.lblCommandTopic.Name = "lblCommandTopic";
            this.lblCommandTopic.Text = "Command:";
            // 
            // txtCommandTopic
            // 
            this.txtCommandTopic.Location = new System.Drawing.Point(88, 70);
            this.txtCommandTopic.Name = "txtCommandTopic";
            this.txtCommandTopic.Size = new System.Drawing.Size(100, 20);
            this.txtCommandTopic.TabIndex = 3;
            // 
            // lblResponseTopic
            // 
            this.lblResponseTopic.AutoSize = true;
            this.lblResponseTopic.Location = new System.Drawing.Point(196, 73);
            this.lblResponseTopic.Name = "lblResponseTopic";
            this.lblResponseTopic.Text = "Response:";
            // 
            // txtResponseTopic
            // 
            this.txtResponseTopic.Location = new System.Drawing.Point(260, 70);
            this.txtResponseTopic.Name = "txtResponseTopic";
            this.txtResponseTopic.Size = new System.Drawing.Size(100, 20);
            this.txtResponseTopic.TabIndex = 4;
            // 
            // bttnOK
            // 
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(224, 306);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 2;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            // 
            // bttnCancel
            // 
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(305, 306);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 3;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // frmConfigureDeviceNetwork
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(388, 338);
            this.Controls.Add(this.grpBroker);
            this.Controls.Add(this.grpTopics);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigureDeviceNetwork";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure MQTT Device Network";
            this.grpBroker.ResumeLayout(false);
            this.grpTopics.ResumeLayout(false);
            this.grpTopics.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBroker;
        private ZENVAREL.SerialEngine.UI.Editors.ccMqttBrokerSettings ccBroker;
        private System.Windows.Forms.GroupBox grpTopics;
        private System.Windows.Forms.Label lblRootTopic;
        private System.Windows.Forms.TextBox txtRootTopic;
        private System.Windows.Forms.Label lblStatusTopic;
        private System.Windows.Forms.TextBox txtStatusTopic;
        private System.Windows.Forms.Label lblStreamTopic;
        private System.Windows.Forms.TextBox txtStreamTopic;
        private System.Windows.Forms.Label lblCommandTopic;
        private System.Windows.Forms.TextBox txtCommandTopic;
        private System.Windows.Forms.Label lblResponseTopic;
        private System.Windows.Forms.TextBox txtResponseTopic;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
    }
}
