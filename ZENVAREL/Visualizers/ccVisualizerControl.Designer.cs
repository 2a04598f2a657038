using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    partial class ccVisualizerControl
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
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.llArticle = new System.Windows.Forms.LinkLabel();
            this.llVideo = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbIcon.Location = new System.Drawing.Point(3, 8);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            this.pbIcon.Click += new System.EventHandler(this.pbIcon_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(57, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Monitor";
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Location = new System.Drawing.Point(57, 28);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(240, 28);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Display incoming serial data in a text window";
            this.lblDescription.Click += new System.EventHandler(this.lblDescription_Click);
            // 
            // llArticle
            // 
            this.llArticle.AutoSize = true;
            this.llArticle.Location = new System.Drawing.Point(57, 58);
            this.llArticle.Name = "llArticle";
            this.llArticle.Size = new System.Drawing.Size(36, 13);
            this.llArticle.TabIndex = 3;
            this.llArticle.TabStop = true;
            this.llArticle.Text = "Article";
            this.llArticle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llArticle_LinkClicked);
            // 
            // llVideo
            // 
            this.llVideo.AutoSize = true;
            this.llVideo.Location = new System.Drawing.Point(108, 58);
            this.llVideo.Name = "llVideo";
            this.llVideo.Size = new System.Drawing.Size(34, 13);
            this.llVideo.TabIndex = 3;
            this.llVideo.TabStop = true;
            this.llVideo.Text = "Video";
            this.llVideo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVideo_LinkClicked);
            // 
            // ccVisualizerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.llVideo);
            this.Controls.Add(this.llArticle);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pbIcon);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(400, 75);
            this.Name = "ccVisualizerControl";
            this.Size = new System.Drawing.Size(300, 75);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.LinkLabel llArticle;
        private System.Windows.Forms.LinkLabel llVideo;
    }
}
