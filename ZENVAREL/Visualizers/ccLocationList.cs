/*
 * Keeps a table of locations keyed by channel plus name, fed by the ILocationHandler calls that
 * the serial source routes here once RegisterDestinations has run. Each handler call is moved onto
 * the UI thread with OnUIThread before it touches the list view, and Set and Remove both mark the
 * visualizer dirty so the change gets saved. Saving writes the Locations snapshot as XML; loading
 * clears the view and replays each saved location through Set.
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
	/// Lists the named locations that MAP commands set, with their latitude and longitude as the
	/// device sent them. A location is known by its channel and name; setting it again moves it.
	/// The locations are saved with the project.
	/// </summary>
	[Visualizer(VisualizerId, "Location List")]
	[System.ComponentModel.Description("Lists the named locations that a device sets, with their latitude and longitude")]
	public class ccLocationList : ccDestinationVisualizer, ILocationHandler
	{
		public const string VisualizerId = "LocationList";

		private readonly ListView lvLocations;

		public ccLocationList()
			: this(new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true })
		{
		}

		/// <summary>
		/// The one list view is both the control the base shows and the only store of locations;
		/// the column order here fixes sub-item indexes 0 to 3 used by every other method.
		/// </summary>
		private ccLocationList(ListView View)
			: base(View)
		{
			lvLocations = View;
			lvLocations.Columns.Add("Channel", 80);
			lvLocations.Columns.Add("Name", 120);
			lvLocations.Columns.Add("Latitude", 100);
			lvLocations.Columns.Add("Longitude", 100);
		}

		protected override void RegisterDestinations(SerialSource Source)
		{
			Source.DataDestinations.Register<ILocationHandler>(this);
		}

		/// <summary>
		/// Each location as channel, name, latitude and longitude.
		/// </summary>
		public IReadOnlyList<string[]> Locations
		{
			// Builds new lists and arrays on each call, so callers get the texts and not live
			// items; with no locations the list is empty.
			get { return lvLocations.Items.Cast<ListViewItem>().Select(x => x.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList(); }
		}

		public void SetMarker(IDataContext Context, string strChannel, string strName, string strLatitude, string strLongitude)
		{
			OnUIThread(() => Set(strChannel, strName, strLatitude, strLongitude));
		}

		public void ClearMarkers(IDataContext Context, string strChannel, string strName)
		{
			OnUIThread(() => Remove(x => x.Text == strChannel && x.SubItems[1].Text == strName));
		}

		public void ClearMarkers(IDataContext Context, string strChannel)
		{
			// Removes every location on that channel, whatever its name.
			OnUIThread(() => Remove(x => x.Text == strChannel));
		}

		private void Set(string strChannel, string strName, string strLatitude, string strLongitude)
		{
			// Lookup is linear and compares exact text, so channel "A" with name "home" and
			// channel "a" with name "home" are two entries.
			ListViewItem Item = lvLocations.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Text == strChannel && x.SubItems[1].Text == strName);
			if (Item == null)
				lvLocations.Items.Add(new ListViewItem(new[] { strChannel, strName, strLatitude, strLongitude }));
			else
			{
				Item.SubItems[2].Text = strLatitude;
				Item.SubItems[3].Text = strLongitude;
			}
			Dirty = true;
		}

		private void Remove(Func<ListViewItem, bool> Selects)
		{
			// Matches are copied with ToList first so that removing items does not change the
			// collection being enumerated.
			foreach (ListViewItem Item in lvLocations.Items.Cast<ListViewItem>().Where(Selects).ToList())
				lvLocations.Items.Remove(Item);
			// The view is marked dirty even when nothing matched.
			Dirty = true;
		}

		protected override void SaveProjectState(IItemSettingsWriter Destination)
		{
			base.SaveProjectState(Destination);
			Destination.Set("locations", new XElement("locations", Locations.Select(l =>
				new XElement("location", new XAttribute("channel", l[0]), new XAttribute("name", l[1]),
					new XAttribute("latitude", l[2]), new XAttribute("longitude", l[3])))));
		}

		protected override void LoadState(IItemSettingsReader Source)
		{
			base.LoadState(Source);
			if (Source.TryGet("locations", out XElement xeLocations))
			{
				lvLocations.Items.Clear();
				// Set marks the view dirty, so a load that finds saved locations leaves it dirty.
				foreach (XElement xe in xeLocations.Elements("location"))
					Set((string)xe.Attribute("channel"), (string)xe.Attribute("name"), (string)xe.Attribute("latitude"), (string)xe.Attribute("longitude"));
			}
		}

	}
}
