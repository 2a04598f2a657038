using System;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// The frames an XBee connection receives, as events (raised on the connection's receive
    /// thread), and node discovery. An XBee source offers it among its services.
    /// </summary>
    public interface IXBeeProtocolHandler
    {
        event EventHandler<ReceivedXBeeNodeDataEventArgs> ReceivedXBeeNodeData;
        event EventHandler<ReceivedTransmitStatusEventArgs> TransmitStatusMessageReceived;
        event EventHandler<ReceivedRemoteCommandResponseEventArgs> RemoteCommandResponseMessageReceived;
        event EventHandler<ReceivedATResponseEventArgs> ATRMessageReceived;

        /// <summary>
        /// A module was found: the attached one, then each that answers node discovery.
        /// </summary>
        event EventHandler<XBeeDeviceArgs> NewDevice;

        event EventHandler<NodeDiscoveryInitiatedArgs> NodeDiscoveryInitiated;

        /// <summary>
        /// Reads the attached module's serial number, then asks the network's modules to report.
        /// </summary>
        void BeginNodeDiscovery();
    }
}
