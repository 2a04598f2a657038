namespace ZENVAREL.SerialEngine.UI.Editors
{
    partial class frmConfigureMqttClient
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
            this.lblTopics = new System.Windows.Forms.Label();
            this.txtTopics = new System.Windows.Forms.TextBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.grpBroker.SuspendLayout();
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
            // lblTopics
            // 
            this.lblTopics.AutoSize = true;
            this.lblTopics.Location = new System.Drawing.Point(8, 200);
            this.lblTopics.Name = "lblTopics";
            this.lblTopics.Text = "Subscribe to (one topic a line):";
            // 
            // txtTopics
            // 
            this.txtTopics.AcceptsReturn = true;
            this.txtTopics.Location = new System.Drawing.Point(8, 218);
            this.txtTopics.Multiline = true;
            this.txtTopics.Name = "txtTopics";
            this.txtTopics.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTopics.Size = new System.Drawing.Size(372, 80);
            this.txtTopics.TabIndex = 1;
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
            // frmConfigureMqttClient
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(388, 338);
            this.Controls.Add(this.grpBroker);
            this.Controls.Add(this.lblTopics);
            this.Controls.Add(this.txtTopics);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigureMqttClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure MQTT Connection";
            this.grpBroker.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBroker;
        private ZENVAREL.SerialEngine.UI.Editors.ccMqttBrokerSettings ccBroker;
        private System.Windows.Forms.Label lblTopics;
        private System.Windows.Forms.TextBox txtTopics;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
    }
}
