/*
 * Runs the program's MQTT sources against a real mosquitto process. MqttBroker is handed to
 * MqttTests as a class fixture: it writes a temporary config, starts the broker and returns only
 * once the port accepts TCP connections. Each test builds its own service container, source
 * factory and manager, registers the MQTT sources through the installer, and creates a source
 * aimed at the fixture's port. The test then talks to that source through a Peer client, which
 * publishes messages and queues what it receives. Source updates come back through the
 * synchronization context, so tests poll with Pump, which runs the Windows Forms message loop
 * until a condition holds or five seconds pass.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Client.Options;
using MQTTnet.Client.Subscribing;
using MQTTnet.Protocol;
using Xunit;
using ZedGraph;
using ZENVAREL.CoreInterface;
using ZENVAREL.Install;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.Sources;
using ZENVAREL.Services;
using ZENVAREL.Visualizers;

namespace EvbeRex.Tests
{
    // A mosquitto broker of the tests' own, on a free 127.0.0.1 port.
    public sealed class MqttBroker : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the port is already chosen when
        /// the config at the next step is written.
        /// </summary>
        public readonly int Port = FreePort();
        /// <summary>
        /// GetTempFileName creates an empty file; the constructor overwrites it with the config and
        /// Dispose deletes it.
        /// </summary>
        private readonly string m_Config = Path.GetTempFileName();
        private readonly Process m_Process;

        public MqttBroker()
        {
            // The listener binds to loopback only, accepts clients without credentials and writes
            // no log.
            File.WriteAllText(m_Config, $"listener {Port} 127.0.0.1\nallow_anonymous true\nlog_dest none\n");
            // The Process object is kept so that Dispose can kill the broker and wait for it to
            // exit.
            m_Process = Process.Start(new ProcessStartInfo("mosquitto", "-c " + m_Config) { UseShellExecute = false });
            // Readiness poll of up to 250 attempts 20 ms apart, about five seconds of sleeping.
            // The first successful connect returns from the constructor, and the using closes that
            // probe connection straight away.
            for (int i = 0; i < 250; ++i)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(20); }
            }
            // Reached only if no connect succeeded, so the fixture fails to build and xunit fails
            // the class's tests with this message.
            throw new InvalidOperationException("mosquitto did not start");
        }

        /// <summary>
        /// Binding to port 0 makes the operating system pick an unused loopback port; the listener
        /// is stopped again so that another process can bind the port returned.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return nPort;
        }

        public void Dispose()
        {
            // Kill is skipped when the broker has already exited. WaitForExit ensures the process
            // is gone before its config file is deleted.
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
            File.Delete(m_Config);
        }
    }

    // The MQTT sources as the program installs them (015's MqttStreamInstaller), against a real
    // broker; the other side is a client of the MQTTnet stand-in in stubs/.
    public class MqttTests : IClassFixture<MqttBroker>, IDisposable
    {
        /// <summary>
        /// The test-side MQTT client. It registers the receive handler before connecting and
        /// subscribing, so messages that arrive right after the subscription are queued in
        /// Received.
        /// </summary>
        private class Peer : IDisposable
        {
            public readonly IMqttClient Client = new MqttFactory().CreateMqttClient();
            public readonly BlockingCollection<MqttApplicationMessage> Received = new BlockingCollection<MqttApplicationMessage>();

            public Peer(int nPort, params string[] astrTopics)
            {
                Client.UseApplicationMessageReceivedHandler(e => Received.Add(e.ApplicationMessage));
                // Wait blocks the constructor until the connection is made; a failure surfaces as
                // an AggregateException out of the constructor.
                Client.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", nPort).Build(), CancellationToken.None).Wait();
                // With no topics the peer does not subscribe and is used only to publish.
                if (astrTopics.Length > 0)
                    Client.SubscribeAsync(new MqttClientSubscribeOptions { TopicFilters = astrTopics.Select(t => new MqttTopicFilter { Topic = t }).ToList() }, CancellationToken.None).Wait();
            }

            public void Publish(string strTopic, string strPayload)
            {
                // The payload is ASCII bytes sent at QoS 1, and Wait returns only after the
                // publish completes. The Retain flag is left unset, so later subscribers never see
                // an old status message.
                Client.PublishAsync(new MqttApplicationMessage { Topic = strTopic, Payload = Encoding.ASCII.GetBytes(strPayload), QualityOfServiceLevel = MqttQualityOfServiceLevel.AtLeastOnce }, CancellationToken.None).Wait();
            }

            public MqttApplicationMessage Next()
            {
                // Takes messages in arrival order and waits up to 5000 ms for one; on a timeout
                // the assertion fails with "nothing received".
                Assert.True(Received.TryTake(out var msg, 5000), "nothing received");
                return msg;
            }

            public void Dispose() => Client.Dispose();
        }

        private readonly MqttBroker m_Broker;
        private readonly SerialSourceManager m_Sources;

        public MqttTests(MqttBroker Broker)
        {
            m_Broker = Broker;
            // A plain context for the test thread; the plot test replaces it with a Windows Forms
            // context so that posted work runs in Pump's DoEvents.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            var services = new ServiceContainer();
            // xunit makes a new MqttTests for every test, so each test gets a fresh container,
            // factory and manager. Only the broker is shared between tests.
            var factory = new SerialSourceFactory(new ProtocolManager(services));
            m_Sources = new SerialSourceManager(factory, services);
            ((ISourceInstaller)new MqttStreamInstaller()).InstallSource(factory, services);
        }

        public void Dispose()
        {
            m_Sources.Shutdown();
        }

        /// <summary>
        /// Clones the current configuration, changes only the server address to loopback and the
        /// given port, and assigns the clone back through the Configuration setter.
        /// </summary>
        private T Create<T>(int nPort) where T : SharedMQTTSource
        {
            var source = m_Sources.CreateSource<T>();
            var cfg = source.Configuration.Clone();
            cfg.ServerAddress = new DNSAddress("127.0.0.1", nPort);
            source.Configuration = cfg;
            return source;
        }

        private T Connect<T>() where T : SharedMQTTSource
        {
            var source = Create<T>(m_Broker.Port);
            // Task.Run starts ConnectAsync on a pool thread, where no test-thread context is
            // current, so blocking here with Wait does not depend on continuations queued to the
            // test thread.
            Task.Run(() => source.ConnectAsync()).Wait();
            return source;
        }

        private static void Pump(Func<bool> fnDone)
        {
            var sw = Stopwatch.StartNew();
            // Returns as soon as fnDone is true or after 5000 ms. Pump never fails on its own; the
            // assertions after it report a timeout.
            while (!fnDone() && sw.ElapsedMilliseconds < 5000)
            {
                // DoEvents handles queued window messages, which include callbacks posted through
                // a WindowsFormsSynchronizationContext.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static GraphPane PaneOf(Control c)
        {
            // Depth-first search of the control tree for the first ZedGraphControl; returns null
            // when there is none.
            return c is ZedGraphControl zgc ? zgc.GraphPane : c.Controls.Cast<Control>().Select(PaneOf).FirstOrDefault(p => p != null);
        }

        [Fact]
        public void BraceMessagesPublishedOnTheDataTopicReachAnOpenPlot()
        {
            // Set before the plot is built, so the plot's updates are posted as window messages
            // that Pump processes.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var form = new Form())
            using (var peer = new Peer(m_Broker.Port))
            {
                var plot = new ccScatterPlotter { Dock = DockStyle.Fill };
                form.Controls.Add(plot);
                form.Show();
                var source = Connect<SharedMQTTSource>();
                plot.ChangeSource(source);

                // On the data topic, "Temp|1|2.5|2|3.1" is read as X/Y pairs (1,2.5) and (2,3.1),
                // which the assertion at 166 expects as "1,2.5;2,3.1".
                peer.Publish("MegunoLink/data", "{XYPLOT|DATA|Temp|1|2.5|2|3.1}\r\n");
                // The same kind of message on another topic under the root must not reach the
                // plot; 167 checks that it made no curve.
                peer.Publish("MegunoLink/elsewhere", "{XYPLOT|DATA|Other|1|1}\r\n");
                Pump(() => PaneOf(plot).CurveList["Temp"] != null);

                var curve = PaneOf(plot).CurveList["Temp"];
                Assert.Equal("1,2.5;2,3.1", string.Join(";", Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].X + "," + curve.Points[i].Y)));
                Assert.Null(PaneOf(plot).CurveList["Other"]);
            }
        }

        // Each quality of service takes its own exchange with the broker (none, PUBACK, PUBREC/PUBREL/PUBCOMP).
        [Theory]
        [InlineData(MqttQualityOfServiceLevel.AtMostOnce)]
        [InlineData(MqttQualityOfServiceLevel.AtLeastOnce)]
        [InlineData(MqttQualityOfServiceLevel.ExactlyOnce)]
        public void WhatTheProgramSendsIsPublishedOnTheCommandTopic(MqttQualityOfServiceLevel QoS)
        {
            // The multi-level wildcard subscribes the peer to every topic under the root, so the
            // assertion also proves which topic was used.
            using (var peer = new Peer(m_Broker.Port, "MegunoLink/#"))
            {
                var source = Connect<SharedMQTTSource>();
                // Set after connecting; the theory repeats the write once for each of the three
                // levels.
                source.DefaultQualityOfServiceLevel = QoS;
                byte[] abyCommand = Encoding.ASCII.GetBytes("{UI|SET|x=1}");

                source.Write(abyCommand, 0, abyCommand.Length);

                var msg = peer.Next();
                Assert.Equal("MegunoLink/command", msg.Topic);
                Assert.Equal("{UI|SET|x=1}", Encoding.ASCII.GetString(msg.Payload));
            }
        }

        [Fact]
        public void DeviceNetworkShowsADeviceOnlineAndOfflineAndWritesToItsCommandTopic()
        {
            // The single-level wildcard matches any device id between the root and command, so the
            // peer sees every device's command topic.
            using (var peer = new Peer(m_Broker.Port, "MegunoLink/+/command"))
            {
                var network = Connect<SharedMQTTDeviceNetworkSource>();
                var pump = new MqttEndPointAddress("pump1");

                // Status messages go to root/deviceId/status; 201 waits until the source has
                // applied the "online" payload.
                peer.Publish("MegunoLink/pump1/status", "online");
                Pump(() => network.GetConnectionState(pump) == MqttConnectionState.Online);
                Assert.Equal(MqttConnectionState.Online, network.GetConnectionState(pump));
                // The network source is new in this test and status messages are not retained, so
                // pump1 is the only known end point.
                Assert.Equal(new[] { "pump1" }, network.KnownEndPoints.Select(x => x.DeviceId));

                peer.Publish("MegunoLink/pump1/status", "offline");
                Pump(() => network.GetConnectionState(pump) == MqttConnectionState.Offline);
                Assert.Equal(MqttConnectionState.Offline, network.GetConnectionState(pump));

                // A new but equal address is enough to find the device's context; the write goes
                // to root/pump1/command even though the device was just reported offline.
                network.GetContext(new MqttEndPointAddress("pump1")).Write(Encoding.ASCII.GetBytes("{go}"));
                var msg = peer.Next();
                Assert.Equal("MegunoLink/pump1/command", msg.Topic);
                Assert.Equal("{go}", Encoding.ASCII.GetString(msg.Payload));
            }
        }

        /// <summary>
        /// Each payload with the state it should give: whole words and single letters in any case,
        /// "+" and "-", and "asleep" as a word that is neither, giving Unknown.
        /// </summary>
        [Theory]
        [InlineData("online", MqttConnectionState.Online)]
        [InlineData("O", MqttConnectionState.Online)]
        [InlineData("+", MqttConnectionState.Online)]
        [InlineData("OFFLINE", MqttConnectionState.Offline)]
        [InlineData("x", MqttConnectionState.Offline)]
        [InlineData("-", MqttConnectionState.Offline)]
        [InlineData("asleep", MqttConnectionState.Unknown)]
        public void DeviceStatusPayloadGivesItsState(string strPayload, MqttConnectionState Expected)
        {
            using (var peer = new Peer(m_Broker.Port))
            {
                var network = Connect<SharedMQTTDeviceNetworkSource>();
                // A GUID-based id keeps each case's device distinct from any device that other
                // cases published.
                var device = new MqttEndPointAddress("dev-" + Guid.NewGuid().ToString("N"));

                peer.Publish("MegunoLink/" + device.DeviceId + "/status", strPayload);
                // Waits for both conditions, since the device may be listed before its state has
                // been applied.
                Pump(() => network.KnownEndPoints.Contains(device) && network.GetConnectionState(device) == Expected);

                Assert.Contains(device, network.KnownEndPoints);
                Assert.Equal(Expected, network.GetConnectionState(device));
            }
        }

        [Fact]
        public void ConnectingWhereNoBrokerListensReportsTheError()
        {
            // FreePort has just released the port, so normally nothing listens on it.
            var source = Create<SharedMQTTSource>(MqttBroker.FreePort());

            // Wait wraps the failure in an AggregateException. The inner exception must be the
            // source's own connection exception, and the source must end Disconnected, not stuck
            // in a connecting state.
            var error = Assert.Throws<AggregateException>(() => Task.Run(() => source.ConnectAsync()).Wait());

            Assert.IsType<SerialConnectionException>(error.InnerException);
            Assert.StartsWith("Unable to open connection", error.InnerException.Message);
            Assert.Equal(ConnectionState.Disconnected, source.ConnectionState);
        }

        [Fact]
        public void ABrokerGoingAwayLeavesTheSourceDisconnected()
        {
            SharedMQTTSource source;
            // A broker of the test's own, so stopping it leaves the class fixture's broker running
            // for the other tests.
            using (var broker = new MqttBroker())
            {
                source = Create<SharedMQTTSource>(broker.Port);
                Task.Run(() => source.ConnectAsync()).Wait();
                Assert.Equal(ConnectionState.Connected, source.ConnectionState);
            }

            // Disposing the broker kills the process; the source has up to five seconds to notice
            // the dropped connection.
            Pump(() => source.ConnectionState == ConnectionState.Disconnected);
            Assert.Equal(ConnectionState.Disconnected, source.ConnectionState);
            Assert.False(source.IsConnected);
        }

        // Through the application's project, as the user saves and reopens it. A password the user
        // is prompted for is not kept.
        [Theory]
        [InlineData(false, "s3cret")]
        [InlineData(true, "")]
        public void SettingsComeBackWithTheProject(bool bPromptForPassword, string strPasswordBack)
        {
            // SetId runs only when no id is set yet, so the test works whether or not another test
            // set one first.
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var site = ((frmMain)ZENVAREL.GardeRa.Application.Context.MainForm).Site;
            var sources = (SerialSourceManager)site.GetService(typeof(SerialSourceManager));
            var project = (IProjectManager)site.GetService(typeof(IProjectManager));
            string strProject = Path.Combine(Path.GetTempPath(), "mqtt-" + Guid.NewGuid().ToString("N") + ".mlpz");
            // Starting from a new project means only the two sources made below exist when 295
            // counts them.
            project.New();
            try
            {
                var mqtt = sources.CreateSource<SharedMQTTSource>();
                mqtt.Configuration = new MQTTSourceConfiguration
                {
                    ServerAddress = new DNSAddress("broker.lan", 1884), ClientId = "bench", UserName = "me", Password = "s3cret",
                    PromptForPassword = bPromptForPassword, UseTls = true, CleanSession = false,
                    ConnectionProtocol = MQTTConnectionProtocol.WebSocket, SubProtocol = "mqtt",
                };
                mqtt.DefaultTopic = "lab/cmd";
                mqtt.DefaultQualityOfServiceLevel = MqttQualityOfServiceLevel.ExactlyOnce;
                mqtt.SubscribeTo(new[] { new Topic("lab/a"), new Topic("lab/b") }, CancellationToken.None).Wait();
                var network = sources.CreateSource<SharedMQTTDeviceNetworkSource>();
                // StreamTopic and ResponseTopic are left unset; the assertion at 309 expects them
                // to come back as "stream" and "response".
                network.NetworkTopics = new DeviceNetworkTopics { RootTopic = "farm", StatusTopic = "alive", CommandTopic = "do" };
                network.DefaultDestination = new MqttEndPointAddress("pump1");
                Pump(() => sources.SortedSources.Count == 2); // the sources join the manager from the UI loop
                project.SaveAs(strProject, true);

                project.Load(strProject);

                // The device network source is also a SharedMQTTSource, so it is excluded to leave
                // the one plain MQTT source.
                var mqttBack = sources.SortedSources.OfType<SharedMQTTSource>().Single(x => !(x is SharedMQTTDeviceNetworkSource));
                Assert.NotSame(mqtt, mqttBack);
                var cfg = mqttBack.Configuration;
                // The password comes back only when the user is not prompted for it; with
                // PromptForPassword true the expected value is the empty string.
                Assert.Equal(new object[] { "broker.lan", 1884, "bench", "me", strPasswordBack, bPromptForPassword, true, false, MQTTConnectionProtocol.WebSocket, "mqtt" },
                             new object[] { cfg.ServerAddress.Server, cfg.ServerAddress.Port, cfg.ClientId, cfg.UserName, cfg.Password, cfg.PromptForPassword, cfg.UseTls, cfg.CleanSession, cfg.ConnectionProtocol, cfg.SubProtocol });
                Assert.Equal(new object[] { "lab/cmd", MqttQualityOfServiceLevel.ExactlyOnce }, new object[] { mqttBack.DefaultTopic, mqttBack.DefaultQualityOfServiceLevel });
                Assert.Equal(new[] { "lab/a", "lab/b" }, mqttBack.GetSubscribedTopics().Select(x => x.Name).OrderBy(x => x));
                var networkBack = sources.SortedSources.OfType<SharedMQTTDeviceNetworkSource>().Single();
                var topics = networkBack.NetworkTopics;
                Assert.Equal(new[] { "farm", "alive", "stream", "do", "response" }, new[] { topics.RootTopic, topics.StatusTopic, topics.StreamTopic, topics.CommandTopic, topics.ResponseTopic });
                Assert.Equal("pump1", networkBack.DefaultDestination.DeviceId);
            }
            finally
            {
                // In the finally, so a failed assertion still leaves the program with a new
                // project before the temporary file is deleted.
                project.New();
                File.Delete(strProject);
            }
        }
    }
}
