using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers
{
    partial class ccVisualizerSelector
    {
        public static readonly System.Guid CommandGroup = new System.Guid("AAA2D846-7CEA-4F19-8DCC-FE74189DF4FE");
        public static readonly System.ComponentModel.Design.CommandID ShowOnlyStandardVisualizers = new System.ComponentModel.Design.CommandID(CommandGroup, 1);
        public static readonly System.ComponentModel.Design.CommandID ShowAllVisualizers = new System.ComponentModel.Design.CommandID(CommandGroup, 2);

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbGroupVisualizers = new System.Windows.Forms.ToolStripButton();
            this.tsbSortVisualizers = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowVisualizerDetails = new System.Windows.Forms.ToolStripButton();
            this.pnlItems = new ZENVAREL.Visualizers.NonAutoScrollingPanel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGroupVisualizers,
            this.tsbSortVisualizers,
            this.toolStripSeparator1,
            this.tsbShowVisualizerDetails});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(150, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbGroupVisualizers
            // 
            this.tsbGroupVisualizers.Checked = true;
            this.tsbGroupVisualizers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbGroupVisualizers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGroupVisualizers.Image = global::ZENVAREL.Properties.Resources.VL_GroupBy;
            this.tsbGroupVisualizers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGroupVisualizers.Name = "tsbGroupVisualizers";
            this.tsbGroupVisualizers.Size = new System.Drawing.Size(23, 22);
            this.tsbGroupVisualizers.Text = "Group by Visualizer Category";
            this.tsbGroupVisualizers.Click += new System.EventHandler(this.tsbGroupVisualizers_Click);
            // 
            // tsbSortVisualizers
            // 
            this.tsbSortVisualizers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSortVisualizers.Image = global::ZENVAREL.Properties.Resources.VL_Sort;
            this.tsbSortVisualizers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSortVisualizers.Name = "tsbSortVisualizers";
            this.tsbSortVisualizers.Size = new System.Drawing.Size(23, 22);
            this.tsbSortVisualizers.Text = "Sort A-Z";
            this.tsbSortVisualizers.Click += new System.EventHandler(this.tsbSortVisualizers_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbShowVisualizerDetails
            // 
            this.tsbShowVisualizerDetails.Checked = true;
            this.tsbShowVisualizerDetails.CheckOnClick = true;
            this.tsbShowVisualizerDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbShowVisualizerDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowVisualizerDetails.Image = global::ZENVAREL.Properties.Resources.VL_ShowDetails;
            this.tsbShowVisualizerDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowVisualizerDetails.Name = "tsbShowVisualizerDetails";
            this.tsbShowVisualizerDetails.Size = new System.Drawing.Size(23, 22);
            this.tsbShowVisualizerDetails.Text = "Show visualizer details";
            this.tsbShowVisualizerDetails.Click += new System.EventHandler(this.tsbShowVisualizerDetails_Click);
            // 
            // pnlItems
            // 
            this.pnlItems.AutoScroll = true;
            this.pnlItems.BackColor = System.Drawing.SystemColors.Window;
            this.pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItems.Location = new System.Drawing.Point(0, 25);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(150, 584);
            this.pnlItems.TabIndex = 1;
            // 
            // ccVisualizerSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ccVisualizerSelector";
            this.Size = new System.Drawing.Size(150, 609);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbGroupVisualizers;
        private System.Windows.Forms.ToolStripButton tsbSortVisualizers;
        private NonAutoScrollingPanel pnlItems;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbShowVisualizerDetails;
    }
}
