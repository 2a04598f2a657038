/*
 * Turns each complete XBee API frame into a typed packet and raises the matching event, choosing
 * by the frame's first byte. The decoder built in the constructor is handed ProcessFrame, so
 * frames reach this class through it. BeginNodeDiscovery sends the requests whose answers return
 * along that same path. The attached module's address is built across two frames through
 * m_nSerialHigh, so SH must be answered before SL.
 */
using System;
using System.Linq;
using System.Text;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Decodes the frames an XBee port receives into packets and events. The attached module's
    /// serial number (SH, SL), which discovery reads, is kept here and not passed on; each answer
    /// to ND describes one remote module: its network address, serial number, node identifier
    /// (ended by 0) and more, which is not used.
    /// </summary>
    public class XBeeProtocolHandler : IXBeeProtocolHandler
    {
        private readonly SharedXbeePort m_Port;
        /// <summary>
        /// Upper 32 bits from the last good SH answer; it stays 0 until one arrives.
        /// </summary>
        private uint m_nSerialHigh;

        public XBeeProtocolHandler(SharedXbeePort Port)
        {
            m_Port = Port;
            Decoder = new XBeeFrameDecoder(ProcessFrame);
        }

        public event EventHandler<ReceivedXBeeNodeDataEventArgs> ReceivedXBeeNodeData;
        public event EventHandler<ReceivedTransmitStatusEventArgs> TransmitStatusMessageReceived;
        public event EventHandler<ReceivedRemoteCommandResponseEventArgs> RemoteCommandResponseMessageReceived;
        public event EventHandler<ReceivedATResponseEventArgs> ATRMessageReceived;
        public event EventHandler<XBeeDeviceArgs> NewDevice;
        public event EventHandler<NodeDiscoveryInitiatedArgs> NodeDiscoveryInitiated;

        public XBeeFrameDecoder Decoder { get; }

        public void BeginNodeDiscovery()
        {
            // Raised before any command goes out, so listeners can reset before the answers raise
            // NewDevice.
            NodeDiscoveryInitiated?.Invoke(this, new NodeDiscoveryInitiatedArgs());
            // This order means SH is already stored when the SL answer builds the 64-bit address.
            m_Port.SendLocalDeviceCommand("SH", new byte[0], false);
            m_Port.SendLocalDeviceCommand("SL", new byte[0], false);
            m_Port.SendLocalDeviceCommand("ND", new byte[0], false);
        }

        public void ProcessFrame(byte[] abyFrameData)
        {
            // The type byte is read without a check, so the array must hold at least one byte.
            // Unlisted types are dropped and raise no event.
            switch (abyFrameData[0])
            {
                case XBeeConst.ATCommandResponse:
                    ProcessATResponse(new ReceivedATResponsePacket(abyFrameData));
                    break;
                case XBeeConst.RemoteATCommandResponse:
                    RemoteCommandResponseMessageReceived?.Invoke(this, new ReceivedRemoteCommandResponseEventArgs(new ReceivedRemoteCommandResponsePacket(abyFrameData)));
                    break;
                case XBeeConst.TransmitStatus:
                    TransmitStatusMessageReceived?.Invoke(this, new ReceivedTransmitStatusEventArgs(new ReceivedTransmitStatusPacket(abyFrameData)));
                    break;
                case XBeeConst.ReceivePacket:
                    ReceivedXBeeNodeData?.Invoke(this, new ReceivedXBeeNodeDataEventArgs(new ReceivedDeviceDataPacket(abyFrameData)));
                    break;
            }
        }

        private void ProcessATResponse(ReceivedATResponsePacket Packet)
        {
            // A failed status or empty data counts as no answer, so SH and SL then raise nothing.
            bool bRead = Packet.CommandStatus == XBeeConst.ECommandStatus.Ok && Packet.CommandData.Length > 0;
            if (Packet.Command == "SH" || Packet.Command == "SL")
            {
                if (bRead)
                {
                    // Big-endian: SH 0x0013A200 with SL 0x40A1B2C3 gives 0x0013A20040A1B2C3.
                    uint nValue = Packet.CommandData.Aggregate(0u, (n, by) => (n << 8) | by);
                    if (Packet.Command == "SH")
                        m_nSerialHigh = nValue;
                    else
                        RaiseNewDevice(new XBeeDeviceAddress(((ulong)m_nSerialHigh << 32) | nValue, XBeeDeviceAddress.UnknownNetworkAddress), null, eDeviceLocation.attachedDevice);
                }
                // SH and SL answers end here and never reach ATRMessageReceived.
                return;
            }

            if (Packet.Command == "ND" && Packet.CommandData.Length >= 10)
            {
                byte[] aby = Packet.CommandData;
                // The identifier runs from offset 10 to the first 0 byte, or to the end when there
                // is none.
                int nEnd = Array.IndexOf(aby, (byte)0, 10);
                string strNodeIdentifier = Encoding.ASCII.GetString(aby, 10, (nEnd < 0 ? aby.Length : nEnd) - 10);
                // Bytes 0–1 hold the network address and bytes 2–9 the serial number. This puts
                // the serial number first and the network address after it for FromFrame at offset
                // 0.
                var abyAddress = aby.Skip(2).Take(8).Concat(aby.Take(2)).ToArray();
                RaiseNewDevice(XBeeDeviceAddress.FromFrame(abyAddress, 0), strNodeIdentifier, eDeviceLocation.remoteDevice);
            }
            // ND answers, including ones shorter than 10 bytes, are forwarded here too.
            ATRMessageReceived?.Invoke(this, new ReceivedATResponseEventArgs(Packet));
        }

        private void RaiseNewDevice(XBeeDeviceAddress Address, string strNodeIdentifier, eDeviceLocation Location)
        {
            NewDevice?.Invoke(this, new XBeeDeviceArgs(new XBeeDevice(Address, strNodeIdentifier, Location)));
        }
    }
}
