/*
 * Decodes delimited serial data into MLP text messages. Raw byte blocks given to ProcessPacket are
 * queued, and one long-running task feeds them to a DelimitedMessageExtractor. For each complete
 * frame the extractor raises, the text is split on '|' and ':' into context, channel, command and
 * data. A message that has a channel is first reported to channel trackers, and then every message
 * is dispatched to text message dispatchers. Any exception on this path is reported as a decode
 * error.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading.Tasks;

using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.DataTypes;
using ZENVAREL.Protocols.MessageConversion;

namespace ZENVAREL.Protocols.Brace
	{
	[MessageDecoder(DecoderId, "MegunoLink brace message decoder")]
	public class MLPBraceProtocolDecoder : MessageDecoder
		{
		public const string DecoderId = "MLP.Brace";

		/// <summary>
		/// Separates callers of ProcessPacket from frame extraction. BlockingCollection defaults to
		/// a FIFO queue, so blocks are extracted in the order they arrive, all on the consumer task
		/// started in the constructor.
		/// </summary>
		private readonly BlockingCollection<byte[]> m_PacketQueue = new BlockingCollection<byte[]>();

		private readonly DelimitedMessageExtractor m_PacketFinder;
		private const int BufferSize = 10240;

		public const string DocumentationContextId = "BraceProtocol";

		public MLPBraceProtocolDecoder(IDataContext EndPointContext, IMessageDispatcher Dispatcher)
			: base(DecoderId, EndPointContext, Dispatcher)
			{
			m_PacketFinder = new DelimitedMessageExtractor(false, BufferSize);
			m_PacketFinder.DispatchPacket += PacketFinder_DispatchPacket;

			// GetConsumingEnumerable blocks waiting for data for as long as adding is not
			// completed, so the loop is given its own long-running task. Only this task calls the
			// extractor.
			Task.Factory.StartNew(() =>
				{
					foreach (byte[] data in m_PacketQueue.GetConsumingEnumerable())
						m_PacketFinder.ProcessPacket(data);
				}, TaskCreationOptions.LongRunning);
			}
		
		/// <summary>
		/// Only enqueues and returns at once; extraction and dispatch happen later on the consumer
		/// task.
		/// </summary>
		public override void ProcessPacket(byte[] abyData)
			{
			m_PacketQueue.Add(abyData);
			}

		private void PacketFinder_DispatchPacket(byte[] data)
			{
			try
				{
				MLPTextMessage NewMsg = CrackMessage(data);
				if (NewMsg != null)
					{
					if (!string.IsNullOrEmpty(NewMsg.Channel))
						Dispatch<IChannelTrackerDestination>((x, Context) => x.ChannelObserved(NewMsg.Channel));
					
					Dispatch<IMLPTextMessageDispatcher>((x, ConnectionContext) => x.DispatchMessage(NewMsg, ConnectionContext));
					}
				}
			catch (Exception ex)
				{
				// Errors from cracking or from any dispatched destination are reported here
				// instead of propagating out of this handler.
				NotifyDecodeError(ex);
				}
			}

		private static readonly char[] c_achPartSeparator = new[] { '|' };

		/// <summary>
		/// Convert a framed array of serial data into an MLP text message.
		/// </summary>
		private static MLPTextMessage CrackMessage(byte[] Data)
			{
			// The limit of three keeps any further '|' inside the data part. For example, the
			// frame text XYPLOT:Temp|DATA|S1|1|2 gives the parts "XYPLOT:Temp", "DATA" and
			// "S1|1|2".
			string[] astrCrack = Encoding.ASCII.GetString(Data).Split(c_achPartSeparator, 3);
			// Fewer than two parts means there is no command. Empty input splits to a single empty
			// part, so it also ends here and returns null, and nothing is dispatched.
			if (astrCrack.Length >= 2)
				{
				MLPTextMessage NewMessage = new MLPTextMessage();

				// The limit of two splits only at the first ':', so the channel part may itself
				// contain ':'. In the example above this gives context XYPLOT and channel Temp.
				string[] astrContext = astrCrack[0].Split(c_achContextElementSeparator, 2);
				NewMessage.Context = astrContext[0];
				// A context with no ':' gets an empty channel, which PacketFinder_DispatchPacket
				// treats as no channel to track.
				NewMessage.Channel = astrContext.Length < 2 ? string.Empty : astrContext[1];
				NewMessage.Command = astrCrack[1];
				NewMessage.Data = astrCrack.Length < 3 ? string.Empty : astrCrack[2];

				return NewMessage;
				}

			// Return null if the string is unpacked badly.
			return null;
			}

		private static readonly char[] c_achContextElementSeparator = new[] { ':' };
		}
	}
