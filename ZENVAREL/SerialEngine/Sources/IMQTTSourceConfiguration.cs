/*
 * Declares read-only access to MQTT connection settings: broker address, TCP or WebSocket
 * transport, TLS, credentials, client id and session cleaning. Clone returns a concrete copy.
 */
namespace ZENVAREL.SerialEngine.Sources
{
	public enum MQTTConnectionProtocol
	{
		TCP,
		WebSocket,
	}

	public interface IMQTTSourceConfiguration
	{
		MQTTSourceConfiguration Clone();
		bool CleanSession { get; }
		string ClientId { get; }
		MQTTConnectionProtocol ConnectionProtocol { get; }
		string Password { get; }
		IInternetAddress ServerAddress { get; }
		bool PromptForPassword { get; }
		string SubProtocol { get; }
		string UserName { get; }
		bool UseTls { get; }
	}
}
