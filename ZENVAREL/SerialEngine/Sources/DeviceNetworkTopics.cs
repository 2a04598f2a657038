/*
 * Holds the root topic and the four leaf topic names of a device network. Each Resolve method
 * joins the root, a device id and one leaf into a full topic. All of them share a single
 * validation path, so a bad root, leaf or device id fails at resolve time rather than when a
 * property is set. Clone produces an independent copy, so a caller can edit topics without
 * touching a shared instance.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class DeviceNetworkTopics : IDeviceNetworkTopics
    {
        /// <summary>
        /// Defaults that SharedMQTTDeviceNetworkSource.Load falls back to when the project settings
        /// lack the matching keys.
        /// </summary>
        public const string DefaultRootTopic = "MegunoLink";
        public const string DefaultStatusTopic = "status";
        public const string DefaultStreamTopic = "stream";

        public string RootTopic { get; set; } = DefaultRootTopic;
        public string StatusTopic { get; set; } = DefaultStatusTopic;
        public string StreamTopic { get; set; } = DefaultStreamTopic;
        public string CommandTopic { get; set; } = "command";
        public string ResponseTopic { get; set; } = "response";

        /// <summary>
        /// MemberwiseClone is a shallow copy, but every field is an immutable string, so the clone
        /// and the original can be changed independently.
        /// </summary>
        public DeviceNetworkTopics Clone ( )
        {
            return (DeviceNetworkTopics)MemberwiseClone ();
        }

        public string ResolveStatusTopic ( MqttEndPointAddress Device )
        {
            return ResolveTopic ( Device, StatusTopic );
        }

        public string ResolveStreamTopic ( MqttEndPointAddress Device )
        {
            return ResolveTopic ( Device, StreamTopic );
        }

        public string ResolveCommandTopic ( MqttEndPointAddress Device )
        {
            return ResolveTopic ( Device, CommandTopic );
        }

        public string ResolveResponseTopic ( MqttEndPointAddress Device )
        {
            return ResolveTopic ( Device, ResponseTopic );
        }

        /// <summary>
        /// Validates and then formats the topic as "root/device/leaf". For example, root "net",
        /// device "dev1" and leaf "status" give "net/dev1/status". The root may not begin or end
        /// with '/', because that would produce an empty level or a doubled slash.
        /// </summary>
        private string ResolveTopic ( MqttEndPointAddress Device, string strLeaf )
        {
            if ( string.IsNullOrEmpty ( RootTopic ) ) throw new InvalidOperationException ( "Root topic is empty" );
            if ( RootTopic[0] == '/' || RootTopic[RootTopic.Length-1] == '/' )
                throw new InvalidOperationException ( "Root topic must not start or end with a '/'" );

            if ( string.IsNullOrEmpty ( strLeaf ) ) throw new InvalidOperationException ( "Leaf topic is empty" );
            if ( Device == null ) throw new ArgumentNullException ( "Device" );

            var strDevice = Device.DeviceId;
            if ( string.IsNullOrEmpty ( strDevice ) ) throw new ArgumentException ( "Device id is empty" );

            return $"{RootTopic}/{strDevice}/{strLeaf}";
        }
    }
}
