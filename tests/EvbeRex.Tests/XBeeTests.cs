using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XBeeTools;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine.Xbee;

namespace EvbeRex.Tests
{
    // The XBee Manager (017) on an XBee connection, as the program joins them: frames the radio
    // sends are decoded by the connection's protocol handler and shown by the manager; its buttons
    // drive the radio stand-in (stubs/XBeeRadio) through a socat pseudo-terminal.
    public class XBeeTests : IDisposable
    {
        /// <summary>
        /// Shown in the constructor, so the manager's controls have handles before any frame
        /// arrives.
        /// </summary>
        private readonly Form m_Form = new Form { Size = new System.Drawing.Size(500, 520) };
        private readonly XBeeSeries2Configuration m_Manager = new XBeeSeries2Configuration { Dock = DockStyle.Fill };
        private readonly SharedXbeePort m_Port = new SharedXbeePort(new ProtocolManager(new ServiceContainer()));
        /// <summary>
        /// The path where socat creates its link to the pseudo-terminal; Dispose deletes it.
        /// </summary>
        private readonly string m_strLink = Path.Combine(Path.GetTempPath(), "evberex-xbee-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set only by ConnectToRadio; only then does Dispose kill the process and delete the link.
        /// </summary>
        private Process m_Radio;

        public XBeeTests()
        {
            m_Form.Controls.Add(m_Manager);
            m_Form.Show();
            // Binds the manager to the port before any test connects it.
            m_Manager.ChangeSource(m_Port);
        }

        public void Dispose()
        {
            // The port is disposed, then the form, and only then the radio process, so the port
            // closes before its pseudo-terminal goes away.
            m_Port.Dispose();
            m_Form.Dispose();
            if (m_Radio != null)
            {
                m_Radio.Kill();
                m_Radio.WaitForExit();
                File.Delete(m_strLink);
            }
        }

        /// <summary>
        /// Two hex digits per byte, e.g. "7E00" becomes 0x7E, 0x00; an odd trailing digit is
        /// dropped by the integer division.
        /// </summary>
        private static byte[] Hex(string str) => Enumerable.Range(0, str.Length / 2).Select(i => Convert.ToByte(str.Substring(2 * i, 2), 16)).ToArray();

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null and
        /// this call throw.
        /// </summary>
        private T Field<T>(string strName) => (T)typeof(XBeeSeries2Configuration).GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Manager);

        private void Click(string strHandler)
        {
            // Calls the handler directly with a null sender and empty arguments, so the button
            // need not be visible or enabled.
            typeof(XBeeSeries2Configuration).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Manager, new object[] { null, EventArgs.Empty });
        }

        private string Status => Field<ComboBox>("cbStatus").Text;

