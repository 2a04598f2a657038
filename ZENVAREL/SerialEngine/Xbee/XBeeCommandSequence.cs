using System;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Sends a module a fixed list of AT commands one at a time: each is sent when the answer to
    /// the one before has been handled (Step). A call for any other step is ignored, so a sequence
    /// not running, or at another step, is not moved on.
    /// </summary>
    public abstract class XBeeCommandSequence
    {
        private readonly string[] m_astrCommands;
        private readonly string m_strStarting;
        private readonly string m_strDone;
        private SharedXbeePort m_Port;
        private XBeeDeviceAddress m_Address;
        private int m_nStep = -1;

        protected XBeeCommandSequence(string[] astrCommands, string strStarting, string strDone)
        {
            m_astrCommands = astrCommands;
            m_strStarting = strStarting;
            m_strDone = strDone;
        }

        public event EventHandler<ReportStatusEventArgs> NewStatusToReport;

        private string ModuleName => m_Address == null ? "local module" : "module " + m_Address;

        protected void Start(SharedXbeePort Port, XBeeDeviceAddress Address)
        {
            m_Port = Port;
            m_Address = Address;
            m_nStep = 0;
            Report(m_strStarting + " the settings of the " + ModuleName, XBeeConst.EStatusMessageType.Information);
            SendStep();
        }

        protected void Step(int nStep)
        {
            if (nStep != m_nStep)
                return;
            if (++m_nStep < m_astrCommands.Length)
            {
                SendStep();
            }
            else
            {
                m_nStep = -1;
                Report("Settings of the " + ModuleName + " " + m_strDone, XBeeConst.EStatusMessageType.Success);
            }
        }

        /// <summary>
        /// The parameter sent with the command of the given step.
        /// </summary>
        protected abstract byte[] Parameter(int nStep);

        /// <summary>
        /// Whether the module queues the command of the given step rather than applying it.
        /// </summary>
        protected abstract bool Queue(int nStep);

        private void SendStep()
        {
            if (m_Address == null)
                m_Port.SendLocalDeviceCommand(m_astrCommands[m_nStep], Parameter(m_nStep), Queue(m_nStep));
            else
                m_Port.SendRemoteDeviceCommand(m_Address, m_astrCommands[m_nStep], Parameter(m_nStep), Queue(m_nStep));
        }

        private void Report(string strMessage, XBeeConst.EStatusMessageType Type)
        {
            NewStatusToReport?.Invoke(this, new ReportStatusEventArgs(strMessage, Type));
        }
    }
}
