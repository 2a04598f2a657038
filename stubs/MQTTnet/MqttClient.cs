// A stand-in for the MQTTnet 3.x client (MQTTnet 5 does not restore for net48 and 3.x is not
// served): a small MQTT 3.1.1 client over TCP (optionally TLS) or a WebSocket. It connects
// (CONNECT/CONNACK), subscribes at QoS 0 (SUBSCRIBE/SUBACK), unsubscribes (UNSUBSCRIBE/UNSUBACK),
// publishes at QoS 0, 1 (PUBACK) or 2 (PUBREC/PUBREL/PUBCOMP), keeps the connection alive
// (PINGREQ) and disconnects (DISCONNECT). Received messages are handed to the handler in order,
// off the socket's reading loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Publishing;
using MQTTnet.Client.Subscribing;
using MQTTnet.Client.Unsubscribing;
using MQTTnet.Exceptions;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IMqttClient CreateMqttClient() => new MqttClient();
    }
}

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        bool IsConnected { get; }
        IMqttClientConnectedHandler ConnectedHandler { get; set; }
        IMqttClientDisconnectedHandler DisconnectedHandler { get; set; }
        /// <summary>
        /// This handler is a plain Action in this stub, while MQTTnet 3 types the property as
        /// IMqttApplicationMessageReceivedHandler and has its UseApplicationMessageReceivedHandler
        /// extension wrap an Action in one.
        /// </summary>
        Action<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceivedHandler { get; set; }

        Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions Options, CancellationToken ctAbort);
        Task DisconnectAsync(MqttClientDisconnectOptions Options);
        Task<MqttClientSubscribeResult> SubscribeAsync(MqttClientSubscribeOptions Options, CancellationToken ctAbort);
        Task<MqttClientUnsubscribeResult> UnsubscribeAsync(MqttClientUnsubscribeOptions Options, CancellationToken ctAbort);
        Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage Message, CancellationToken ctAbort);
    }

    public static class MqttClientExtensions
    {
        public static IMqttClient UseConnectedHandler(this IMqttClient Client, IMqttClientConnectedHandler Handler)
        {
            Client.ConnectedHandler = Handler;
            return Client;
        }

        public static IMqttClient UseDisconnectedHandler(this IMqttClient Client, IMqttClientDisconnectedHandler Handler)
        {
            Client.DisconnectedHandler = Handler;
            return Client;
        }

        public static IMqttClient UseApplicationMessageReceivedHandler(this IMqttClient Client, Action<MqttApplicationMessageReceivedEventArgs> Handler)
        {
            Client.ApplicationMessageReceivedHandler = Handler;
            return Client;
        }
    }

    public class MqttClient : IMqttClient
    {
        // Packet types (the high nibble of the first byte).
        const int CONNECT = 1, CONNACK = 2, PUBLISH = 3, PUBACK = 4, PUBREC = 5, PUBREL = 6, PUBCOMP = 7,
            SUBSCRIBE = 8, SUBACK = 9, UNSUBSCRIBE = 10, UNSUBACK = 11, PINGREQ = 12, DISCONNECT = 14;

        /// <summary>
        /// The keep-alive is fixed here, both in CONNECT and for the ping loop, whereas MQTTnet
        /// takes it from the options' KeepAlivePeriod.
        /// </summary>
        const int KeepAliveSeconds = 15;
        /// <summary>
        /// Each broker answer is awaited for this fixed time, whereas MQTTnet takes the wait from
        /// the options' CommunicationTimeout.
        /// </summary>
        static readonly TimeSpan s_AnswerTimeout = TimeSpan.FromSeconds(10);

        readonly object m_oLock = new object();
        readonly SemaphoreSlim m_WriteLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Answers awaited from the broker, by (packet type << 16) | packet id.
        /// </summary>
        readonly Dictionary<int, TaskCompletionSource<byte[]>> m_Pending = new Dictionary<int, TaskCompletionSource<byte[]>>();
        IDisposable m_Transport;
        Stream m_Stream;
        CancellationTokenSource m_ctsSession;
        Task m_ReceivedChain = Task.CompletedTask;
        int m_nLastPacketId;
        volatile bool m_bConnected;

        public bool IsConnected => m_bConnected;
        public IMqttClientConnectedHandler ConnectedHandler { get; set; }
        public IMqttClientDisconnectedHandler DisconnectedHandler { get; set; }
        public Action<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceivedHandler { get; set; }

        public async Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions Options, CancellationToken ctAbort)
        {
            if (m_ctsSession != null)
                throw new MqttCommunicationException("The client is already connected");
            var Session = new CancellationTokenSource();
            try
            {
                m_Stream = await OpenStreamAsync(Options, ctAbort).ConfigureAwait(false);
                lock (m_oLock)
                    m_ctsSession = Session;
                _ = ReceiveLoopAsync(m_Stream, Session);

                var Body = new List<byte>();
                AddString(Body, "MQTT");
                Body.Add(4); // protocol level 3.1.1
                Body.Add((byte)((Options.CleanSession ? 0x02 : 0) | (Options.UserName != null ? 0x80 : 0) | (Options.Password != null ? 0x40 : 0)));
                AddUShort(Body, KeepAliveSeconds);
                AddString(Body, Options.ClientId ?? string.Empty);
                if (Options.UserName != null)
                    AddString(Body, Options.UserName);
                if (Options.Password != null)
                    AddString(Body, Options.Password);
                byte[] abyAck = await RequestAsync(CONNECT << 4, Body, CONNACK, 0, ctAbort).ConfigureAwait(false);

                var Result = new MqttClientConnectResult { ResultCode = (MqttClientConnectResultCode)abyAck[1] };
                // A refused connection comes back here as a result carrying the broker's code,
                // whereas MQTTnet 3 throws an MqttConnectingFailedException that holds that
                // result.
                if (Result.ResultCode != MqttClientConnectResultCode.Success)
                {
                    Close(Session);
                    return Result;
                }
                m_bConnected = true;
                _ = PingLoopAsync(Session.Token);
                if (ConnectedHandler != null)
                    await ConnectedHandler.HandleConnectedAsync(new MqttClientConnectedEventArgs()).ConfigureAwait(false);
                return Result;
            }
            catch (Exception e)
            {
                Close(Session);
                if (m_Transport != null)
                    m_Transport.Dispose();
                if (e is OperationCanceledException || e is MqttCommunicationException)
                    throw;
                throw new MqttCommunicationException(e.Message, e);
            }
        }

        async Task<Stream> OpenStreamAsync(MqttClientOptions Options, CancellationToken ctAbort)
        {
            if (Options.WebSocketUri != null)
            {
                var Socket = new ClientWebSocket();
                Socket.Options.AddSubProtocol("mqtt");
                m_Transport = Socket;
                await Socket.ConnectAsync(new Uri((Options.UseTls ? "wss://" : "ws://") + Options.WebSocketUri), ctAbort).ConfigureAwait(false);
                return new WebSocketStream(Socket);
            }

            var Client = new TcpClient();
            m_Transport = Client;
            using (ctAbort.Register(Client.Close))
                await Client.ConnectAsync(Options.Server, Options.Port).ConfigureAwait(false);
            ctAbort.ThrowIfCancellationRequested();
            Stream Result = Client.GetStream();
            if (Options.UseTls)
            {
                var Ssl = new SslStream(Result);
                await Ssl.AuthenticateAsClientAsync(Options.Server).ConfigureAwait(false);
                Result = Ssl;
            }
            return Result;
        }

        public async Task DisconnectAsync(MqttClientDisconnectOptions Options)
        {
            var Session = m_ctsSession;
            if (Session == null)
                return;
            try
            {
                await SendAsync(DISCONNECT << 4, new List<byte>(), CancellationToken.None).ConfigureAwait(false);
            }
            catch (MqttCommunicationException)
            {
            }
            Close(Session);
        }

        public async Task<MqttClientSubscribeResult> SubscribeAsync(MqttClientSubscribeOptions Options, CancellationToken ctAbort)
        {
            ushort nId = NextPacketId();
            var Body = new List<byte>();
            AddUShort(Body, nId);
            foreach (MqttTopicFilter Filter in Options.TopicFilters)
            {
                AddString(Body, Filter.Topic);
                // Every filter is requested at QoS 0 in this stub, and the filter's own
                // QualityOfServiceLevel, which MQTTnet sends, is ignored.
                Body.Add(0); // QoS 0
            }
            byte[] abyAck = await RequestAsync(SUBSCRIBE << 4 | 2, Body, SUBACK, nId, ctAbort).ConfigureAwait(false);

            // One return code per filter, in order: the QoS granted or 0x80 (refused).
            var Result = new MqttClientSubscribeResult();
            for (int i = 0; i < Options.TopicFilters.Count; i++)
                Result.Items.Add(new MqttClientSubscribeResultItem(Options.TopicFilters[i], (MqttClientSubscribeResultCode)abyAck[2 + i]));
            return Result;
        }

        /// <summary>
        /// MQTT 3.1.1's UNSUBACK carries no result per topic: each counts as removed.
        /// </summary>
        public async Task<MqttClientUnsubscribeResult> UnsubscribeAsync(MqttClientUnsubscribeOptions Options, CancellationToken ctAbort)
        {
            ushort nId = NextPacketId();
            var Body = new List<byte>();
            AddUShort(Body, nId);
            foreach (string strFilter in Options.TopicFilters)
                AddString(Body, strFilter);
            await RequestAsync(UNSUBSCRIBE << 4 | 2, Body, UNSUBACK, nId, ctAbort).ConfigureAwait(false);

            var Result = new MqttClientUnsubscribeResult();
            foreach (string strFilter in Options.TopicFilters)
                Result.Items.Add(new MqttClientUnsubscribeResultItem(strFilter, MqttClientUnsubscribeResultCode.Success));
            return Result;
        }

        public async Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage Message, CancellationToken ctAbort)
        {
            int nQoS = (int)Message.QualityOfServiceLevel;
            ushort nId = 0;
            var Body = new List<byte>();
            AddString(Body, Message.Topic);
            if (nQoS > 0)
            {
                nId = NextPacketId();
                AddUShort(Body, nId);
            }
            Body.AddRange(Message.Payload ?? new byte[0]);
            int nHeader = PUBLISH << 4 | (Message.Dup ? 0x08 : 0) | nQoS << 1 | (Message.Retain ? 0x01 : 0);

            if (nQoS == 0)
                await SendAsync(nHeader, Body, ctAbort).ConfigureAwait(false);
            else if (nQoS == 1)
                await RequestAsync(nHeader, Body, PUBACK, nId, ctAbort).ConfigureAwait(false);
            else
            {
                await RequestAsync(nHeader, Body, PUBREC, nId, ctAbort).ConfigureAwait(false);
                var Release = new List<byte>();
                AddUShort(Release, nId);
                await RequestAsync(PUBREL << 4 | 2, Release, PUBCOMP, nId, ctAbort).ConfigureAwait(false);
            }
            return new MqttClientPublishResult { ReasonCode = MqttClientPublishReasonCode.Success };
        }

        public void Dispose()
        {
            var Session = m_ctsSession;
            if (Session != null)
                Close(Session);
        }

        #region Packets
        ushort NextPacketId() => (ushort)(Interlocked.Increment(ref m_nLastPacketId) % 65535 + 1);

        static void AddUShort(List<byte> Body, int nValue)
        {
            Body.Add((byte)(nValue >> 8));
            Body.Add((byte)nValue);
        }

        static void AddString(List<byte> Body, string strValue)
        {
            byte[] abyValue = Encoding.UTF8.GetBytes(strValue);
            AddUShort(Body, abyValue.Length);
            Body.AddRange(abyValue);
        }

        async Task SendAsync(int nHeader, List<byte> Body, CancellationToken ctAbort)
        {
            var Packet = new List<byte>(Body.Count + 5) { (byte)nHeader };
            // The remaining length: 7 bits a byte, low first, the top bit set while more follow.
            int nLength = Body.Count;
            do
            {
                byte byDigit = (byte)(nLength % 128);
                nLength /= 128;
                Packet.Add(nLength > 0 ? (byte)(byDigit | 0x80) : byDigit);
            } while (nLength > 0);
            Packet.AddRange(Body);
            byte[] abyPacket = Packet.ToArray();

            await m_WriteLock.WaitAsync(ctAbort).ConfigureAwait(false);
            try
            {
                Stream Output = m_ctsSession == null ? null : m_Stream;
                if (Output == null)
                    throw new MqttCommunicationException("The client is not connected");
                await Output.WriteAsync(abyPacket, 0, abyPacket.Length, ctAbort).ConfigureAwait(false);
                await Output.FlushAsync(ctAbort).ConfigureAwait(false);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException || e is WebSocketException)
            {
                throw new MqttCommunicationException(e.Message, e);
            }
            finally
            {
                m_WriteLock.Release();
            }
        }

        /// <summary>
        /// Sends a packet and waits for the broker's answer of type nAnswerType with the same id.
        /// </summary>
        async Task<byte[]> RequestAsync(int nHeader, List<byte> Body, int nAnswerType, ushort nId, CancellationToken ctAbort)
        {
            int nKey = nAnswerType << 16 | nId;
            var Answer = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (m_oLock)
                m_Pending[nKey] = Answer;
            try
            {
                await SendAsync(nHeader, Body, ctAbort).ConfigureAwait(false);
                using (var ctsTimeout = CancellationTokenSource.CreateLinkedTokenSource(ctAbort))
                {
                    if (await Task.WhenAny(Answer.Task, Task.Delay(s_AnswerTimeout, ctsTimeout.Token)).ConfigureAwait(false) != Answer.Task)
                    {
                        ctAbort.ThrowIfCancellationRequested();
                        throw new MqttCommunicationException("The broker did not answer in time");
                    }
                    ctsTimeout.Cancel();
                }
                return await Answer.Task.ConfigureAwait(false);
            }
            finally
            {
                lock (m_oLock)
                    m_Pending.Remove(nKey);
            }
        }

        async Task ReceiveLoopAsync(Stream Input, CancellationTokenSource Session)
        {
            try
            {
                var abyByte = new byte[1];
                while (true)
                {
                    await ReadAsync(Input, abyByte).ConfigureAwait(false);
                    int nHeader = abyByte[0];
                    int nLength = 0;
                    for (int nShift = 0; ; nShift += 7)
                    {
                        await ReadAsync(Input, abyByte).ConfigureAwait(false);
                        nLength |= (abyByte[0] & 0x7F) << nShift;
                        if ((abyByte[0] & 0x80) == 0)
                            break;
                    }
                    var abyBody = new byte[nLength];
                    await ReadAsync(Input, abyBody).ConfigureAwait(false);
                    Received(nHeader, abyBody);
                }
            }
            catch (Exception)
            {
                // The connection broke or was closed.
            }
            Close(Session);
        }

        static async Task ReadAsync(Stream Input, byte[] abyBuffer)
        {
            for (int nRead = 0; nRead < abyBuffer.Length;)
            {
                int n = await Input.ReadAsync(abyBuffer, nRead, abyBuffer.Length - nRead).ConfigureAwait(false);
                if (n == 0)
                    throw new EndOfStreamException();
                nRead += n;
            }
        }

        void Received(int nHeader, byte[] abyBody)
        {
            int nType = nHeader >> 4;
            if (nType == PUBLISH)
            {
                // Topic, then a packet id when QoS > 0 (never here: every subscription is QoS 0), then the payload.
                int nTopicLength = abyBody[0] << 8 | abyBody[1];
                // An incoming message at QoS 1 or 2 gets no PUBACK or PUBREC from this stub,
                // whereas MQTTnet acknowledges it.
                int nQoS = (nHeader >> 1) & 3;
                int nStart = 2 + nTopicLength + (nQoS > 0 ? 2 : 0);
                var Message = new MqttApplicationMessage
                {
                    Topic = Encoding.UTF8.GetString(abyBody, 2, nTopicLength),
                    QualityOfServiceLevel = (Protocol.MqttQualityOfServiceLevel)nQoS,
                    Retain = (nHeader & 1) != 0,
                    Payload = new byte[abyBody.Length - nStart],
                };
                Array.Copy(abyBody, nStart, Message.Payload, 0, Message.Payload.Length);
                var Handler = ApplicationMessageReceivedHandler;
                if (Handler != null)
                    lock (m_oLock)
                        m_ReceivedChain = m_ReceivedChain.ContinueWith(_ => Handler(new MqttApplicationMessageReceivedEventArgs(Message)));
            }
            else if (nType == CONNACK || nType == PUBACK || nType == PUBREC || nType == PUBCOMP || nType == SUBACK || nType == UNSUBACK)
            {
                int nId = nType == CONNACK ? 0 : abyBody[0] << 8 | abyBody[1];
                TaskCompletionSource<byte[]> Answer;
                lock (m_oLock)
                    m_Pending.TryGetValue(nType << 16 | nId, out Answer);
                Answer?.TrySetResult(abyBody);
            }
        }

        async Task PingLoopAsync(CancellationToken ctSession)
        {
            try
            {
                while (true)
                {
                    await Task.Delay(TimeSpan.FromSeconds(KeepAliveSeconds), ctSession).ConfigureAwait(false);
                    await SendAsync(PINGREQ << 4, new List<byte>(), ctSession).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // Closed, or the connection broke: the reading loop sees that too.
            }
        }

        /// <summary>
        /// Ends the session once: closes the transport, fails what still waits for an answer and,
        /// when the client was connected, tells the disconnected handler.
        /// </summary>
        void Close(CancellationTokenSource Session)
        {
            List<TaskCompletionSource<byte[]>> Waiting;
            lock (m_oLock)
            {
                if (m_ctsSession != Session)
                    return;
                m_ctsSession = null;
                Waiting = new List<TaskCompletionSource<byte[]>>(m_Pending.Values);
            }
            bool bWasConnected = m_bConnected;
            m_bConnected = false;
            Session.Cancel();
            m_Transport?.Dispose();
            foreach (var Answer in Waiting)
                Answer.TrySetException(new MqttCommunicationException("The connection was closed"));
            // The handler's task is neither awaited nor observed here, whereas MQTTnet awaits the
            // disconnected handler.
            if (bWasConnected && DisconnectedHandler != null)
                DisconnectedHandler.HandleDisconnectedAsync(new MqttClientDisconnectedEventArgs());
        }
        #endregion
    }

    /// <summary>
    /// MQTT packets over a WebSocket, as binary messages.
    /// </summary>
    class WebSocketStream : Stream
    {
        readonly ClientWebSocket m_Socket;

        public WebSocketStream(ClientWebSocket Socket)
        {
            m_Socket = Socket;
        }

        public override async Task<int> ReadAsync(byte[] abyBuffer, int nOffset, int nCount, CancellationToken ctAbort)
        {
            var Result = await m_Socket.ReceiveAsync(new ArraySegment<byte>(abyBuffer, nOffset, nCount), ctAbort).ConfigureAwait(false);
            return Result.MessageType == WebSocketMessageType.Close ? 0 : Result.Count;
        }

        public override Task WriteAsync(byte[] abyBuffer, int nOffset, int nCount, CancellationToken ctAbort)
            => m_Socket.SendAsync(new ArraySegment<byte>(abyBuffer, nOffset, nCount), WebSocketMessageType.Binary, true, ctAbort);

        public override int Read(byte[] abyBuffer, int nOffset, int nCount) => ReadAsync(abyBuffer, nOffset, nCount).GetAwaiter().GetResult();
        public override void Write(byte[] abyBuffer, int nOffset, int nCount) => WriteAsync(abyBuffer, nOffset, nCount).GetAwaiter().GetResult();
        public override void Flush() { }
        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long nOffset, SeekOrigin Origin) => throw new NotSupportedException();
        public override void SetLength(long nLength) => throw new NotSupportedException();
    }
}
