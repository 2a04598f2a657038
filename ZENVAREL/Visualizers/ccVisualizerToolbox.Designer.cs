namespace ZENVAREL.Visualizers
{
    partial class ccVisualizerToolbox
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsVisualizers = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // tsVisualizers
            // 
            this.tsVisualizers.BackColor = System.Drawing.Color.Transparent;
            this.tsVisualizers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsVisualizers.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsVisualizers.Location = new System.Drawing.Point(0, 0);
            this.tsVisualizers.Name = "tsVisualizers";
            this.tsVisualizers.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tsVisualizers.Size = new System.Drawing.Size(214, 304);
            this.tsVisualizers.TabIndex = 1;
            this.tsVisualizers.Text = "toolStrip1";
            // 
            // ccVisualizerToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsVisualizers);
            this.Name = "ccVisualizerToolbox";
            this.Size = new System.Drawing.Size(214, 304);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsVisualizers;
    }
}
