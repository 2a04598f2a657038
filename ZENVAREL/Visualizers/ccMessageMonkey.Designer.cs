namespace ZENVAREL.Visualizers
{
	partial class ccMessageMonkey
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
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
			this.ccMultiChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbMissives = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuMissiveNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMissiveSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMissiveSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMissiveManage = new System.Windows.Forms.ToolStripMenuItem();
			this.tssMissiveList = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSaveMissive = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSendNextLine = new System.Windows.Forms.ToolStripButton();
			this.tsbSendPeriodically = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRewind = new System.Windows.Forms.ToolStripButton();
			this.tsbSetNextLine = new System.Windows.Forms.ToolStripButton();
			this.tsbSendInterval = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuSendInLoop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsm100ms = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm200ms = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm500ms = new System.Windows.Forms.ToolStripMenuItem();
			this.tssSeconds = new System.Windows.Forms.ToolStripSeparator();
			this.tsm1s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm2s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm10s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm30s = new System.Windows.Forms.ToolStripMenuItem();
			this.tssMinutes = new System.Windows.Forms.ToolStripSeparator();
			this.tsm1min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm2min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm5min = new System.Windows.Forms.ToolStripMenuItem();
			this.tssCustom = new System.Windows.Forms.ToolStripSeparator();
			this.tsmCustomInterval = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbToggleStop = new System.Windows.Forms.ToolStripButton();
			this.tsbToggleSkip = new System.Windows.Forms.ToolStripButton();
			this.tsbInsertPause = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmInsertPause500ms = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmInsertPause1s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause2s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause5s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause10s = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause30s = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmInsertPause1min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause2min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause5min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertPause10min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbTriggers = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmShowTriggerPanel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmInsertWaitForTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertAwaitTriggerNewTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.tssInsertAwaitTriggerCurrentTriggerSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsmInsertClearTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmInsertClearTriggerNewTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.tssInsertClearTriggerCurrentTriggerSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsmInsertClearAllTriggers = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxLineActions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuLineActionsUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsSetNextLine = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsStopSending = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsSkipLine = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause500ms = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsPause1s = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause2s = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause10s = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause30s = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLineActionsPause1min = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause2min = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause5min = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsPause10min = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsTrigger = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsTriggerWait = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsTriggerClear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLineActionsTriggerClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ccTriggerManager1 = new ZENVAREL.Visualizers.ccTriggerManager();
			this.toolStrip1.SuspendLayout();
			this.ctxLineActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ccSourceSelector,
			this.ccMultiChannelSelector,
			this.toolStripSeparator2,
			this.tsbMissives,
			this.tsbSaveMissive,
			this.toolStripSeparator1,
			this.tsbSendNextLine,
			this.tsbSendPeriodically,
			this.toolStripSeparator3,
			this.tsbRewind,
			this.tsbSetNextLine,
			this.tsbSendInterval,
			this.toolStripSeparator5,
			this.tsbToggleStop,
			this.tsbToggleSkip,
			this.tsbInsertPause,
			this.tsbTriggers});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(673, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// ccSourceSelector
			// 
			this.ccSourceSelector.AllowSelection = true;
			this.ccSourceSelector.Enabled = false;
			this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ccSourceSelector.Name = "tsbSources";
			this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
			this.ccSourceSelector.Tag = -1;
			this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";
			// 
			// ccMultiChannelSelector
			// 
			this.ccMultiChannelSelector.ActiveChannelTracker = null;
			this.ccMultiChannelSelector.AllowChannelSelection = true;
			this.ccMultiChannelSelector.Enabled = false;
			this.ccMultiChannelSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ccMultiChannelSelector.Name = "ccMultiChannelSelector";
			this.ccMultiChannelSelector.Size = new System.Drawing.Size(100, 22);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbMissives
			// 
			this.tsbMissives.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuMissiveNew,
			this.mnuMissiveSave,
			this.mnuMissiveSaveAs,
			this.mnuMissiveManage,
			this.tssMissiveList});
			this.tsbMissives.Image = global::ZENVAREL.Properties.Resources.Missive;
			this.tsbMissives.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbMissives.Name = "tsbMissives";
			this.tsbMissives.Size = new System.Drawing.Size(80, 22);
			this.tsbMissives.Text = "unsaved";
			this.tsbMissives.DropDownOpening += new System.EventHandler(this.tsbMissives_DropDownOpening);
			// 
			// mnuMissiveNew
			// 
			this.mnuMissiveNew.Name = "mnuMissiveNew";
			this.mnuMissiveNew.Size = new System.Drawing.Size(126, 22);
			this.mnuMissiveNew.Text = "New";
			this.mnuMissiveNew.Click += new System.EventHandler(this.mnuMissiveNew_Click);
			// 
			// mnuMissiveSave
			// 
			this.mnuMissiveSave.Name = "mnuMissiveSave";
			this.mnuMissiveSave.Size = new System.Drawing.Size(126, 22);
			this.mnuMissiveSave.Text = "Save";
			this.mnuMissiveSave.Click += new System.EventHandler(this.mnuMissiveSave_Click);
			// 
			// mnuMissiveSaveAs
			// 
			this.mnuMissiveSaveAs.Name = "mnuMissiveSaveAs";
			this.mnuMissiveSaveAs.Size = new System.Drawing.Size(126, 22);
			this.mnuMissiveSaveAs.Text = "Save as";
			this.mnuMissiveSaveAs.Click += new System.EventHandler(this.mnuMissiveSaveAs_Click);
			// 
			// mnuMissiveManage
			// 
			this.mnuMissiveManage.Name = "mnuMissiveManage";
			this.mnuMissiveManage.Size = new System.Drawing.Size(126, 22);
			this.mnuMissiveManage.Text = "Manage...";
			this.mnuMissiveManage.Click += new System.EventHandler(this.mnuMissiveManage_Click);
			// 
			// tssMissiveList
			// 
			this.tssMissiveList.Name = "tssMissiveList";
			this.tssMissiveList.Size = new System.Drawing.Size(123, 6);
			// 
			// tsbSaveMissive
			// 
			this.tsbSaveMissive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSaveMissive.Image = global::ZENVAREL.Properties.Resources.SaveMissive;
			this.tsbSaveMissive.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSaveMissive.Name = "tsbSaveMissive";
			this.tsbSaveMissive.Size = new System.Drawing.Size(23, 22);
			this.tsbSaveMissive.Text = "Save missive";
			this.tsbSaveMissive.ToolTipText = "Save missive (hold down shift to save as)";
			this.tsbSaveMissive.Click += new System.EventHandler(this.tsbSaveMissive_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSendNextLine
			// 
			this.tsbSendNextLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSendNextLine.Image = global::ZENVAREL.Properties.Resources.RunOnce;
			this.tsbSendNextLine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSendNextLine.Name = "tsbSendNextLine";
			this.tsbSendNextLine.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsbSendNextLine.Size = new System.Drawing.Size(23, 22);
			this.tsbSendNextLine.Text = "Send next";
			this.tsbSendNextLine.ToolTipText = "Send the next line and advance the playhead";
			this.tsbSendNextLine.Click += new System.EventHandler(this.tsbSendNextLine_Click);
			// 
			// tsbSendPeriodically
			// 
			this.tsbSendPeriodically.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSendPeriodically.Image = global::ZENVAREL.Properties.Resources.Run;
			this.tsbSendPeriodically.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSendPeriodically.Name = "tsbSendPeriodically";
			this.tsbSendPeriodically.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tsbSendPeriodically.Size = new System.Drawing.Size(23, 22);
			this.tsbSendPeriodically.Text = "Send periodically";
			this.tsbSendPeriodically.ToolTipText = "Send lines periodically";
			this.tsbSendPeriodically.Click += new System.EventHandler(this.tsbSendPeriodically_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbRewind
			// 
			this.tsbRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRewind.Image = global::ZENVAREL.Properties.Resources.Rewind;
			this.tsbRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRewind.Name = "tsbRewind";
			this.tsbRewind.Size = new System.Drawing.Size(23, 22);
			this.tsbRewind.Text = "Rewind";
			this.tsbRewind.ToolTipText = "Move the play head to the beginning";
			this.tsbRewind.Click += new System.EventHandler(this.tsbRewind_Click);
			// 
			// tsbSetNextLine
			// 
			this.tsbSetNextLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSetNextLine.Image = global::ZENVAREL.Properties.Resources.SetNextLine;
			this.tsbSetNextLine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSetNextLine.Name = "tsbSetNextLine";
			this.tsbSetNextLine.Size = new System.Drawing.Size(23, 22);
			this.tsbSetNextLine.Text = "Set next line";
			this.tsbSetNextLine.ToolTipText = "Set next line to send";
			this.tsbSetNextLine.Click += new System.EventHandler(this.tsbSetNextLine_Click);
			// 
			// tsbSendInterval
			// 
			this.tsbSendInterval.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSendInLoop,
			this.toolStripMenuItem9,
			this.tsm100ms,
			this.tsm200ms,
			this.tsm500ms,
			this.tssSeconds,
			this.tsm1s,
			this.tsm2s,
			this.tsm10s,
			this.tsm30s,
			this.tssMinutes,
			this.tsm1min,
			this.tsm2min,
			this.tsm5min,
			this.tssCustom,
			this.tsmCustomInterval});
			this.tsbSendInterval.Image = global::ZENVAREL.Properties.Resources.SendInterval;
			this.tsbSendInterval.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSendInterval.Name = "tsbSendInterval";
			this.tsbSendInterval.Size = new System.Drawing.Size(75, 22);
			this.tsbSendInterval.Text = "interval";
			// 
			// mnuSendInLoop
			// 
			this.mnuSendInLoop.Name = "mnuSendInLoop";
			this.mnuSendInLoop.Size = new System.Drawing.Size(135, 22);
			this.mnuSendInLoop.Text = "Loop";
			this.mnuSendInLoop.Click += new System.EventHandler(this.mnuSendInLoop_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(132, 6);
			// 
			// tsm100ms
			// 
			this.tsm100ms.Name = "tsm100ms";
			this.tsm100ms.Size = new System.Drawing.Size(135, 22);
			this.tsm100ms.Tag = "100";
			this.tsm100ms.Text = "100 ms/line";
			this.tsm100ms.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm200ms
			// 
			this.tsm200ms.Name = "tsm200ms";
			this.tsm200ms.Size = new System.Drawing.Size(135, 22);
			this.tsm200ms.Tag = "200";
			this.tsm200ms.Text = "200 ms/line";
			this.tsm200ms.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm500ms
			// 
			this.tsm500ms.Name = "tsm500ms";
			this.tsm500ms.Size = new System.Drawing.Size(135, 22);
			this.tsm500ms.Tag = "500";
			this.tsm500ms.Text = "500 ms/line";
			this.tsm500ms.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tssSeconds
			// 
			this.tssSeconds.Name = "tssSeconds";
			this.tssSeconds.Size = new System.Drawing.Size(132, 6);
			this.tssSeconds.Tag = "0";
			// 
			// tsm1s
			// 
			this.tsm1s.Name = "tsm1s";
			this.tsm1s.Size = new System.Drawing.Size(135, 22);
			this.tsm1s.Tag = "1000";
			this.tsm1s.Text = "1 s/line";
			this.tsm1s.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm2s
			// 
			this.tsm2s.Name = "tsm2s";
			this.tsm2s.Size = new System.Drawing.Size(135, 22);
			this.tsm2s.Tag = "2000";
			this.tsm2s.Text = "2 s/line";
			this.tsm2s.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm10s
			// 
			this.tsm10s.Name = "tsm10s";
			this.tsm10s.Size = new System.Drawing.Size(135, 22);
			this.tsm10s.Tag = "10000";
			this.tsm10s.Text = "10 s/line";
			this.tsm10s.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm30s
			// 
			this.tsm30s.Name = "tsm30s";
			this.tsm30s.Size = new System.Drawing.Size(135, 22);
			this.tsm30s.Tag = "30000";
			this.tsm30s.Text = "30 s/line";
			this.tsm30s.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tssMinutes
			// 
			this.tssMinutes.Name = "tssMinutes";
			this.tssMinutes.Size = new System.Drawing.Size(132, 6);
			this.tssMinutes.Tag = "0";
			// 
			// tsm1min
			// 
			this.tsm1min.Name = "tsm1min";
			this.tsm1min.Size = new System.Drawing.Size(135, 22);
			this.tsm1min.Tag = "60000";
			this.tsm1min.Text = "1 min/line";
			this.tsm1min.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm2min
			// 
			this.tsm2min.Name = "tsm2min";
			this.tsm2min.Size = new System.Drawing.Size(135, 22);
			this.tsm2min.Tag = "120000";
			this.tsm2min.Text = "2 min/line";
			this.tsm2min.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tsm5min
			// 
			this.tsm5min.Name = "tsm5min";
			this.tsm5min.Size = new System.Drawing.Size(135, 22);
			this.tsm5min.Tag = "300000";
			this.tsm5min.Text = "5 min/line";
			this.tsm5min.Click += new System.EventHandler(this.tsmSetLineInterval_Click);
			// 
			// tssCustom
			// 
			this.tssCustom.Name = "tssCustom";
			this.tssCustom.Size = new System.Drawing.Size(132, 6);
			this.tssCustom.Tag = "0";
			// 
			// tsmCustomInterval
			// 
			this.tsmCustomInterval.Name = "tsmCustomInterval";
			this.tsmCustomInterval.Size = new System.Drawing.Size(135, 22);
			this.tsmCustomInterval.Tag = "0";
			this.tsmCustomInterval.Text = "Custom...";
			this.tsmCustomInterval.Click += new System.EventHandler(this.tsmCustomInterval_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbToggleStop
			// 
			this.tsbToggleStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbToggleStop.Image = global::ZENVAREL.Properties.Resources.InsertStop;
			this.tsbToggleStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbToggleStop.Name = "tsbToggleStop";
			this.tsbToggleStop.Size = new System.Drawing.Size(23, 22);
			this.tsbToggleStop.Text = "Toggle stop";
			this.tsbToggleStop.ToolTipText = "Toggle stop sending at this line";
			this.tsbToggleStop.Click += new System.EventHandler(this.tsbToggleStop_Click);
			// 
			// tsbToggleSkip
			// 
			this.tsbToggleSkip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbToggleSkip.Image = global::ZENVAREL.Properties.Resources.InsertSkip;
			this.tsbToggleSkip.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbToggleSkip.Name = "tsbToggleSkip";
			this.tsbToggleSkip.Size = new System.Drawing.Size(23, 22);
			this.tsbToggleSkip.Text = "Toggle skip";
			this.tsbToggleSkip.ToolTipText = "Toggle skip for the selection";
			this.tsbToggleSkip.Click += new System.EventHandler(this.tsbToggleSkip_Click);
			// 
			// tsbInsertPause
			// 
			this.tsbInsertPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbInsertPause.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmInsertPause500ms,
			this.toolStripMenuItem7,
			this.tsmInsertPause1s,
			this.tsmInsertPause2s,
			this.tsmInsertPause5s,
			this.tsmInsertPause10s,
			this.tsmInsertPause30s,
			this.toolStripSeparator4,
			this.tsmInsertPause1min,
			this.tsmInsertPause2min,
			this.tsmInsertPause5min,
			this.tsmInsertPause10min});
			this.tsbInsertPause.Image = global::ZENVAREL.Properties.Resources.InsertPause;
			this.tsbInsertPause.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbInsertPause.Name = "tsbInsertPause";
			this.tsbInsertPause.Size = new System.Drawing.Size(29, 22);
			this.tsbInsertPause.Text = "Insert pause";
			this.tsbInsertPause.ToolTipText = "Insert pause command";
			// 
			// tsmInsertPause500ms
			// 
			this.tsmInsertPause500ms.Name = "tsmInsertPause500ms";
			this.tsmInsertPause500ms.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause500ms.Tag = "0:0:0.500";
			this.tsmInsertPause500ms.Text = "500 ms";
			this.tsmInsertPause500ms.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(129, 6);
			// 
			// tsmInsertPause1s
			// 
			this.tsmInsertPause1s.Name = "tsmInsertPause1s";
			this.tsmInsertPause1s.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause1s.Tag = "1";
			this.tsmInsertPause1s.Text = "1 second";
			this.tsmInsertPause1s.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause2s
			// 
			this.tsmInsertPause2s.Name = "tsmInsertPause2s";
			this.tsmInsertPause2s.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause2s.Tag = "2";
			this.tsmInsertPause2s.Text = "2 seconds";
			this.tsmInsertPause2s.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause5s
			// 
			this.tsmInsertPause5s.Name = "tsmInsertPause5s";
			this.tsmInsertPause5s.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause5s.Tag = "5";
			this.tsmInsertPause5s.Text = "5 seconds";
			this.tsmInsertPause5s.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause10s
			// 
			this.tsmInsertPause10s.Name = "tsmInsertPause10s";
			this.tsmInsertPause10s.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause10s.Tag = "10";
			this.tsmInsertPause10s.Text = "10 seconds";
			this.tsmInsertPause10s.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause30s
			// 
			this.tsmInsertPause30s.Name = "tsmInsertPause30s";
			this.tsmInsertPause30s.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause30s.Tag = "30";
			this.tsmInsertPause30s.Text = "30 seconds";
			this.tsmInsertPause30s.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(129, 6);
			// 
			// tsmInsertPause1min
			// 
			this.tsmInsertPause1min.Name = "tsmInsertPause1min";
			this.tsmInsertPause1min.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause1min.Tag = "0:1:0";
			this.tsmInsertPause1min.Text = "1 minute";
			this.tsmInsertPause1min.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause2min
			// 
			this.tsmInsertPause2min.Name = "tsmInsertPause2min";
			this.tsmInsertPause2min.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause2min.Tag = "0:2:0";
			this.tsmInsertPause2min.Text = "2 minutes";
			this.tsmInsertPause2min.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause5min
			// 
			this.tsmInsertPause5min.Name = "tsmInsertPause5min";
			this.tsmInsertPause5min.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause5min.Tag = "0:5:0";
			this.tsmInsertPause5min.Text = "5 minutes";
			this.tsmInsertPause5min.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsmInsertPause10min
			// 
			this.tsmInsertPause10min.Name = "tsmInsertPause10min";
			this.tsmInsertPause10min.Size = new System.Drawing.Size(132, 22);
			this.tsmInsertPause10min.Tag = "0:10:0";
			this.tsmInsertPause10min.Text = "10 minutes";
			this.tsmInsertPause10min.Click += new System.EventHandler(this.tsmInsertPause_Click);
			// 
			// tsbTriggers
			// 
			this.tsbTriggers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbTriggers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmShowTriggerPanel,
			this.toolStripMenuItem8,
			this.tsmInsertWaitForTrigger,
			this.tsmInsertClearTrigger,
			this.tsmInsertClearAllTriggers});
			this.tsbTriggers.Image = global::ZENVAREL.Properties.Resources.ShowTriggerPanel;
			this.tsbTriggers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbTriggers.Name = "tsbTriggers";
			this.tsbTriggers.Size = new System.Drawing.Size(29, 22);
			this.tsbTriggers.Text = "Triggers";
			this.tsbTriggers.DropDownOpening += new System.EventHandler(this.tsbTriggers_DropDownOpening);
			// 
			// tsmShowTriggerPanel
			// 
			this.tsmShowTriggerPanel.Name = "tsmShowTriggerPanel";
			this.tsmShowTriggerPanel.Size = new System.Drawing.Size(189, 22);
			this.tsmShowTriggerPanel.Text = "Show trigger panel";
			this.tsmShowTriggerPanel.Click += new System.EventHandler(this.tsmShowTriggerPanel_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(186, 6);
			// 
			// tsmInsertWaitForTrigger
			// 
			this.tsmInsertWaitForTrigger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmInsertAwaitTriggerNewTrigger,
			this.tssInsertAwaitTriggerCurrentTriggerSeparator});
			this.tsmInsertWaitForTrigger.Name = "tsmInsertWaitForTrigger";
			this.tsmInsertWaitForTrigger.Size = new System.Drawing.Size(189, 22);
			this.tsmInsertWaitForTrigger.Text = "Insert wait for trigger";
			this.tsmInsertWaitForTrigger.DropDownOpening += new System.EventHandler(this.tsmInsertWaitForTrigger_DropDownOpening);
			// 
			// tsmInsertAwaitTriggerNewTrigger
			// 
			this.tsmInsertAwaitTriggerNewTrigger.Name = "tsmInsertAwaitTriggerNewTrigger";
			this.tsmInsertAwaitTriggerNewTrigger.Size = new System.Drawing.Size(145, 22);
			this.tsmInsertAwaitTriggerNewTrigger.Text = "New trigger...";
			this.tsmInsertAwaitTriggerNewTrigger.Click += new System.EventHandler(this.tsmInsertAwaitTriggerNewTrigger_Click);
			// 
			// tssInsertAwaitTriggerCurrentTriggerSeparator
			// 
			this.tssInsertAwaitTriggerCurrentTriggerSeparator.Name = "tssInsertAwaitTriggerCurrentTriggerSeparator";
			this.tssInsertAwaitTriggerCurrentTriggerSeparator.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmInsertClearTrigger
			// 
			this.tsmInsertClearTrigger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmInsertClearTriggerNewTrigger,
			this.tssInsertClearTriggerCurrentTriggerSeparator});
			this.tsmInsertClearTrigger.Name = "tsmInsertClearTrigger";
			this.tsmInsertClearTrigger.Size = new System.Drawing.Size(189, 22);
			this.tsmInsertClearTrigger.Text = "Insert clear trigger";
			this.tsmInsertClearTrigger.DropDownOpening += new System.EventHandler(this.tsmInsertClearTrigger_DropDownOpening);
			// 
			// tsmInsertClearTriggerNewTrigger
			// 
			this.tsmInsertClearTriggerNewTrigger.Name = "tsmInsertClearTriggerNewTrigger";
			this.tsmInsertClearTriggerNewTrigger.Size = new System.Drawing.Size(145, 22);
			this.tsmInsertClearTriggerNewTrigger.Text = "New trigger...";
			this.tsmInsertClearTriggerNewTrigger.Click += new System.EventHandler(this.tsmInsertClearTriggerNewTrigger_Click);
			// 
			// tssInsertClearTriggerCurrentTriggerSeparator
			// 
			this.tssInsertClearTriggerCurrentTriggerSeparator.Name = "tssInsertClearTriggerCurrentTriggerSeparator";
			this.tssInsertClearTriggerCurrentTriggerSeparator.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmInsertClearAllTriggers
			// 
			this.tsmInsertClearAllTriggers.Name = "tsmInsertClearAllTriggers";
			this.tsmInsertClearAllTriggers.Size = new System.Drawing.Size(189, 22);
			this.tsmInsertClearAllTriggers.Text = "Insert clear all triggers";
			this.tsmInsertClearAllTriggers.Click += new System.EventHandler(this.tsmInsertClearAllTriggers_Click);
			// 
			// ctxLineActions
			// 
			this.ctxLineActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuLineActionsUndo,
			this.mnuLineActionsRedo,
			this.toolStripMenuItem2,
			this.mnuLineActionsCut,
			this.mnuLineActionsCopy,
			this.mnuLineActionsPaste,
			this.mnuLineActionsDelete,
			this.toolStripMenuItem5,
			this.mnuLineActionsSelectAll,
			this.toolStripMenuItem6,
			this.mnuLineActionsSetNextLine,
			this.toolStripMenuItem1,
			this.mnuLineActionsStopSending,
			this.mnuLineActionsSkipLine,
			this.mnuLineActionsPause,
			this.mnuLineActionsTrigger});
			this.ctxLineActions.Name = "ctxLineActions";
			this.ctxLineActions.Size = new System.Drawing.Size(165, 292);
			this.ctxLineActions.Text = "Ctrl+Y";
			this.ctxLineActions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxLineActions_Opening);
			// 
			// mnuLineActionsUndo
			// 
			this.mnuLineActionsUndo.Name = "mnuLineActionsUndo";
			this.mnuLineActionsUndo.ShortcutKeyDisplayString = "Ctrl+Z";
			this.mnuLineActionsUndo.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsUndo.Text = "Undo";
			this.mnuLineActionsUndo.Click += new System.EventHandler(this.mnuLineActionsUndo_Click);
			// 
			// mnuLineActionsRedo
			// 
			this.mnuLineActionsRedo.Name = "mnuLineActionsRedo";
			this.mnuLineActionsRedo.ShortcutKeyDisplayString = "Ctrl+Y";
			this.mnuLineActionsRedo.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsRedo.Text = "Redo";
			this.mnuLineActionsRedo.Click += new System.EventHandler(this.mnuLineActionsRedo_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(161, 6);
			// 
			// mnuLineActionsCut
			// 
			this.mnuLineActionsCut.Name = "mnuLineActionsCut";
			this.mnuLineActionsCut.ShortcutKeyDisplayString = "Ctrl+X";
			this.mnuLineActionsCut.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsCut.Text = "Cut";
			this.mnuLineActionsCut.Click += new System.EventHandler(this.mnuLineActionsCut_Click);
			// 
			// mnuLineActionsCopy
			// 
			this.mnuLineActionsCopy.Name = "mnuLineActionsCopy";
			this.mnuLineActionsCopy.ShortcutKeyDisplayString = "Ctrl+C";
			this.mnuLineActionsCopy.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsCopy.Text = "Copy";
			this.mnuLineActionsCopy.Click += new System.EventHandler(this.mnuLineActionsCopy_Click);
			// 
			// mnuLineActionsPaste
			// 
			this.mnuLineActionsPaste.Name = "mnuLineActionsPaste";
			this.mnuLineActionsPaste.ShortcutKeyDisplayString = "Ctrl+V";
			this.mnuLineActionsPaste.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsPaste.Text = "Paste";
			this.mnuLineActionsPaste.Click += new System.EventHandler(this.mnuLineActionsPaste_Click);
			// 
			// mnuLineActionsDelete
			// 
			this.mnuLineActionsDelete.Name = "mnuLineActionsDelete";
			this.mnuLineActionsDelete.ShortcutKeyDisplayString = "Del";
			this.mnuLineActionsDelete.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsDelete.Text = "Delete";
			this.mnuLineActionsDelete.Click += new System.EventHandler(this.mnuLineActionsDelete_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(161, 6);
			// 
			// mnuLineActionsSelectAll
			// 
			this.mnuLineActionsSelectAll.Name = "mnuLineActionsSelectAll";
			this.mnuLineActionsSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
			this.mnuLineActionsSelectAll.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsSelectAll.Text = "Select All";
			this.mnuLineActionsSelectAll.Click += new System.EventHandler(this.mnuLineActionsSelectAll_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(161, 6);
			// 
			// mnuLineActionsSetNextLine
			// 
			this.mnuLineActionsSetNextLine.Image = global::ZENVAREL.Properties.Resources.SetNextLine;
			this.mnuLineActionsSetNextLine.Name = "mnuLineActionsSetNextLine";
			this.mnuLineActionsSetNextLine.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsSetNextLine.Text = "Next line to send";
			this.mnuLineActionsSetNextLine.Click += new System.EventHandler(this.mnuLineActionsSetNextLine_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
			// 
			// mnuLineActionsStopSending
			// 
			this.mnuLineActionsStopSending.Image = global::ZENVAREL.Properties.Resources.InsertStop;
			this.mnuLineActionsStopSending.Name = "mnuLineActionsStopSending";
			this.mnuLineActionsStopSending.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsStopSending.Text = "Stop sending";
			this.mnuLineActionsStopSending.Click += new System.EventHandler(this.mnuLineActionsStopSending_Click);
			// 
			// mnuLineActionsSkipLine
			// 
			this.mnuLineActionsSkipLine.Image = global::ZENVAREL.Properties.Resources.InsertSkip;
			this.mnuLineActionsSkipLine.Name = "mnuLineActionsSkipLine";
			this.mnuLineActionsSkipLine.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsSkipLine.Text = "Skip line";
			this.mnuLineActionsSkipLine.Click += new System.EventHandler(this.mnuLineActionsSkipLine_Click);
			// 
			// mnuLineActionsPause
			// 
			this.mnuLineActionsPause.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuLineActionsPause500ms,
			this.toolStripMenuItem3,
			this.mnuLineActionsPause1s,
			this.mnuLineActionsPause2s,
			this.mnuLineActionsPause10s,
			this.mnuLineActionsPause30s,
			this.toolStripMenuItem4,
			this.mnuLineActionsPause1min,
			this.mnuLineActionsPause2min,
			this.mnuLineActionsPause5min,
			this.mnuLineActionsPause10min});
			this.mnuLineActionsPause.Image = global::ZENVAREL.Properties.Resources.InsertPause;
			this.mnuLineActionsPause.Name = "mnuLineActionsPause";
			this.mnuLineActionsPause.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsPause.Tag = "0:0:0.500";
			this.mnuLineActionsPause.Text = "Insert pause";
			// 
			// mnuLineActionsPause500ms
			// 
			this.mnuLineActionsPause500ms.Name = "mnuLineActionsPause500ms";
			this.mnuLineActionsPause500ms.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause500ms.Tag = "0:0:0.500";
			this.mnuLineActionsPause500ms.Text = "500 ms";
			this.mnuLineActionsPause500ms.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(108, 6);
			// 
			// mnuLineActionsPause1s
			// 
			this.mnuLineActionsPause1s.Name = "mnuLineActionsPause1s";
			this.mnuLineActionsPause1s.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause1s.Tag = "1";
			this.mnuLineActionsPause1s.Text = "1 s";
			this.mnuLineActionsPause1s.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause2s
			// 
			this.mnuLineActionsPause2s.Name = "mnuLineActionsPause2s";
			this.mnuLineActionsPause2s.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause2s.Tag = "2";
			this.mnuLineActionsPause2s.Text = "2 s";
			this.mnuLineActionsPause2s.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause10s
			// 
			this.mnuLineActionsPause10s.Name = "mnuLineActionsPause10s";
			this.mnuLineActionsPause10s.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause10s.Tag = "10";
			this.mnuLineActionsPause10s.Text = "10 s";
			this.mnuLineActionsPause10s.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause30s
			// 
			this.mnuLineActionsPause30s.Name = "mnuLineActionsPause30s";
			this.mnuLineActionsPause30s.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause30s.Tag = "30";
			this.mnuLineActionsPause30s.Text = "30 s";
			this.mnuLineActionsPause30s.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(108, 6);
			// 
			// mnuLineActionsPause1min
			// 
			this.mnuLineActionsPause1min.Name = "mnuLineActionsPause1min";
			this.mnuLineActionsPause1min.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause1min.Tag = "0:1:0";
			this.mnuLineActionsPause1min.Text = "1 min";
			this.mnuLineActionsPause1min.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause2min
			// 
			this.mnuLineActionsPause2min.Name = "mnuLineActionsPause2min";
			this.mnuLineActionsPause2min.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause2min.Tag = "0:2:0";
			this.mnuLineActionsPause2min.Text = "2 min";
			this.mnuLineActionsPause2min.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause5min
			// 
			this.mnuLineActionsPause5min.Name = "mnuLineActionsPause5min";
			this.mnuLineActionsPause5min.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause5min.Tag = "0:5:0";
			this.mnuLineActionsPause5min.Text = "5 min";
			this.mnuLineActionsPause5min.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsPause10min
			// 
			this.mnuLineActionsPause10min.Name = "mnuLineActionsPause10min";
			this.mnuLineActionsPause10min.Size = new System.Drawing.Size(111, 22);
			this.mnuLineActionsPause10min.Tag = "0:10:0";
			this.mnuLineActionsPause10min.Text = "10 min";
			this.mnuLineActionsPause10min.Click += new System.EventHandler(this.mnuLineActionsInsertPause_Click);
			// 
			// mnuLineActionsTrigger
			// 
			this.mnuLineActionsTrigger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuLineActionsTriggerWait,
			this.mnuLineActionsTriggerClear,
			this.mnuLineActionsTriggerClearAll});
			this.mnuLineActionsTrigger.Image = global::ZENVAREL.Properties.Resources.ShowTriggerPanel;
			this.mnuLineActionsTrigger.Name = "mnuLineActionsTrigger";
			this.mnuLineActionsTrigger.Size = new System.Drawing.Size(164, 22);
			this.mnuLineActionsTrigger.Text = "Insert trigger";
			// 
			// mnuLineActionsTriggerWait
			// 
			this.mnuLineActionsTriggerWait.Name = "mnuLineActionsTriggerWait";
			this.mnuLineActionsTriggerWait.Size = new System.Drawing.Size(159, 22);
			this.mnuLineActionsTriggerWait.Text = "Wait for trigger";
			this.mnuLineActionsTriggerWait.Click += new System.EventHandler(this.mnuLineActionsTriggerWait_Click);
			// 
			// mnuLineActionsTriggerClear
			// 
			this.mnuLineActionsTriggerClear.Name = "mnuLineActionsTriggerClear";
			this.mnuLineActionsTriggerClear.Size = new System.Drawing.Size(159, 22);
			this.mnuLineActionsTriggerClear.Text = "Clear trigger";
			this.mnuLineActionsTriggerClear.Click += new System.EventHandler(this.mnuLineActionsTriggerClear_Click);
			// 
			// mnuLineActionsTriggerClearAll
			// 
			this.mnuLineActionsTriggerClearAll.Name = "mnuLineActionsTriggerClearAll";
			this.mnuLineActionsTriggerClearAll.Size = new System.Drawing.Size(159, 22);
			this.mnuLineActionsTriggerClearAll.Text = "Clear all triggers";
			this.mnuLineActionsTriggerClearAll.Click += new System.EventHandler(this.mnuLineActionsTriggerClearAll_Click);
			// 
			// ccTriggerManager1
			// 
			this.ccTriggerManager1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ccTriggerManager1.Dock = System.Windows.Forms.DockStyle.Right;
			this.ccTriggerManager1.Location = new System.Drawing.Point(491, 25);
			this.ccTriggerManager1.MinimumSize = new System.Drawing.Size(180, 2);
			this.ccTriggerManager1.Name = "ccTriggerManager1";
			this.ccTriggerManager1.Size = new System.Drawing.Size(182, 198);
			this.ccTriggerManager1.TabIndex = 6;
			this.ccTriggerManager1.TriggerManager = null;
			this.ccTriggerManager1.Visible = false;
			// 
			// ccMessageMonkey
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ccTriggerManager1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ccMessageMonkey";
			this.Size = new System.Drawing.Size(673, 223);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ctxLineActions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
		private ZENVAREL.Protocols.UI.ccMultiChannelSelector ccMultiChannelSelector;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbRewind;
		private System.Windows.Forms.ToolStripButton tsbSendNextLine;
		private System.Windows.Forms.ToolStripButton tsbSaveMissive;
		private System.Windows.Forms.ToolStripDropDownButton tsbMissives;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuMissiveNew;
		private System.Windows.Forms.ToolStripMenuItem mnuMissiveSave;
		private System.Windows.Forms.ToolStripMenuItem mnuMissiveSaveAs;
		private System.Windows.Forms.ToolStripMenuItem mnuMissiveManage;
		private System.Windows.Forms.ToolStripSeparator tssMissiveList;
		private System.Windows.Forms.ToolStripDropDownButton tsbSendInterval;
		private System.Windows.Forms.ToolStripMenuItem tsm100ms;
		private System.Windows.Forms.ToolStripMenuItem tsm200ms;
		private System.Windows.Forms.ToolStripMenuItem tsm500ms;
		private System.Windows.Forms.ToolStripSeparator tssSeconds;
		private System.Windows.Forms.ToolStripMenuItem tsm1s;
		private System.Windows.Forms.ToolStripMenuItem tsm2s;
		private System.Windows.Forms.ToolStripMenuItem tsm10s;
		private System.Windows.Forms.ToolStripMenuItem tsm30s;
		private System.Windows.Forms.ToolStripSeparator tssMinutes;
		private System.Windows.Forms.ToolStripMenuItem tsm1min;
		private System.Windows.Forms.ToolStripMenuItem tsm2min;
		private System.Windows.Forms.ToolStripMenuItem tsm5min;
		private System.Windows.Forms.ToolStripSeparator tssCustom;
		private System.Windows.Forms.ToolStripMenuItem tsmCustomInterval;
		private System.Windows.Forms.ContextMenuStrip ctxLineActions;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsSetNextLine;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsStopSending;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause500ms;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause1s;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause2s;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause10s;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause30s;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause1min;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause2min;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause5min;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPause10min;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsTrigger;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsTriggerWait;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsTriggerClear;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsSkipLine;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsUndo;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsCut;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsSelectAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private ccTriggerManager ccTriggerManager1;
		private System.Windows.Forms.ToolStripMenuItem mnuLineActionsTriggerClearAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbToggleStop;
		private System.Windows.Forms.ToolStripButton tsbToggleSkip;
		private System.Windows.Forms.ToolStripDropDownButton tsbInsertPause;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause500ms;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause1s;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause2s;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause5s;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause10s;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause30s;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause1min;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause2min;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause5min;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertPause10min;
		private System.Windows.Forms.ToolStripDropDownButton tsbTriggers;
		private System.Windows.Forms.ToolStripMenuItem tsmShowTriggerPanel;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertWaitForTrigger;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertClearTrigger;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertClearAllTriggers;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertAwaitTriggerNewTrigger;
		private System.Windows.Forms.ToolStripSeparator tssInsertAwaitTriggerCurrentTriggerSeparator;
		private System.Windows.Forms.ToolStripMenuItem tsmInsertClearTriggerNewTrigger;
		private System.Windows.Forms.ToolStripSeparator tssInsertClearTriggerCurrentTriggerSeparator;
		private System.Windows.Forms.ToolStripButton tsbSetNextLine;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton tsbSendPeriodically;
		private System.Windows.Forms.ToolStripMenuItem mnuSendInLoop;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
	}
}
