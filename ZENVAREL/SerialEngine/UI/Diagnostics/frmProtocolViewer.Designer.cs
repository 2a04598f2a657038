namespace ZENVAREL.SerialEngine.UI.Diagnostics
{
    partial class frmProtocolViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvDestinations = new System.Windows.Forms.ListView();
            this.chInterface = new System.Windows.Forms.ColumnHeader();
            this.chDestination = new System.Windows.Forms.ColumnHeader();
            this.chChannel = new System.Windows.Forms.ColumnHeader();
            this.bttnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvDestinations
            // 
            this.lvDestinations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDestinations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInterface,
            this.chDestination,
            this.chChannel});
            this.lvDestinations.FullRowSelect = true;
            this.lvDestinations.Location = new System.Drawing.Point(12, 12);
            this.lvDestinations.Name = "lvDestinations";
            this.lvDestinations.Size = new System.Drawing.Size(576, 347);
            this.lvDestinations.TabIndex = 0;
            this.lvDestinations.UseCompatibleStateImageBehavior = false;
            this.lvDestinations.View = System.Windows.Forms.View.Details;
            // 
            // chInterface
            // 
            this.chInterface.Text = "Interface";
            this.chInterface.Width = 220;
            // 
            // chDestination
            // 
            this.chDestination.Text = "Destination";
            this.chDestination.Width = 260;
            // 
            // chChannel
            // 
            this.chChannel.Text = "Channel";
            this.chChannel.Width = 80;
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Location = new System.Drawing.Point(513, 365);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(75, 23);
            this.bttnClose.TabIndex = 1;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            // 
            // frmProtocolViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnClose;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lvDestinations);
            this.Controls.Add(this.bttnClose);
            this.MinimizeBox = false;
            this.Name = "frmProtocolViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Destinations";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvDestinations;
        private System.Windows.Forms.ColumnHeader chInterface;
        private System.Windows.Forms.ColumnHeader chDestination;
        private System.Windows.Forms.ColumnHeader chChannel;
        private System.Windows.Forms.Button bttnClose;
    }
}
