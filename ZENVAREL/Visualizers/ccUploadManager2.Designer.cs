namespace ZENVAREL.Visualizers
{
	partial class ccUploadManager2
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbAdd = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmAddUpload = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmAddDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmAddIdWriter = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmAddTest = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmAddExternalProgram = new System.Windows.Forms.ToolStripMenuItem();
			this.tssProgram = new System.Windows.Forms.ToolStripSeparator();
			this.tsbProgramAll = new System.Windows.Forms.ToolStripButton();
			this.tsbStopAll = new System.Windows.Forms.ToolStripButton();
			this.tsbReorder = new System.Windows.Forms.ToolStripButton();
			this.scMain = new System.Windows.Forms.SplitContainer();
			this.pnlSteps = new System.Windows.Forms.Panel();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.tsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
			this.scMain.Panel1.SuspendLayout();
			this.scMain.Panel2.SuspendLayout();
			this.scMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsMain
			// 
			this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbAdd,
			this.tssProgram,
			this.tsbProgramAll,
			this.tsbStopAll,
			this.tsbReorder});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(560, 25);
			this.tsMain.TabIndex = 0;
			// 
			// tsbAdd
			// 
			this.tsbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmAddUpload,
			this.tsmAddDownload,
			this.tsmAddIdWriter,
			this.tsmAddTest,
			this.tsmAddExternalProgram});
			this.tsbAdd.Image = global::UploadManager.Properties.Resources.AddProgrammer;
			this.tsbAdd.Name = "tsbAdd";
			this.tsbAdd.Text = "Add";
			this.tsbAdd.ToolTipText = "Add a programming step";
			// 
			// tsmAddUpload
			// 
			this.tsmAddUpload.Name = "tsmAddUpload";
			this.tsmAddUpload.Text = "&Upload";
			this.tsmAddUpload.Click += new System.EventHandler(this.tsmAddUpload_Click);
			// 
			// tsmAddDownload
			// 
			this.tsmAddDownload.Name = "tsmAddDownload";
			this.tsmAddDownload.Text = "&Download";
			this.tsmAddDownload.Click += new System.EventHandler(this.tsmAddDownload_Click);
			// 
			// tsmAddIdWriter
			// 
			this.tsmAddIdWriter.Name = "tsmAddIdWriter";
			this.tsmAddIdWriter.Text = "&ID Writer";
			this.tsmAddIdWriter.Click += new System.EventHandler(this.tsmAddIdWriter_Click);
			// 
			// tsmAddTest
			// 
			this.tsmAddTest.Name = "tsmAddTest";
			this.tsmAddTest.Text = "&Test Validator";
			this.tsmAddTest.Click += new System.EventHandler(this.tsmAddTest_Click);
			// 
			// tsmAddExternalProgram
			// 
			this.tsmAddExternalProgram.Name = "tsmAddExternalProgram";
			this.tsmAddExternalProgram.Text = "&External Program";
			this.tsmAddExternalProgram.Click += new System.EventHandler(this.tsmAddExternalProgram_Click);
			// 
			// tssProgram
			// 
			this.tssProgram.Name = "tssProgram";
			// 
			// tsbProgramAll
			// 
			this.tsbProgramAll.Image = global::UploadManager.Properties.Resources.ProgramSequentially;
			this.tsbProgramAll.Name = "tsbProgramAll";
			this.tsbProgramAll.Text = "Program All";
			this.tsbProgramAll.ToolTipText = "Run every unlocked step in order";
			this.tsbProgramAll.Click += new System.EventHandler(this.tsbProgramAll_Click);
			// 
			// tsbStopAll
			// 
			this.tsbStopAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbStopAll.Image = global::UploadManager.Properties.Resources.StopAllProgramming;
			this.tsbStopAll.Name = "tsbStopAll";
			this.tsbStopAll.Text = "Stop";
			this.tsbStopAll.ToolTipText = "Stop all programming";
			this.tsbStopAll.Click += new System.EventHandler(this.tsbStopAll_Click);
			// 
			// tsbReorder
			// 
			this.tsbReorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbReorder.Image = global::UploadManager.Properties.Resources.ReorderPanels;
			this.tsbReorder.Name = "tsbReorder";
			this.tsbReorder.Text = "Reorder";
			this.tsbReorder.ToolTipText = "Change the order of the steps";
			this.tsbReorder.Click += new System.EventHandler(this.tsbReorder_Click);
			// 
			// scMain
			// 
			this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scMain.Location = new System.Drawing.Point(0, 25);
			this.scMain.Name = "scMain";
			this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// scMain.Panel1
			// 
			this.scMain.Panel1.Controls.Add(this.pnlSteps);
			// 
			// scMain.Panel2
			// 
			this.scMain.Panel2.Controls.Add(this.txtLog);
			this.scMain.Panel2Collapsed = true;
			this.scMain.Size = new System.Drawing.Size(560, 375);
			this.scMain.SplitterDistance = 250;
			this.scMain.TabIndex = 1;
			// 
			// pnlSteps
			// 
			this.pnlSteps.AutoScroll = true;
			this.pnlSteps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSteps.Location = new System.Drawing.Point(0, 0);
			this.pnlSteps.Name = "pnlSteps";
			this.pnlSteps.Size = new System.Drawing.Size(560, 375);
			this.pnlSteps.TabIndex = 0;
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Font = new System.Drawing.Font("Consolas", 8.25F);
			this.txtLog.Location = new System.Drawing.Point(0, 0);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.TabIndex = 0;
			this.txtLog.WordWrap = false;
			// 
			// ccUploadManager2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.scMain);
			this.Controls.Add(this.tsMain);
			this.Name = "ccUploadManager2";
			this.Size = new System.Drawing.Size(560, 400);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.scMain.Panel1.ResumeLayout(false);
			this.scMain.Panel2.ResumeLayout(false);
			this.scMain.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
			this.scMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripDropDownButton tsbAdd;
		private System.Windows.Forms.ToolStripMenuItem tsmAddUpload;
		private System.Windows.Forms.ToolStripMenuItem tsmAddDownload;
		private System.Windows.Forms.ToolStripMenuItem tsmAddIdWriter;
		private System.Windows.Forms.ToolStripMenuItem tsmAddTest;
		private System.Windows.Forms.ToolStripMenuItem tsmAddExternalProgram;
		private System.Windows.Forms.ToolStripSeparator tssProgram;
		private System.Windows.Forms.ToolStripButton tsbProgramAll;
		private System.Windows.Forms.ToolStripButton tsbStopAll;
		private System.Windows.Forms.ToolStripButton tsbReorder;
		private System.Windows.Forms.SplitContainer scMain;
		private System.Windows.Forms.Panel pnlSteps;
		private System.Windows.Forms.TextBox txtLog;
	}
}
