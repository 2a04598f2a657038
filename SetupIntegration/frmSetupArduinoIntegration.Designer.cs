namespace SetupIntegration
{
    partial class frmSetupArduinoIntegration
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbArduino = new System.Windows.Forms.PictureBox();
            this.lblIntro = new System.Windows.Forms.Label();
            this.gbArduino = new System.Windows.Forms.GroupBox();
            this.tbArduinoFolder = new System.Windows.Forms.TextBox();
            this.bttnBrowse = new System.Windows.Forms.Button();
            this.lblArduinoVersion = new System.Windows.Forms.Label();
            this.gbLibrary = new System.Windows.Forms.GroupBox();
            this.lblLibraryStatus = new System.Windows.Forms.Label();
            this.bttnLibraryInstall = new System.Windows.Forms.Button();
            this.bttnLibraryRemove = new System.Windows.Forms.Button();
            this.gbUploadMonitor = new System.Windows.Forms.GroupBox();
            this.lblMonitorStatus = new System.Windows.Forms.Label();
            this.bttnMonitorUpdate = new System.Windows.Forms.Button();
            this.bttnMonitorRemove = new System.Windows.Forms.Button();
            this.bttnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbArduino)).BeginInit();
            this.gbArduino.SuspendLayout();
            this.gbLibrary.SuspendLayout();
            this.gbUploadMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbArduino
            // 
            this.pbArduino.Image = global::SetupIntegration.Properties.Resources.ArduinoProgram;
            this.pbArduino.Location = new System.Drawing.Point(12, 12);
            this.pbArduino.Name = "pbArduino";
            this.pbArduino.Size = new System.Drawing.Size(48, 48);
            this.pbArduino.TabIndex = 0;
            this.pbArduino.TabStop = false;
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(70, 12);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(360, 48);
            this.lblIntro.TabIndex = 1;
            this.lblIntro.Text = "Install the EvbeRex Pro Arduino library into your sketchbook and the upload monitor into the Arduino IDE.";
            // 
            // gbArduino
            // 
            this.gbArduino.Controls.Add(this.tbArduinoFolder);
            this.gbArduino.Controls.Add(this.bttnBrowse);
            this.gbArduino.Controls.Add(this.lblArduinoVersion);
            this.gbArduino.Location = new System.Drawing.Point(12, 70);
            this.gbArduino.Name = "gbArduino";
            this.gbArduino.Size = new System.Drawing.Size(418, 75);
            this.gbArduino.TabIndex = 2;
            this.gbArduino.TabStop = false;
            this.gbArduino.Text = "Arduino IDE folder";
            // 
            // tbArduinoFolder
            // 
            this.tbArduinoFolder.Location = new System.Drawing.Point(10, 20);
            this.tbArduinoFolder.Name = "tbArduinoFolder";
            this.tbArduinoFolder.ReadOnly = true;
            this.tbArduinoFolder.Size = new System.Drawing.Size(364, 20);
            this.tbArduinoFolder.TabIndex = 0;
            // 
            // bttnBrowse
            // 
            this.bttnBrowse.Image = global::SetupIntegration.Properties.Resources.OpenBrowse;
            this.bttnBrowse.Location = new System.Drawing.Point(380, 18);
            this.bttnBrowse.Name = "bttnBrowse";
            this.bttnBrowse.Size = new System.Drawing.Size(28, 23);
            this.bttnBrowse.TabIndex = 1;
            this.bttnBrowse.UseVisualStyleBackColor = true;
            this.bttnBrowse.Click += new System.EventHandler(this.bttnBrowse_Click);
            // 
            // lblArduinoVersion
            // 
            this.lblArduinoVersion.AutoSize = true;
            this.lblArduinoVersion.Location = new System.Drawing.Point(10, 50);
            this.lblArduinoVersion.Name = "lblArduinoVersion";
            this.lblArduinoVersion.TabIndex = 2;
            // 
            // gbLibrary
            // 
            this.gbLibrary.Controls.Add(this.lblLibraryStatus);
            this.gbLibrary.Controls.Add(this.bttnLibraryInstall);
            this.gbLibrary.Controls.Add(this.bttnLibraryRemove);
            this.gbLibrary.Location = new System.Drawing.Point(12, 155);
            this.gbLibrary.Name = "gbLibrary";
            this.gbLibrary.Size = new System.Drawing.Size(418, 55);
            this.gbLibrary.TabIndex = 3;
            this.gbLibrary.TabStop = false;
            this.gbLibrary.Text = "Arduino library";
            // 
            // lblLibraryStatus
            // 
            this.lblLibraryStatus.Location = new System.Drawing.Point(10, 20);
            this.lblLibraryStatus.Name = "lblLibraryStatus";
            this.lblLibraryStatus.Size = new System.Drawing.Size(236, 28);
            this.lblLibraryStatus.TabIndex = 0;
            // 
            // bttnLibraryInstall
            // 
            this.bttnLibraryInstall.Location = new System.Drawing.Point(252, 18);
            this.bttnLibraryInstall.Name = "bttnLibraryInstall";
            this.bttnLibraryInstall.Size = new System.Drawing.Size(75, 23);
            this.bttnLibraryInstall.TabIndex = 1;
            this.bttnLibraryInstall.Text = "Install";
            this.bttnLibraryInstall.UseVisualStyleBackColor = true;
            this.bttnLibraryInstall.Click += new System.EventHandler(this.bttnLibraryInstall_Click);
            // 
            // bttnLibraryRemove
            // 
            this.bttnLibraryRemove.Location = new System.Drawing.Point(333, 18);
            this.bttnLibraryRemove.Name = "bttnLibraryRemove";
            this.bttnLibraryRemove.Size = new System.Drawing.Size(75, 23);
            this.bttnLibraryRemove.TabIndex = 2;
            this.bttnLibraryRemove.Text = "Remove";
            this.bttnLibraryRemove.UseVisualStyleBackColor = true;
            this.bttnLibraryRemove.Click += new System.EventHandler(this.bttnLibraryRemove_Click);
            // 
            // gbUploadMonitor
            // 
            this.gbUploadMonitor.Controls.Add(this.lblMonitorStatus);
            this.gbUploadMonitor.Controls.Add(this.bttnMonitorUpdate);
            this.gbUploadMonitor.Controls.Add(this.bttnMonitorRemove);
            this.gbUploadMonitor.Location = new System.Drawing.Point(12, 220);
            this.gbUploadMonitor.Name = "gbUploadMonitor";
            this.gbUploadMonitor.Size = new System.Drawing.Size(418, 55);
            this.gbUploadMonitor.TabIndex = 4;
            this.gbUploadMonitor.TabStop = false;
            this.gbUploadMonitor.Text = "Upload monitor";
            // 
            // lblMonitorStatus
            // 
            this.lblMonitorStatus.Location = new System.Drawing.Point(10, 20);
            this.lblMonitorStatus.Name = "lblMonitorStatus";
            this.lblMonitorStatus.Size = new System.Drawing.Size(236, 28);
            this.lblMonitorStatus.TabIndex = 0;
            // 
            // bttnMonitorUpdate
            // 
            this.bttnMonitorUpdate.Location = new System.Drawing.Point(252, 18);
            this.bttnMonitorUpdate.Name = "bttnMonitorUpdate";
            this.bttnMonitorUpdate.Size = new System.Drawing.Size(75, 23);
            this.bttnMonitorUpdate.TabIndex = 1;
            this.bttnMonitorUpdate.Text = "Update";
            this.bttnMonitorUpdate.UseVisualStyleBackColor = true;
            this.bttnMonitorUpdate.Click += new System.EventHandler(this.bttnMonitorUpdate_Click);
            // 
            // bttnMonitorRemove
            // 
            this.bttnMonitorRemove.Location = new System.Drawing.Point(333, 18);
            this.bttnMonitorRemove.Name = "bttnMonitorRemove";
            this.bttnMonitorRemove.Size = new System.Drawing.Size(75, 23);
            this.bttnMonitorRemove.TabIndex = 2;
            this.bttnMonitorRemove.Text = "Remove";
            this.bttnMonitorRemove.UseVisualStyleBackColor = true;
            this.bttnMonitorRemove.Click += new System.EventHandler(this.bttnMonitorRemove_Click);
            // 
            // bttnClose
            // 
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Location = new System.Drawing.Point(355, 285);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(75, 23);
            this.bttnClose.TabIndex = 5;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            // 
            // frmSetupArduinoIntegration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnClose;
            this.ClientSize = new System.Drawing.Size(442, 320);
            this.Controls.Add(this.pbArduino);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.gbArduino);
            this.Controls.Add(this.gbLibrary);
            this.Controls.Add(this.gbUploadMonitor);
            this.Controls.Add(this.bttnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupArduinoIntegration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Arduino Integration";
            ((System.ComponentModel.ISupportInitialize)(this.pbArduino)).EndInit();
            this.gbArduino.ResumeLayout(false);
            this.gbArduino.PerformLayout();
            this.gbLibrary.ResumeLayout(false);
            this.gbUploadMonitor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbArduino;
        private System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.GroupBox gbArduino;
        private System.Windows.Forms.TextBox tbArduinoFolder;
        private System.Windows.Forms.Button bttnBrowse;
        private System.Windows.Forms.Label lblArduinoVersion;
        private System.Windows.Forms.GroupBox gbLibrary;
        private System.Windows.Forms.Label lblLibraryStatus;
        private System.Windows.Forms.Button bttnLibraryInstall;
        private System.Windows.Forms.Button bttnLibraryRemove;
        private System.Windows.Forms.GroupBox gbUploadMonitor;
        private System.Windows.Forms.Label lblMonitorStatus;
        private System.Windows.Forms.Button bttnMonitorUpdate;
        private System.Windows.Forms.Button bttnMonitorRemove;
        private System.Windows.Forms.Button bttnClose;
    }
}
