/*
 * Connects an MQTT broker to many devices laid out as "root/device/leaf" topics. Incoming messages
 * are split by CrackTopic into a device id and a topic kind. Status payloads update that device's
 * online state; stream and response payloads go to a per-device data processor held by
 * MultiDataProcessorManager, which creates MqttEndPoint wrappers on demand. Outgoing writes are
 * published to the device's command topic. The topic set is shared state guarded by m_oLock, and
 * any change to it must be followed by RegisterTopicsToSubscribe so the broker subscriptions
 * match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;
using MQTTnet;
using MQTTnet.Protocol;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using Timer = System.Timers.Timer;

namespace ZENVAREL.SerialEngine.Sources
{
    public class SharedMQTTDeviceNetworkSource : SharedMQTTSource, IMqttDeviceNetworkSource
    {
        public const string TypeId = "MQTT.DeviceNetwork";

        private readonly MultiDataProcessorManager<MqttEndPointAddress> m_DataProcessorManager;

        /// <summary>
        /// The field initializer runs before the constructor body, so topics exist when
        /// SetupDataProcessing subscribes from the constructor.
        /// </summary>
        private DeviceNetworkTopics m_DeviceNetworkTopics = new DeviceNetworkTopics ( );

        /// <summary>
        /// Guards m_DeviceNetworkTopics and the end point dictionary's default destination during
        /// load and save. Monitor locks are reentrant, so RegisterTopicsToSubscribe may lock again
        /// while a caller already holds this lock.
        /// </summary>
        private readonly object m_oLock = new object ( );

        internal SharedMQTTDeviceNetworkSource ( ProtocolManager GlobalProtocolProvider ) :
            base ( TypeId, GlobalProtocolProvider, Properties.Resources.DefaultMQTTDeviceNetworkSoureName, false )
        {
            m_DataProcessorManager = SetupDataProcessing ( GlobalProtocolProvider );
        }

        protected internal SharedMQTTDeviceNetworkSource ( ProtocolManager GlobalProtocolProvider, int nId ) :
            base ( TypeId, GlobalProtocolProvider, Properties.Resources.DefaultMQTTDeviceNetworkSoureName, nId, false )
        {
            m_DataProcessorManager = SetupDataProcessing ( GlobalProtocolProvider );
        }

        /// <summary>
        /// The processor manager is disposed before the base, while the base connection still
        /// exists.
        /// </summary>
        protected override void Dispose ( bool bDisposingManaged )
        {
            if ( bDisposingManaged )
            {
                m_DataProcessorManager.Dispose ( );
            }

            base.Dispose ( bDisposingManaged );
        }

        /// <summary>
        /// The factory lambda is how the manager creates an MqttEndPoint bound to this source the
        /// first time a device id is seen.
        /// </summary>
        private MultiDataProcessorManager<MqttEndPointAddress> SetupDataProcessing ( ProtocolManager ProtocolProvider )
        {
            var dataProcessorManager = new MultiDataProcessorManager<MqttEndPointAddress> ( 
                this, ProtocolProvider, MqttEndPointAddress.DefaultComparer, deviceid => new MqttEndPoint ( deviceid, this ), false );

            // Subscribes to the default topics so the source receives device traffic even before
            // any Load.
            RegisterTopicsToSubscribe ( );

            return dataProcessorManager;
        }

        public override void Save ( IStoreWriter sw )
        {
            base.Save ( sw );
            lock ( m_oLock )
            {
                sw.ProjectSettings.Set ( "root-topic", m_DeviceNetworkTopics.RootTopic );
                sw.ProjectSettings.Set ( "status-topic", m_DeviceNetworkTopics.StatusTopic );
                sw.ProjectSettings.Set ( "stream-topic", m_DeviceNetworkTopics.StreamTopic );
                sw.ProjectSettings.Set ( "command-topic", m_DeviceNetworkTopics.CommandTopic );
                sw.ProjectSettings.Set ( "response-topic", m_DeviceNetworkTopics.ResponseTopic );

                // The destination goes to user settings, not project settings. No destination is
                // saved as an empty string, which Load treats as "leave unchanged".
                sw.UserSettings.Set ( "default-destination", DefaultDestination?.DeviceId ?? String.Empty );
            }
        }

        public override void Load ( IStoreReader sr )
        {
            base.Load ( sr );
            lock ( m_oLock )
            {
                m_DeviceNetworkTopics.RootTopic = sr.ProjectSettings.GetOrDefault ( "root-topic", m_DeviceNetworkTopics.RootTopic );
                m_DeviceNetworkTopics.StatusTopic = sr.ProjectSettings.GetOrDefault ( "status-topic", m_DeviceNetworkTopics.StatusTopic );
                m_DeviceNetworkTopics.StreamTopic = sr.ProjectSettings.GetOrDefault ( "stream-topic", m_DeviceNetworkTopics.StreamTopic );
                m_DeviceNetworkTopics.CommandTopic = sr.ProjectSettings.GetOrDefault ( "command-topic", m_DeviceNetworkTopics.CommandTopic );
                m_DeviceNetworkTopics.ResponseTopic = sr.ProjectSettings.GetOrDefault ( "response-topic", m_DeviceNetworkTopics.ResponseTopic );
                // Resubscribes right after the topics change, so the subscriptions use the loaded
                // root and leaves.
                RegisterTopicsToSubscribe ( );

                var destDeviceId = sr.UserSettings.GetOrDefault ( "default-destination", m_DataProcessorManager.DefaultDestination?.DeviceId ?? String.Empty );
                // An empty id is skipped because MqttEndPointAddress rejects empty strings.
                if ( !string.IsNullOrEmpty ( destDeviceId ) )
                {
                    DefaultDestination = new MqttEndPointAddress ( destDeviceId );
                }
            }
        }

        public event EventHandler<MqttDestinationChangedEventArgs> DestinationChanged;

        /// <summary>
        /// Getter and setter both clone, so callers never hold the live instance that CrackTopic
        /// reads under the lock.
        /// </summary>
        public IDeviceNetworkTopics NetworkTopics
        {
            get
            {
                lock (m_oLock)
                {
                    return m_DeviceNetworkTopics.Clone ( );
                }
            }

            set
            {
                lock ( m_oLock )
                {
                    // Changing topics while connected is refused, so subscriptions are never
                    // switched on a live session.
                    if ( IsConnected ) throw new SerialConnectionException ( "Can't change configuration while connected" );
                    m_DeviceNetworkTopics = value.Clone ( );
                    RegisterTopicsToSubscribe ( );
                }
            }
        }

        public MqttEndPointAddress DefaultDestination
        {
            get
            {
                return m_DataProcessorManager.DefaultDestination;
            }

            // DestinationChanged is raised only when the manager reports a change, so setting the
            // same destination twice fires once.
            set
            {
                if ( m_DataProcessorManager.SetDefaultDestination ( value ) )
                {
                    EventHelper.Dispatch ( DestinationChanged, this, ( ) =>
                    {
                        return new MqttDestinationChangedEventArgs ( this, value );
                    } );
                }
            }
        }

        protected override IDataProcessorManager DataProcessorManager => m_DataProcessorManager;

        public IReadOnlyList<MqttEndPointAddress> KnownEndPoints => m_DataProcessorManager.KnownEndPoints;

        public IEndPointAddress CreateBroadcastEndPoint()
        {
            throw new SerialConnectionException ( "Mqtt doesn't support broadcasting" );
        }

        /// <summary>
        /// Only MQTT addresses are accepted. The processor, and with it the end point, is fetched
        /// or created for that device.
        /// </summary>
        public IDataContext GetContext(IEndPointAddress Destination)
        {
            if (Destination == null)
                throw new ArgumentNullException(nameof(Destination));

            if ( !(Destination is MqttEndPointAddress ep) )
                throw new InvalidDestinationException (Destination);

            return new DataContext ( m_DataProcessorManager.GetProcessor ( ep ).DataEndPoint,
                DataDestinations );
        }

        /// <summary>
        /// FindProcessor is used here, so asking about an unseen device returns Unknown instead of
        /// registering it.
        /// </summary>
        public MqttConnectionState GetConnectionState ( MqttEndPointAddress Device )
        {
            var proc = m_DataProcessorManager.FindProcessor ( Device );
            if ( proc != null ) return ( ( ( IMqttEndPoint ) proc.DataEndPoint ).ConnectionState );

            return MqttConnectionState.Unknown;
        }

        protected override void HandleMessage ( MQTTnet.MqttApplicationMessageReceivedEventArgs msg )
        {
            // The message is marked handled before parsing, so even topics that fail to match
            // count as handled.
            msg.IsHandled = true;

            string strTopic = msg.ApplicationMessage.Topic;
            byte [] payload = msg.ApplicationMessage.Payload;

            string strDeviceId;
            EDeviceNetworkTopic enTopic;

            // Topic matching reads the shared topic set, so it runs under the lock; the handling
            // that follows runs outside it.
            lock ( m_oLock )
            {
                if ( !CrackTopic ( strTopic, out strDeviceId, out enTopic ) ) return;
            }

            switch ( enTopic )
            {
                case EDeviceNetworkTopic.Status:
                    HandleStatusMessage ( new MqttEndPointAddress ( strDeviceId ), payload );
                    break;

                case EDeviceNetworkTopic.Stream:
                case EDeviceNetworkTopic.Response:
                    HandleDataMessage ( new MqttEndPointAddress ( strDeviceId ), payload );

                    break;
            }
        }

        private void HandleStatusMessage ( MqttEndPointAddress EndPoint, byte [] abyPayload )
        {
            var proc = m_DataProcessorManager.GetProcessor ( EndPoint );

            if ( proc.DataEndPoint is MqttEndPoint ep )
                ep.ConnectionState = ParseConnectionState ( abyPayload );
        }

        /// <summary>
        /// Matching is case-insensitive: "ONLINE", "o" and "+" all give Online. A null payload
        /// makes GetString throw, and that is caught as Unknown.
        /// </summary>
        private MqttConnectionState ParseConnectionState ( byte[] abyPayload )
        {
            try
            {
                switch ( Encoding.ASCII.GetString ( abyPayload ).ToLower ( ) )
                {
                    case "online":
                    case "o":
                    case "+":
                        return MqttConnectionState.Online;

                    case "offline":
                    case "x":
                    case "-":
                        return MqttConnectionState.Offline;

                    default:
                        return MqttConnectionState.Unknown;
                }
            }
            catch ( Exception )
            {
                return MqttConnectionState.Unknown;
            }
        }

        /// <summary>
        /// GetProcessor creates a processor on first contact, so a new device appears in
        /// KnownEndPoints when its first data message arrives.
        /// </summary>
        private void HandleDataMessage ( MqttEndPointAddress EndPoint, byte [] abyPayload )
        {
            var proc = m_DataProcessorManager.GetProcessor ( EndPoint );

            proc.Process ( abyPayload );
        }

        /// <summary>
        /// The topic is resolved under the lock, but the publish happens outside it, with
        /// exactly-once QoS. An empty root or leaf makes the resolve throw before anything is sent.
        /// </summary>
        public void Write ( MqttEndPointAddress DeviceId, byte [] abyData )
        {
            string strTopic;
            lock ( m_oLock )
            {
                strTopic = m_DeviceNetworkTopics.ResolveCommandTopic ( DeviceId );
            }
            Write ( strTopic, MqttQualityOfServiceLevel.ExactlyOnce, abyData );
        }

        /// <summary>
        /// Trace for root "net" and topic "net/dev1/status": nOffset is 4, the next '/' is at 8,
        /// the device is "dev1", and the leaf "status" gives Status. The topic length must pass
        /// nOffset, and a trailing slash after the device is rejected. A leaf with further '/'
        /// levels matches nothing. Command and response leaves are reported as Stream.
        /// </summary>
        private bool CrackTopic ( string strTopic, out string strDeviceId, out EDeviceNetworkTopic Topic )
        {
            strDeviceId = null;
            Topic = EDeviceNetworkTopic.Unknown;

            // match the root; skip the slash
            if ( !strTopic.StartsWith ( m_DeviceNetworkTopics.RootTopic, StringComparison.Ordinal ) ) return false;
            var nOffset = m_DeviceNetworkTopics.RootTopic.Length + 1;
            if ( strTopic.Length <= nOffset ) return false;

            // the device name extends to the next slash
            var nEnd = strTopic.IndexOf ( '/', nOffset );
            if ( nEnd == -1 || nEnd == strTopic.Length - 1 ) return false;
            strDeviceId = strTopic.Substring ( nOffset, nEnd - nOffset );

            // now try and match the specific topic at this level
            var strTopicLeaf = strTopic.Substring ( nEnd + 1 );
            if ( string.Equals ( strTopicLeaf, m_DeviceNetworkTopics.StatusTopic, StringComparison.Ordinal ) )
            {
                Topic = EDeviceNetworkTopic.Status;
            }
            else if ( string.Equals ( strTopicLeaf, m_DeviceNetworkTopics.StreamTopic, StringComparison.Ordinal ) )
            {
                Topic = EDeviceNetworkTopic.Stream;
            }
            else if ( string.Equals ( strTopicLeaf, m_DeviceNetworkTopics.CommandTopic, StringComparison.Ordinal ) )
            {
                Topic = EDeviceNetworkTopic.Stream;
            }
            else if ( string.Equals ( strTopicLeaf, m_DeviceNetworkTopics.ResponseTopic, StringComparison.Ordinal ) )
            {
                Topic = EDeviceNetworkTopic.Stream;
            }

            return ( Topic != EDeviceNetworkTopic.Unknown && !String.IsNullOrEmpty ( strDeviceId ) );
        }

        /// <summary>
        /// The '+' wildcard matches exactly one level, so each subscription covers every device id
        /// under the root. The command topic is left out; only status, stream and response are
        /// received.
        /// </summary>
        private void RegisterTopicsToSubscribe ( )
        {
            List<ITopic> topics;
            lock ( m_oLock )
            {
                topics = new List<ITopic>
                {
                    new Topic ( m_DeviceNetworkTopics.RootTopic + "/+/" + m_DeviceNetworkTopics.StatusTopic ),
                    new Topic ( m_DeviceNetworkTopics.RootTopic + "/+/" + m_DeviceNetworkTopics.StreamTopic ),
                    new Topic ( m_DeviceNetworkTopics.RootTopic + "/+/" + m_DeviceNetworkTopics.ResponseTopic )
                };
            }

            // Blocks until the subscription task completes, so callers such as the constructor and
            // Load return only after the topics are registered.
            SubscribeTo ( topics, CancellationToken.None ).Wait ( );
        }
    }
}
