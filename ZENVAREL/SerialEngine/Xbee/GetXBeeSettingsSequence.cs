/*
 * Drives a read of ten two-letter settings commands from a local or remote module through the base
 * XBeeCommandSequence. Each ...Retrieved method reports its reply by the command's index in the
 * array, so the array order and the step numbers must match. For example, PanIDRetrieved is step
 * 4, which is "ID". Every command is sent with an empty parameter, and Queue is false for every
 * step.
 */
namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Reads a module's settings one command at a time (each ...Retrieved call moves it on).
    /// </summary>
    public class GetXBeeSettingsSequence : XBeeCommandSequence
    {
        public GetXBeeSettingsSequence()
            : base(new[] { "VR", "HV", "DB", "CH", "ID", "BD", "AP", "JV", "NW", "NI" }, "Reading", "read")
        {
        }

        /// <summary>
        /// A null address makes the same sequence read the local module.
        /// </summary>
        public void GetLocalXBeeSettings(SharedXbeePort Port) => Start(Port, null);

        public void GetRemoteXBeeSettings(SharedXbeePort Port, XBeeDeviceAddress Address) => Start(Port, Address);

        public void FirmwareRetrieved() => Step(0);
        public void HardwareRetrieved() => Step(1);
        public void RSSIRetrieved() => Step(2);
        public void OperatingChannelRetrieved() => Step(3);
        public void PanIDRetrieved() => Step(4);
        public void BaudRateRetrieved() => Step(5);
        public void APIEnabledRetrieved() => Step(6);
        public void ChannelVerificationRetrieved() => Step(7);
        public void NetworkWatchDogRetrieved() => Step(8);
        public void NodeIdentifierRetrieved() => Step(9);

        protected override byte[] Parameter(int nStep) => new byte[0];

        protected override bool Queue(int nStep) => false;
    }
}
