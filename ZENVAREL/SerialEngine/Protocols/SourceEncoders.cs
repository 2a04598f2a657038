/*
 * Provides two encoders that turn outgoing data into bytes and write them to the context's end
 * point. BraceTextEncoder formats an MLP text message through MLPASCIIBraceEncoder and sends the
 * ASCII bytes. RawMessageEncoder writes plain text as ASCII, or writes a built message block by
 * block.
 */
using System.Text;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Brace;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.SerialEngine.Protocols
	{
	/// <summary>
	/// Writes brace messages, "{Context:Channel|Command|Data}", to the context's end point.
	/// </summary>
	[MessageEncoder(typeof(IMLPTextMessageEncoder), EncoderId, "MLP brace text writer", true)]
	public class BraceTextEncoder : MessageEncoder, IMLPTextMessageEncoder
		{
		public const string EncoderId = "MLP.Brace.Text";
		private readonly MLPASCIIBraceEncoder m_Encoder = new MLPASCIIBraceEncoder();

		public BraceTextEncoder() : base(EncoderId)
			{
			}

		public void Send(IDataContext Context, MLPTextMessage NewMsg)
			{
			// Encoding.ASCII replaces any character outside ASCII with '?'.
			Context.Write(Encoding.ASCII.GetBytes(m_Encoder.Encode(NewMsg)));
			}
		}

	/// <summary>
	/// Writes text and built messages to the context's end point.
	/// </summary>
	[MessageEncoder(typeof(IMessageDestination), EncoderId, "Raw message writer", true)]
	public class RawMessageEncoder : MessageEncoder, IASCIIDestination, IMessageDestination
		{
		public const string EncoderId = "Raw";

		public RawMessageEncoder() : base(EncoderId)
			{
			}

		public void Send(IDataContext Context, string strText)
			{
			Context.Write(Encoding.ASCII.GetBytes(strText));
			}

		public void Send(IDataContext Context, IMessage Message)
			{
			// Each block gets its own Write call, in the order the iterator yields the blocks,
			// with nothing added between them.
			foreach (byte[] abyBlock in Message.GetBlockIterator())
				Context.Write(abyBlock);
			}
		}
	}
