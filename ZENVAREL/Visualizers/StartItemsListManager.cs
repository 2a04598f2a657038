/*
 * Adds two fixed quick-action entries, for serial port setup and for upload monitoring, to a
 * ccStartItemList and forwards their clicks to services taken from the host's Site. Both entries
 * are created once, in the constructor, and ReHeight runs after both are added so the list sizes
 * to fit them.
 */
using System;
using ZENVAREL.Persistence;
using System.Windows.Forms;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Project;
using ZENVAREL.Utilities;
using ZENVAREL.Services;
using ZENVAREL.Utilities.Integration;


namespace ZENVAREL.Visualizers
{
	class StartItemsListManager
	{
		private readonly ccStartItemList m_ItemControl;
		private readonly StartupPanelStyles m_Styles;
		private readonly ccVisualizerCore m_Host;

		//-----------------------------------------------------------------------------
		public StartItemsListManager(ccStartItemList control, ccVisualizerCore Host, StartupPanelStyles Styles)
		{
			if (control == null) throw new ArgumentNullException("control");

			m_ItemControl = control;

			if (Host == null) throw new ArgumentNullException("Host");

			m_Host = Host;

			if (Styles == null) throw new ArgumentNullException("Styles");

			m_Styles = Styles;

			// -------------- create quick actions items
			{
				// Each entry is a RecentFileItem used as a plain link, with a fixed label and
				// tooltip, pinning turned off and the shared style colours.
				RecentFileItem rfi = new RecentFileItem();
				rfi.Label = "Configure serial ports";
				rfi.SetTooltip("Create, configure and open serial connections");
				rfi.PinEnabled = false;
				rfi.FilenameClicked += rfiConfigureSerialPorts_FilenameClicked;
				rfi.ForeColor = m_Styles.FileItemForeColour;
				rfi.HighlightColor = m_Styles.FileItemHighlightColour;
				// Added with position -1, unlike the 0 used for recent files and templates.
				m_ItemControl.AddRecentItem(rfi, -1);
			}

			{
				RecentFileItem rfi = new RecentFileItem();
				rfi.Label = "Setup Arduino upload monitor";
				rfi.SetTooltip("Automatically disconnects MegunoLink when uploading programs in the Arduino IDE");
				rfi.FilenameClicked += rfiSetupArduinoProgramMonitor_FilenameClicked;
				rfi.PinEnabled = false;
				rfi.ForeColor = m_Styles.FileItemForeColour;
				rfi.HighlightColor = m_Styles.FileItemHighlightColour;
				m_ItemControl.AddRecentItem(rfi, -1);
			}


			m_ItemControl.ReHeight();
		}

		private void rfiConfigureSerialPorts_FilenameClicked(object sender, EventArgs e)
		{
			// Both handlers ignore sender and only forward to a host service: the serial source
			// editor here, the integration manager below.
			m_Host.Site.Require<ISerialSourceEditor>(se => se.Show());
		}

		private void rfiSetupArduinoProgramMonitor_FilenameClicked(object sender, EventArgs e)
		{
			m_Host.Site.Require<IntegrationManager>(im => im.SetupArduinoIntegration());
		}
	}
}
