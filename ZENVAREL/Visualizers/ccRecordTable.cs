/*
 * Keeps one list view per channel inside a tab control, each created on first use by TableFor, and
 * fills cells from the IRecordTableCommands calls routed here after RegisterDestinations. Every
 * command runs on the UI thread through OnUIThread and ends in SetValues, which grows rows,
 * columns and cells as needed before writing. Saving turns each channel's rows into nested XML
 * through GetRows; loading replays the saved rows in order through the same SetValues path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Shows the records of RECTBL commands, one table per channel. Rows and columns are numbered
	/// from 0; setting a row or column beyond the end grows the table up to it. The tables are
	/// saved with the project.
	/// </summary>
	[Visualizer(VisualizerId, "Record Table")]
	[System.ComponentModel.Description("Shows the rows of values that a device adds to and sets in a table")]
	public class ccRecordTable : ccDestinationVisualizer, IRecordTableCommands
	{
		public const string VisualizerId = "RecordTable";

		private readonly TabControl tcChannels;
		/// <summary>
		/// Keyed by the exact channel text; each value is the only control on its own tab page.
		/// </summary>
		private readonly Dictionary<string, ListView> m_Tables = new Dictionary<string, ListView>();

		public ccRecordTable()
			: this(new TabControl { Dock = DockStyle.Fill })
		{
		}

		private ccRecordTable(TabControl Channels)
			: base(Channels)
		{
			tcChannels = Channels;
		}

		protected override void RegisterDestinations(SerialSource Source)
		{
			Source.DataDestinations.Register<IRecordTableCommands>(this);
		}

		/// <summary>
		/// The values of a channel's rows.
		/// </summary>
		public IReadOnlyList<IReadOnlyList<string>> GetRows(string strChannel)
		{
			// An unknown channel gives an empty list and creates no table. Each row keeps its own
			// length, so rows of one table can differ in width.
			return m_Tables.TryGetValue(strChannel, out ListView lv)
				? lv.Items.Cast<ListViewItem>().Select(x => (IReadOnlyList<string>)x.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToList()).ToList()
				: new List<IReadOnlyList<string>>();
		}

		public void AddRow(string strChannel, IReadOnlyList<string> Values)
		{
			// Value i goes to column i, e.g. three values fill columns 0, 1 and 2.
			AddRow(strChannel, Enumerable.Range(0, Values.Count).ToList(), Values);
		}

		public void AddRow(string strChannel, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values)
		{
			OnUIThread(() =>
			{
				ListView lv = TableFor(strChannel);
				// Even with no values a new empty row is added and the view marked dirty.
				SetValues(lv, lv.Items.Add(new ListViewItem()).Index, ColumnIds, Values);
			});
		}

		public void UpdateRow(string strChannel, int nRow, IReadOnlyList<string> Values)
		{
			UpdateRow(strChannel, nRow, Enumerable.Range(0, Values.Count).ToList(), Values);
		}

		public void UpdateRow(string strChannel, int nRow, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values)
		{
			OnUIThread(() => SetValues(TableFor(strChannel), nRow, ColumnIds, Values));
		}

		public void SetValue(string strChannel, int nRow, int nColumn, string strValue)
		{
			UpdateRow(strChannel, nRow, new[] { nColumn }, new[] { strValue });
		}

		public void Clear(string strChannel)
		{
			// Clearing keeps the columns and the tab, leaves the dirty flag as it was, and creates
			// an empty table for an unknown channel.
			OnUIThread(() => TableFor(strChannel).Items.Clear());
		}

		public void Clear(string strChannel, int nRow)
		{
			OnUIThread(() =>
			{
				ListView lv = TableFor(strChannel);
				// Out-of-range rows are ignored; the rows after a removed one shift up, so their
				// numbers drop by one.
				if (nRow >= 0 && nRow < lv.Items.Count)
					lv.Items.RemoveAt(nRow);
			});
		}

		/// <summary>
		/// Ids and values are matched by position; a negative row or column id is skipped.
		/// </summary>
		private void SetValues(ListView lv, int nRow, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values)
		{
			if (nRow < 0)
				return;
			// E.g. row 5 on a 2-row table first adds empty rows 2 to 5.
			while (lv.Items.Count <= nRow)
				lv.Items.Add(new ListViewItem());
			ListViewItem Item = lv.Items[nRow];
			// Ids or values past the end of the shorter list are dropped.
			for (int i = 0; i < Math.Min(ColumnIds.Count, Values.Count); ++i)
			{
				int nColumn = ColumnIds[i];
				if (nColumn < 0)
					continue;
				// New columns are headed by their index, e.g. column 3 on a 1-column table adds
				// headers "1", "2" and "3".
				while (lv.Columns.Count <= nColumn)
					lv.Columns.Add(lv.Columns.Count.ToString(), 80);
				while (Item.SubItems.Count <= nColumn)
					Item.SubItems.Add(string.Empty);
				Item.SubItems[nColumn].Text = Values[i];
			}
			Dirty = true;
		}

		private ListView TableFor(string strChannel)
		{
			if (!m_Tables.TryGetValue(strChannel, out ListView lv))
			{
				lv = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
				// An empty channel is shown as Default on its tab, while the key stays as given.
				var tp = new TabPage(string.IsNullOrEmpty(strChannel) ? "Default" : strChannel);
				tp.Controls.Add(lv);
				tcChannels.TabPages.Add(tp);
				m_Tables.Add(strChannel, lv);
			}
			return lv;
		}

		protected override void SaveProjectState(IItemSettingsWriter Destination)
		{
			base.SaveProjectState(Destination);
			Destination.Set("tables", new XElement("tables", m_Tables.Keys.Select(ch =>
				new XElement("table", new XAttribute("channel", ch),
					GetRows(ch).Select(r => new XElement("row", r.Select(v => new XElement("value", v))))))));
		}

		protected override void LoadState(IItemSettingsReader Source)
		{
			base.LoadState(Source);
			if (Source.TryGet("tables", out XElement xeTables))
			{
				foreach (XElement xeTable in xeTables.Elements("table"))
				{
					ListView lv = TableFor((string)xeTable.Attribute("channel"));
					// Rows are cleared only for tables in the saved data; other tables keep
					// theirs.
					lv.Items.Clear();
					foreach (XElement xeRow in xeTable.Elements("row"))
					{
						var Values = xeRow.Elements("value").Select(x => x.Value).ToList();
						// Writing at Items.Count appends each saved row below the last, in saved
						// order.
						SetValues(lv, lv.Items.Count, Enumerable.Range(0, Values.Count).ToList(), Values);
					}
				}
			}
		}

	}
}
