using System;
using System.ComponentModel.Design;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// A connection to an XBee Series 2 module in API mode on a serial port. It sends API frames
    /// (AT commands to the module, remote AT commands and data to other modules) and offers an
    /// IXBeeProtocolHandler among its services for the frames the module sends back. Data other
    /// modules send goes through the protocol decoders like that of any source; what the program
    /// writes to the source is broadcast to every module.
    /// </summary>
    public class SharedXbeePort : SerialSource
    {
        public const string TypeId = "SharedXbeePort";

        private readonly object m_oWriteLock = new object();
        private readonly XBeeProtocolHandler m_Handler;
        private readonly SingleDataProcessorManager m_DataProcessor;
        private string m_strPortName = string.Empty;
        private int m_nBaudRate = 9600;
        private bool m_bEscapedCharacters;
        private Stream m_Port;
        private Thread m_ReadThread;
        private byte m_byFrameId;

        public SharedXbeePort(ProtocolManager Protocols)
            : base(TypeId, Protocols.Services, XBeeTools.Properties.Resources.DefaultXBeeSourceName)
        {
            m_Handler = new XBeeProtocolHandler(this);
            m_DataProcessor = new SingleDataProcessorManager(this, Protocols, false);
            Setup();
        }

        public SharedXbeePort(ProtocolManager Protocols, int nId)
            : base(TypeId, Protocols.Services, XBeeTools.Properties.Resources.DefaultXBeeSourceName, nId)
        {
            m_Handler = new XBeeProtocolHandler(this);
            m_DataProcessor = new SingleDataProcessorManager(this, Protocols, false);
            Setup();
        }

        private void Setup()
        {
            // The source's own services are a ServiceContainer (see SerialSource).
            ((IServiceContainer)Services).AddService(typeof(IXBeeProtocolHandler), m_Handler);
            m_Handler.ReceivedXBeeNodeData += (s, e) => m_DataProcessor.Process(e.Packet.Data);
        }

        public string PortName
        {
            get => m_strPortName;
            set => m_strPortName = value ?? string.Empty;
        }

        public int BaudRate
        {
            get => m_nBaudRate;
            set => m_nBaudRate = value;
        }

        /// <summary>
        /// The module's API mode 2 (AP=2): frames are sent and read with escaped characters.
        /// </summary>
        public bool EscapedCharacters
        {
            get => m_bEscapedCharacters;
            set
            {
                m_bEscapedCharacters = value;
                m_Handler.Decoder.Escaped = value;
            }
        }

        public override string PortDisplayName => m_strPortName;

        public override bool IsConnected => m_Port != null;

        protected override IDataProcessorManager DataProcessorManager => m_DataProcessor;

        public override bool UsingPort(string strPort) => IsConnected && MatchesPort(strPort);

        public override bool MatchesPort(string strPort) => string.Equals(strPort, m_strPortName, StringComparison.OrdinalIgnoreCase);

        protected override Task OpenConnectionAsync(CancellationToken ctAbort)
        {
            if (m_Port == null)
            {
                Stream Port;
                try
                {
                    var Serial = new SerialPort(m_strPortName, m_nBaudRate) { ReadTimeout = 100 };
                    Serial.Open();
                    Port = Serial.BaseStream;
                }
                catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // A pseudo-terminal, which Mono's SerialPort can't open.
                    Port = new PseudoTerminalStream(m_strPortName);
                }
                m_Port = Port;
                m_ReadThread = new Thread(() => ReadFrames(Port)) { IsBackground = true, Name = "XBee " + m_strPortName };
                m_ReadThread.Start();
            }
            return Task.CompletedTask;
        }

        protected override void CloseConnection()
        {
            Stream Port = m_Port;
            if (Port != null)
            {
                m_Port = null;
                m_ReadThread.Join();
                Port.Dispose();
            }
        }

        /// <summary>
        /// Runs until the connection is closed (m_Port no longer this port).
        /// </summary>
        private void ReadFrames(Stream Port)
        {
            var abyBuffer = new byte[256];
            while (m_Port == Port)
            {
                try
                {
                    int nCount = Port.Read(abyBuffer, 0, abyBuffer.Length);
                    m_Handler.Decoder.Process(abyBuffer, 0, nCount);
                }
                catch (TimeoutException)
                {
                }
                catch (IOException)
                {
                    // The device has gone: the connection ends.
                    if (m_Port == Port)
                    {
                        m_Port = null;
                        Port.Dispose();
                        RaiseConnectionStateChanged();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Data the program writes to the source goes to every module.
        /// </summary>
        public override void Write(byte[] abyData, int nOffset, int nCount)
        {
            SendPayload(XBeeDeviceAddress.Broadcast, abyData.Skip(nOffset).Take(nCount).ToArray());
            base.Write(abyData, nOffset, nCount);
        }

        /// <summary>
        /// A transmit request (0x10); the module answers with a transmit status.
        /// </summary>
        public void SendPayload(XBeeDeviceAddress Destination, byte[] abyPayload)
        {
            SendFrame(new[] { XBeeConst.TransmitRequest, NextFrameId() }.Concat(Destination.ToFrameBytes()).Concat(new byte[] { 0, 0 }).Concat(abyPayload));
        }

        /// <summary>
        /// An AT command to the attached module: a value reads the setting, one given sets it.
        /// A queued value (0x09) takes effect at the next AC.
        /// </summary>
        public void SendLocalDeviceCommand(string strCommand, byte[] abyParameter, bool bQueue)
        {
            byte byFrameType = bQueue ? XBeeConst.ATCommandQueueParameter : XBeeConst.ATCommand;
            SendFrame(new[] { byFrameType, NextFrameId() }.Concat(Encoding.ASCII.GetBytes(strCommand)).Concat(abyParameter));
        }

        /// <summary>
        /// A remote AT command (0x17) to another module; unless queued it applies the change at
        /// once.
        /// </summary>
        public void SendRemoteDeviceCommand(XBeeDeviceAddress Destination, string strCommand, byte[] abyParameter, bool bQueue)
        {
            byte byOptions = bQueue ? (byte)0 : XBeeConst.RemoteApplyChanges;
            SendFrame(new[] { XBeeConst.RemoteATCommandRequest, NextFrameId() }.Concat(Destination.ToFrameBytes()).Concat(new[] { byOptions })
                .Concat(Encoding.ASCII.GetBytes(strCommand)).Concat(abyParameter));
        }

        /// <summary>
        /// 1 to 255: frame id 0 would ask the module for no answer.
        /// </summary>
        private byte NextFrameId()
        {
            lock (m_oWriteLock)
            {
                if (++m_byFrameId == 0)
                    m_byFrameId = 1;
                return m_byFrameId;
            }
        }

        private void SendFrame(System.Collections.Generic.IEnumerable<byte> FrameData)
        {
            Stream Port = m_Port;
            if (Port == null)
                throw new SerialConnectionException(DisplayName + " is not connected");
            byte[] abyFrame = XBeeFrame.Encode(FrameData.ToArray(), m_bEscapedCharacters);
            lock (m_oWriteLock)
                Port.Write(abyFrame, 0, abyFrame.Length);
        }

        #region Persistence
        public override void Save(XmlWriter xmlOutput)
        {
            base.Save(xmlOutput);
            xmlOutput.WriteElementString("port", m_strPortName);
            xmlOutput.WriteElementString("baud-rate", XmlConvert.ToString(m_nBaudRate));
            xmlOutput.WriteElementString("escaped", XmlConvert.ToString(m_bEscapedCharacters));
        }

        public override void Load(XmlNode xnData)
        {
            base.Load(xnData);
            XmlNode xn = xnData.SelectSingleNode("port/text()");
            if (xn != null)
                PortName = xn.Value;
            xn = xnData.SelectSingleNode("baud-rate/text()");
            if (xn != null)
                BaudRate = XmlConvert.ToInt32(xn.Value);
            xn = xnData.SelectSingleNode("escaped/text()");
            if (xn != null)
                EscapedCharacters = XmlConvert.ToBoolean(xn.Value);
        }

        public override void Save(IStoreWriter sw)
        {
            base.Save(sw);
            if (sw.SaveProjectConfiguration)
            {
                sw.ProjectSettings.Set("port", m_strPortName);
                sw.ProjectSettings.Set("baud-rate", m_nBaudRate);
                sw.ProjectSettings.Set("escaped", m_bEscapedCharacters);
            }
        }

        public override void Load(IStoreReader sr)
        {
            base.Load(sr);
            PortName = sr.ProjectSettings.GetOrDefault("port", m_strPortName);
            BaudRate = sr.ProjectSettings.GetOrDefault("baud-rate", m_nBaudRate);
            EscapedCharacters = sr.ProjectSettings.GetOrDefault("escaped", m_bEscapedCharacters);
        }
        #endregion
    }
}
