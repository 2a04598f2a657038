/*
 * Represents one device on an MQTT device network as a writable data end point. Writes are
 * delegated to the owning source, which publishes to that device's command topic. Writeability
 * follows the source's connection. The device's online state is stored here, set by the source
 * when a status message arrives and read under a lock because it is written from the
 * message-handling path.
 */
using System;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.Sources
{
    internal class MqttEndPoint : IMqttEndPoint
    {
        private readonly IMqttDeviceNetworkSource m_Source;
        private readonly MqttEndPointAddress m_DeviceId;
        private MqttConnectionState m_ConnectionState;

        private readonly object m_oLock = new object ( );

        public MqttEndPoint ( MqttEndPointAddress DeviceId, IMqttDeviceNetworkSource Source )
        {
            m_DeviceId = DeviceId ?? throw new ArgumentNullException ( "DeviceId" );
            m_Source = Source ?? throw new ArgumentNullException ( "Source" );

            m_ConnectionState = MqttConnectionState.Unknown;
        }

        public IEndPointAddress Address => m_DeviceId;

        public string DisplayName => m_DeviceId.DeviceId;

        /// <summary>
        /// This reflects only the broker connection, not whether the device itself reported online.
        /// </summary>
        public bool Writeable => m_Source.IsConnected;

        public MqttConnectionState ConnectionState
        {
            get
            {
                lock ( m_oLock )
                {
                    return m_ConnectionState;
                }
            }

            // Internal, so only the owning source updates the state from parsed status payloads.
            internal set
            {
                lock ( m_oLock )
                {
                    m_ConnectionState = value;
                }
            }
        }

        public void Write ( byte [] abyData )
        {
            m_Source.Write ( m_DeviceId, abyData );
        }

        /// <summary>
        /// End points are equal when their device addresses match, so two wrappers for the same
        /// device compare equal.
        /// </summary>
        public bool Equals ( IDataEndPoint other )
        {
            return ( other is MqttEndPoint ep && Address.Equals ( ep.Address ) );
        }
    }
}
