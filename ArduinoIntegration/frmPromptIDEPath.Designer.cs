namespace ArduinoIntegration {
  partial class frmPromptIDEPath {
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
      this.lblPrompt = new System.Windows.Forms.Label();
      this.tbArduinoFolder = new System.Windows.Forms.TextBox();
      this.bttnBrowse = new System.Windows.Forms.Button();
      this.bttnOK = new System.Windows.Forms.Button();
      this.bttnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblPrompt
      // 
      this.lblPrompt.AutoSize = true;
      this.lblPrompt.Location = new System.Drawing.Point(12, 15);
      this.lblPrompt.Name = "lblPrompt";
      this.lblPrompt.Size = new System.Drawing.Size(262, 13);
      this.lblPrompt.TabIndex = 0;
      this.lblPrompt.Text = "Select the folder where the Arduino IDE is installed:";
      // 
      // tbArduinoFolder
      // 
      this.tbArduinoFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbArduinoFolder.Location = new System.Drawing.Point(15, 36);
      this.tbArduinoFolder.Name = "tbArduinoFolder";
      this.tbArduinoFolder.Size = new System.Drawing.Size(366, 20);
      this.tbArduinoFolder.TabIndex = 1;
      this.tbArduinoFolder.TextChanged += new System.EventHandler(this.tbArduinoFolder_TextChanged);
      // 
      // bttnBrowse
      // 
      this.bttnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnBrowse.Location = new System.Drawing.Point(387, 34);
      this.bttnBrowse.Name = "bttnBrowse";
      this.bttnBrowse.Size = new System.Drawing.Size(75, 23);
      this.bttnBrowse.TabIndex = 2;
      this.bttnBrowse.Text = "Browse...";
      this.bttnBrowse.UseVisualStyleBackColor = true;
      this.bttnBrowse.Click += new System.EventHandler(this.bttnBrowse_Click);
      // 
      // bttnOK
      // 
      this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bttnOK.Enabled = false;
      this.bttnOK.Location = new System.Drawing.Point(306, 72);
      this.bttnOK.Name = "bttnOK";
      this.bttnOK.Size = new System.Drawing.Size(75, 23);
      this.bttnOK.TabIndex = 3;
      this.bttnOK.Text = "OK";
      this.bttnOK.UseVisualStyleBackColor = true;
      // 
      // bttnCancel
      // 
      this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bttnCancel.Location = new System.Drawing.Point(387, 72);
      this.bttnCancel.Name = "bttnCancel";
      this.bttnCancel.Size = new System.Drawing.Size(75, 23);
      this.bttnCancel.TabIndex = 4;
      this.bttnCancel.Text = "Cancel";
      this.bttnCancel.UseVisualStyleBackColor = true;
      // 
      // frmPromptIDEPath
      // 
      this.AcceptButton = this.bttnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.bttnCancel;
      this.ClientSize = new System.Drawing.Size(474, 107);
      this.Controls.Add(this.bttnCancel);
      this.Controls.Add(this.bttnOK);
      this.Controls.Add(this.bttnBrowse);
      this.Controls.Add(this.tbArduinoFolder);
      this.Controls.Add(this.lblPrompt);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPromptIDEPath";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Arduino IDE location";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblPrompt;
    private System.Windows.Forms.TextBox tbArduinoFolder;
    private System.Windows.Forms.Button bttnBrowse;
    private System.Windows.Forms.Button bttnOK;
    private System.Windows.Forms.Button bttnCancel;
  }
}
