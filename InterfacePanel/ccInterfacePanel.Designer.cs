namespace InterfacePanel
{
    partial class ccInterfacePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.tsbDesign = new System.Windows.Forms.ToolStripButton();
            this.pnlPanel = new System.Windows.Forms.Panel();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.tsbDesign});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(400, 25);
            this.tsMain.TabIndex = 0;
            // 
            // ccSourceSelector
            // 
            this.ccSourceSelector.Name = "ccSourceSelector";
            this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";
            // 
            // tsbDesign
            // 
            this.tsbDesign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDesign.Name = "tsbDesign";
            this.tsbDesign.Size = new System.Drawing.Size(56, 22);
            this.tsbDesign.Text = "Design...";
            this.tsbDesign.ToolTipText = "Edit the panel in the interface designer";
            this.tsbDesign.Click += new System.EventHandler(this.tsbDesign_Click);
            // 
            // pnlPanel
            // 
            this.pnlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPanel.Location = new System.Drawing.Point(0, 25);
            this.pnlPanel.Name = "pnlPanel";
            this.pnlPanel.Size = new System.Drawing.Size(400, 275);
            this.pnlPanel.TabIndex = 1;
            // 
            // ccInterfacePanel
            // 
            this.Controls.Add(this.pnlPanel);
            this.Controls.Add(this.tsMain);
            this.Name = "ccInterfacePanel";
            this.Size = new System.Drawing.Size(400, 300);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMain;
        private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
        private System.Windows.Forms.ToolStripButton tsbDesign;
        private System.Windows.Forms.Panel pnlPanel;
    }
}
