/*
 * Declares a network source that writes bytes to an addressed MQTT device, and the online or
 * offline state reported for each endpoint.
 */
namespace ZENVAREL.SerialEngine.Sources
{
	using ZENVAREL.Protocols;

	public interface IMqttDeviceNetworkSource : INetworkSource
	{
		bool IsConnected { get; }

		void Write(MqttEndPointAddress DeviceId, byte[] abyData);
	}

	public enum MqttConnectionState
	{
		Unknown,
		Offline,
		Online
	}

	public interface IMqttEndPoint : IDataEndPoint
	{
		MqttConnectionState ConnectionState { get; }
	}
}
