/*
 * Fills a start-page section with help tiles, one per hard-coded topic. The constructor checks its
 * arguments and builds the tiles straight away. GetHelpItems resolves each topic's documentation
 * link, and for some topics a video link, through the registered IWebDestinations service.
 * LoadGettingStarted turns each item into a ccVisualizerControl and then disposes the items. The
 * two handlers respond to a tile's Click and ShowVideo events by opening the matching web page and
 * reporting the feature use under the tile's CreationId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZENVAREL.Shell;

namespace ZENVAREL.Visualizers
{
	class GettingStartedItemsManager
	{
		/// <summary>
		/// The section that receives the tiles; LoadGettingStarted changes its Items, its
		/// visibility and its note link.
		/// </summary>
		private readonly ccStartupSection m_ItemControl;
		private readonly StartupPanelStyles m_Styles;
		private readonly ccVisualizerCore m_Host;

		//-----------------------------------------------------------------------------
		public GettingStartedItemsManager(ccStartupSection control, ccVisualizerCore Host, StartupPanelStyles Styles)
		{
			// Null checks run before the load, so a missing argument fails here and names the
			// parameter instead of failing inside LoadGettingStarted.
			m_ItemControl = control ?? throw new ArgumentNullException("control");
			m_Host = Host ?? throw new ArgumentNullException("Host");
			m_Styles = Styles ?? throw new ArgumentNullException("Styles");

			LoadGettingStarted();
		}

		//-----------------------------------------------------------------------------
		private void LoadGettingStarted()
		{
			var HelpItems = GetHelpItems();

			// Layout is suspended while tiles are added, so the section lays out once at
			// ResumeLayout instead of after every Add.
			m_ItemControl.SuspendLayout();

			foreach (var Item in HelpItems)
			{
				// Icon is a new Bitmap built from Image48, so the tile holds its own image and
				// does not depend on the help item, which is disposed after the loop.
				ccVisualizerControl VisItem = new ccVisualizerControl
				{
					Dock = DockStyle.None,
					Title = Item.Title,
					Description = Item.Description,
					Icon = new Bitmap(Item.Image48),
					CreationId = Item.CreationId,
					HelpLink = Item.DocumentationPath,
					VideoUri = Item.YouTubeVideoUrl,							
				};

				// Both handlers find the tile again through sender, so one pair of handlers serves
				// every tile.
				VisItem.Click += new EventHandler(HelpItem_Click);
				VisItem.ShowVideo += new EventHandler(HelpItem_ShowVideo);
				
				m_ItemControl.Items.Add(VisItem);
			}

			m_ItemControl.ResumeLayout();

			// Items are disposed only after every tile has copied what it needs from them.
			foreach (var Item in HelpItems) Item.Dispose();

			// A section with no tiles is hidden rather than shown empty.
			if (m_ItemControl.Items.Count == 0) m_ItemControl.Visible = false;

			// The note link uses the documentation home page from the same destinations service
			// that GetHelpItems uses.
			var Destinations = ZENVAREL.Services.AppServices.GetRequiredService<ZENVAREL.Persistence.IWebDestinations>();
			m_ItemControl.NoteDestination = Destinations.DocumentationHomePage;
		}

		//-----------------------------------------------------------------------------
		private void HelpItem_ShowVideo(object sender, EventArgs e)
		{
			ccVisualizerControl UIElement = sender as ccVisualizerControl;

			// Nothing happens unless the sender is a tile with a video link. For example, the
			// Plotting data tile opens its link and reports
			// HelpVideo=getting-started/plotting-data/.
			if (UIElement != null)
			{
				Uri Destination = UIElement.VideoUri;
				if (Destination != null)
				{
					ZENVAREL.Shell.WebBrowser.ShowUrl(Destination);

					ZENVAREL.Services.AppServices.Expect<ZENVAREL.Reporting.IFeatureMonitor>(x => x.ReportFeatureUse("HelpVideo=" + UIElement.CreationId));

					// The feature report above goes through Expect, while this view log goes
					// through Optionally and passes the tile title and the same link.
					ZENVAREL.Services.AppServices.Optionally<ZENVAREL.Measurement.IMeasurementEngine>(me =>
					{
						me.LogYouTubeVideoView(UIElement.Title, Destination);
					});
				}

			}
		}

		//-----------------------------------------------------------------------------
		private void HelpItem_Click(object sender, EventArgs e)
		{
			ccVisualizerControl UIElement = sender as ccVisualizerControl;

			if(UIElement != null)
			{
				// Reports Help= plus the CreationId, for example Help=getting-started/ for the
				// first tile, then opens the tile's documentation link with the startup argument.
				ZENVAREL.Services.AppServices.Expect<ZENVAREL.Reporting.IFeatureMonitor>(x => x.ReportFeatureUse("Help=" + UIElement.CreationId));
				ZENVAREL.Shell.WebBrowser.ShowUrl(UIElement.HelpLink, "startup");
			}
		}

		//-----------------------------------------------------------------------------
		private List<ZENVAREL.Storage.Help.HelpItem> GetHelpItems()
		{
			// Eight topics, added to the section in this order. Only three of them set
			// YouTubeVideoUrl, and every link is looked up by key each time this runs. CreationId
			// also serves as the suffix of the feature-use tags sent by the click handlers.
			var Destinations = ZENVAREL.Services.AppServices.GetRequiredService<ZENVAREL.Persistence.IWebDestinations>();

			var L = new List<ZENVAREL.Storage.Help.HelpItem>
			{
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "MegunoLink User Interface",
					Description = "A quick guide to MegunoLink's user interface.",
					CreationId = "getting-started/",
					DocumentationPath = Destinations.Get(CustomUrlNames.GettingStartedWithEvbeRex),
					Image48 = ZENVAREL.Properties.Resources.Help_UserInterface,
					YouTubeVideoUrl = Destinations.Get("ui-video")
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "What is a Visualizer?",
					Description = "Introduction to MegunoLink visualizers, literally windows on your data",
					CreationId = "getting-started/what-is-a-visualizer/",
					DocumentationPath = Destinations.Get("what-is-a-visualizer"),
					Image48 = ZENVAREL.Properties.Resources.Help_Visualizers
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "Arduino Integration",
					Description = "Installing the MegunoLink library and automatic serial port disconnection for the Arduino IDE",
					CreationId = "getting-started/arduino-integration/",
					DocumentationPath = Destinations.Get("arduino-integration"),
					Image48 = ZENVAREL.Properties.Resources.Help_ArduinoIntegration
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "Making a Serial Connection",
					Description = "Learn how to connect your Arduino to MegunoLink via a USB Serial connection",
					CreationId = "getting-started/making-serial-connection/",
					DocumentationPath = Destinations.Get("make-serial-connection"),
					Image48 = ZENVAREL.Properties.Resources.Help_ConnectionManager
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "Plotting data",
					Description = "Introduction to our Arduino library for sending data to MegunoLink for plotting",
					CreationId = "getting-started/plotting-data/",
					DocumentationPath = Destinations.Get("plotting-data"),
					Image48 = ZENVAREL.Properties.Resources.Help_Plotting,
					YouTubeVideoUrl = Destinations.Get("plot-video")
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "Build a User Interface",
					Description = "Creating a custom user interface for your Arduino project with buttons and other controls",
					CreationId = "getting-started/build-arduino-interface/",
					DocumentationPath = Destinations.Get("interface-panel"),
					Image48 = ZENVAREL.Properties.Resources.Help_InterfacePanel,
					YouTubeVideoUrl = Destinations.Get("ip-video")
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "Processing Serial Commands",
					Description = "Learn how to process serial commands sent by MegunoLink in your Arduino program",
					CreationId = "getting-started/processing-serial-commands/",
					DocumentationPath = Destinations.Get("procesing-serial"),
					Image48 = ZENVAREL.Properties.Resources.Help_ProcessSerial
				},
				new ZENVAREL.Storage.Help.HelpItem
				{
					Title = "MegunoLink Builder",
					Description = "Build stand-alone MegunoLink projects with a custom installer",
					CreationId = "builder/builder-introduction/",
					DocumentationPath = Destinations.Get("builder-intro"),
					Image48 = ZENVAREL.Properties.Resources.Help_Builder
				}
			};
			return L;
		}
	}
}
