/*
 * Declares the MQTT topics a device network uses (root, status, command, response and stream) and
 * how each is resolved for one device address. The enum names those topic kinds.
 */
namespace ZENVAREL.SerialEngine.Sources
{
	public interface IDeviceNetworkTopics
	{
		string RootTopic { get; }
		string StatusTopic { get; }
		string CommandTopic { get; }
		string ResponseTopic { get; }
		string StreamTopic { get; }

		DeviceNetworkTopics Clone();

		string ResolveStatusTopic(MqttEndPointAddress Device);
		string ResolveCommandTopic(MqttEndPointAddress Device);
		string ResolveResponseTopic(MqttEndPointAddress Device);
		string ResolveStreamTopic(MqttEndPointAddress Device);
	}

	public enum EDeviceNetworkTopic
	{
		Unknown,
		Status,
		Stream,
		Command,
		Response,
	}
}
