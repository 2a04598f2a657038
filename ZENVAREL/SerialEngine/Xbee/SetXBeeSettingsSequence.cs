namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Writes a module's settings one command at a time, each when the one before has been
    /// acknowledged (its ...Set call). The values are queued in the module; AC at the end
    /// applies them together.
    /// </summary>
    public class SetXBeeSettingsSequence : XBeeCommandSequence
    {
        private const int ApplyChangesStep = 6;
        private byte[][] m_aabyParameters = new byte[ApplyChangesStep + 1][];

        public SetXBeeSettingsSequence()
            : base(new[] { "ID", "BD", "AP", "JV", "NW", "NI", "AC" }, "Writing", "applied")
        {
        }

        public void SetParameters(byte[] PanID, byte[] BaudRate, byte[] APIEnabled, byte[] ChannelVerification, byte[] NetworkWatchDog, byte[] NodeIdentifier)
        {
            m_aabyParameters = new[] { PanID, BaudRate, APIEnabled, ChannelVerification, NetworkWatchDog, NodeIdentifier, new byte[0] };
        }

        public void SetLocalXBeeSettings(SharedXbeePort Port) => Start(Port, null);

        public void SetRemoteXBeeSettings(SharedXbeePort Port, XBeeDeviceAddress Address) => Start(Port, Address);

        public void PanIDSet() => Step(0);
        public void BaudRateSet() => Step(1);
        public void APIEnabledSet() => Step(2);
        public void ChannelVerificationSet() => Step(3);
        public void NetworkWatchDogSet() => Step(4);
        public void NodeIdentifierSet() => Step(5);
        public void ApplyChangesSet() => Step(ApplyChangesStep);

        protected override byte[] Parameter(int nStep) => m_aabyParameters[nStep];

        // The settings are queued; AC, the last step, applies them.
        protected override bool Queue(int nStep) => nStep != ApplyChangesStep;
    }
}
