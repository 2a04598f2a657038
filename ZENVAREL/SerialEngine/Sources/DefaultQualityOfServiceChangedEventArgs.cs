/*
 * Carries the new default MQTT quality-of-service level to event handlers, as a plain value with
 * no validation.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class DefaultQualityOfServiceChangedEventArgs : EventArgs
    {
        public MQTTnet.Protocol.MqttQualityOfServiceLevel QoS { get; }

        public DefaultQualityOfServiceChangedEventArgs ( MQTTnet.Protocol.MqttQualityOfServiceLevel level )
        {
            QoS = level;
        }
    }
}
