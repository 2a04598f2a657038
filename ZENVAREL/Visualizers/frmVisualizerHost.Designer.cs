namespace ZENVAREL.Visualizers {
	partial class frmVisualizerHost {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// frmVisualizerHost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Name = "frmVisualizerHost";
			this.Text = "frmVisualizerContainer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVisualizerHost_FormClosing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
