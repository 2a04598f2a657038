using System;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Writes a module's settings one command at a time, each when the one before has been
    /// acknowledged (its ...Set call). The values are queued in the module; AC at the end
    /// applies them together. A call for any other step is ignored.
    /// </summary>
    public class SetXBeeSettingsSequence
    {
        private static readonly string[] s_astrCommands = { "ID", "BD", "AP", "JV", "NW", "NI", "AC" };

        private byte[][] m_aabyParameters = new byte[s_astrCommands.Length][];
        private SharedXbeePort m_Port;
        private XBeeDeviceAddress m_Address;
        private int m_nStep = -1;

        public event EventHandler<ReportStatusEventArgs> NewStatusToReport;

        public void SetParameters(byte[] PanID, byte[] BaudRate, byte[] APIEnabled, byte[] ChannelVerification, byte[] NetworkWatchDog, byte[] NodeIdentifier)
        {
            m_aabyParameters = new[] { PanID, BaudRate, APIEnabled, ChannelVerification, NetworkWatchDog, NodeIdentifier, new byte[0] };
        }

        public void SetLocalXBeeSettings(SharedXbeePort Port) => Start(Port, null);

        public void SetRemoteXBeeSettings(SharedXbeePort Port, XBeeDeviceAddress Address) => Start(Port, Address);

        public void PanIDSet() => Acknowledged(0);
        public void BaudRateSet() => Acknowledged(1);
        public void APIEnabledSet() => Acknowledged(2);
        public void ChannelVerificationSet() => Acknowledged(3);
        public void NetworkWatchDogSet() => Acknowledged(4);
        public void NodeIdentifierSet() => Acknowledged(5);
        public void ApplyChangesSet() => Acknowledged(6);

        private string ModuleName => m_Address == null ? "local module" : "module " + m_Address;

        private void Start(SharedXbeePort Port, XBeeDeviceAddress Address)
        {
            m_Port = Port;
            m_Address = Address;
            m_nStep = 0;
            Report("Writing the settings of the " + ModuleName, XBeeConst.EStatusMessageType.Information);
            SendStep();
        }

        private void Acknowledged(int nStep)
        {
            if (nStep != m_nStep)
                return;
            if (++m_nStep < s_astrCommands.Length)
            {
                SendStep();
            }
            else
            {
                m_nStep = -1;
                Report("Settings of the " + ModuleName + " applied", XBeeConst.EStatusMessageType.Success);
            }
        }

        private void SendStep()
        {
            // The settings are queued; AC, the last step, applies them.
            bool bQueue = s_astrCommands[m_nStep] != "AC";
            if (m_Address == null)
                m_Port.SendLocalDeviceCommand(s_astrCommands[m_nStep], m_aabyParameters[m_nStep], bQueue);
            else
                m_Port.SendRemoteDeviceCommand(m_Address, s_astrCommands[m_nStep], m_aabyParameters[m_nStep], bQueue);
        }

        private void Report(string strMessage, XBeeConst.EStatusMessageType Type)
        {
            NewStatusToReport?.Invoke(this, new ReportStatusEventArgs(strMessage, Type));
        }
    }
}
