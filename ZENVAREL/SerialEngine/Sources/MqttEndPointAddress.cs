/*
 * Identifies a device on an MQTT device network by a non-empty id string. Equality and hashing use
 * the id with ordinal, case-sensitive comparison, so "Dev1" and "dev1" are different devices. This
 * makes the type usable as a dictionary key in the processor manager through DefaultComparer.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.Sources
{
    public class MqttEndPointAddress : IEndPointAddress
    {
        private readonly string m_strDeviceId;

        /// <summary>
        /// Rejecting empty ids matters because the id becomes a topic level in
        /// DeviceNetworkTopics.ResolveTopic.
        /// </summary>
        public MqttEndPointAddress ( string strDeviceId )
        {
            if ( string.IsNullOrEmpty ( strDeviceId ) )
                throw new ArgumentException ( "'strDeviceId' cannot be null or empty.", nameof ( strDeviceId ) );

            m_strDeviceId = strDeviceId;
        }

        public string DeviceId => m_strDeviceId;

        public bool Equals ( IEndPointAddress other )
        {
            return ( other is MqttEndPointAddress ep && Equals ( ep ) );
        }

        public override string ToString ( )
        {
            return m_strDeviceId;
        }

        /// <summary>
        /// The default comparer falls through to the overridden Equals and GetHashCode below,
        /// giving the same ordinal comparison.
        /// </summary>
        public static IEqualityComparer<MqttEndPointAddress> DefaultComparer =>
            EqualityComparer<MqttEndPointAddress>.Default;

        public bool Equals ( MqttEndPointAddress other )
        {
            return string.Equals ( m_strDeviceId, other.m_strDeviceId, StringComparison.Ordinal );
        }

        public override bool Equals ( object obj ) => obj is MqttEndPointAddress ep && Equals ( ep );

        public override int GetHashCode ( )
        {
            return m_strDeviceId.GetHashCode ( );
        }
    }
}
