namespace ZENVAREL.SerialEngine.UI.Diagnostics
{
    partial class frmRegisteredMessageDecoderViewer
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
            this.lvDecoders = new System.Windows.Forms.ListView();
            this.chId = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.bttnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvDecoders
            // 
            this.lvDecoders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDecoders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chId,
            this.chDescription,
            this.chType});
            this.lvDecoders.FullRowSelect = true;
            this.lvDecoders.Location = new System.Drawing.Point(12, 12);
            this.lvDecoders.Name = "lvDecoders";
            this.lvDecoders.Size = new System.Drawing.Size(576, 247);
            this.lvDecoders.TabIndex = 0;
            this.lvDecoders.UseCompatibleStateImageBehavior = false;
            this.lvDecoders.View = System.Windows.Forms.View.Details;
            // 
            // chId
            // 
            this.chId.Text = "Id";
            this.chId.Width = 100;
            // 
            // chDescription
            // 
            this.chDescription.Text = "Description";
            this.chDescription.Width = 200;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 260;
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Location = new System.Drawing.Point(513, 265);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(75, 23);
            this.bttnClose.TabIndex = 1;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            // 
            // frmRegisteredMessageDecoderViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnClose;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.lvDecoders);
            this.Controls.Add(this.bttnClose);
            this.MinimizeBox = false;
            this.Name = "frmRegisteredMessageDecoderViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registered Message Decoders";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvDecoders;
        private System.Windows.Forms.ColumnHeader chId;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.Button bttnClose;
    }
}
