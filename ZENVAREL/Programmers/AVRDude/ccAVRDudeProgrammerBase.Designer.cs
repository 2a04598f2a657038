namespace ZENVAREL.Programmers.AVRDude
{
    partial class ccAVRDudeProgrammerBase
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ccAVRDudeProgrammerBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ccAVRDudeProgrammerBase";
            this.Size = new System.Drawing.Size(725, 150);
            this.ResumeLayout(false);
        }
    }
}
