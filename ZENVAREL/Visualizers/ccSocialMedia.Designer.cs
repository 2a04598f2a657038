namespace ZENVAREL.Visualizers
{
    partial class ccSocialMedia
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
            this.components = new System.ComponentModel.Container();
            this.tblIcons = new System.Windows.Forms.TableLayoutPanel();
            this.pbNewsLetter = new System.Windows.Forms.PictureBox();
            this.pbForum = new System.Windows.Forms.PictureBox();
            this.pbYouTube = new System.Windows.Forms.PictureBox();
            this.pbProjectDiscussion = new System.Windows.Forms.PictureBox();
            this.ttDescriptions = new System.Windows.Forms.ToolTip(this.components);
            this.tblIcons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNewsLetter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYouTube)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProjectDiscussion)).BeginInit();
            this.SuspendLayout();
            // 
            // tblIcons
            // 
            this.tblIcons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblIcons.ColumnCount = 4;
            this.tblIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblIcons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblIcons.Controls.Add(this.pbNewsLetter, 0, 0);
            this.tblIcons.Controls.Add(this.pbForum, 1, 0);
            this.tblIcons.Controls.Add(this.pbYouTube, 3, 0);
            this.tblIcons.Controls.Add(this.pbProjectDiscussion, 2, 0);
            this.tblIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblIcons.Location = new System.Drawing.Point(0, 0);
            this.tblIcons.Name = "tblIcons";
            this.tblIcons.RowCount = 1;
            this.tblIcons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblIcons.Size = new System.Drawing.Size(279, 70);
            this.tblIcons.TabIndex = 0;
            // 
            // pbNewsLetter
            // 
            this.pbNewsLetter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbNewsLetter.Image = global::ZENVAREL.Properties.Resources.Newsletter;
            this.pbNewsLetter.Location = new System.Drawing.Point(3, 3);
            this.pbNewsLetter.Name = "pbNewsLetter";
            this.pbNewsLetter.Size = new System.Drawing.Size(64, 64);
            this.pbNewsLetter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbNewsLetter.TabIndex = 6;
            this.pbNewsLetter.TabStop = false;
            this.ttDescriptions.SetToolTip(this.pbNewsLetter, "Subscribe to our newsletter for Arduino programming tips");
            this.pbNewsLetter.Click += new System.EventHandler(this.pbNewsLetter_Click);
            this.pbNewsLetter.MouseEnter += new System.EventHandler(this.pbTile_MouseEnter);
            this.pbNewsLetter.MouseLeave += new System.EventHandler(this.pbTile_MouseLeave);
            // 
            // pbForum
            // 
            this.pbForum.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbForum.Image = global::ZENVAREL.Properties.Resources.CommunityForum;
            this.pbForum.Location = new System.Drawing.Point(73, 3);
            this.pbForum.Name = "pbForum";
            this.pbForum.Size = new System.Drawing.Size(64, 64);
            this.pbForum.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbForum.TabIndex = 5;
            this.pbForum.TabStop = false;
            this.ttDescriptions.SetToolTip(this.pbForum, "Join our forum to discuss projects, request new features and get help from our co" +
        "mmunity.");
            this.pbForum.Click += new System.EventHandler(this.pbForum_Click);
            this.pbForum.MouseEnter += new System.EventHandler(this.pbTile_MouseEnter);
            this.pbForum.MouseLeave += new System.EventHandler(this.pbTile_MouseLeave);
            // 
            // pbYouTube
            // 
            this.pbYouTube.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbYouTube.Image = global::ZENVAREL.Properties.Resources.YouTube;
            this.pbYouTube.Location = new System.Drawing.Point(213, 3);
            this.pbYouTube.Name = "pbYouTube";
            this.pbYouTube.Size = new System.Drawing.Size(64, 64);
            this.pbYouTube.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbYouTube.TabIndex = 7;
            this.pbYouTube.TabStop = false;
            this.ttDescriptions.SetToolTip(this.pbYouTube, "Learn how to use MegunoLink with our video tutorials.");
            this.pbYouTube.Click += new System.EventHandler(this.pbYouTube_Click);
            this.pbYouTube.MouseEnter += new System.EventHandler(this.pbTile_MouseEnter);
            this.pbYouTube.MouseLeave += new System.EventHandler(this.pbTile_MouseLeave);
            // 
            // pbProjectDiscussion
            // 
            this.pbProjectDiscussion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbProjectDiscussion.Image = global::ZENVAREL.Properties.Resources.ProjectDiscussion;
            this.pbProjectDiscussion.Location = new System.Drawing.Point(143, 3);
            this.pbProjectDiscussion.Name = "pbProjectDiscussion";
            this.pbProjectDiscussion.Size = new System.Drawing.Size(64, 64);
            this.pbProjectDiscussion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbProjectDiscussion.TabIndex = 8;
            this.pbProjectDiscussion.TabStop = false;
            this.ttDescriptions.SetToolTip(this.pbProjectDiscussion, "Talk to the MegunoLink team for insights on your project.");
            this.pbProjectDiscussion.Click += new System.EventHandler(this.pbProjectDiscussion_Click);
            this.pbProjectDiscussion.MouseEnter += new System.EventHandler(this.pbTile_MouseEnter);
            this.pbProjectDiscussion.MouseLeave += new System.EventHandler(this.pbTile_MouseLeave);
            // 
            // ccSocialMedia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblIcons);
            this.Name = "ccSocialMedia";
            this.Size = new System.Drawing.Size(279, 70);
            this.tblIcons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbNewsLetter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYouTube)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProjectDiscussion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblIcons;
        private System.Windows.Forms.ToolTip ttDescriptions;
        private System.Windows.Forms.PictureBox pbNewsLetter;
        private System.Windows.Forms.PictureBox pbYouTube;
        private System.Windows.Forms.PictureBox pbProjectDiscussion;
        private System.Windows.Forms.PictureBox pbForum;
    }
}
