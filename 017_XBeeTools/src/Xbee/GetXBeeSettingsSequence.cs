using System;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Reads a module's settings one command at a time: each is sent when the answer to the one
    /// before has been handled (its ...Retrieved call). A call for any other step is ignored, so
    /// a sequence not running, or at another step, is not moved on.
    /// </summary>
    public class GetXBeeSettingsSequence
    {
        private static readonly string[] s_astrCommands = { "VR", "HV", "DB", "CH", "ID", "BD", "AP", "JV", "NW", "NI" };

        private SharedXbeePort m_Port;
        private XBeeDeviceAddress m_Address;
        private int m_nStep = -1;

        public event EventHandler<ReportStatusEventArgs> NewStatusToReport;

        public void GetLocalXBeeSettings(SharedXbeePort Port) => Start(Port, null);

        public void GetRemoteXBeeSettings(SharedXbeePort Port, XBeeDeviceAddress Address) => Start(Port, Address);

        public void FirmwareRetrieved() => Retrieved(0);
        public void HardwareRetrieved() => Retrieved(1);
        public void RSSIRetrieved() => Retrieved(2);
        public void OperatingChannelRetrieved() => Retrieved(3);
        public void PanIDRetrieved() => Retrieved(4);
        public void BaudRateRetrieved() => Retrieved(5);
        public void APIEnabledRetrieved() => Retrieved(6);
        public void ChannelVerificationRetrieved() => Retrieved(7);
        public void NetworkWatchDogRetrieved() => Retrieved(8);
        public void NodeIdentifierRetrieved() => Retrieved(9);

        private string ModuleName => m_Address == null ? "local module" : "module " + m_Address;

        private void Start(SharedXbeePort Port, XBeeDeviceAddress Address)
        {
            m_Port = Port;
            m_Address = Address;
            m_nStep = 0;
            Report("Reading the settings of the " + ModuleName, XBeeConst.EStatusMessageType.Information);
            SendStep();
        }

        private void Retrieved(int nStep)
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
                Report("Settings of the " + ModuleName + " read", XBeeConst.EStatusMessageType.Success);
            }
        }

        private void SendStep()
        {
            if (m_Address == null)
                m_Port.SendLocalDeviceCommand(s_astrCommands[m_nStep], new byte[0], false);
            else
                m_Port.SendRemoteDeviceCommand(m_Address, s_astrCommands[m_nStep], new byte[0], false);
        }

        private void Report(string strMessage, XBeeConst.EStatusMessageType Type)
        {
            NewStatusToReport?.Invoke(this, new ReportStatusEventArgs(strMessage, Type));
        }
    }
}
