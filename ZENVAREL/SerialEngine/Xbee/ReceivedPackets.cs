/*
 * Turns the frame data of frames received from a module into read-only packet objects. It also
 * wraps each packet, a found device or a status message in the event arguments that the
 * IXBeeProtocolHandler events and the command sequences carry. Each parser reads fixed offsets
 * into the frame data, whose byte 0 is the frame type and is not kept. The two AT answers share
 * one base that differs only in where the command starts. Nothing checks the length, so a frame
 * too short for an offset it reads throws.
 */
using System;
using System.Linq;
using System.Text;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// The answer to an AT command: the command, its status and the value read (none for a set).
    /// </summary>
    public abstract class ReceivedCommandResponsePacket
    {
        /// <summary>
        /// nCommandOffset is where the two command characters stand: 2 for 0x88, after type and id,
        /// and 12 for 0x97, after the ten address bytes as well. The status byte follows the
        /// command, and the value follows the status.
        /// </summary>
        protected ReceivedCommandResponsePacket(byte[] abyFrameData, int nCommandOffset)
        {
            FrameId = abyFrameData[1];
            Command = Encoding.ASCII.GetString(abyFrameData, nCommandOffset, 2);
            CommandStatus = (XBeeConst.ECommandStatus)abyFrameData[nCommandOffset + 2];
            // Skipping to the end gives an empty array, so the answer to a set, which ends with
            // the status, has no data rather than failing.
            CommandData = abyFrameData.Skip(nCommandOffset + 3).ToArray();
        }

        public byte FrameId { get; }

        public string Command { get; }

        public XBeeConst.ECommandStatus CommandStatus { get; }

        public byte[] CommandData { get; }

        /// <summary>
        /// The value as hex digits, two a byte, most significant first ("" for a set).
        /// </summary>
        public string GetDataString() => HexConversionFunctions.ConvertBytesToHex(CommandData);

        public string GetATCommandString() => Command;

        public string GetCommandStatusString() => Command + " command failed: " + CommandStatus;
    }

    /// <summary>
    /// Frame 0x88: id, command, status, value.
    /// </summary>
    public class ReceivedATResponsePacket : ReceivedCommandResponsePacket
    {
        public ReceivedATResponsePacket(byte[] abyFrameData) : base(abyFrameData, 2) { }
    }

    /// <summary>
    /// Frame 0x97: id, the answering module's address, command, status, value.
    /// </summary>
    public class ReceivedRemoteCommandResponsePacket : ReceivedCommandResponsePacket
    {
        public ReceivedRemoteCommandResponsePacket(byte[] abyFrameData) : base(abyFrameData, 12)
        {
            // Bytes 2 to 11 hold the serial number and then the network address, both most
            // significant first.
            SourceAddress = XBeeDeviceAddress.FromFrame(abyFrameData, 2);
        }

        public XBeeDeviceAddress SourceAddress { get; }
    }

    /// <summary>
    /// Frame 0x8B: id, network address, retries, delivery status, discovery status.
    /// </summary>
    public class ReceivedTransmitStatusPacket
    {
        public ReceivedTransmitStatusPacket(byte[] abyFrameData)
        {
            // Bytes 2 and 3, the network address the message went to, and byte 6, the discovery
            // status, are not read.
            FrameId = abyFrameData[1];
            RetryCount = abyFrameData[4];
            DeliveryStatus = (XBeeConst.EDeliveryStatus)abyFrameData[5];
        }

        public byte FrameId { get; }

        public int RetryCount { get; }

        public XBeeConst.EDeliveryStatus DeliveryStatus { get; }
    }

    /// <summary>
    /// Frame 0x90: the sending module's address, options and the data it sent.
    /// </summary>
    public class ReceivedDeviceDataPacket
    {
        public ReceivedDeviceDataPacket(byte[] abyFrameData)
        {
            // Bytes 1 to 10 are the sender's address, and byte 11, the receive options, is
            // skipped. Everything after it is the data, so a frame of exactly 12 bytes gives an
            // empty Data.
            SourceAddress = XBeeDeviceAddress.FromFrame(abyFrameData, 1);
            Data = abyFrameData.Skip(12).ToArray();
        }

        public XBeeDeviceAddress SourceAddress { get; }

        public byte[] Data { get; }
    }

    public class ReceivedATResponseEventArgs : EventArgs
    {
        public ReceivedATResponseEventArgs(ReceivedATResponsePacket Packet) { this.Packet = Packet; }
        public ReceivedATResponsePacket Packet { get; }
    }

    public class ReceivedRemoteCommandResponseEventArgs : EventArgs
    {
        public ReceivedRemoteCommandResponseEventArgs(ReceivedRemoteCommandResponsePacket Packet) { this.Packet = Packet; }
        public ReceivedRemoteCommandResponsePacket Packet { get; }
    }

    public class ReceivedTransmitStatusEventArgs : EventArgs
    {
        public ReceivedTransmitStatusEventArgs(ReceivedTransmitStatusPacket Packet) { this.Packet = Packet; }
        public ReceivedTransmitStatusPacket Packet { get; }
    }

    public class ReceivedXBeeNodeDataEventArgs : EventArgs
    {
        public ReceivedXBeeNodeDataEventArgs(ReceivedDeviceDataPacket Packet) { this.Packet = Packet; }
        public ReceivedDeviceDataPacket Packet { get; }
    }

    public class XBeeDeviceArgs : EventArgs
    {
        public XBeeDeviceArgs(XBeeDevice Device) { this.Device = Device; }
        public XBeeDevice Device { get; }
    }

    public class NodeDiscoveryInitiatedArgs : EventArgs
    {
    }

    public class ReportStatusEventArgs : EventArgs
    {
        public ReportStatusEventArgs(string strReportMessage, XBeeConst.EStatusMessageType StatusMessageType)
        {
            ReportMessage = strReportMessage;
            this.StatusMessageType = StatusMessageType;
        }

        public string ReportMessage { get; }
        public XBeeConst.EStatusMessageType StatusMessageType { get; }
    }
}
