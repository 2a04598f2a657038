namespace ZENVAREL.SerialEngine.Xbee
{
    public enum eDeviceLocation
    {
        /// <summary>
        /// The module on the connection's serial port.
        /// </summary>
        attachedDevice,

        /// <summary>
        /// A module reached over the air.
        /// </summary>
        remoteDevice
    }

    /// <summary>
    /// A module found by node discovery (or the attached one). The address lists show it by its
    /// node identifier and serial number.
    /// </summary>
    public class XBeeDevice
    {
        public XBeeDevice(XBeeDeviceAddress Address, string strNodeIdentifier, eDeviceLocation location)
        {
            this.Address = Address;
            NodeIdentifier = strNodeIdentifier;
            this.location = location;
        }

        public XBeeDeviceAddress Address { get; }

        public string NodeIdentifier { get; }

        public eDeviceLocation location { get; }

        public override bool Equals(object obj) => obj is XBeeDevice Other && Other.Address.Equals(Address);

        public override int GetHashCode() => Address.GetHashCode();

        public override string ToString()
        {
            string strName = string.IsNullOrWhiteSpace(NodeIdentifier) ? Address.ToString() : NodeIdentifier.Trim() + " (" + Address + ")";
            return location == eDeviceLocation.attachedDevice ? strName + " - attached" : strName;
        }
    }
}
