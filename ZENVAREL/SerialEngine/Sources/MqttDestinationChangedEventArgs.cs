/*
 * Carries the source whose default destination changed and the new destination. Only the source is
 * required; the destination may be null.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class MqttDestinationChangedEventArgs : EventArgs
    {
        public SharedMQTTDeviceNetworkSource Source { get; }

        public MqttEndPointAddress Destination { get; }

        public MqttDestinationChangedEventArgs ( SharedMQTTDeviceNetworkSource src, MqttEndPointAddress NewDestination )
        {
            Source = src ?? throw new ArgumentNullException ( "src" );
            Destination = NewDestination;
        }
    }
}
