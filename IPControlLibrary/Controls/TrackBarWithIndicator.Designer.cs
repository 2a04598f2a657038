namespace IPControlLibrary.Controls
{
    partial class TrackBarWithIndicator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbValue = new System.Windows.Forms.TrackBar();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.tmrSendDelay = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tbValue
            // 
            this.tbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbValue.Location = new System.Drawing.Point(0, 0);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(212, 20);
            this.tbValue.TabIndex = 0;
            // 
            // numValue
            // 
            this.numValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.numValue.Location = new System.Drawing.Point(212, 0);
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(61, 20);
            this.numValue.TabIndex = 2;
            // 
            // tmrSendDelay
            // 
            this.tmrSendDelay.Tick += new System.EventHandler(this.tmrSendDelay_Tick);
            // 
            // TrackBarWithIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.numValue);
            this.Name = "TrackBarWithIndicator";
            this.Size = new System.Drawing.Size(273, 20);
            ((System.ComponentModel.ISupportInitialize)(this.tbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar tbValue;
        private System.Windows.Forms.NumericUpDown numValue;
        private System.Windows.Forms.Timer tmrSendDelay;
    }
}
