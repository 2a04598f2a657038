namespace InterfaceDesigner
{
    partial class frmToolbox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolbox));
            this.ccToolbox1 = new ccToolbox();
            this.SuspendLayout();
            // 
            // ccToolbox1
            // 
            this.ccToolbox1.BackColor = System.Drawing.SystemColors.Control;
            this.ccToolbox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccToolbox1.Location = new System.Drawing.Point(0, 0);
            this.ccToolbox1.Name = "ccToolbox1";
            this.ccToolbox1.Size = new System.Drawing.Size(284, 262);
            this.ccToolbox1.TabIndex = 0;
            // 
            // frmToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.ccToolbox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmToolbox";
            this.Text = "Toolbox";
            this.ResumeLayout(false);

        }

        #endregion

        private ccToolbox ccToolbox1;
    }
}
