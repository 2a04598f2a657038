/*
 * Shows one list row per chart series with its point counts and statistics. Rows are kept in step
 * with a SeriesManager through its added, removed and cleared events. A 250 ms timer recomputes
 * every row with a fresh SeriesStatsCalculator, either over all points or between two named
 * vertical cursors. Row checkboxes drive series visibility and row selection drives series
 * selection. A context menu opens the properties dialog or removes series, and each of these
 * actions is followed by a redraw. CopyToClipboard exports the table as tab-separated text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Properties;
using ZENVAREL.Shell;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Summary description for ccSummaryTable.
	/// </summary>
	public class ccSummaryTable : UserControl
	{
		private SeriesManager m_SeriesManager;
		/// <summary>
		/// When set, statistics cover only the X range between the cursors named by m_strCursor1
		/// and m_strCursor2.
		/// </summary>
		private bool m_bLimtToCursors;
		private string m_strCursor1;
		private string m_strCursor2;
		private System.ComponentModel.IContainer components;
		private ListView lvStats;
		private ColumnHeader lvcSeries;
		private ColumnHeader lvcMaximum;
		private ColumnHeader lvcAverage;
		private ColumnHeader lvcStd;
		private ColumnHeader lvcRMS;
		private ColumnHeader lvcLast;
		private Timer tmrUpdate;
		private ColumnHeader lvcPointsInSeries;
		private ColumnHeader lvcMaxPoints;
		private ToolStripMenuItem cmsShowSeriesProperties;
		private ToolStripMenuItem cmsDeleteSeries;
		private ContextMenuStrip cmsStats;
		private ColumnHeader lvcPointsInRange;
		private ColumnHeader lvcMinimum;

		public ccSummaryTable()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Properties

		internal SeriesManager SeriesManager
		{
			get { return m_SeriesManager; }
			// The old manager's handlers are detached before the new one's are attached, so events
			// aren't handled twice and a replaced manager stops editing this table. Rows are
			// created only by later SeriesAdded events; series already in the new manager are not
			// listed by this setter.
			set
			{
				if (m_SeriesManager != null)
				{
					m_SeriesManager.AllSeriesRemoved -= this.SeriesManager_AllSeriesRemoved;
					m_SeriesManager.SeriesAdded -= this.SeriesManager_SeriesAdded;
					m_SeriesManager.SeriesRemoved -= this.SeriesManager_SeriesRemoved;
				}
				m_SeriesManager = value;
				if (m_SeriesManager != null)
				{
					m_SeriesManager.AllSeriesRemoved += this.SeriesManager_AllSeriesRemoved;
					m_SeriesManager.SeriesAdded += this.SeriesManager_SeriesAdded;
					m_SeriesManager.SeriesRemoved += this.SeriesManager_SeriesRemoved;
				}
			}
		}

		private void SeriesManager_SeriesAdded(object sender, SeriesEventArgs e)
		{
			AddSeries(e.Series);
		}

		private void SeriesManager_SeriesRemoved(object sender, SeriesEventArgs e)
		{
			RemoveSeries(e.Series);
		}

		private void SeriesManager_AllSeriesRemoved(object sender, EventArgs e)
		{
			Clear();
		}

		/// <summary>
		/// Takes effect on the next timer tick, because UpdateStats builds a new calculator each
		/// time.
		/// </summary>
		public bool LimitToCursors
		{
			get { return m_bLimtToCursors; }
			set
			{
				m_bLimtToCursors = value;
			}
		}

		/// <summary>
		/// Matched case-insensitively against the names of vertical cursors only.
		/// </summary>
		public string Cursor1
		{
			get { return m_strCursor1; }
			set
			{
				m_strCursor1 = value;
			}
		}

		public string Cursor2
		{
			get { return m_strCursor2; }
			set
			{
				m_strCursor2 = value;
			}
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the points column in the summary table")]
		public bool ShowPointsSummaryColumn
		{
			// A column counts as shown while its width is above zero; hiding sets the width to 0
			// and keeps the column in place.
			get { return lvcPointsInSeries.Width > 0; }
			set { SetColumnVisibility(lvcPointsInSeries, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the maximum points column in the summary table")]
		public bool ShowMaxPointsSummaryColumn
		{
			get { return lvcMaxPoints.Width > 0; }
			set { SetColumnVisibility(lvcMaxPoints, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the points in range column in the summary table")]
		public bool ShowPointsInRangeSummaryColumn
		{
			get { return lvcPointsInRange.Width > 0; }
			set { SetColumnVisibility(lvcPointsInRange, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the minimum column in the summary table")]
		public bool ShowMinimumSummaryColumn
		{
			get { return lvcMinimum.Width > 0; }
			set { SetColumnVisibility(lvcMinimum, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the maximum column in the summary table")]
		public bool ShowMaximumSummaryColumn
		{
			get { return lvcMaximum.Width > 0; }
			set { SetColumnVisibility(lvcMaximum, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the average column in the summary table")]
		public bool ShowAverageSummaryColumn
		{
			get { return lvcAverage.Width > 0; }
			set { SetColumnVisibility(lvcAverage, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the standard deviation column in the summary table")]
		public bool ShowStdSummaryColumn
		{
			get { return lvcStd.Width > 0; }
			set { SetColumnVisibility(lvcStd, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the RMS value column in the summary table")]
		public bool ShowRMSSummaryColumn
		{
			get { return lvcRMS.Width > 0; }
			set { SetColumnVisibility(lvcRMS, value); }
		}

		[DefaultValue(true)]
		[Description("Controls visibility of the last value column in the summary table")]
		public bool ShowLastSummaryColumn
		{
			get { return lvcLast.Width > 0; }
			set { SetColumnVisibility(lvcLast, value); }
		}

		/// <summary>
		/// Showing an already visible column leaves its width alone; a hidden one is resized to fit
		/// its header text.
		/// </summary>
		void SetColumnVisibility(ColumnHeader lvc, bool bShowColumn)
		{
			if (bShowColumn)
			{
				if (lvc.Width <= 0)
					lvc.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
			else
			{
				if (lvc.Width > 0)
					lvc.Width = 0;
			}
		}
		#endregion

		#region Model manipulation

		private void AddSeries(CurveItem Series)
		{
			var lvi = new ListViewItem(Series.Label.Text);
			// The curve is kept in Tag; Find, the stats update and the menu handlers all look it
			// up there by reference.
			lvi.Tag = Series;
			lvi.Checked = Series.IsVisible;
			// Every column past the first gets an empty subitem so UpdateItem can set it by the
			// column's Index; with the ten designer columns this adds nine.
			for (int i = 0; i < lvStats.Columns.Count - 1; ++i)
			{
				lvi.SubItems.Add(string.Empty);
			}
			lvStats.Items.Add(lvi);
			// A new row restarts the timer if removal or clearing had stopped it.
			tmrUpdate.Enabled = true;
		}

		private void RemoveSeries(CurveItem Series)
		{
			ListViewItem lvi = Find(Series);
			if (lvi != null)
				lvStats.Items.Remove(lvi);

			// The timer runs only while at least one row remains.
			tmrUpdate.Enabled = lvStats.Items.Count > 0;
		}

		private void Clear()
		{
			lvStats.Items.Clear();
			tmrUpdate.Enabled = false;
		}

		private ListViewItem Find(CurveItem series)
		{
			foreach (ListViewItem lvi in lvStats.Items)
			{
				// Reference comparison finds the row whose Tag is this exact curve; the result is
				// null if there is none.
				if (lvi.Tag == series)
					return lvi;
			}
			return null;
		}
		#endregion

		private void UpdateStats()
		{
			if (m_SeriesManager != null)
			{
				// Built once per pass. Null means cursor limiting is on but a cursor was not
				// found, so every row shows the placeholder text instead of figures.
				var calculator = CreateCalculator();

				foreach (ListViewItem lvi in lvStats.Items)
				{
					var series = lvi.Tag as CurveItem;
					if (calculator != null)
					{
						calculator.Calculate(series.Points);
						UpdateItem(lvi, lvcAverage, calculator.Average.ToString());
						UpdateItem(lvi, lvcPointsInSeries, calculator.TotalPoints.ToString());
						// A MaximumPoints of -1 is shown as unlimited.
						UpdateItem(lvi, lvcMaxPoints, (calculator.MaximumPoints == -1 ? "unlimited" : calculator.MaximumPoints.ToString()));
						UpdateItem(lvi, lvcPointsInRange, calculator.PointsInRange.ToString());
						UpdateItem(lvi, lvcMaximum, calculator.Maximum.ToString());
						UpdateItem(lvi, lvcMinimum, calculator.Minimum.ToString());
						UpdateItem(lvi, lvcStd, calculator.StandardDeviation.ToString());
						UpdateItem(lvi, lvcRMS, calculator.RootMeanSquare.ToString());
						UpdateItem(lvi, lvcLast, calculator.Last.ToString());
					}
					else
					{
						UpdateItem(lvi, lvcAverage, "select cursors");
						UpdateItem(lvi, lvcPointsInSeries, "select cursors");
						UpdateItem(lvi, lvcMaxPoints, "select cursors");
						UpdateItem(lvi, lvcPointsInRange, "select cursors");
						UpdateItem(lvi, lvcMaximum, "select cursors");
						UpdateItem(lvi, lvcMinimum, "select cursors");
						UpdateItem(lvi, lvcStd, "select cursors");
						UpdateItem(lvi, lvcRMS, "select cursors");
						UpdateItem(lvi, lvcLast, "select cursors");
					}
				}
			}
		}

		private void UpdateItem(ListViewItem lvi, ColumnHeader hdr, string strColumnValue)
		{
			int nIndex = hdr.Index;
			// Skips headers whose index has no matching subitem instead of throwing.
			if (nIndex >= 0 && nIndex < lvi.SubItems.Count)
				lvi.SubItems[nIndex].Text = strColumnValue;
		}

		private SeriesStatsCalculator CreateCalculator()
		{
			if (m_bLimtToCursors && m_SeriesManager != null)
			{
				// Each cursor is the first vertical cursor whose name equals the configured name,
				// ignoring case; horizontal cursors with that name are ignored.
				CursorObj c1 = m_SeriesManager.GraphPane.Cursors().FirstOrDefault((x) => string.Equals(m_strCursor1, x.Name, StringComparison.OrdinalIgnoreCase) && x.Orientation == CursorOrientation.Vertical);
				CursorObj c2 = m_SeriesManager.GraphPane.Cursors().FirstOrDefault((x) => string.Equals(m_strCursor2, x.Name, StringComparison.OrdinalIgnoreCase) && x.Orientation == CursorOrientation.Vertical);
				if (c1 != null && c2 != null)
				{
					// Both ends are converted to X-axis values; for example, a chart-fraction
					// cursor at 0.5 on a 0 to 10 X axis gives 5.
					double dStart = c1.ResolveLocation(m_SeriesManager.GraphPane);
					double dEnd = c2.ResolveLocation(m_SeriesManager.GraphPane);
					return new SeriesStatsCalculator(dStart, dEnd);
				}

				return null;
			}

			// Without limiting, the range is the whole double range.
			return new SeriesStatsCalculator(double.MinValue, double.MaxValue);
		}

		/// <summary>
		/// Fires every 250 ms while enabled, as set in InitializeComponent.
		/// </summary>
		private void tmrUpdate_Tick(object sender, EventArgs e)
		{
			UpdateStats();
		}

		private void cmsShowSeriesProperties_Click(object sender, EventArgs e)
		{
			int nSel = lvStats.SelectedItems.Count;
			// Properties works on exactly one selected series; none or several only shows a
			// message.
			if (nSel == 1)
			{
				var selectedSeries = lvStats.SelectedItems[0].Tag as CurveItem;
				if (selectedSeries != null)
				{
					// The dialog is modal and is disposed when it closes.
					using (var frm = new frmEditSeriesProperties(selectedSeries, m_SeriesManager))
						frm.ShowDialog(this);
				}
			}
			else if (nSel == 0)
			{
				MessageBox.Show(this, Resources.msgSelectASeries, Resources.ttlEditSeries, MessageBoxButtons.OK);
			}
			else if (nSel > 1)
			{
				MessageBox.Show(this, Resources.msgSelectASingleSeries, Resources.ttlEditSeries, MessageBoxButtons.OK);
			}
		}

		private void cmsDeleteSeries_Click(object sender, EventArgs e)
		{
			string msg;
			int nSelectedSeries = lvStats.SelectedItems.Count;

			if (nSelectedSeries == 0)
			{
				MessageBox.Show(this, Resources.msgSelectASeries, Resources.ttlRemoveSeries, MessageBoxButtons.OK);
				return;
			}
			else if (nSelectedSeries == 1)
			{
				msg = string.Format(Resources.msgConfirmRemoveSeries, lvStats.SelectedItems[0].Text);
			}
			else
			{
				msg = string.Format(Resources.msgConfirmRemoveMultipleSeries, nSelectedSeries);
			}

			if (MessageBox.Show(this, msg, Resources.ttlRemoveSeries, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Selected curves are copied first, so the SelectedItems collection isn't walked
				// while removals may take rows out of the list.
				var curves = new System.Collections.Generic.List<CurveItem>(lvStats.SelectedItems.Count);
				foreach (ListViewItem item in lvStats.SelectedItems)
				{
					curves.Add(item.Tag as CurveItem);
				}

				foreach (var curve in curves)
				{
					m_SeriesManager.Remove(curve);
				}
			}

			// Redraw also runs when the user answers No.
			m_SeriesManager.Redraw();
		}

		private void cmsStats_Opening(object sender, CancelEventArgs e)
		{
			// Menu items are enabled to match what the click handlers accept: delete needs at
			// least one selection, and properties needs exactly one.
			cmsDeleteSeries.Enabled = lvStats.SelectedItems.Count > 0;
			cmsShowSeriesProperties.Enabled = lvStats.SelectedItems.Count == 1;
		}

		private void lvStats_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			var series = (CurveItem) lvStats.Items[e.Index].Tag;
			// NewValue is the state the box is changing to, so visibility follows the checkbox
			// before the check completes.
			series.IsVisible = e.NewValue == CheckState.Checked;
			m_SeriesManager.Redraw();
		}

		private void lvStats_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			var series = (CurveItem) e.Item.Tag;
			// The chart's series selection mirrors the list selection row by row.
			series.IsSelected = e.IsSelected;
			m_SeriesManager.Redraw();
		}

		internal void CopyToClipboard()
		{
			StringBuilder sb = new StringBuilder();
			using (var writer = new StringWriter(sb))
			{
				var firstField = true;

				// Hidden columns are exported too, since a width of 0 leaves them in Columns.
				foreach (ColumnHeader hdr in lvStats.Columns)
				{
					if (!firstField) writer.Write('\t');
					firstField = false;
					writer.Write(hdr.Text);
				}
				writer.WriteLine();
				foreach (ListViewItem lvi in lvStats.Items)
				{
					firstField = true;
					// Each row writes its subitems in order, starting with the series name,
					// separated by tabs and ended with a newline.
					foreach (ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
					{
						if (!firstField) writer.Write('\t');
						firstField = false;
						writer.Write(lvsi.Text);
					}
					writer.WriteLine();
				}

				sb.ToString().SafelySetText();
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the timer and context menu, so disposing it stops further ticks.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lvStats = new System.Windows.Forms.ListView();
            this.lvcSeries = new System.Windows.Forms.ColumnHeader();
            this.lvcPointsInSeries = new System.Windows.Forms.ColumnHeader();
            this.lvcMaxPoints = new System.Windows.Forms.ColumnHeader();
            this.lvcPointsInRange = new System.Windows.Forms.ColumnHeader();
            this.lvcMinimum = new System.Windows.Forms.ColumnHeader();
            this.lvcMaximum = new System.Windows.Forms.ColumnHeader();
            this.lvcAverage = new System.Windows.Forms.ColumnHeader();
            this.lvcStd = new System.Windows.Forms.ColumnHeader();
            this.lvcRMS = new System.Windows.Forms.ColumnHeader();
            this.lvcLast = new System.Windows.Forms.ColumnHeader();
            this.cmsStats = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsShowSeriesProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDeleteSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.cmsStats.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvStats
            // 
            this.lvStats.CheckBoxes = true;
            this.lvStats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvcSeries,
            this.lvcPointsInSeries,
            this.lvcMaxPoints,
            this.lvcPointsInRange,
            this.lvcMinimum,
            this.lvcMaximum,
            this.lvcAverage,
            this.lvcStd,
            this.lvcRMS,
            this.lvcLast});
            this.lvStats.ContextMenuStrip = this.cmsStats;
            this.lvStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStats.FullRowSelect = true;
            this.lvStats.GridLines = true;
            this.lvStats.HideSelection = false;
            this.lvStats.Location = new System.Drawing.Point(0, 0);
            this.lvStats.Name = "lvStats";
            this.lvStats.Size = new System.Drawing.Size(802, 155);
            this.lvStats.TabIndex = 0;
            this.lvStats.UseCompatibleStateImageBehavior = false;
            this.lvStats.View = System.Windows.Forms.View.Details;
            this.lvStats.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvStats_ItemCheck);
            this.lvStats.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvStats_ItemSelectionChanged);
            // 
            // lvcSeries
            // 
            this.lvcSeries.Text = "Series";
            this.lvcSeries.Width = 150;
            // 
            // lvcPointsInSeries
            // 
            this.lvcPointsInSeries.Text = "Points";
            this.lvcPointsInSeries.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcPointsInSeries.Width = 80;
            // 
            // lvcMaxPoints
            // 
            this.lvcMaxPoints.Text = "Max Points";
            this.lvcMaxPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcMaxPoints.Width = 100;
            // 
            // lvcPointsInRange
            // 
            this.lvcPointsInRange.Text = "Points in Range";
            this.lvcPointsInRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcPointsInRange.Width = 100;
            // 
            // lvcMinimum
            // 
            this.lvcMinimum.Text = "Minimum";
            this.lvcMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcMinimum.Width = 80;
            // 
            // lvcMaximum
            // 
            this.lvcMaximum.Text = "Maximum";
            this.lvcMaximum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcMaximum.Width = 80;
            // 
            // lvcAverage
            // 
            this.lvcAverage.Text = "Average";
            this.lvcAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcAverage.Width = 80;
            // 
            // lvcStd
            // 
            this.lvcStd.Text = "Std";
            this.lvcStd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcStd.Width = 80;
            // 
            // lvcRMS
            // 
            this.lvcRMS.Text = "RMS";
            this.lvcRMS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcRMS.Width = 80;
            // 
            // lvcLast
            // 
            this.lvcLast.Text = "Last";
            this.lvcLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lvcLast.Width = 80;
            // 
            // cmsStats
            // 
            this.cmsStats.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsShowSeriesProperties,
            this.cmsDeleteSeries});
            this.cmsStats.Name = "cmsStats";
            this.cmsStats.Size = new System.Drawing.Size(140, 48);
            this.cmsStats.Opening += new System.ComponentModel.CancelEventHandler(this.cmsStats_Opening);
            // 
            // cmsShowSeriesProperties
            // 
            this.cmsShowSeriesProperties.Name = "cmsShowSeriesProperties";
            this.cmsShowSeriesProperties.Size = new System.Drawing.Size(139, 22);
            this.cmsShowSeriesProperties.Text = "Properties...";
            this.cmsShowSeriesProperties.Click += new System.EventHandler(this.cmsShowSeriesProperties_Click);
            // 
            // cmsDeleteSeries
            // 
            this.cmsDeleteSeries.Name = "cmsDeleteSeries";
            this.cmsDeleteSeries.Size = new System.Drawing.Size(139, 22);
            this.cmsDeleteSeries.Text = "Delete series";
            this.cmsDeleteSeries.Click += new System.EventHandler(this.cmsDeleteSeries_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Enabled = true;
            this.tmrUpdate.Interval = 250;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // ccSummaryTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvStats);
            this.Name = "ccSummaryTable";
            this.Size = new System.Drawing.Size(802, 155);
            this.cmsStats.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
