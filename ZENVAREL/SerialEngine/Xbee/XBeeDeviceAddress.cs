using System;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// A module's 64-bit serial number (SH + SL) and its 16-bit network address. The serial
    /// number names the module; the network address may change when it rejoins, so it takes no
    /// part in equality. 0xFFFE is the network address of a module whose address is unknown.
    /// </summary>
    public class XBeeDeviceAddress : IEquatable<XBeeDeviceAddress>
    {
        public const ushort UnknownNetworkAddress = 0xFFFE;

        /// <summary>
        /// The 64-bit address that sends to every module on the network.
        /// </summary>
        public static readonly XBeeDeviceAddress Broadcast = new XBeeDeviceAddress(0x000000000000FFFF, UnknownNetworkAddress);

        public XBeeDeviceAddress(ulong lSerialNumber, ushort nNetworkAddress)
        {
            SerialNumber = lSerialNumber;
            NetworkAddress = nNetworkAddress;
        }

        /// <summary>
        /// From 8 bytes of serial number and 2 of network address, most significant first, as
        /// they stand in a frame.
        /// </summary>
        public static XBeeDeviceAddress FromFrame(byte[] abyFrame, int nOffset)
        {
            ulong lSerialNumber = 0;
            for (int i = 0; i < 8; i++)
                lSerialNumber = (lSerialNumber << 8) | abyFrame[nOffset + i];
            return new XBeeDeviceAddress(lSerialNumber, (ushort)((abyFrame[nOffset + 8] << 8) | abyFrame[nOffset + 9]));
        }

        public ulong SerialNumber { get; }

        public ushort NetworkAddress { get; }

        /// <summary>
        /// The 8 + 2 address bytes of a frame sent to this module.
        /// </summary>
        public byte[] ToFrameBytes()
        {
            var aby = new byte[10];
            for (int i = 0; i < 8; i++)
                aby[i] = (byte)(SerialNumber >> (56 - 8 * i));
            aby[8] = (byte)(NetworkAddress >> 8);
            aby[9] = (byte)NetworkAddress;
            return aby;
        }

        public bool Equals(XBeeDeviceAddress other) => other != null && other.SerialNumber == SerialNumber;

        public override bool Equals(object obj) => Equals(obj as XBeeDeviceAddress);

        public override int GetHashCode() => SerialNumber.GetHashCode();

        public override string ToString() => SerialNumber.ToString("X16");
    }
}
