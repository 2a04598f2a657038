/*
 * Acts as a serial source backed by an MQTT broker. Messages that arrive on subscribed topics are
 * passed to a data processor, and plain writes publish to a configurable default topic and quality
 * of service. One lock guards the configuration, the topic sets and the connection state, while
 * events are raised after it is released. OpenConnectionAsync connects using a snapshot of the
 * configuration, then SubscribeTo reconciles the broker's subscriptions with the desired set. A
 * disconnect forgets the confirmed subscriptions, so the next connect subscribes to every desired
 * topic again. Save and Load persist the settings, and topics are compared by exact,
 * case-sensitive name.
 */
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Publishing;
using MQTTnet.Client.Subscribing;
using MQTTnet.Client.Unsubscribing;
using MQTTnet.Protocol;
using ZENVAREL.Persistence;
using ZENVAREL.Protocols;
using ZENVAREL.Properties;
using ZENVAREL.ServicesModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ZENVAREL.SerialEngine.Sources
{
	public class SharedMQTTSource : SerialSource, IMqttClientDisconnectedHandler, IMqttClientConnectedHandler
	{
		public const string TypeId = "SharedMQTT";
		public const string DefaultRootTopic = "MegunoLink";

		const string kDesiredTopics = "desired-topics";
		const string kDefaultTopic = "default-topic";
		const string kDefaultQoS = "default-qos";

		/// <summary>
		/// Guards m_Configuration, both topic collections, the update flag, the publish defaults
		/// and m_ConnectionState.
		/// </summary>
		readonly object m_oLock = new object();
		MQTTSourceConfiguration m_Configuration = new MQTTSourceConfiguration();
		string m_strDefaultPublishTopic = DefaultRootTopic + "/command";
		MqttQualityOfServiceLevel m_DefaultPublishQualityOfService = MqttQualityOfServiceLevel.AtLeastOnce;

		public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;
		public event EventHandler<DefaultTopicChangedEventArgs> DefaultTopicChanged;
		public event EventHandler<DefaultQualityOfServiceChangedEventArgs> DefaultQualityOfServiceChanged;

		public override string PortDisplayName
		{
			get
			{
				lock (m_oLock)
				{
					// Reports the broker address, or "(none)" while no server address is
					// configured.
					return m_Configuration.ServerAddress?.ToString() ?? "(none)";
				}
			}
		}



		public IMQTTSourceConfiguration Configuration
		{
			get
			{
				// Hands out a copy, so callers cannot change the live settings behind the lock.
				lock (m_oLock)
					return m_Configuration.Clone();
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				lock (m_oLock)
				{
					// Settings are only read when connecting, so changing them while connected is
					// refused rather than left without effect.
					if (IsConnected)
						throw new SerialConnectionException("Can't change configuration while connected");
					m_Configuration = value.Clone();
				}

				// Raised outside the lock so that handlers can read properties back without
				// contending for it. The event carries the caller's value, not the stored clone.
				EventHelper.Dispatch(ConfigurationChanged, this, () => new ConfigurationChangedEventArgs(value));
			}
		}

		public string DefaultTopic
		{
			get
			{
				// A null stored topic is reported as an empty string.
				lock (m_oLock)
					return m_strDefaultPublishTopic ?? string.Empty;
			}
			set
			{
				bool bTopicChanged = false;
				lock (m_oLock)
				{
					// Uses an ordinal comparison, so "Data" and "data" count as different topics
					// and setting the same text again raises no event.
					if (!string.Equals(value, m_strDefaultPublishTopic, StringComparison.Ordinal))
					{
						m_strDefaultPublishTopic = value;
						bTopicChanged = true;
					}
				}

				if (bTopicChanged)
					EventHelper.Dispatch(DefaultTopicChanged, this, () => new DefaultTopicChangedEventArgs(value));
			}
		}

		public MqttQualityOfServiceLevel DefaultQualityOfServiceLevel
		{
			get
			{
				lock (m_oLock)
					return m_DefaultPublishQualityOfService;
			}
			set
			{
				bool bQoSChanged = false;

				lock (m_oLock)
				{
					// The event fires only on a real change. Setting AtLeastOnce while it is
					// already AtLeastOnce does nothing.
					if (value != m_DefaultPublishQualityOfService)
					{
						m_DefaultPublishQualityOfService = value;
						bQoSChanged = true;
					}
				}

				if (bQoSChanged)
					EventHelper.Dispatch(DefaultQualityOfServiceChanged, this, () => new DefaultQualityOfServiceChangedEventArgs(value));
			}
		}

		#region Construction and Destruction
		/// <summary>
		/// A single MQTTnet factory is shared by every instance; each instance still builds its own
		/// client from it.
		/// </summary>
		static readonly MqttFactory m_Factory = new MqttFactory();
		static readonly TopicEqualityComparer m_TopicEqualityComparer = new TopicEqualityComparer();

		readonly SingleDataProcessorManager m_DataProcessorManager;
		readonly IMqttClient m_Client;

		/// <summary>
		/// Both of these constructors always create the default single data processor that
		/// HandleMessage feeds.
		/// </summary>
		internal SharedMQTTSource(ProtocolManager GlobalProtocolProvider)
			: base(TypeId, GlobalProtocolProvider.Services, Resources.DefaultMQTTSourceName)
		{
			m_DataProcessorManager = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
			m_Client = SetupClient();
		}

		protected internal SharedMQTTSource(ProtocolManager GlobalProtocolProvider, int nId)
			: base(TypeId, GlobalProtocolProvider.Services, Resources.DefaultMQTTSourceName, nId)
		{
			m_DataProcessorManager = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
			m_Client = SetupClient();
		}

		/// <summary>
		/// Lets a derived source choose its own type id and name. Passing false for
		/// bSetupDefaultDataProcessing leaves m_DataProcessorManager null, which is why Dispose
		/// uses ?. on it.
		/// </summary>
		protected SharedMQTTSource(string strTypeId, ProtocolManager GlobalProtocolProvider, string strSourceName, bool bSetupDefaultDataProcessing)
			: base(strTypeId, GlobalProtocolProvider.Services, strSourceName)
		{
			if (bSetupDefaultDataProcessing)
			{
				m_DataProcessorManager = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
			}
			m_Client = SetupClient();
		}

		protected SharedMQTTSource(string strTypeId, ProtocolManager GlobalProtocolProvider, string strSourceName, int nId, bool bSetupDefaultDataProcessing)
			: base(strTypeId, GlobalProtocolProvider.Services, strSourceName, nId)
		{
			if (bSetupDefaultDataProcessing)
			{
				m_DataProcessorManager = new SingleDataProcessorManager(this, GlobalProtocolProvider, false);
			}
			m_Client = SetupClient();
		}

		protected override void Dispose(bool bDisposingManaged)
		{
			if (bDisposingManaged)
			{
				m_DataProcessorManager?.Dispose();
				m_Client.Dispose();
			}
			base.Dispose(bDisposingManaged);
		}

		#endregion

		#region Configuration, persistence
		/// <summary>
		/// Registers this instance for connect and disconnect notifications, and routes every
		/// received message to HandleMessage.
		/// </summary>
		private IMqttClient SetupClient()
		{
			var client = m_Factory.CreateMqttClient();
			client.UseDisconnectedHandler(this);
			client.UseConnectedHandler(this);

			client.UseApplicationMessageReceivedHandler((Action<MqttApplicationMessageReceivedEventArgs>)HandleMessage);

			return client;
		}

		public override void Save(IStoreWriter sw)
		{
			base.Save(sw);

			lock (m_oLock)
			{
				m_Configuration.Save(sw);
				// Only the names of the desired topics are stored, not the subset the broker
				// confirmed. The quality of service is written as its enum name.
				sw.ProjectSettings.Set(kDesiredTopics, m_DesiredTopics.Select(x => x.Name));
				sw.ProjectSettings.Set(kDefaultTopic, m_strDefaultPublishTopic);
				sw.ProjectSettings.Set(kDefaultQoS, m_DefaultPublishQualityOfService.ToString());
			}
		}

		public override void Load(IStoreReader sr)
		{
			base.Load(sr);

			lock (m_oLock)
			{
				m_Configuration.Load(sr);
				var aDesiredTopics = new List<string>();
				// The desired topics are replaced only when the key exists. The default topic and
				// QoS fall back to their current values when missing.
				if (sr.ProjectSettings.TryGet(kDesiredTopics, ref aDesiredTopics))
				{
					m_DesiredTopics = new HashSet<ITopic>(aDesiredTopics.Select(x => new Topic(x)));
				}
				m_strDefaultPublishTopic = sr.ProjectSettings.GetOrDefault(kDefaultTopic, m_strDefaultPublishTopic);
				m_DefaultPublishQualityOfService = sr.ProjectSettings.GetOrDefault(kDefaultQoS, m_DefaultPublishQualityOfService);
			}
		}
		#endregion

		#region Broker state, topic support
		/// <summary>
		/// Holds the topics the user wants, and starts with the root "/data" topic.
		/// </summary>
		HashSet<ITopic> m_DesiredTopics = new HashSet<ITopic>(m_TopicEqualityComparer) { new Topic(DefaultRootTopic + "/data") };
		/// <summary>
		/// Holds the topics the broker has confirmed. Null means nothing is known, either because
		/// the source is not connected or after a disconnect, so every desired topic is treated as
		/// new.
		/// </summary>
		List<ITopic> m_SubscribedTopics = null;
		/// <summary>
		/// Allows only one SubscribeTo at a time. A concurrent call throws instead of waiting.
		/// </summary>
		bool m_bUpdatingSubscriptions = false;

		/// <summary>
		/// Returns a copy of the desired topics, not of the broker-confirmed list.
		/// </summary>
		public IReadOnlyCollection<ITopic> GetSubscribedTopics()
		{
			lock (m_oLock)
				return m_DesiredTopics.ToList();
		}

		/// <summary>
		/// Works out the difference against the confirmed subscriptions. For example, if {a, b} are
		/// confirmed and NewTopics is {b, c}, it unsubscribes a and subscribes c, and stores {b, c}
		/// on success. The desired set is updated first, even if the broker later rejects topics.
		/// </summary>
		public async Task SubscribeTo(IEnumerable<ITopic> NewTopics, CancellationToken ctAbort)
		{
			bool bOwnsUpdate = false;
			try
			{
				HashSet<ITopic> TopicsToUnsubscribe = null;
				var SubscribedTopics = new HashSet<ITopic>(m_TopicEqualityComparer);
				HashSet<ITopic> ToSubscribe;
				lock (m_oLock)
				{
					if (m_bUpdatingSubscriptions)
						throw new SerialConnectionException("Already updating subscriptions. Try again later.");
					m_bUpdatingSubscriptions = true;
					// Records that this call set the flag, so the finally block clears only a flag
					// this call owns. A call that threw because an update was already running
					// leaves the flag alone.
					bOwnsUpdate = true;

					m_DesiredTopics = new HashSet<ITopic>(NewTopics, m_TopicEqualityComparer);
					ToSubscribe = new HashSet<ITopic>(NewTopics, m_TopicEqualityComparer);
					if (m_SubscribedTopics != null)
					{
						ToSubscribe.ExceptWith(m_SubscribedTopics);
						TopicsToUnsubscribe = new HashSet<ITopic>(m_SubscribedTopics, m_TopicEqualityComparer);
						TopicsToUnsubscribe.ExceptWith(NewTopics);
						// Starts from the confirmed set and is edited by the broker's answers
						// below. A topic whose unsubscribe fails therefore stays listed as
						// subscribed.
						SubscribedTopics.UnionWith(m_SubscribedTopics);
					}
				}

				if (IsConnected)
				{
					var sbUnsubscribeErrors = new StringBuilder();
					if (TopicsToUnsubscribe != null && TopicsToUnsubscribe.Count > 0)
					{
						var opt = new MqttClientUnsubscribeOptions
						{
							TopicFilters = TopicsToUnsubscribe.Select(x => x.Name).ToList()
						};
						var result = await m_Client.UnsubscribeAsync(opt, ctAbort);
						foreach (var unResult in result.Items)
						{
							// A topic that had no subscription on the broker counts as removed,
							// because the end state is the same.
							if (unResult.ReasonCode == MqttClientUnsubscribeResultCode.Success
								|| unResult.ReasonCode == MqttClientUnsubscribeResultCode.NoSubscriptionExisted)
							{
								SubscribedTopics.RemoveWhere(x => TopicEqualityComparer.Equals(x, unResult.TopicFilter));
							}
							else
							{
								sbUnsubscribeErrors.AppendLine($"  {unResult.TopicFilter}: {unResult.ReasonCode}");
							}
						}
					}

					var sbSubscribeErrors = new StringBuilder();
					if (ToSubscribe != null && ToSubscribe.Count > 0)
					{
						var opt = new MqttClientSubscribeOptions
						{
							TopicFilters = ToSubscribe.Select(x => new MqttTopicFilter { Topic = x.Name }).ToList()
						};
						var result = await m_Client.SubscribeAsync(opt, ctAbort);
						foreach (var subResult in result.Items)
						{
							if (subResult.ResultCode == MqttClientSubscribeResultCode.GrantedQoS0
								|| subResult.ResultCode == MqttClientSubscribeResultCode.GrantedQoS1
								|| subResult.ResultCode == MqttClientSubscribeResultCode.GrantedQoS2)
							{
								// Only topics the broker granted at some QoS are recorded. A
								// rejected topic is reported in the error text and stays desired,
								// so the next SubscribeTo or reconnect tries it again.
								SubscribedTopics.Add(new Topic(subResult.TopicFilter.Topic));
							}
							else
							{
								sbSubscribeErrors.AppendLine($"  {subResult.TopicFilter.Topic}: {subResult.ResultCode}");
							}
						}
					}

					lock (m_oLock)
					{
						// The client may have dropped during the awaits above. The disconnect
						// handler has then already reset the list to null, and storing here would
						// bring back stale state.
						if (IsConnected)
						{
							m_SubscribedTopics = SubscribedTopics.OrderBy(x => x.Name).ToList();
						}
					}

					var sb = new StringBuilder();
					if (sbSubscribeErrors.Length > 0)
					{
						sb.AppendLine("Unable to subscribe:");
						sb.AppendLine(sbSubscribeErrors.ToString());
					}
					if (sbUnsubscribeErrors.Length > 0)
					{
						sb.AppendLine("Unable to unsubscribe:");
						sb.Append(sbUnsubscribeErrors.ToString());
					}
					// Throws only after the confirmed state has been saved, so partial success is
					// kept. Subscribe errors are listed before unsubscribe errors.
					if (sb.Length > 0)
						throw new SerialConnectionException(sb.ToString());
				}
				else
				{
					lock (m_oLock)
					{
						// While offline nothing reaches the broker. Clearing the list makes the
						// next connect subscribe to every desired topic.
						m_SubscribedTopics = null;
					}
				}
			}
			finally
			{
				if (bOwnsUpdate)
				{
					lock (m_oLock)
					{
						m_bUpdatingSubscriptions = false;
					}
				}
			}
		}
		#endregion

		#region Informative
		public override bool IsConnected
		{
			get { return m_Client.IsConnected; }
		}
		#endregion

		#region Connection State
		/// <summary>
		/// The connection state is tracked separately from the client's IsConnected, so that a
		/// Connecting state can be reported.
		/// </summary>
		ConnectionState m_ConnectionState = ConnectionState.Disconnected;
		public override ConnectionState ConnectionState
		{
			get
			{
				lock (m_oLock)
					return m_ConnectionState;
			}
		}

		void SetConnectionState(ConnectionState cs)
		{
			bool bConnectionStateChanged = false;
			lock (m_oLock)
			{
				if (m_ConnectionState != cs)
				{
					m_ConnectionState = cs;
					bConnectionStateChanged = true;
				}
			}

			// Raised outside the lock, and only when the state actually changed.
			if (bConnectionStateChanged)
				RaiseConnectionStateChanged();
		}
		#endregion

		#region Connection

		/// <summary>
		/// Does nothing when already connected. The options and desired topics are snapshotted
		/// under the lock so that the awaits below run without holding it.
		/// </summary>
		protected override async Task OpenConnectionAsync(CancellationToken ctAbort)
		{
			if (!IsConnected)
				try
				{
					List<ITopic> TopicsToSubscribe;
					MqttClientOptionsBuilder opt;
					lock (m_oLock)
					{
						opt = m_Configuration.AssembleOptions();
						TopicsToSubscribe = new List<ITopic>(m_DesiredTopics);
						// Set directly rather than through SetConnectionState, so the event is
						// raised unconditionally on the next line.
						m_ConnectionState = ConnectionState.Connecting;
					}
					RaiseConnectionStateChanged();

					var result = await m_Client.ConnectAsync(opt.Build(), ctAbort);
					// A broker refusal, such as bad credentials, comes back as a result code
					// rather than an exception, so it is turned into one here.
					if (result.ResultCode != MqttClientConnectResultCode.Success)
						throw new SerialConnectionException($"Unable to open connection ({result.ResultCode})");

					// Once connected, m_SubscribedTopics is null, so this subscribes to the whole
					// snapshot. Subscription errors propagate, but the connection stays open.
					await SubscribeTo(TopicsToSubscribe, ctAbort);
				}
				catch (OperationCanceledException)
				{
					// Connection has been cancelled
					Disconnect();
				}
				catch (MQTTnet.Exceptions.MqttCommunicationException e)
				{
					// MQTT transport failures are rewrapped as the serial engine's connection
					// exception, keeping the original as the inner exception.
					throw new SerialConnectionException("Unable to open connection. " + e.Message, e);
				}
				finally
				{
					// Whatever happened above, the reported state ends up matching the client's
					// actual connection.
					SetConnectionState(m_Client.IsConnected ? Sources.ConnectionState.Connected : Sources.ConnectionState.Disconnected);
				}
		}

		protected override void CloseConnection()
		{
			if (IsConnected)
			{
				var opt = new MqttClientDisconnectOptions();
				// Blocks until the disconnect finishes. The disconnected handler then updates the
				// state and clears the confirmed topics.
				m_Client.DisconnectAsync(opt).Wait();
			}
		}
		#endregion

		#region Reading

		protected override IDataProcessorManager DataProcessorManager
		{
			get { return m_DataProcessorManager; }
		}

		Task IMqttClientDisconnectedHandler.HandleDisconnectedAsync(MqttClientDisconnectedEventArgs e)
		{
			// Reached both for a requested close and for a dropped link, and keeps state and
			// subscriptions consistent in either case.
			SetConnectionState(Sources.ConnectionState.Disconnected);
			lock (m_oLock)
			{
				m_SubscribedTopics = null;
			}
			return Task.CompletedTask;
		}

		Task IMqttClientConnectedHandler.HandleConnectedAsync(MqttClientConnectedEventArgs e)
		{
			// Nothing to do here, because OpenConnectionAsync sets the Connected state after
			// subscribing.
			return Task.CompletedTask;
		}

		/// <summary>
		/// Every payload goes to the same processor, whatever topic it arrived on. Derived sources
		/// can override this to route by topic.
		/// </summary>
		protected virtual void HandleMessage(MqttApplicationMessageReceivedEventArgs msg)
		{
			var strTopic = msg.ApplicationMessage.Topic;
			var abyPayload = msg.ApplicationMessage.Payload;

			m_DataProcessorManager.Process(abyPayload);
			msg.IsHandled = true;
		}
		#endregion

		#region Writing
		/// <summary>
		/// The publish timeout, in milliseconds.
		/// </summary>
		const int m_nSendTimeout = 500;
		public override void Write(byte[] abyData, int nOffset, int nLength)
		{
			// Copies only when a slice is requested. For example, offset 2 and length 3 of a
			// 10-byte array gives a new 3-byte array, while offset 0 and the full length reuses
			// the array itself.
			byte[] btBytesToWrite = (nOffset == 0 && nLength == abyData.Length)
				? abyData
				: abyData.Skip(nOffset).Take(nLength).ToArray();

			string topic;
			MqttQualityOfServiceLevel qos;
			// Takes the topic and QoS as a consistent pair, then publishes without holding the
			// lock.
			lock (m_oLock)
			{
				topic = m_strDefaultPublishTopic;
				qos = m_DefaultPublishQualityOfService;
			}

			Write(topic, qos, btBytesToWrite);
		}

		public void Write(string strTopic, MqttQualityOfServiceLevel QoS, byte[] abyPayload)
		{
			try
			{
				// Rejects null or empty topics, and any topic that contains '#', '+' or a space. A
				// space gets the same wildcard message.
				if (!Topic.IsValidToPublish(strTopic))
				{
					if (string.IsNullOrEmpty(strTopic))
						throw new SerialConnectionException("Can't publish to an empty topic");
					else
						throw new SerialConnectionException("Can't publish to '" + strTopic + "'. Topics may not contain '+' or '#' characters");
				}

				var payload = new MqttApplicationMessage
				{
					Topic = strTopic,
					QualityOfServiceLevel = QoS,
					Payload = abyPayload,
					Retain = false,
					Dup = false,
					PayloadFormatIndicator = MqttPayloadFormatIndicator.Unspecified,
				};

				// Waits synchronously for the publish, giving up after 500 ms by cancelling it.
				using (var cts = new CancellationTokenSource(m_nSendTimeout))
				{
					var mqttPublishResult = m_Client.PublishAsync(payload, cts.Token).GetAwaiter().GetResult();
					if (mqttPublishResult.ReasonCode != MqttClientPublishReasonCode.Success)
					{
						throw new SerialConnectionException("Publishing to " + strTopic + " failed: " + mqttPublishResult.ReasonString);
					}
				}

				// Passed on to the base Write only after the broker reports success, so a failed
				// publish never reaches it.
				base.Write(abyPayload, 0, abyPayload.Length);
			}
			catch (OperationCanceledException)
			{
				// A cancellation here comes from the 500 ms token expiring, so it is reported as a
				// timeout.
				throw new SerialConnectionException("Timeout sending to " + strTopic + " on " + DisplayName);
			}
			catch (MQTTnet.Exceptions.MqttCommunicationException e)
			{
				throw new SerialConnectionException(string.Format(Resources.Err_CantSend, e.Message), e);
			}
		}
		#endregion
	}

	public interface ITopic
	{
		string Name { get; }

		Topic Clone();
		bool IsValidToPublish();
	}

	public class Topic : ITopic
	{
		/// <summary>
		/// Contains the two MQTT wildcards plus a space.
		/// </summary>
		static readonly char[] s_achInvalidPublishChar = { '#', '+', ' ' };

		public string Name { get; set; }

		public Topic(string strTopic)
		{
			Name = strTopic;
		}

		public Topic Clone()
		{
			// A shallow copy is enough, because the only state is an immutable string.
			return (Topic)MemberwiseClone();
		}

		public bool IsValidToPublish()
		{
			return IsValidToPublish(Name);
		}

		public static bool IsValidToPublish(string strTopic)
		{
			if (string.IsNullOrEmpty(strTopic))
				return false;
			return strTopic.IndexOfAny(s_achInvalidPublishChar) == -1;
		}
	}

	/// <summary>
	/// Compares topics by ordinal name. Two nulls are equal, and a null never equals a topic.
	/// </summary>
	class TopicEqualityComparer : IEqualityComparer<ITopic>
	{
		public bool Equals(ITopic x, ITopic y)
		{
			if (x == null && y == null)
				return true;
			if (x == null || y == null)
				return false;
			return Equals(x, y.Name);
		}

		public int GetHashCode(ITopic obj)
		{
			if (obj == null)
				throw new ArgumentNullException(nameof(obj));
			// The hash comes from Name, matching the name-based equality so hash sets treat equal
			// names as duplicates.
			return obj.Name.GetHashCode();
		}

		/// <summary>
		/// Also used by SubscribeTo to match a broker-reported filter string against stored topics.
		/// </summary>
		public static bool Equals(ITopic x, string strTopic)
		{
			return string.Equals(x.Name, strTopic, StringComparison.Ordinal);
		}
	}
}
