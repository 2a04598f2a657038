using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL;
using ZENVAREL.Reporting;
using ZENVAREL.Services;

namespace ZENVAREL.Visualizers
{
    public partial class ccExampleItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.llYouTube = new System.Windows.Forms.LinkLabel();
            this.llDocs = new System.Windows.Forms.LinkLabel();
            this.sbOpen = new ZENVAREL.Controls.SplitButton();
            this.cmsOpenOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuArduinoMLP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArduino = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMegunoLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenProjectFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditProjectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSortOrder = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.cmsOpenOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Location = new System.Drawing.Point(89, 27);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(270, 28);
            this.lblDescription.TabIndex = 10;
            this.lblDescription.Text = "Display incoming serial data in a text window";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(86, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(242, 19);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Monitor";
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbIcon.Location = new System.Drawing.Point(3, 7);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(80, 80);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbIcon.TabIndex = 8;
            this.pbIcon.TabStop = false;
            this.pbIcon.Click += new System.EventHandler(this.pbIcon_Click);
            // 
            // llYouTube
            // 
            this.llYouTube.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llYouTube.Location = new System.Drawing.Point(355, 7);
            this.llYouTube.Name = "llYouTube";
            this.llYouTube.Size = new System.Drawing.Size(111, 28);
            this.llYouTube.TabIndex = 14;
            this.llYouTube.TabStop = true;
            this.llYouTube.Text = "See this example on\r\nYouTube";
            this.llYouTube.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.llYouTube.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llYouTube_LinkClicked);
            // 
            // llDocs
            // 
            this.llDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llDocs.Location = new System.Drawing.Point(355, 56);
            this.llDocs.Name = "llDocs";
            this.llDocs.Size = new System.Drawing.Size(111, 28);
            this.llDocs.TabIndex = 14;
            this.llDocs.TabStop = true;
            this.llDocs.Text = "Visit on-line\r\ndocumentation";
            this.llDocs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.llDocs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDocs_LinkClicked);
            // 
            // sbOpen
            // 
            this.sbOpen.AutoSize = true;
            this.sbOpen.ContextMenuStrip = this.cmsOpenOptions;
            this.sbOpen.Location = new System.Drawing.Point(89, 61);
            this.sbOpen.Name = "sbOpen";
            this.sbOpen.Size = new System.Drawing.Size(235, 23);
            this.sbOpen.SplitMenuStrip = this.cmsOpenOptions;
            this.sbOpen.TabIndex = 15;
            this.sbOpen.Text = "Open Arduino code && MegunoLink project";
            this.sbOpen.UseVisualStyleBackColor = true;
            this.sbOpen.Click += new System.EventHandler(this.sbOpen_Click);
            // 
            // cmsOpenOptions
            // 
            this.cmsOpenOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuArduinoMLP,
            this.mnuArduino,
            this.mnuMegunoLink,
            this.mnuOpenProjectFolder,
            this.mnuEditProjectItem});
            this.cmsOpenOptions.Name = "cmsOpenOptions";
            this.cmsOpenOptions.Size = new System.Drawing.Size(302, 114);
            this.cmsOpenOptions.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOpenOptions_Opening);
            // 
            // mnuArduinoMLP
            // 
            this.mnuArduinoMLP.Name = "mnuArduinoMLP";
            this.mnuArduinoMLP.Size = new System.Drawing.Size(301, 22);
            this.mnuArduinoMLP.Text = "Open Arduino code && MegunoLink project";
            this.mnuArduinoMLP.Click += new System.EventHandler(this.mnuArduinoMLP_Click);
            // 
            // mnuArduino
            // 
            this.mnuArduino.Name = "mnuArduino";
            this.mnuArduino.Size = new System.Drawing.Size(301, 22);
            this.mnuArduino.Text = "Open Arduino code";
            this.mnuArduino.Click += new System.EventHandler(this.mnuArduino_Click);
            // 
            // mnuMegunoLink
            // 
            this.mnuMegunoLink.Name = "mnuMegunoLink";
            this.mnuMegunoLink.Size = new System.Drawing.Size(301, 22);
            this.mnuMegunoLink.Text = "Open MegunoLink project";
            this.mnuMegunoLink.Click += new System.EventHandler(this.mnuMegunoLink_Click);
            // 
            // mnuOpenProjectFolder
            // 
            this.mnuOpenProjectFolder.Name = "mnuOpenProjectFolder";
            this.mnuOpenProjectFolder.Size = new System.Drawing.Size(301, 22);
            this.mnuOpenProjectFolder.Text = "Open project folder";
            this.mnuOpenProjectFolder.Click += new System.EventHandler(this.mnuOpenProjectFolder_Click);
            // 
            // mnuEditProjectItem
            // 
            this.mnuEditProjectItem.Name = "mnuEditProjectItem";
            this.mnuEditProjectItem.Size = new System.Drawing.Size(301, 22);
            this.mnuEditProjectItem.Text = "Edit...";
            this.mnuEditProjectItem.Click += new System.EventHandler(this.mnuEditProjectItem_Click);
            // 
            // lblSortOrder
            // 
            this.lblSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSortOrder.Location = new System.Drawing.Point(330, 38);
            this.lblSortOrder.Name = "lblSortOrder";
            this.lblSortOrder.Size = new System.Drawing.Size(136, 16);
            this.lblSortOrder.TabIndex = 16;
            this.lblSortOrder.Text = "123";
            this.lblSortOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSortOrder.Visible = false;
            // 
            // ccExampleItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSortOrder);
            this.Controls.Add(this.sbOpen);
            this.Controls.Add(this.llDocs);
            this.Controls.Add(this.llYouTube);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pbIcon);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "ccExampleItem";
            this.Size = new System.Drawing.Size(479, 100);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.cmsOpenOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Label lblDescription;
        private Label lblTitle;
        private PictureBox pbIcon;
        private LinkLabel llYouTube;
        private LinkLabel llDocs;
        private ZENVAREL.Controls.SplitButton sbOpen;
        private ContextMenuStrip cmsOpenOptions;
        private ToolStripMenuItem mnuArduinoMLP;
        private ToolStripMenuItem mnuArduino;
        private ToolStripMenuItem mnuMegunoLink;
        private ToolStripMenuItem mnuEditProjectItem;
        private Label lblSortOrder;
        private ToolStripMenuItem mnuOpenProjectFolder;
        private System.Windows.Forms.Timer timer1;
    }
}
