using System.Xml.Linq;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// A server on the network, by name or address, and its port.
	/// </summary>
	public interface IInternetAddress
		{
		string Server { get; }
		int Port { get; }
		XElement ToXElement();
		}

	public abstract class IPEndPointAddressBase : IInternetAddress
		{
		protected IPEndPointAddressBase(string strServer, int nPort)
			{
			Server = strServer ?? string.Empty;
			Port = nPort;
			}

		public string Server { get; }

		public int Port { get; }

		public abstract XElement ToXElement();

		public override string ToString() => Server + ":" + Port;

		/// <summary>
		/// Reads an address saved with ToXElement.
		/// </summary>
		public static IPEndPointAddressBase Create(XElement xeAddress)
			{
			if (xeAddress.Name == DNSAddress.XmlName)
				return new DNSAddress((string)xeAddress.Attribute("server"), (int)xeAddress.Attribute("port"));
			throw new SerialEngineException("Unknown address type: " + xeAddress.Name);
			}
		}

	/// <summary>
	/// A server named by its host name (or its address written out), resolved when connecting.
	/// </summary>
	public class DNSAddress : IPEndPointAddressBase
		{
		internal const string XmlName = "dns-address";

		public DNSAddress(string strServer, int nPort) : base(strServer, nPort)
			{
			}

		public override XElement ToXElement() => new XElement(XmlName, new XAttribute("server", Server), new XAttribute("port", Port));
		}
	}
