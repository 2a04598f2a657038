/*
 * A user control that reads and changes settings on a locally attached XBee radio and on remote
 * radios found by node discovery, and sends a hand-built byte payload to a chosen node. When a
 * serial source is attached, it takes an XBee protocol handler from the source's services and
 * subscribes to that handler's response and discovery events. Handler callbacks may arrive off the
 * UI thread, so each one is queued onto it with BeginInvoke before any control is touched. Button
 * handlers cast the current source to SharedXbeePort and either send single AT commands or pass
 * the work to two settings-sequence objects, which the response routers notify as each matching
 * reply arrives. Every outcome goes through ReportStatus into a colored, newest-first status
 * dropdown, and one shared selected-address field decides which remote node the remote actions
 * target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.SerialEngine.Xbee;
using ZENVAREL.Visualizers;
using System.ComponentModel;

namespace XBeeTools
{
    [SerialVisualizer("VIS_XBeeManager", 
        "XBeeManager", 
        "NewXBeeManager", // SmallIcon Resource String
        "XBeeTools.Properties.Resources", LargeIconResource="NewXBeeManager48", Description = "VIS_XBeeManager_Description" ) ]
    [Visualizer("XBeeManager", "XBee Manager")]
    [VisualizerResource(typeof(Properties.Resources), Name = "VIS_XBeeManager", Description = "VIS_XBeeManager_Description", Icon = "XBeeManager")]
    [VisualizerDocumentation("https://docs.example/documentation/xbee-manager/")]
	public partial class XBeeSeries2Configuration : ccSerialVisualizer
	{
		//The unique Id of the visualizer
		public const string VisualizerId = "XBeeManager";

		#region member variables 

		/// <summary>
		/// Payload bytes queued for bttnSend_Click. They are kept in step with the rows of
		/// dgvPayload: the add buttons append to both, and bttnClear_Click empties both.
		/// </summary>
		private List<byte> m_lbyBytesToSend = new List<byte>();

		/// <summary>
		/// Protocol handler taken from the attached source's services. It is null when no source is
		/// attached or the source offers no XBee handler, and ConnectionStateChanged then keeps the
		/// tabs and the discovery button disabled.
		/// </summary>
		private IXBeeProtocolHandler m_Handler = null;

		/// <summary>
		/// Target address for the remote get, set, factory reset and commit actions. Both
		/// cbRemoteAddresses and cbDestinationAddresses write it, so whichever dropdown changed
		/// last decides the target. It keeps its last value when a dropdown loses its selection.
		/// </summary>
		private XBeeDeviceAddress m_SelectedAddress = null;

		/// <summary>
		/// Running number put in front of each status line. It is incremented before use, so the
		/// first message reads "1 - ...", and it never goes back to zero when old lines are
		/// trimmed.
		/// </summary>
		private int m_ReportStatusCount = 0;

        /// <summary>
        /// Time format for timestamps in status lines; for example, 15:07:45 renders as "3:07:45
        /// PM".
        /// </summary>
        string m_timeFormat = "h:mm:ss tt";

        /// <summary>
        /// Objects that issue the get and set command series. The two response routers call their
        /// Retrieved and Set methods as replies arrive, and their NewStatusToReport events are
        /// subscribed in AttachHandlerEvents.
        /// </summary>
        GetXBeeSettingsSequence m_GetXBeeSettingsSequence = new GetXBeeSettingsSequence();
        SetXBeeSettingsSequence m_SetXBeeSettingsSequence = new SetXBeeSettingsSequence();

        /// <summary>
        /// Message types kept parallel to cbStatus items, index for index. ReportStatus inserts at
        /// position 0 of both, and cbStatus_DrawItem reads the type at the drawn item's index to
        /// pick its color.
        /// </summary>
        List<XBeeConst.EStatusMessageType> m_lComboboxTextErrors = new List<XBeeConst.EStatusMessageType>();

        #endregion

        #region Constructor / destructor

        /// <summary>
        /// Builds the designer controls, registers the toolbar source selector with the base class,
        /// moves the AT command panel into place, then fills both baud rate dropdowns from
        /// settings.
        /// </summary>
        public XBeeSeries2Configuration()
		{
		// Constructor

			InitializeComponent();

			// Registers the toolbar selector as this visualizer's source selector; choosing a
			// source there is what leads the base class to call AttachToSource and ReleaseSource.
			SetDefaultSourceSelector( this.ccSourceSelector1 , null );

			// the program's xbee payload transmit and destination address material was moved to AT command material. fix the position here...
            pnlATCommand.Location = pnlTxRequest.Location;

            // The order of the entries in XBeeS2BaudRates matters. A BD response value is used
            // directly as a dropdown index, and Set sends the selected index back, so entry N must
            // correspond to device value N. For example, BD value 3 selects the fourth configured
            // rate.
            foreach ( string sBaudRate in Settings.Default.XBeeS2BaudRates)
            {
                // Int32.Parse throws FormatException if a configured rate is not plain integer
                // text, which aborts construction of the control.
                cbLocalBaudRate.Items.Add(Int32.Parse(sBaudRate));
            }

            // The remote list is filled from the same setting, so local and remote indexes stand
            // for the same rate.
            foreach(string sBaudRate in Settings.Default.XBeeS2BaudRates)
            {
                cbRemoteBaudRate.Items.Add(Int32.Parse(sBaudRate));
            }
		}
		#endregion 

		#region visualizer save state stuff

		/// <summary>
		/// This Method is called when the visualizer state needs to be serialized
		/// </summary>
		/// <param name="xDoc">The XmlDocument to serialise to</param>
		/// <param name="bTemplate">This visualizer should be saved as an XML Template</param>
		public override void SaveState( XmlWriter xDoc, bool bTemplate )
		{
			// Save the selected source
			xDoc.WriteElementString("XbeeSourceID", XmlConvert.ToString(null == ccSourceSelector1.Source ? -1 : ccSourceSelector1.Source.Id));

			// The source id is written before the base state. When no source is selected, -1 is
			// written, and on load that value is passed to TryGetSource like any other id.
			base.SaveState(xDoc, bTemplate);

		}

		/// <summary>
		/// This method is called when a saved visualizer state needs to be restored.
		/// </summary>
		/// <param name="xnSavedState">An XmlNode containing the state to restore</param>
		public override void LoadState( XmlNode xnSavedState )
		{
			// Restore the Source
			XmlNode xmlNodeSelectedSerialSource =  xnSavedState.SelectSingleNode( "XbeeSourceID/text()" );
			// If the element is missing, the source selection is left as it is and only the base
			// state is restored.
			if( null != xmlNodeSelectedSerialSource )
			{
				// XmlConvert.ToInt32 throws when the saved text is not an integer, for example a
				// hand-edited "abc".
				int nSourceId = XmlConvert.ToInt32(xmlNodeSelectedSerialSource.Value);
				// The lookup happens inside this callback because the SerialSourceManager instance
				// is reached here only through Site.Require.
				Site.Require<SerialSourceManager>( ssm =>
													{
														SerialSource SelectedSerialSource = null;
														// The boolean result is not checked; the selector is
														// set to whatever the lookup places in the out
														// variable.
														ssm.TryGetSource( nSourceId, out SelectedSerialSource );
														this.ccSourceSelector1.Source = SelectedSerialSource;
													} );
			}

			base.LoadState( xnSavedState );

		}
		#endregion 

		#region Connecting and disconnection from serial source
		/// <summary>
		/// the connection has been openned or closed
		/// </summary>
		/// <param name="bConnected">True if the connection is open</param>
		protected override void ConnectionStateChanged( bool bConnected )
		{
			// Both conditions are needed. A connected source without an XBee handler leaves the
			// tabs and discovery button disabled, and a disconnect disables them even when a
			// handler is still present.
			bool bEnabled = bConnected && m_Handler != null;

			this.tabControl1.Enabled = bEnabled ;

			this.tsBttnDiscovery.Enabled = bEnabled ;

			if ( bConnected && m_Handler == null )
			{
				// This error appears only in the connected-without-handler case; a plain
				// disconnect reports nothing.
				ReportStatus( "Connection does not support XBee communication. Create a XBee Series 2 Pro connection." , XBeeConst.EStatusMessageType.Error );
			}
		}

		/// <summary>
		/// The source has changed
		/// </summary>
		/// <param name="NewSource">The new source of the source</param>
		protected override void AttachToSource( ZENVAREL.SerialEngine.SerialSource NewSource )
		{
			// if the new source is not null
            if ( NewSource != null )
            {
                // get a  protocol handler from the source
                this.m_Handler = NewSource.Services.GetService<IXBeeProtocolHandler>();

                // AttachHandlerEvents ignores a null handler, so a source without the XBee service
                // leaves no subscriptions behind.
                AttachHandlerEvents(m_Handler);
            }
        }

		/// <summary>
		/// The source has detached
		/// </summary>
		/// <param name="Source">The source</param>
		protected override void ReleaseSource( ZENVAREL.SerialEngine.SerialSource Source )
		{
            // Remove the event handle for the handler
            DetachHandlerEvents( this.m_Handler );

			// Remove the handler			
			this.m_Handler = null ;
		}

		/// <summary>
		/// Attach event handlers to a protocol handler
		/// </summary>
		/// <param name="Handler">The handler</param>
		private void AttachHandlerEvents( IXBeeProtocolHandler Handler )
		{
			// Along with the handler events, this subscribes status forwarding from both settings
			// sequences, so sequence messages reach the status list only while a handler is
			// attached.
			if ( Handler != null )
			{
				Handler.ReceivedXBeeNodeData += new EventHandler<ReceivedXBeeNodeDataEventArgs>(Handler_DataMessageReceived);
                Handler.TransmitStatusMessageReceived += new EventHandler<ReceivedTransmitStatusEventArgs>(Handler_TransmitStatusMessageReceived);
                Handler.RemoteCommandResponseMessageReceived += new EventHandler<ReceivedRemoteCommandResponseEventArgs>(Handler_RemoteCommandResponseMessageReceived);
                Handler.ATRMessageReceived += new EventHandler<ReceivedATResponseEventArgs>(Handler_ATRMessageReceived);
				Handler.NewDevice += new EventHandler<XBeeDeviceArgs>(Handler_NewAddress);
				Handler.NodeDiscoveryInitiated += new EventHandler<NodeDiscoveryInitiatedArgs>(Source_NodeDiscoveryInitiated);

                // The sequence subscriptions are tied to handler attachment and are removed in
                // DetachHandlerEvents behind the same null check.
                m_GetXBeeSettingsSequence.NewStatusToReport += ReportStatusEventHandler;
                m_SetXBeeSettingsSequence.NewStatusToReport += ReportStatusEventHandler;
            }
        }

	    /// <summary>
	    /// Mirror of AttachHandlerEvents; removing by method group matches the delegates added
	    /// there. It must receive the handler that was attached, which ReleaseSource does by
	    /// calling it before clearing m_Handler.
	    /// </summary>
	    private void DetachHandlerEvents( IXBeeProtocolHandler Handler )
	    {
		    if( Handler != null )
		    {
			    Handler.ReceivedXBeeNodeData -= Handler_DataMessageReceived;
                Handler.TransmitStatusMessageReceived -= Handler_TransmitStatusMessageReceived;
                Handler.RemoteCommandResponseMessageReceived -= Handler_RemoteCommandResponseMessageReceived;
                Handler.ATRMessageReceived -= Handler_ATRMessageReceived;
				Handler.NewDevice -= Handler_NewAddress;
				Handler.NodeDiscoveryInitiated -= Source_NodeDiscoveryInitiated;

                m_GetXBeeSettingsSequence.NewStatusToReport -= ReportStatusEventHandler;
                m_SetXBeeSettingsSequence.NewStatusToReport -= ReportStatusEventHandler;
            }
	    }

        /// <summary>
        /// The start of a discovery empties both address dropdowns, so they list only the nodes
        /// reported by that discovery.
        /// </summary>
        private void Source_NodeDiscoveryInitiated(object sender, NodeDiscoveryInitiatedArgs e)
	    {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the clear on the UI thread and returns at once. The 0 is
                // passed only to satisfy the Action<int> signature.
                BeginInvoke(new Action<int>(ClearAddresses), 0);
            }
            else
            {
                ClearAddresses(0);
            }
        }

        /// <summary>
        /// The int parameter is not read.
        /// </summary>
        private void ClearAddresses(int a)
        {
            // Clearing the lists does not reset m_SelectedAddress, so remote actions keep
            // targeting the previous node until a new one is selected.
            cbRemoteAddresses.Items.Clear();
            cbDestinationAddresses.Items.Clear();
        }

        private void Handler_NewAddress(object sender, XBeeDeviceArgs e)
	    {
            if (this.InvokeRequired)
            {
                // Device announcements are posted to the UI thread because items may only be added
                // to the combo boxes from the thread that owns them.
                BeginInvoke(new Action<XBeeDevice>(NewXBeeDeviceReceived), e.Device);
            }
            else
            {
                NewXBeeDeviceReceived(e.Device);
            }
        }

		/// <summary>
		/// The handler has recieved data
		/// </summary>
		/// <param name="sender">The derived handler that received the data</param>
		/// <param name="e">Information about the event</param>
		private void Handler_DataMessageReceived( object sender, ReceivedXBeeNodeDataEventArgs e )
		{
			// Each handler below follows the same pattern. InvokeRequired is true when the event
			// is raised off the UI thread, and the work is queued rather than run synchronously,
			// so the raising thread is not blocked.
			if ( this.InvokeRequired )
			{
				// The code is executing in a worker thread
				// switch to the main thread to feed the Serial InMemoryDisplay
				BeginInvoke( new Action<ReceivedDeviceDataPacket>( NewDataMessageReceived ), e.Packet );
			}
			else
			{
				// we're already on the main thread
				NewDataMessageReceived( e.Packet );
			}
		}

        /// <summary>
		/// The handler has recieved data
		/// </summary>
		/// <param name="sender">The derived handler that received the data</param>
		/// <param name="e">Information about the event</param>
		private void Handler_TransmitStatusMessageReceived( object sender, ReceivedTransmitStatusEventArgs e )
        {
            // Transmit status packets follow the same marshalling and end in
            // NewTransmitStatusMessageReceived.
            if ( this.InvokeRequired )
            {
                // The code is executing in a worker thread
                // switch to the main thread to feed the Serial InMemoryDisplay
                this.BeginInvoke( new Action<ReceivedTransmitStatusPacket>( NewTransmitStatusMessageReceived ), e.Packet );
            }
            else
            {
                // we're already on the main thread
                NewTransmitStatusMessageReceived( e.Packet );
            }
        }

        /// <summary>
        /// Remote command responses are marshalled the same way and routed by command name in
        /// NewRemoteCommandResponseMessageReceived.
        /// </summary>
        private void Handler_RemoteCommandResponseMessageReceived(object sender, ReceivedRemoteCommandResponseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The code is executing in a worker thread
                // switch to the main thread to feed the Serial InMemoryDisplay
                this.BeginInvoke(new Action<ReceivedRemoteCommandResponsePacket>(NewRemoteCommandResponseMessageReceived), e.Packet);
            }
            else
            {
                // we're already on the main thread
                NewRemoteCommandResponseMessageReceived(e.Packet);
            }
        }

        /// <summary>
        /// Local AT responses are marshalled the same way and routed by command name in
        /// NewATResponseMessageReceived.
        /// </summary>
        private void Handler_ATRMessageReceived(object sender, ReceivedATResponseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The code is executing in a worker thread
                // switch to the main thread to feed the Serial InMemoryDisplay
                this.BeginInvoke(new Action<ReceivedATResponsePacket>(NewATResponseMessageReceived), e.Packet);
            }
            else
            {
                // we're already on the main thread
                NewATResponseMessageReceived(e.Packet);
            }
        }

        /// <summary>
        /// A status message has been reported by the protocol handler
        /// </summary>
        /// <param name="sender">The derived handler that received the data</param>
        /// <param name="e">Status message details</param>
        private void ReportStatusEventHandler(object sender, ReportStatusEventArgs e)
        {
            // Sequence status events may be raised on non-UI threads, so they are marshalled like
            // packet events before ReportStatus touches cbStatus.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action<string,XBeeConst.EStatusMessageType>(ReportStatus), e.ReportMessage, e.StatusMessageType);
            }
            else
            {
                ReportStatus(e.ReportMessage, e.StatusMessageType);
            }
        }
        
        /// <summary>
        /// Each discovered device goes into both the remote-settings list and the payload
        /// destination list.
        /// </summary>
        private void NewXBeeDeviceReceived(ZENVAREL.SerialEngine.Xbee.XBeeDevice NewDevice)
		{
            AddAddressTo(cbRemoteAddresses, NewDevice);
            AddAddressTo(cbDestinationAddresses, NewDevice);
        }

        private void AddAddressTo(ComboBox cb, XBeeDevice NewDevice)
        {
            // check to see if device has already been afdded
            foreach (XBeeDevice i in cb.Items)
            {
                // Duplicates are found with XBeeDevice.Equals, so a node reported twice by
                // discovery is listed once.
                if (i.Equals(NewDevice))
                {
                    return;
                }
            }
            
            cb.Items.Add(NewDevice);

            cb.Refresh();

            // default the coordinator as the one connected to...
            if (cb.SelectedItem == null && NewDevice.location == eDeviceLocation.attachedDevice)
            {
                // Only the first attached-device announcement is auto-selected; later ones and
                // remote nodes never replace an existing selection. Setting SelectedIndex raises
                // SelectedIndexChanged, so for cbRemoteAddresses this immediately starts a remote
                // settings read.
                cb.SelectedIndex = cb.Items.Count - 1;
            }
        }
 
        /// <summary>
        /// Records the chosen node's address and immediately requests its settings. With no
        /// selection, the previous address stays and the read targets it; if no address was ever
        /// chosen, the read reports an error instead.
        /// </summary>
        private void cbAddresses_SelectedIndexChanged(object sender, EventArgs e)
		{
            XBeeDevice d = (XBeeDevice)(this.cbRemoteAddresses.SelectedItem);
            
            if (d != null)
            {
				m_SelectedAddress = d.Address;
            }

            GetRemoteXBeeSettings();
        }

        /// <summary>
        /// Writes the same shared address as the remote list but does not request settings.
        /// bttnSend_Click reads its target from this dropdown's SelectedItem rather than from the
        /// shared field.
        /// </summary>
        private void cbDestinationAddresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            XBeeDevice d = (XBeeDevice)(this.cbDestinationAddresses.SelectedItem);

            if (d != null)
            {
                m_SelectedAddress = d.Address;
            }
        }
        
		private void NewDataMessageReceived( ReceivedDeviceDataPacket xbeeRXPacket )
		{
        }

        /// <summary>
        /// Builds a timestamped status line from a transmit status packet. Only Success is reported
        /// as success; any other delivery status is shown by its enum name as an error.
        /// </summary>
        private void NewTransmitStatusMessageReceived(ReceivedTransmitStatusPacket xbeeTxStatusPacket)
	    {
		    DateTime timeNow = DateTime.Now;
		    string timeNowString = timeNow.ToString(m_timeFormat);

            if ( xbeeTxStatusPacket.DeliveryStatus == XBeeConst.EDeliveryStatus.Success )
            {
                ReportStatus("Packet transmitted successfully at " + timeNowString, XBeeConst.EStatusMessageType.Success);
            }
            else
            {
	            ReportStatus("Packet transmission failed: " + xbeeTxStatusPacket.DeliveryStatus + " at " + timeNowString, XBeeConst.EStatusMessageType.Error);
            }
	    }

        /// <summary>
        /// Routes remote command responses. An Ok response with empty data is treated as the
        /// acknowledgement of a set and advances the set sequence. An Ok response with data is a
        /// get result: it is written into the matching remote control and reported to the get
        /// sequence. Non-Ok responses are handled only for JV and NW.
        /// </summary>
        private void NewRemoteCommandResponseMessageReceived(ReceivedRemoteCommandResponsePacket xbeeRemoteCommandResponsePacket)
        {
            // The code is executing in our main
            if (xbeeRemoteCommandResponsePacket.CommandStatus == XBeeConst.ECommandStatus.Ok)
            {
                // command worked, was it a set or a get
                if (xbeeRemoteCommandResponsePacket.GetDataString().Length == 0)
                {
                    ReportStatus("Remote Command Resoponse: " + xbeeRemoteCommandResponsePacket.GetATCommandString() + " set successfully" , XBeeConst.EStatusMessageType.Information );
                    // Commands not listed here still produce the status line above but do not
                    // notify the set sequence.
                    switch (xbeeRemoteCommandResponsePacket.Command)
                    {
                        case "ID":
                            m_SetXBeeSettingsSequence.PanIDSet();
                            break;
                        case "BD":
                            m_SetXBeeSettingsSequence.BaudRateSet();
                            break;
                        case "AP":
                            m_SetXBeeSettingsSequence.APIEnabledSet();
                            break;
                        case "JV":
                            m_SetXBeeSettingsSequence.ChannelVerificationSet();
                            break;
                        case "NW":
                            m_SetXBeeSettingsSequence.NetworkWatchDogSet();
                            break;
                        case "NI":
                            m_SetXBeeSettingsSequence.NodeIdentifierSet();
                            break;
                        case "AC":
                            m_SetXBeeSettingsSequence.ApplyChangesSet();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    ReportStatus("Remote Command Response: " + xbeeRemoteCommandResponsePacket.GetATCommandString() + "- " + xbeeRemoteCommandResponsePacket.GetDataString() , XBeeConst.EStatusMessageType.Information );
                    switch (xbeeRemoteCommandResponsePacket.Command)
                    {
                        case "VR":
                            // The sequence is notified before the data is parsed, so a parse
                            // exception further down in this case happens after the notification.
                            m_GetXBeeSettingsSequence.FirmwareRetrieved();
                            string sFirmware = xbeeRemoteCommandResponsePacket.GetDataString();
                            // Substring(0, 2) needs at least two characters of data. The first two
                            // characters choose a role prefix: "2170" becomes "Coordinator API:
                            // 2170". An unmatched prefix comes back unchanged, so data "1A0B"
                            // shows as "1A1A0B".
                            string FirmwareType = GetFirmwareType(sFirmware.Substring(0, 2));
                            tbRemoteFirmware.Text = FirmwareType + sFirmware;
                            break;
                        case "HV":
                            m_GetXBeeSettingsSequence.HardwareRetrieved();
                            tbRemoteHardware.Text = xbeeRemoteCommandResponsePacket.GetDataString();
                            break;
                        case "DB":
                            m_GetXBeeSettingsSequence.RSSIRetrieved();
                            // The data is parsed as hexadecimal and shown negated; for example,
                            // "28" becomes "-40 dBm". Non-hex data makes int.Parse throw.
                            tbRemoteRSSI.Text = "-" + ConvertHexStringToInt(xbeeRemoteCommandResponsePacket.GetDataString()).ToString() + " dBm";
                            break;
                        case "CH":
                            m_GetXBeeSettingsSequence.OperatingChannelRetrieved();
                            tbRemoteOperatingChannel.Text = xbeeRemoteCommandResponsePacket.GetDataString();
                            break;
                        case "ID":
                            m_GetXBeeSettingsSequence.PanIDRetrieved();
                            // Leading zeros are stripped for display, so "00001234" shows as
                            // "1234". An all-zero ID leaves the box empty, and the Set checks then
                            // report "Pan ID is not entered".
                            tbRemotePanID.Text = xbeeRemoteCommandResponsePacket.GetDataString().TrimStart('0');
                            break;
                        case "BD":
                            m_GetXBeeSettingsSequence.BaudRateRetrieved();

                            //Get Index by converting string to int.
                            int BaudIndex = Convert.ToInt32(xbeeRemoteCommandResponsePacket.GetDataString());

                            // The decimal value of the data string becomes the dropdown index, so
                            // "3" selects the fourth rate from settings. A value at or beyond the
                            // list length makes SelectedIndex throw ArgumentOutOfRangeException.
                            cbRemoteBaudRate.SelectedIndex = BaudIndex;
                            break;
                        case "AP":
                            // The AP value minus one is the index: 2 selects index 1 ("Enabled" in
                            // this list), 1 selects index 0, and 0 gives -1, meaning no selection.
                            // bttnSetRemoteXBeeSettings_Click adds the 1 back.
                            m_GetXBeeSettingsSequence.APIEnabledRetrieved();

                            //Get Index by converting string to int and then subtracting one
                            int APIIndex = Convert.ToInt32(xbeeRemoteCommandResponsePacket.GetDataString()) - 1;

                            //Index set to -1 if value is 0, which is no selection in combobox
                            cbRemoteAPIEnabled.SelectedIndex = APIIndex;
                            break;
                        case "JV":
                            m_GetXBeeSettingsSequence.ChannelVerificationRetrieved();

                            //Retrieve data and set visible and settable
                            cbRemoteChannelVerification.Enabled = true;
                            // A successful JV read re-enables the controls that an earlier
                            // InvalidParameter reply may have disabled.
                            lblRemoteChannelVerification.Enabled = true;

                            int ChannelVerificationIndex = Convert.ToInt32(xbeeRemoteCommandResponsePacket.GetDataString());
                            // 0 selects "Disabled" and 1 selects "Enabled"; any larger value makes
                            // SelectedIndex throw.
                            cbRemoteChannelVerification.SelectedIndex = ChannelVerificationIndex;
                            break;
                        case "NW":
                            m_GetXBeeSettingsSequence.NetworkWatchDogRetrieved();

                            //Retrieve data and set visible and settable
                            cbRemoteNetworkWatchdog.Enabled = true;
                            lblRemoteNetworkWatchdog.Enabled = true;

                            // The bytes are reversed before BitConverter.ToUInt16 so that a
                            // big-endian pair reads correctly on a little-endian host. For
                            // example, {0x00, 0x03} becomes {0x03, 0x00}, which reads as 3 and
                            // selects "9 minutes". ToUInt16 needs at least two bytes.
                            int NetworkWatchdogIndex = BitConverter.ToUInt16(xbeeRemoteCommandResponsePacket.CommandData.ToArray().Reverse().ToArray<byte>(), 0);
                            
                            // Values above 10 have no dropdown entry and are shown as index 0,
                            // "Disabled"; 0x0020, for instance, displays as Disabled.
                            if (NetworkWatchdogIndex > 10)
                            {
                                NetworkWatchdogIndex = 0;
                            }

                            cbRemoteNetworkWatchdog.SelectedIndex = NetworkWatchdogIndex;
                            break;
                        case "NI":
                            m_GetXBeeSettingsSequence.NodeIdentifierRetrieved();
                            // The hex-encoded data string is turned back into text for the node
                            // identifier box.
                            tbRemoteNodeIdentifier.Text = HexConversionFunctions.ConvertHexToString(xbeeRemoteCommandResponsePacket.GetDataString());
                            break;
                        default:
                            break;
                    }
                }

                // FR and WR acknowledgements are checked after the switch, so they are reported
                // whether or not the response carried data.
                if (xbeeRemoteCommandResponsePacket.Command == "FR")
                {
                    ReportStatus("Remote settings reset successfully at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                }
                else if (xbeeRemoteCommandResponsePacket.Command == "WR")
                {
                    ReportStatus("Remote settings committed successfully at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                }
            }
            else
            {
                // InvalidParameter on JV or NW is not reported as an error. Both sequences are
                // told the step is complete, and the controls are cleared and disabled, so the Set
                // checks accept them empty. Non-Ok replies to any other command produce no status
                // line here.
                if (xbeeRemoteCommandResponsePacket.Command == "JV")
                {
                    if (xbeeRemoteCommandResponsePacket.CommandStatus == XBeeConst.ECommandStatus.InvalidParameter)
                    {
                        //ChannelVerification value is invalid..so skip to the next. this should not be an error
                        m_GetXBeeSettingsSequence.ChannelVerificationRetrieved();
                        m_SetXBeeSettingsSequence.ChannelVerificationSet();
                        cbRemoteChannelVerification.SelectedIndex = -1;
                        cbRemoteChannelVerification.Enabled = false;
                        lblRemoteChannelVerification.Enabled = false;
                    }
                    else
                    {
                        // JV failures other than InvalidParameter are shown using the packet's own
                        // status text.
                        ReportStatus(xbeeRemoteCommandResponsePacket.GetCommandStatusString(), XBeeConst.EStatusMessageType.Error);
                    }
                }
                else if (xbeeRemoteCommandResponsePacket.Command == "NW")
                {
                    if (xbeeRemoteCommandResponsePacket.CommandStatus == XBeeConst.ECommandStatus.InvalidParameter)
                    {
                        //NetworkWatchDog value is invalid..so skip to the next. this should not be an error
                        m_GetXBeeSettingsSequence.NetworkWatchDogRetrieved();
                        // NW gets the same InvalidParameter handling as JV, which keeps both
                        // sequences moving past this step.
                        m_SetXBeeSettingsSequence.NetworkWatchDogSet();
                        cbRemoteNetworkWatchdog.SelectedIndex = -1;
                        cbRemoteNetworkWatchdog.Enabled = false;
                        lblRemoteNetworkWatchdog.Enabled = false;
                    }
                    else
                    {
                        ReportStatus(xbeeRemoteCommandResponsePacket.GetCommandStatusString(), XBeeConst.EStatusMessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Local counterpart of the remote router, driven by AT response packets, with the same
        /// split between set and get by empty data. Here the AC, FR, WR and ND success messages
        /// come only from the data-carrying branch, and any other command that returns data throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void NewATResponseMessageReceived(ReceivedATResponsePacket xbeeATResponsePacket)
        {
            // The code is executing in our main
            if (xbeeATResponsePacket.CommandStatus == XBeeConst.ECommandStatus.Ok)
            {
                // command worked, was it a set or a get
                if (xbeeATResponsePacket.GetDataString().Length == 0)
                {
                    // An AC reply without data advances the set sequence; an AC reply with data
                    // instead produces the "Changes applied" line further down.
                    ReportStatus("AT Resoponse: " + xbeeATResponsePacket.GetATCommandString() + " set successfully", XBeeConst.EStatusMessageType.Information );
                    switch (xbeeATResponsePacket.Command)
                    {
                        case "ID":
                            m_SetXBeeSettingsSequence.PanIDSet();
                            break;
                        case "BD":
                            m_SetXBeeSettingsSequence.BaudRateSet();
                            break;
                        case "AP":
                            m_SetXBeeSettingsSequence.APIEnabledSet();
                            break;
                        case "JV":
                            m_SetXBeeSettingsSequence.ChannelVerificationSet();
                            break;
                        case "NW":
                            m_SetXBeeSettingsSequence.NetworkWatchDogSet();
                            break;
                        case "NI":
                            m_SetXBeeSettingsSequence.NodeIdentifierSet();
                            break;
                        case "AC":
                            m_SetXBeeSettingsSequence.ApplyChangesSet();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    ReportStatus("AT Resoponse: " + xbeeATResponsePacket.GetATCommandString() + "- " + xbeeATResponsePacket.GetDataString() , XBeeConst.EStatusMessageType.Information );
                    switch (xbeeATResponsePacket.Command)
                    {
                        case "VR":
                            m_GetXBeeSettingsSequence.FirmwareRetrieved();
                            string sFirmware = xbeeATResponsePacket.GetDataString();
                            // Same two-character role prefix as the remote path; data shorter than
                            // two characters throws from Substring.
                            string FirmwareType = GetFirmwareType(sFirmware.Substring(0, 2));
                            tbLocalFirmware.Text = FirmwareType + sFirmware;
                            break;
                        case "HV":
                            m_GetXBeeSettingsSequence.HardwareRetrieved();
                            tbLocalHardware.Text = xbeeATResponsePacket.GetDataString();
                            break;
                        case "DB":
                            m_GetXBeeSettingsSequence.RSSIRetrieved();
                            // Same hex-to-negative-dBm conversion as the remote path.
                            tbLocalRSSI.Text = "-" + ConvertHexStringToInt(xbeeATResponsePacket.GetDataString()).ToString() + " dBm";
                            break;
                        case "CH":
                            m_GetXBeeSettingsSequence.OperatingChannelRetrieved();
                            tbLocalOperatingChannel.Text = xbeeATResponsePacket.GetDataString();
                            break;
                        case "ID":
                            m_GetXBeeSettingsSequence.PanIDRetrieved();
                            // Leading zeros are stripped here too, so an all-zero local ID shows
                            // as an empty box.
                            tbLocalPanID.Text = xbeeATResponsePacket.GetDataString().TrimStart('0');
                            break;
                        case "BD":
                            m_GetXBeeSettingsSequence.BaudRateRetrieved();

                            //Get Index by converting string to int.
                            int BaudIndex = Convert.ToInt32(xbeeATResponsePacket.GetDataString());

                            // Index into the list built in the constructor from XBeeS2BaudRates;
                            // an out-of-range value throws.
                            cbLocalBaudRate.SelectedIndex = BaudIndex;
                            break;
                        case "AP":
                            // In the local list, AP value 1 selects "No" (index 0), 2 selects
                            // "Yes" (index 1), and 0 clears the selection.
                            m_GetXBeeSettingsSequence.APIEnabledRetrieved();

                            //Get Index by converting string to int and then subtracting one
                            int APIIndex = Convert.ToInt32(xbeeATResponsePacket.GetDataString()) - 1;

                            //Index set to -1 if value is 0, which is no selection in combobox
                            cbLocalAPIEnabled.SelectedIndex = APIIndex;
                            break;
                        case "JV":
                            m_GetXBeeSettingsSequence.ChannelVerificationRetrieved();

                            //Retrieve data and set visible and settable
                            cbLocalChannelVerification.Enabled = true;
                            lblLocalChannelVerification.Enabled = true;

                            int ChannelVerificationIndex = Convert.ToInt32(xbeeATResponsePacket.GetDataString());

                            // As on the remote side, 0 and 1 are the only values with dropdown
                            // entries.
                            cbLocalChannelVerification.SelectedIndex = ChannelVerificationIndex;
                            break;
                        case "NW":
                            m_GetXBeeSettingsSequence.NetworkWatchDogRetrieved();

                            //Retrieve data and set visible and settable
                            cbLocalNetworkWatchdog.Enabled = true;
                            lblLocalNetworkWatchdog.Enabled = true;

                            // The same byte reversal as the remote path, applied to CommandData
                            // directly.
                            int NetworkWatchdogIndex = BitConverter.ToUInt16(xbeeATResponsePacket.CommandData.Reverse().ToArray<byte>(), 0);
                            // Out-of-range watchdog values fall back to index 0, "Disabled".
                            if (NetworkWatchdogIndex > 10)
                            {
                                NetworkWatchdogIndex = 0;
                            }

                            cbLocalNetworkWatchdog.SelectedIndex = NetworkWatchdogIndex;
                            break;
                        case "NI":
                            m_GetXBeeSettingsSequence.NodeIdentifierRetrieved();
                            tbLocalNodeIdentifier.Text = HexConversionFunctions.ConvertHexToString(xbeeATResponsePacket.GetDataString());
                            break;
                        case "AC":
                            ReportStatus("Changes applied at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                            break;
                        case "FR":
                            ReportStatus("Local settings reset successfully at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                            break;
                        case "WR":
                            ReportStatus("Local settings committed successfully at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                            break;
                        case "ND":
                            ReportStatus("Node discovered at " + DateTime.Now.ToString(m_timeFormat), XBeeConst.EStatusMessageType.Success);
                            break;
                        default:
                            // The exception propagates to whatever ran this method: the UI message
                            // loop when the call was marshalled, or the event raiser when it was
                            // called directly.
                            throw new ArgumentOutOfRangeException("No implementation for this packet type");
                    }
                }
            }
            else
            {
                // Local JV and NW InvalidParameter replies are handled like the remote ones: both
                // sequences advance and the controls are cleared and disabled.
                if (xbeeATResponsePacket.Command == "JV")
                {
                    if (xbeeATResponsePacket.CommandStatus == XBeeConst.ECommandStatus.InvalidParameter)
                    {
                        //ChannelVerification value is invalid..so skip to the next. this should not be an error
                        m_GetXBeeSettingsSequence.ChannelVerificationRetrieved();
                        m_SetXBeeSettingsSequence.ChannelVerificationSet();
                        cbLocalChannelVerification.SelectedIndex = -1;
                        cbLocalChannelVerification.Enabled = false;
                        lblLocalChannelVerification.Enabled = false;
                    }
                    else
                    {
                        ReportStatus(xbeeATResponsePacket.GetCommandStatusString(), XBeeConst.EStatusMessageType.Error);
                    }
                }
                else if (xbeeATResponsePacket.Command == "NW")
                {
                    if (xbeeATResponsePacket.CommandStatus == XBeeConst.ECommandStatus.InvalidParameter)
                    {
                        //NetworkWatchDog value is invalid..so skip to the next. this should not be an error
                        m_GetXBeeSettingsSequence.NetworkWatchDogRetrieved();
                        m_SetXBeeSettingsSequence.NetworkWatchDogSet();
                        cbLocalNetworkWatchdog.SelectedIndex = -1;
                        cbLocalNetworkWatchdog.Enabled = false;
                        lblLocalNetworkWatchdog.Enabled = false;
                    }
                    else
                    {
                        ReportStatus(xbeeATResponsePacket.GetCommandStatusString(), XBeeConst.EStatusMessageType.Error);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Parses hex digits without a 0x prefix: "FF" gives 255, while "0x28" or an empty string
        /// throws FormatException.
        /// </summary>
        private static int ConvertHexStringToInt(string sHexString)
        {
            return int.Parse(sHexString, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Maps a two-character firmware prefix to a role label. Unmatched input is returned as
        /// given, not as an empty string.
        /// </summary>
        private string GetFirmwareType(string strFirmware)
        {
            switch (strFirmware)
            {
                case "20":
                    strFirmware = "Coordinator AT: ";
                    break;
                case "21":
                    strFirmware = "Coordinator API: ";
                    break;
                case "22":
                    strFirmware = "Router AT: ";
                    break;
                case "23":
                    strFirmware = "Router API: ";
                    break;
                case "28":
                    strFirmware = "End Device AT: ";
                    break;
                case "29":
                    strFirmware = "End Device API: ";
                    break;
                default:
                    break;
            }
            return strFirmware;
        }

        #region Local Panel and events

        /// <summary>
        /// Sends the queued bytes to the node chosen in cbDestinationAddresses. The checks run in
        /// order: the source must be a SharedXbeePort, a destination must be selected, and the
        /// queue must not be empty. Each failure produces one error line and sends nothing. The
        /// queue is kept after sending, so pressing Send again resends the same bytes.
        /// </summary>
        private void bttnSend_Click(object sender, EventArgs e)
        {
			// has to be a  xbee source for this code to work...
			SharedXbeePort Source = base.CurrentSource as SharedXbeePort;
			if( null != Source )
			{
				// check the destination address is not empty

				if ( cbDestinationAddresses.SelectedIndex != -1 )
				{
					// check we've got data to send
					if ( m_lbyBytesToSend.Count == 0 )
					{
						// An empty queue is rejected here, so SendPayload is never called with a
						// zero-length array.
						ReportStatus("No payload to send" , XBeeConst.EStatusMessageType.Error );
					}
					else
					{
						// try and send!
						Source.SendPayload( ((XBeeDevice)cbDestinationAddresses.SelectedItem).Address, m_lbyBytesToSend.ToArray() );
					}
				}
				else
				{
					ReportStatus("Destination address not selected" , XBeeConst.EStatusMessageType.Error );
				}
			}
			else
			{
				ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
			}
        }

        /// <summary>
        /// Appends the UTF-8 bytes of the text box: ASCII text gives one byte per character, other
        /// characters give several. The whole string is rejected if it would push the queue past
        /// 100 bytes; with 95 bytes queued, a 6-byte string totals 101 and nothing is added.
        /// </summary>
        private void bttnStringAdd_Click(object sender, EventArgs e)
        {
            // not data encoded UTF8 - ASCII - so characters in the range [0,127] should encode to one byte values.
            string sc = this.tbStringForPayload.Text;
            // An empty text box yields zero bytes, so nothing is appended and no message is shown.
            byte[] abyData = Encoding.UTF8.GetBytes(sc);

            // check that we're not over the maximum packet allowed.
            // the maximum in ASCII mode was 100 bytes
            if (abyData.Length + m_lbyBytesToSend.Count > 100)
            {
                ReportStatus("Payload exceeds maximum size", XBeeConst.EStatusMessageType.Error);
                return;
            }

            // Each byte gets its own grid row. The Num column is the row count before the add, so
            // rows are numbered 0, 1, 2 and so on. A byte above 127 shows in the Char column as
            // the single character with that code, not the original character. The Hex column is
            // not padded, so 10 shows as "0xA".
            for (int i = 0; i < abyData.Length; i++)
            {
                // Add to the bytes to send
                m_lbyBytesToSend.Add(abyData[i]);

                // Add to the byte grid
                string[] asRow = new string[] { this.dgvPayload.Rows.Count.ToString(), Convert.ToChar(abyData[i]).ToString(), abyData[i].ToString(), "0x" + abyData[i].ToString("X") };
                this.dgvPayload.Rows.Add(asRow);
            }
        }

        /// <summary>
        /// Adds one byte taken from the numeric box, whose designer range is 0 to 255, and shows
        /// "byte" in the Char column.
        /// </summary>
        private void bttnByteAdd_Click(object sender, EventArgs e)
        {
            // First - grab the byte
            byte bty = (byte)this.nudByteForPayload.Value;

            // Add to the byte grid
            string[] asRow = new string[] { this.dgvPayload.Rows.Count.ToString(), "byte", bty.ToString(), "0x" + bty.ToString("X") };
            this.dgvPayload.Rows.Add(asRow);

            // Add to the bytes to send
            this.m_lbyBytesToSend.Add(bty);
        }

        /// <summary>
        /// Clears the queue and the grid together, so the row numbers restart at 0 in step with the
        /// queue.
        /// </summary>
        private void bttnClear_Click(object sender, EventArgs e)
        {
            // clear th bytes to send
            this.m_lbyBytesToSend.Clear();

            // clear the grid
            this.dgvPayload.Rows.Clear();
        }

        //function to get local xbee's settings
        private void bttnGetXbeeSettings_Click(object sender, EventArgs e)
        {
			//"Try" to get the serial source
			SharedXbeePort Source = CurrentSource as SharedXbeePort;

			// The local controls are cleared before the request, so values from an earlier read do
			// not sit beside new ones. NewATResponseMessageReceived refills them as replies
			// arrive.
			if( null != Source )
			{
                ClearLocalControls();
                m_GetXBeeSettingsSequence.GetLocalXBeeSettings(Source);
			}
			else
			{
				ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
			}
        }

        /// <summary>
        /// Sends every read command back to back without waiting. Each reply is matched by command
        /// name in NewATResponseMessageReceived, so the order in which replies arrive does not
        /// matter.
        /// </summary>
        private void GetLocalXBeeSettings(SharedXbeePort Source)
        {
            //Get all settings (Back calls are handled by the receive command)
            Source.SendLocalDeviceCommand("VR", new byte[0], false);
            Source.SendLocalDeviceCommand("HV", new byte[0], false);
            Source.SendLocalDeviceCommand("DB", new byte[0], false);
            Source.SendLocalDeviceCommand("CH", new byte[0], false);
            Source.SendLocalDeviceCommand("ID", new byte[0], false);
            Source.SendLocalDeviceCommand("BD", new byte[0], false);
            Source.SendLocalDeviceCommand("AP", new byte[0], false);
            Source.SendLocalDeviceCommand("JV", new byte[0], false);
            Source.SendLocalDeviceCommand("NW", new byte[0], false);
            Source.SendLocalDeviceCommand("NI", new byte[0], false);
        }

        //function to get remote xbee's settings
        private void bttnGetRemoteXBeeSettings_Click(object sender, EventArgs e)
        {
            GetRemoteXBeeSettings();
        }

        /// <summary>
        /// Shared by the remote Get button and by selection in the remote dropdown. It needs a
        /// selected address and then a SharedXbeePort source; replies arrive through
        /// NewRemoteCommandResponseMessageReceived.
        /// </summary>
        private void GetRemoteXBeeSettings()
        {
            if (m_SelectedAddress == null)
            {
                ReportStatus("There is no destination address selected", XBeeConst.EStatusMessageType.Error);
                return;
            }

            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            if( null != Source )
            {
                // Clearing first means an auto-selection in AddAddressTo also wipes the previous
                // node's values before the new ones arrive.
                ClearRemoteControls();
                m_GetXBeeSettingsSequence.GetRemoteXBeeSettings(Source, m_SelectedAddress);
            }
            else
            {
                ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
            }
        }

        //function to send local xbee's settings
        private void bttnSetXbeeSettings_Click(object sender, EventArgs e)
        {
            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            // All fields are validated together, and a disabled JV or NW control counts as valid
            // without a selection. Each failed check is then reported separately below, so one
            // click can produce several error lines.
            if (
                (Source != null) &&  //XBee device is connected
                (tbLocalPanID.Text.Length > 0) && //PanID is not empty/ no need to validate hex as keypress events only allow hex.
                (cbLocalBaudRate.SelectedIndex != -1) && //array of constant baudrates
                (cbLocalAPIEnabled.SelectedIndex != -1) && //0: No Escaped characters, 1: Yes Escaped Characters
                ((cbLocalChannelVerification.SelectedIndex != -1) || cbLocalChannelVerification.Enabled == false) && //array of constant enums or hex
                ((cbLocalNetworkWatchdog.SelectedIndex != -1) || cbLocalNetworkWatchdog.Enabled == false) //array of constant enums or hex
                )
            {
                // The PAN ID text, limited to hex digits by tbPanID_KeyPress, is converted to
                // bytes by the helper.
                byte[] PanID = HexConversionFunctions.ConvertHexToBytesX(tbLocalPanID.Text);
                // The baud and API bytes reverse the read mapping: baud index 3 sends 3, and API
                // index 1 sends 2.
                byte[] BaudRate = new byte[] { (byte)cbLocalBaudRate.SelectedIndex };
                byte[] APIEnabled = new byte[] { (byte)(cbLocalAPIEnabled.SelectedIndex + 1) };
                // When the control was disabled after an InvalidParameter reply, SelectedIndex is
                // -1, which the unchecked byte cast turns into 0xFF.
                byte[] ChannelVerification = new byte[] { (byte)(cbLocalChannelVerification.SelectedIndex) };
                byte[] NetworkWatchDog = new byte[] { (byte)cbLocalNetworkWatchdog.SelectedIndex };
                byte[] NodeIdentifier = HexConversionFunctions.ConvertASCIIStringToBytes(tbLocalNodeIdentifier.Text);

                // The values are handed to the sequence before the set run is started.
                m_SetXBeeSettingsSequence.SetParameters(PanID, BaudRate, APIEnabled, ChannelVerification, NetworkWatchDog, NodeIdentifier);
                m_SetXBeeSettingsSequence.SetLocalXBeeSettings(Source);
            }

            // These checks run whether or not the set was started; when every field is valid, none
            // of them fires.
            if (Source == null)
            {
                ReportStatus(Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error);
            }
            if (cbLocalAPIEnabled.SelectedIndex == -1)
            {
                ReportStatus("Escaped Characters is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (cbLocalBaudRate.SelectedIndex == -1)
            {
                ReportStatus("Baud Rate is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (tbLocalPanID.Text.Length == 0)
            {
                ReportStatus("Pan ID is not entered", XBeeConst.EStatusMessageType.Error);
            }
            if (cbLocalChannelVerification.SelectedIndex == -1 && cbLocalChannelVerification.Enabled == true)
            {
                ReportStatus("Channel verification is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (cbLocalNetworkWatchdog.SelectedIndex == -1 && cbLocalNetworkWatchdog.Enabled == true)
            {
                ReportStatus("Network watchdog is not selected", XBeeConst.EStatusMessageType.Error);
            }
        }

        //function to send remote xbee's settings
        private void bttnSetRemoteXBeeSettings_Click(object sender, EventArgs e)
        {
            // Unlike the local set, the remote set returns early with a single error when no
            // address has been chosen.
            if (m_SelectedAddress == null)
            {
                ReportStatus("There is no destination address selected", XBeeConst.EStatusMessageType.Error);
                return;
            }

            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            // Also requires a node in cbRemoteAddresses, but the command goes to
            // m_SelectedAddress, which the destination dropdown may have written last.
            if (
                (Source != null) && //xbee is connected
                (cbRemoteAddresses.SelectedIndex != -1) && //xbee is selected
                (tbRemotePanID.Text.Length > 0) && //PanID is not empty/ no need to validate hex as keypress events only allow hex.
                (cbRemoteBaudRate.SelectedIndex != -1) && //array of constant baudrates
                (cbRemoteAPIEnabled.SelectedIndex != -1) && //0: No Escaped characters, 1: Yes Escaped Characters
                ((cbRemoteChannelVerification.SelectedIndex != -1) || cbRemoteChannelVerification.Enabled == false) && //array of constant enums or hex
                ((cbRemoteNetworkWatchdog.SelectedIndex != -1) || cbRemoteNetworkWatchdog.Enabled == false) //array of constant enums or hex
                )
            {
                byte[] PanID = HexConversionFunctions.ConvertHexToBytesX(tbRemotePanID.Text);
                byte[] BaudRate = new byte[] { (byte)cbRemoteBaudRate.SelectedIndex };
                byte[] APIEnabled = new byte[] { (byte)(cbRemoteAPIEnabled.SelectedIndex + 1) };
                byte[] ChannelVerification = new byte[] { (byte)(cbRemoteChannelVerification.SelectedIndex) };
                byte[] NetworkWatchDog = new byte[] { (byte)cbRemoteNetworkWatchdog.SelectedIndex };
                byte[] NodeIdentifier = HexConversionFunctions.ConvertASCIIStringToBytes(tbRemoteNodeIdentifier.Text);

                m_SetXBeeSettingsSequence.SetParameters(PanID, BaudRate, APIEnabled, ChannelVerification, NetworkWatchDog, NodeIdentifier);
                m_SetXBeeSettingsSequence.SetRemoteXBeeSettings(Source, m_SelectedAddress);
            }

            if (Source == null)
            {
                ReportStatus(Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error);
            }
            if (cbRemoteAPIEnabled.SelectedIndex == -1)
            {
                ReportStatus("Escaped Characters is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (cbRemoteBaudRate.SelectedIndex == -1)
            {
                ReportStatus("Baud Rate is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (tbRemotePanID.Text.Length == 0)
            {
                ReportStatus("Pan ID is not entered", XBeeConst.EStatusMessageType.Error);
            }
            if (cbRemoteAddresses.SelectedIndex == -1)
            {
                ReportStatus("Remote address is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (cbRemoteChannelVerification.SelectedIndex == -1 && cbRemoteChannelVerification.Enabled == true)
            {
                ReportStatus("Channel verification is not selected", XBeeConst.EStatusMessageType.Error);
            }
            if (cbRemoteNetworkWatchdog.SelectedIndex == -1 && cbRemoteNetworkWatchdog.Enabled == true)
            {
                ReportStatus("Network watchdog is not selected", XBeeConst.EStatusMessageType.Error);
            }
        }

        private void bttbFacReset_Click(object sender, EventArgs e)
        {
            // Answering No sends nothing. The acknowledgement is reported by the FR case of
            // NewATResponseMessageReceived.
            DialogResult result = MessageBox.Show("Are you sure you want to factory reset the local Xbee?", "Factory Reset?", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                //"Try" to get the serial source
                SharedXbeePort Source = CurrentSource as SharedXbeePort;

                if (Source != null)
                {
                    Source.SendLocalDeviceCommand("FR", new byte[0], false);
                }
                else
                {
                    ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
                }
            }
        }

        private void bttnRemoteFactoryReset_Click(object sender, EventArgs e)
        {
            // The address is checked before the confirmation dialog, so the user is not asked when
            // there is no target.
            if (m_SelectedAddress != null)
            {
                DialogResult result = MessageBox.Show("Are you sure you want to factory reset remote Xbee?", "Factory Reset?", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    //"Try" to get the serial source
                    SharedXbeePort Source = CurrentSource as SharedXbeePort;

                    if (Source != null)
                    {
                        // The acknowledgement appears through the FR check in
                        // NewRemoteCommandResponseMessageReceived.
                        Source.SendRemoteDeviceCommand(m_SelectedAddress, "FR", new byte[0], false);
                    }
                    else
                    {
                        ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
                    }
                }
            }
            else
            {
                ReportStatus("Remote address is not selected", XBeeConst.EStatusMessageType.Error);
            }
        }

        //function to commit local xbee's settings
        private void bttnCommit_Click(object sender, EventArgs e)
        {
            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            // WR is sent without confirmation, and its acknowledgement is reported by the local AT
            // response router.
            if (Source != null)
            {
                Source.SendLocalDeviceCommand("WR", new byte[0], false);
            }
            else
            {
                ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
            }
        }

        //function to commit remote xbee's settings
        private void bttnCommitRemote_Click(object sender, EventArgs e)
        {
            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            // Either failure shows the source error line; a missing selection also adds the
            // address error below.
            if ( ( Source != null ) && ( cbRemoteAddresses.SelectedIndex != -1 ) )
            {
                Source.SendRemoteDeviceCommand(m_SelectedAddress, "WR", new byte[0], false);
            }
            else
            {
                ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
            }

            if (cbRemoteAddresses.SelectedIndex == -1)
            {
                ReportStatus("Remote address is not selected", XBeeConst.EStatusMessageType.Error);
            }
        }

        #endregion

        #region Toolstrip buttons

        private void tsBttnDiscovery_Click(object sender, EventArgs e)
        {
             // Uses m_Handler directly. ConnectionStateChanged enables this button only when a
             // handler exists, and the address lists are cleared in Source_NodeDiscoveryInitiated.
             m_Handler.BeginNodeDiscovery();
        }

        #endregion

        #region Status dropdown stuff

        /// <summary>
        /// This combobox is drawing its own items
        /// Use this to colour the text red or green according to our protocol state
        /// 
        /// Set Drawmode to OwnerDrawFixed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbStatus_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {

            // Draw the background of the ListBox control for each item.
            e.DrawBackground();

            // Index -1 is drawn for the closed box when it shows no item; only the background is
            // painted then.
            int nIndex = e.Index;
            if (nIndex >= 0)
            {
                // Define the default color of the brush as black.
                string itemText = (nIndex >= 0) ? cbStatus.Items[nIndex].ToString() : string.Empty;
                Brush myBrush = Brushes.Black;
                // The color comes from m_lComboboxTextErrors at the same index: Information is
                // green, Error is red and Success is purple. Any other type throws.
                switch (m_lComboboxTextErrors[nIndex])
                {
                    case XBeeConst.EStatusMessageType.Information:
                        myBrush = Brushes.Green; break;
                    case XBeeConst.EStatusMessageType.Error:
                        myBrush = Brushes.Red; break;
                    case XBeeConst.EStatusMessageType.Success:
                        myBrush = Brushes.Purple; break;
                    default:
                        throw new ArgumentOutOfRangeException("Status Message Type not implemented");
                }

                // Draw the current item text based on the current Font
                // and the custom brush settings.
                e.Graphics.DrawString(itemText, ((Control)sender).Font, 
                                    myBrush, e.Bounds.X, e.Bounds.Y);
            }
        }

        /// <summary>
        /// Moves focus to label1 after a selection so the dropdown does not keep keyboard focus.
        /// </summary>
        private void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get the focus back from the dropdown
            label1.Focus();
        }
        
        /// <summary>
        /// Newest first: the type and the text both go to index 0 of their lists, which keeps them
        /// aligned, and the new item is selected so it shows in the closed box. For example, after
        /// two messages a third error appears at the top as "3 - ..." in red.
        /// </summary>
        private void ReportStatus( string s, XBeeConst.EStatusMessageType EStatusMessageType )
        {
            // prepend the error type to our collection of item types
            m_lComboboxTextErrors.Insert( 0 , EStatusMessageType );

            // increment the count
            m_ReportStatusCount++;

            // and add the status message
            // text = count + " - " + s
            this.cbStatus.Items.Insert( 0 , m_ReportStatusCount.ToString() + " - " + s );

            // select this item
            this.cbStatus.SelectedIndex = 0;

            // Removes the oldest lines from the end until fewer than 1000 remain. The type list
            // keeps growing, but because both lists grow at the front, indexes 0 to count-1 still
            // match.
            while ( this.cbStatus.Items.Count >= 1000 )
            {
                cbStatus.Items.RemoveAt( this.cbStatus.Items.Count -1 );
            }
        }
        #endregion

        /// <summary>
        /// Resets every local field before a read; index -1 shows an empty dropdown.
        /// </summary>
        private void ClearLocalControls()
        {
            tbLocalPanID.Text = "";
            tbLocalOperatingChannel.Text = "";
            tbLocalRSSI.Text = "";

            cbLocalBaudRate.SelectedIndex = -1;
            cbLocalAPIEnabled.SelectedIndex = -1;
            cbLocalChannelVerification.SelectedIndex = -1;
            cbLocalNetworkWatchdog.SelectedIndex = -1;
            tbLocalFirmware.Text = "";
            tbLocalHardware.Text = "";

            tbLocalNodeIdentifier.Text = "";
        }

        /// <summary>
        /// Remote counterpart of ClearLocalControls, called before each remote read.
        /// </summary>
        private void ClearRemoteControls()
        {
            tbRemotePanID.Text = "";
            tbRemoteOperatingChannel.Text = "";
            tbRemoteRSSI.Text = "";

            cbRemoteBaudRate.SelectedIndex = -1;
            cbRemoteAPIEnabled.SelectedIndex = -1;
            cbRemoteChannelVerification.SelectedIndex = -1;
            cbRemoteNetworkWatchdog.SelectedIndex = -1;
            tbRemoteFirmware.Text = "";
            tbRemoteHardware.Text = "";

            tbRemoteNodeIdentifier.Text = "";
        }

        //Hex verification when entering PanID data.
        private void tbPanID_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            // 0x08 is backspace, which is always let through so an entry can be corrected.
            if (c != 0x08)
            {
                // Any character outside 0-9, a-f and A-F is swallowed by setting Handled; a 'g' or
                // a space never reaches the box.
                if ((c > 'f' || c < 'a') && (c > 'F' || c < 'A') && (c < '0' || c > '9'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sends NR to the local radio. The button starts hidden in the designer, so this runs only
        /// if something makes it visible.
        /// </summary>
        private void bttnNetworkReset_Click(object sender, EventArgs e)
        {
            //"Try" to get the serial source
            SharedXbeePort Source = CurrentSource as SharedXbeePort;

            if (Source != null)
            {
                Source.SendLocalDeviceCommand("NR", new byte[0], false);
            }
            else
            {
                ReportStatus( Properties.Resources.Err_SourceNotXBee, XBeeConst.EStatusMessageType.Error );
            }
        }
    }
}