        /// <summary>
        /// Pumps messages in 10 ms slices, five seconds by default, and is silent on timeout.
        /// </summary>
        private static void Pump(Func<bool> fnDone, int nTimeout = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!fnDone() && sw.ElapsedMilliseconds < nTimeout)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The radio stand-in behind a pseudo-terminal, and the connection open on it.
        private void ConnectToRadio()
        {
            string strRadio = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XBeeRadio.exe");
            // Under Mono the radio exe is run through mono; otherwise it runs directly.
            string strExec = Type.GetType("Mono.Runtime") != null ? "mono " + strRadio : strRadio;
            // socat opens a raw pseudo-terminal without echo, publishes it at m_strLink, and joins
            // it to the radio's standard input and output.
            m_Radio = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={m_strLink} \"EXEC:{strExec}\"") { UseShellExecute = false, RedirectStandardError = true });
            // Error output is redirected, so it is consumed in the background; otherwise a full
            // pipe could stall the radio.
            m_Radio.BeginErrorReadLine(); // the radio's log, not needed
            var sw = Stopwatch.StartNew();
            // The link appears once socat is up; after five seconds the test goes on regardless.
            while (!File.Exists(m_strLink) && sw.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);
            m_Port.PortName = m_strLink;
            m_Port.ConnectAsync().Wait();
            // The tab control is enabled once the manager sees the connection; this waits up to
            // one second.
            Pump(() => Field<TabControl>("tabControl1").Enabled, 1000);
        }

        private void Discover()
        {
            Click("tsBttnDiscovery_Click");
            // The attached module, listed first, is chosen as the remote module and read.
            Pump(() => Field<ComboBox>("cbRemoteAddresses").Items.Count == 3 && Status.EndsWith("0013A20040A1B2C3 read"));
        }

        /// <summary>
        /// Each encoded frame is compared byte for byte, so the start byte, length, escaping and
        /// checksum must all match. The last two cases differ only in escaped mode.
        /// </summary>
        [Theory]
        [InlineData("08524E4A", false, "7E000408524E4A0D")]
        [InlineData("2311", true, "7E0002237D31CB")]
        [InlineData("81", false, "7E0001817E")]
        [InlineData("81", true, "7E0001817D5E")]
        public void ApiFramesCarryLengthDataAndChecksum(string strFrameData, bool bEscaped, string strFrame)
        {
            Assert.Equal(Hex(strFrame), XBeeFrame.Encode(Hex(strFrameData), bEscaped));
        }

        // A frame whose checksum is wrong is dropped; the frames around it still come through.
        [Theory]
        [InlineData(false, "7E0005880149440000" + "7E000588024E4900DE", new[] { "88024E4900" })]
        [InlineData(true, "7E0005887D5E4944006C" + "7E0005880249440000" + "7E0005887D314E4900CF", new[] { "887E494400", "88114E4900" })]
        public void FramesWithAWrongChecksumAreDropped(bool bEscaped, string strReceived, string[] astrFrames)
        {
            // Each decoded frame is kept as uppercase hex without dashes, the same form as the
            // inline data.
            var Frames = new System.Collections.Generic.List<string>();
            var Decoder = new XBeeFrameDecoder(x => Frames.Add(BitConverter.ToString(x).Replace("-", ""))) { Escaped = bEscaped };
            byte[] aby = Hex(strReceived);
            // Several frames come in one buffer, so the frames after a dropped one must still be
            // found in the same call.
            Decoder.Process(aby, 0, aby.Length);
            Assert.Equal(astrFrames, Frames);
        }

        // AT command responses, as the attached module (0x88) or another module (0x97) sends them,
        // fill the manager's fields.
        [Theory]
        [InlineData(false, "tbLocal", "cbLocal")]
        [InlineData(true, "tbRemote", "cbRemote")]
        public void ASettingsReadIsParsedFromItsFrames(bool bRemote, string strText, string strCombo)
        {
            // Frame data for a command response: the local form starts with 8801, the remote form
            // with the fixed prefix given here. Then come the command's ASCII bytes as hex and the
            // given status and value.
            string Response(string strCommand, string strStatusAndValue) => (bRemote ? "97010013A20040A1B2D41A2B" : "8801")
                + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(strCommand)).Replace("-", "") + strStatusAndValue;
            // Taken from the port's services and fed directly, with no radio or open connection
            // involved.
            var Handler = (XBeeProtocolHandler)m_Port.Services.GetService(typeof(IXBeeProtocolHandler));
            foreach (string strFrameData in new[] { Response("VR", "0023A7"), Response("ID", "000000000000000ABC"), Response("BD", "0007"),
                Response("NW", "000005"), Response("NI", "00524F5554455231"), Response("JV", "03") })
            {
                byte[] abyFrame = XBeeFrame.Encode(Hex(strFrameData), false);
                Handler.Decoder.Process(abyFrame, 0, abyFrame.Length);
            }
            // The node identifier is waited for, up to one second, as the sign that the responses
            // were shown.
            Pump(() => Field<TextBox>(strText + "NodeIdentifier").Text.Length > 0, 1000);

            Assert.Equal("Router API: 23A7", Field<TextBox>(strText + "Firmware").Text);
            Assert.Equal("ABC", Field<TextBox>(strText + "PanID").Text);
            Assert.Equal("115200", Field<ComboBox>(strCombo + "BaudRate").Text);
            Assert.Equal("15 minutes", Field<ComboBox>(strCombo + "NetworkWatchdog").Text);
            Assert.Equal("ROUTER1", Field<TextBox>(strText + "NodeIdentifier").Text);
            Assert.False(Field<ComboBox>(strCombo + "ChannelVerification").Enabled);
        }

        /// <summary>
        /// Three entries: the attached module first, then two network modules by node identifier
        /// and address.
        /// </summary>
        [Fact]
        public void NodeDiscoveryListsTheAttachedModuleAndTheNetwork()
        {
            ConnectToRadio();

            Discover();

            Assert.Equal(new[] { "0013A20040A1B2C3 - attached", "ROUTER1 (0013A20040A1B2D4)", "SENSOR1 (0013A20040A1B2E5)" },
                Field<ComboBox>("cbDestinationAddresses").Items.Cast<object>().Select(x => x.ToString()));
        }

        [Fact]
        public void LocalSettingsChangedAndCommittedAreReadBack()
        {
            ConnectToRadio();
            // Read, change, apply, commit and read again; each step's completion is seen in the
            // status text.
            Click("bttnGetXbeeSettings_Click");
            Pump(() => Status.EndsWith("Settings of the local module read"));
            Assert.Equal("1234", Field<TextBox>("tbLocalPanID").Text);

            Field<TextBox>("tbLocalPanID").Text = "ABC5";
            Field<TextBox>("tbLocalNodeIdentifier").Text = "HUB";
            Click("bttnSetXbeeSettings_Click");
            Pump(() => Status.EndsWith("Settings of the local module applied"));
            Click("bttnCommit_Click");
            Pump(() => Status.Contains("Local settings committed"));
            Click("bttnGetXbeeSettings_Click");
            Pump(() => Status.EndsWith("Settings of the local module read"));

            // The values read back are the applied ones, along with the attached module's firmware
            // text.
            Assert.Equal(new[] { "ABC5", "HUB", "Coordinator API: 21A7" },
                new[] { Field<TextBox>("tbLocalPanID").Text, Field<TextBox>("tbLocalNodeIdentifier").Text, Field<TextBox>("tbLocalFirmware").Text });
        }

        [Fact]
        public void ChoosingARemoteModuleReadsItsSettings()
        {
            ConnectToRadio();
            Discover();

            // Index 1 is the first network module; choosing it starts a read of its settings,
            // which ends in the status line.
            Field<ComboBox>("cbRemoteAddresses").SelectedIndex = 1;
            Pump(() => Status.EndsWith("0013A20040A1B2D4 read"));

            Assert.Equal(new[] { "Router API: 23A7", "-48 dBm", "ROUTER1", "Disabled" },
                new[] { Field<TextBox>("tbRemoteFirmware").Text, Field<TextBox>("tbRemoteRSSI").Text, Field<TextBox>("tbRemoteNodeIdentifier").Text,
                    Field<ComboBox>("cbRemoteChannelVerification").Text });
        }

        // The radio answers a transmit request with its delivery status; a module can't send to itself.
        // The payload goes to the chosen destination, also when the attached module is chosen as the
        // remote module after it.
        [Theory]
        [InlineData(2, false, "Packet transmitted successfully")]
        [InlineData(0, false, "Packet transmission failed: SelfAddressed")]
        [InlineData(2, true, "Packet transmitted successfully")]
        public void APayloadSentToADestinationGetsItsTransmitStatus(int nDestination, bool bAttachedModuleChosenAsRemote, string strStatus)
        {
            // Destination index 0 is the attached module, which gets SelfAddressed; index 2 is a
            // network module. In the third case the remote selection goes to a network module and
            // back to the attached one before sending, and the chosen destination must survive
            // that.
            ConnectToRadio();
            Discover();
            Field<TextBox>("tbStringForPayload").Text = "hello";
            // The string is added to the payload before a destination is chosen.
            Click("bttnStringAdd_Click");

            Field<ComboBox>("cbDestinationAddresses").SelectedIndex = nDestination;
            if (bAttachedModuleChosenAsRemote)
            {
                Field<ComboBox>("cbRemoteAddresses").SelectedIndex = 1;
                Pump(() => Status.EndsWith("0013A20040A1B2D4 read"));
                Field<ComboBox>("cbRemoteAddresses").SelectedIndex = 0;
                Pump(() => Status.EndsWith("0013A20040A1B2C3 read"));
            }
            Click("bttnSend_Click");
            // Waits for either outcome, since both statuses contain Packet.
            Pump(() => Status.Contains("Packet"));

            Assert.Contains(strStatus, Status);
        }
    }
}
