namespace ZENVAREL.Update
{
  partial class frmApplicationUpdate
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
      this.pbImage = new System.Windows.Forms.PictureBox();
      this.lblInstalledVersion = new System.Windows.Forms.Label();
      this.lblResult = new System.Windows.Forms.Label();
      this.pbProgress = new System.Windows.Forms.ProgressBar();
      this.bttnCheck = new System.Windows.Forms.Button();
      this.bttnDownload = new System.Windows.Forms.Button();
      this.bttnInstall = new System.Windows.Forms.Button();
      this.bttnClose = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
      this.SuspendLayout();
      // 
      // pbImage
      // 
      this.pbImage.Image = ZENVAREL.UpdateManager.Resources.Resources.Update;
      this.pbImage.Location = new System.Drawing.Point(12, 12);
      this.pbImage.Name = "pbImage";
      this.pbImage.Size = new System.Drawing.Size(108, 64);
      this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbImage.TabIndex = 0;
      this.pbImage.TabStop = false;
      // 
      // lblInstalledVersion
      // 
      this.lblInstalledVersion.Location = new System.Drawing.Point(130, 12);
      this.lblInstalledVersion.Name = "lblInstalledVersion";
      this.lblInstalledVersion.Size = new System.Drawing.Size(282, 20);
      this.lblInstalledVersion.TabIndex = 1;
      // 
      // lblResult
      // 
      this.lblResult.Location = new System.Drawing.Point(130, 36);
      this.lblResult.Name = "lblResult";
      this.lblResult.Size = new System.Drawing.Size(282, 44);
      this.lblResult.TabIndex = 2;
      // 
      // pbProgress
      // 
      this.pbProgress.Location = new System.Drawing.Point(130, 84);
      this.pbProgress.Name = "pbProgress";
      this.pbProgress.Size = new System.Drawing.Size(282, 16);
      this.pbProgress.TabIndex = 3;
      this.pbProgress.Visible = false;
      // 
      // bttnCheck
      // 
      this.bttnCheck.Location = new System.Drawing.Point(94, 112);
      this.bttnCheck.Name = "bttnCheck";
      this.bttnCheck.Size = new System.Drawing.Size(75, 23);
      this.bttnCheck.TabIndex = 4;
      this.bttnCheck.UseVisualStyleBackColor = true;
      this.bttnCheck.Click += new System.EventHandler(this.bttnCheck_Click);
      // 
      // bttnDownload
      // 
      this.bttnDownload.Location = new System.Drawing.Point(175, 112);
      this.bttnDownload.Name = "bttnDownload";
      this.bttnDownload.Size = new System.Drawing.Size(75, 23);
      this.bttnDownload.TabIndex = 5;
      this.bttnDownload.UseVisualStyleBackColor = true;
      this.bttnDownload.Click += new System.EventHandler(this.bttnDownload_Click);
      // 
      // bttnInstall
      // 
      this.bttnInstall.Location = new System.Drawing.Point(256, 112);
      this.bttnInstall.Name = "bttnInstall";
      this.bttnInstall.Size = new System.Drawing.Size(75, 23);
      this.bttnInstall.TabIndex = 6;
      this.bttnInstall.UseVisualStyleBackColor = true;
      this.bttnInstall.Click += new System.EventHandler(this.bttnInstall_Click);
      // 
      // bttnClose
      // 
      this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bttnClose.Location = new System.Drawing.Point(337, 112);
      this.bttnClose.Name = "bttnClose";
      this.bttnClose.Size = new System.Drawing.Size(75, 23);
      this.bttnClose.TabIndex = 7;
      this.bttnClose.UseVisualStyleBackColor = true;
      // 
      // frmApplicationUpdate
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.bttnClose;
      this.ClientSize = new System.Drawing.Size(424, 147);
      this.Controls.Add(this.bttnClose);
      this.Controls.Add(this.bttnInstall);
      this.Controls.Add(this.bttnDownload);
      this.Controls.Add(this.bttnCheck);
      this.Controls.Add(this.pbProgress);
      this.Controls.Add(this.lblResult);
      this.Controls.Add(this.lblInstalledVersion);
      this.Controls.Add(this.pbImage);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmApplicationUpdate";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.PictureBox pbImage;
    private System.Windows.Forms.Label lblInstalledVersion;
    private System.Windows.Forms.Label lblResult;
    private System.Windows.Forms.ProgressBar pbProgress;
    private System.Windows.Forms.Button bttnCheck;
    private System.Windows.Forms.Button bttnDownload;
    private System.Windows.Forms.Button bttnInstall;
    private System.Windows.Forms.Button bttnClose;
  }
}
