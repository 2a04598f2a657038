namespace ZENVAREL.DocumentationEditor
{
    partial class ccBaseEditor
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ccBaseEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ccBaseEditor";
            this.Size = new System.Drawing.Size(465, 572);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
