namespace ZENVAREL.CoreInterface.Dialog
{
    partial class frmReviewAutosaves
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvAutosaves = new System.Windows.Forms.ListView();
            this.chSaved = new System.Windows.Forms.ColumnHeader();
            this.chFile = new System.Windows.Forms.ColumnHeader();
            this.bttnOpen = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 30);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Autosaved projects were found from a session that did not close normally. Select one to open it.";
            // 
            // lvAutosaves
            // 
            this.lvAutosaves.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvAutosaves.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSaved,
            this.chFile});
            this.lvAutosaves.FullRowSelect = true;
            this.lvAutosaves.HideSelection = false;
            this.lvAutosaves.Location = new System.Drawing.Point(12, 42);
            this.lvAutosaves.MultiSelect = false;
            this.lvAutosaves.Name = "lvAutosaves";
            this.lvAutosaves.Size = new System.Drawing.Size(400, 160);
            this.lvAutosaves.TabIndex = 1;
            this.lvAutosaves.UseCompatibleStateImageBehavior = false;
            this.lvAutosaves.View = System.Windows.Forms.View.Details;
            this.lvAutosaves.ItemActivate += new System.EventHandler(this.lvAutosaves_ItemActivate);
            this.lvAutosaves.SelectedIndexChanged += new System.EventHandler(this.lvAutosaves_SelectedIndexChanged);
            // 
            // chSaved
            // 
            this.chSaved.Text = "Saved";
            this.chSaved.Width = 130;
            // 
            // chFile
            // 
            this.chFile.Text = "File";
            this.chFile.Width = 250;
            // 
            // bttnOpen
            // 
            this.bttnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOpen.Location = new System.Drawing.Point(256, 214);
            this.bttnOpen.Name = "bttnOpen";
            this.bttnOpen.Size = new System.Drawing.Size(75, 23);
            this.bttnOpen.TabIndex = 2;
            this.bttnOpen.Text = "&Open";
            this.bttnOpen.UseVisualStyleBackColor = true;
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(337, 214);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 3;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // frmReviewAutosaves
            // 
            this.AcceptButton = this.bttnOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(424, 249);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lvAutosaves);
            this.Controls.Add(this.bttnOpen);
            this.Controls.Add(this.bttnCancel);
            this.MinimizeBox = false;
            this.Name = "frmReviewAutosaves";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recover Autosaved Project";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ListView lvAutosaves;
        private System.Windows.Forms.ColumnHeader chSaved;
        private System.Windows.Forms.ColumnHeader chFile;
        private System.Windows.Forms.Button bttnOpen;
        private System.Windows.Forms.Button bttnCancel;
    }
}
