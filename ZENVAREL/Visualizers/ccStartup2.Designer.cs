namespace ZENVAREL.Visualizers
{
    partial class ccStartup2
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
            this.pnlSidebar = new System.Windows.Forms.Panel();
            this.silRecent = new ZENVAREL.Visualizers.ccStartItemList();
            this.silTemplates = new ZENVAREL.Visualizers.ccStartItemList();
            this.silStart = new ZENVAREL.Visualizers.ccStartItemList();
            this.ccBuilderPromo1 = new ZENVAREL.Visualizers.ccBuilderPromo();
            this.ccSocialMedia1 = new ZENVAREL.Visualizers.ccSocialMedia();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.ssExamples = new ZENVAREL.Visualizers.ccStartupSection();
            this.ccAlerts = new ZENVAREL.Visualizers.ccAlertContainer();
            this.ccErrorPanel1 = new ZENVAREL.Visualizers.ccErrorPanel();
            this.ssGettingStarted = new ZENVAREL.Visualizers.ccStartupSection();
            this.pnlSidebar.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSidebar
            // 
            this.pnlSidebar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.pnlSidebar.Controls.Add(this.silRecent);
            this.pnlSidebar.Controls.Add(this.silTemplates);
            this.pnlSidebar.Controls.Add(this.silStart);
            this.pnlSidebar.Controls.Add(this.ccBuilderPromo1);
            this.pnlSidebar.Controls.Add(this.ccSocialMedia1);
            this.pnlSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSidebar.Location = new System.Drawing.Point(0, 0);
            this.pnlSidebar.Name = "pnlSidebar";
            this.pnlSidebar.Size = new System.Drawing.Size(300, 930);
            this.pnlSidebar.TabIndex = 0;
            // 
            // silRecent
            // 
            this.silRecent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.silRecent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.silRecent.Location = new System.Drawing.Point(0, 148);
            this.silRecent.Name = "silRecent";
            this.silRecent.Padding = new System.Windows.Forms.Padding(5, 30, 0, 0);
            this.silRecent.Size = new System.Drawing.Size(300, 582);
            this.silRecent.TabIndex = 2;
            this.silRecent.Title = "Recent Projects";
            // 
            // silTemplates
            // 
            this.silTemplates.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.silTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.silTemplates.Location = new System.Drawing.Point(0, 68);
            this.silTemplates.Name = "silTemplates";
            this.silTemplates.Padding = new System.Windows.Forms.Padding(5, 30, 0, 0);
            this.silTemplates.Size = new System.Drawing.Size(300, 80);
            this.silTemplates.TabIndex = 1;
            this.silTemplates.Title = "Templates";
            // 
            // silStart
            // 
            this.silStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.silStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.silStart.Location = new System.Drawing.Point(0, 0);
            this.silStart.Name = "silStart";
            this.silStart.Padding = new System.Windows.Forms.Padding(5, 30, 0, 0);
            this.silStart.Size = new System.Drawing.Size(300, 68);
            this.silStart.TabIndex = 0;
            this.silStart.Title = "Start";
            // 
            // ccBuilderPromo1
            // 
            this.ccBuilderPromo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ccBuilderPromo1.Location = new System.Drawing.Point(0, 730);
            this.ccBuilderPromo1.Name = "ccBuilderPromo1";
            this.ccBuilderPromo1.Padding = new System.Windows.Forms.Padding(5, 10, 0, 0);
            this.ccBuilderPromo1.Size = new System.Drawing.Size(300, 127);
            this.ccBuilderPromo1.TabIndex = 8;
            // 
            // ccSocialMedia1
            // 
            this.ccSocialMedia1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ccSocialMedia1.Location = new System.Drawing.Point(0, 857);
            this.ccSocialMedia1.Name = "ccSocialMedia1";
            this.ccSocialMedia1.Padding = new System.Windows.Forms.Padding(9, 0, 0, 10);
            this.ccSocialMedia1.Size = new System.Drawing.Size(300, 73);
            this.ccSocialMedia1.TabIndex = 7;
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.AutoScrollMinSize = new System.Drawing.Size(1, 0);
            this.pnlBody.Controls.Add(this.ssExamples);
            this.pnlBody.Controls.Add(this.ccAlerts);
            this.pnlBody.Controls.Add(this.ccErrorPanel1);
            this.pnlBody.Controls.Add(this.ssGettingStarted);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(300, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(869, 930);
            this.pnlBody.TabIndex = 1;
            this.pnlBody.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlBody_Layout);
            // 
            // ssExamples
            // 
            this.ssExamples.AutoSize = true;
            this.ssExamples.BackColor = System.Drawing.Color.White;
            this.ssExamples.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssExamples.Location = new System.Drawing.Point(0, 205);
            this.ssExamples.Name = "ssExamples";
            this.ssExamples.Note = "View more |examples online| and in the Examples menu above";
            this.ssExamples.NoteDestination = null;
            this.ssExamples.SectionTitle = "Examples";
            this.ssExamples.Size = new System.Drawing.Size(869, 565);
            this.ssExamples.TabIndex = 1;
            // 
            // ccAlerts
            // 
            this.ccAlerts.AutoSize = true;
            this.ccAlerts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ccAlerts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ccAlerts.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ccAlerts.Location = new System.Drawing.Point(0, 770);
            this.ccAlerts.Name = "ccAlerts";
            this.ccAlerts.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ccAlerts.Size = new System.Drawing.Size(869, 10);
            this.ccAlerts.TabIndex = 3;
            this.ccAlerts.Visible = false;
            // 
            // ccErrorPanel1
            // 
            this.ccErrorPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ccErrorPanel1.Location = new System.Drawing.Point(0, 780);
            this.ccErrorPanel1.Name = "ccErrorPanel1";
            this.ccErrorPanel1.Size = new System.Drawing.Size(869, 150);
            this.ccErrorPanel1.TabIndex = 2;
            this.ccErrorPanel1.Visible = false;
            // 
            // ssGettingStarted
            // 
            this.ssGettingStarted.BackColor = System.Drawing.Color.White;
            this.ssGettingStarted.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssGettingStarted.Location = new System.Drawing.Point(0, 0);
            this.ssGettingStarted.Name = "ssGettingStarted";
            this.ssGettingStarted.Note = "View our complete |online documentation|";
            this.ssGettingStarted.NoteDestination = null;
            this.ssGettingStarted.SectionTitle = "Getting Started";
            this.ssGettingStarted.Size = new System.Drawing.Size(869, 205);
            this.ssGettingStarted.TabIndex = 0;
            // 
            // ccStartup2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlSidebar);
            this.Name = "ccStartup2";
            this.Size = new System.Drawing.Size(1169, 930);
            this.pnlSidebar.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSidebar;
        private System.Windows.Forms.Panel pnlBody;
        private ccStartupSection ssGettingStarted;
        private ccStartupSection ssExamples;
        private ccStartItemList silRecent;
        private ccStartItemList silTemplates;
        private ccStartItemList silStart;
        private ccSocialMedia ccSocialMedia1;
        private ccBuilderPromo ccBuilderPromo1;
        private ccErrorPanel ccErrorPanel1;
        private ccAlertContainer ccAlerts;
    }
}
