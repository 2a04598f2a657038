namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// The numbers of the XBee API: frame bytes, frame types and the status codes the module
    /// answers with.
    /// </summary>
    public static class XBeeConst
    {
        public const byte StartDelimiter = 0x7E;
        public const byte Escape = 0x7D;
        public const byte XOn = 0x11;
        public const byte XOff = 0x13;
        public const byte EscapeMask = 0x20;

        // Frame types sent to the module
        public const byte ATCommand = 0x08;
        public const byte ATCommandQueueParameter = 0x09;
        public const byte TransmitRequest = 0x10;
        public const byte RemoteATCommandRequest = 0x17;

        // Frame types received from the module
        public const byte ATCommandResponse = 0x88;
        public const byte TransmitStatus = 0x8B;
        public const byte ReceivePacket = 0x90;
        public const byte RemoteATCommandResponse = 0x97;

        /// <summary>
        /// Remote AT command option: apply the change at once rather than queue it for AC.
        /// </summary>
        public const byte RemoteApplyChanges = 0x02;

        public enum EStatusMessageType
        {
            Information,
            Error,
            Success
        }

        public enum ECommandStatus : byte
        {
            Ok = 0,
            Error = 1,
            InvalidCommand = 2,
            InvalidParameter = 3,
            TransmissionFailed = 4
        }

        public enum EDeliveryStatus : byte
        {
            Success = 0x00,
            MacAckFailure = 0x01,
            CcaFailure = 0x02,
            InvalidDestinationEndpoint = 0x15,
            NetworkAckFailure = 0x21,
            NotJoinedToNetwork = 0x22,
            SelfAddressed = 0x23,
            AddressNotFound = 0x24,
            RouteNotFound = 0x25,
            PayloadTooLarge = 0x74
        }
    }
}
