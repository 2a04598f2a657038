namespace InterfaceDesigner
{
    partial class frmCodeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripComboBox tscbLibrary;
        private System.Windows.Forms.ToolStripButton tsbOnlineHelp;
        private System.Windows.Forms.ToolStripButton tsbCopyCode;
        private System.Windows.Forms.ToolStripTextBox tstxtItem;
        private System.Windows.Forms.ToolStripButton tsbCopyControlName;
        private System.Windows.Forms.ToolStripButton tsbCommandHandler;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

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

            if (disposing)
                m_TextArea.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCodeView));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tscbLibrary = new System.Windows.Forms.ToolStripComboBox();
            this.tstxtItem = new System.Windows.Forms.ToolStripTextBox();
            this.tsbCopyControlName = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyCode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCommandHandler = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOnlineHelp = new System.Windows.Forms.ToolStripButton();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbLibrary,
            this.tstxtItem,
            this.tsbCopyControlName,
            this.tsbCopyCode,
            this.toolStripSeparator1,
            this.tsbCommandHandler,
            this.toolStripSeparator2,
            this.tsbOnlineHelp});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(800, 25);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStrip1";
            // 
            // tscbLibrary
            // 
            this.tscbLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbLibrary.Name = "tscbLibrary";
            this.tscbLibrary.Size = new System.Drawing.Size(121, 25);
            this.tscbLibrary.ToolTipText = "Target platform for code examples";
            this.tscbLibrary.SelectedIndexChanged += new System.EventHandler(this.tscbLibrary_SelectedIndexChanged);
            // 
            // tstxtItem
            // 
            this.tstxtItem.Name = "tstxtItem";
            this.tstxtItem.ReadOnly = true;
            this.tstxtItem.Size = new System.Drawing.Size(150, 25);
            this.tstxtItem.ToolTipText = "Name of the selected control";
            // 
            // tsbCopyControlName
            // 
            this.tsbCopyControlName.Image = global::InterfaceDesigner.Properties.Resources.Copy;
            this.tsbCopyControlName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyControlName.Name = "tsbCopyControlName";
            this.tsbCopyControlName.Size = new System.Drawing.Size(90, 22);
            this.tsbCopyControlName.Text = "Copy Name";
            this.tsbCopyControlName.ToolTipText = "Copy control name to the clipboard";
            this.tsbCopyControlName.Click += new System.EventHandler(this.tsbCopyControlName_Click);
            // 
            // tsbCopyCode
            // 
            this.tsbCopyCode.Image = global::InterfaceDesigner.Properties.Resources.Copy;
            this.tsbCopyCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyCode.Name = "tsbCopyCode";
            this.tsbCopyCode.Size = new System.Drawing.Size(86, 22);
            this.tsbCopyCode.Text = "Copy Code";
            this.tsbCopyCode.Click += new System.EventHandler(this.tsbCopyCode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCommandHandler
            // 
            this.tsbCommandHandler.Image = global::InterfaceDesigner.Properties.Resources.CommandHandlerCodeGenerator;
            this.tsbCommandHandler.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCommandHandler.Name = "tsbCommandHandler";
            this.tsbCommandHandler.Size = new System.Drawing.Size(129, 22);
            this.tsbCommandHandler.Text = "Command Handler";
            this.tsbCommandHandler.ToolTipText = "Show automatically generated MegunoLink  command handler code example";
            this.tsbCommandHandler.Click += new System.EventHandler(this.tsbCommandHandler_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbOnlineHelp
            // 
            this.tsbOnlineHelp.Image = global::InterfaceDesigner.Properties.Resources.Help;
            this.tsbOnlineHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOnlineHelp.Name = "tsbOnlineHelp";
            this.tsbOnlineHelp.Size = new System.Drawing.Size(90, 22);
            this.tsbOnlineHelp.Text = "Online Help";
            this.tsbOnlineHelp.ToolTipText = "Open online help for the selected control";
            this.tsbOnlineHelp.Click += new System.EventHandler(this.tsbOnlineHelp_Click);
            // 
            // frmCodeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCodeView";
            this.Text = "Example Code";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
