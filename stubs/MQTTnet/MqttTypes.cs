// A stand-in for the MQTTnet 3.x client API (MQTTnet 5 does not restore for net48 and 3.x is not
// served): the messages, options, results and handler types the program uses with MqttClient.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Protocol;

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
        public bool Dup { get; set; }
        /// <summary>
        /// An MQTT 5 property: MQTT 3.1.1 has no place for it, so it is not sent.
        /// </summary>
        public MqttPayloadFormatIndicator PayloadFormatIndicator { get; set; }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// MQTTnet's constructor also takes the id of the receiving client, and its arguments
        /// expose it as ClientId; this one has neither.
        /// </summary>
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage ApplicationMessage)
        {
            this.ApplicationMessage = ApplicationMessage;
        }

        public MqttApplicationMessage ApplicationMessage { get; }
        public bool IsHandled { get; set; }
    }

    /// <summary>
    /// A topic to subscribe to; it is asked for at QoS 0 (at most once).
    /// </summary>
    public class MqttTopicFilter
    {
        public string Topic { get; set; }
    }
}

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }

    public enum MqttPayloadFormatIndicator
    {
        Unspecified = 0,
        CharacterData = 1
    }
}

namespace MQTTnet.Exceptions
{
    /// <summary>
    /// The broker could not be reached, the connection broke, or it did not answer in time.
    /// </summary>
    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string strMessage) : base(strMessage) { }
        public MqttCommunicationException(string strMessage, Exception Inner) : base(strMessage, Inner) { }
    }
}

namespace MQTTnet.Client.Options
{
    public class MqttClientOptions
    {
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public string Server { get; set; }
        public int Port { get; set; } = 1883;
        /// <summary>
        /// Set for a WebSocket connection: "host:port/path" (ws:// or wss:// is added).
        /// </summary>
        public string WebSocketUri { get; set; }
        public bool UseTls { get; set; }
        public bool CleanSession { get; set; } = true;
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions m_Options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithTcpServer(string strServer, int? nPort = null)
        {
            m_Options.Server = strServer;
            // The default port is settled here from UseTls, so WithTls has to be called first to
            // get 8883. MQTTnet leaves the port empty and picks 8883 or 1883 when it connects.
            m_Options.Port = nPort ?? (m_Options.UseTls ? 8883 : 1883);
            m_Options.WebSocketUri = null;
            return this;
        }

        public MqttClientOptionsBuilder WithWebSocketServer(string strUri)
        {
            m_Options.WebSocketUri = strUri;
            return this;
        }

        public MqttClientOptionsBuilder WithTls()
        {
            m_Options.UseTls = true;
            return this;
        }

        public MqttClientOptionsBuilder WithCleanSession(bool bClean = true)
        {
            m_Options.CleanSession = bClean;
            return this;
        }

        public MqttClientOptionsBuilder WithClientId(string strClientId)
        {
            m_Options.ClientId = strClientId;
            return this;
        }

        public MqttClientOptionsBuilder WithCredentials(string strUserName, string strPassword = null)
        {
            m_Options.UserName = strUserName;
            m_Options.Password = strPassword;
            return this;
        }

        public MqttClientOptions Build() => m_Options;
    }
}

namespace MQTTnet.Client.Connecting
{
    /// <summary>
    /// The CONNACK return codes of MQTT 3.1.1 (0 to 5) under their MQTTnet names.
    /// </summary>
    public enum MqttClientConnectResultCode
    {
        Success = 0,
        /// <summary>
        /// These are the CONNACK numbers. MQTTnet gives the names from UnsupportedProtocolVersion
        /// to NotAuthorized the MQTT 5 reason code values from 132 up, so only the names match
        /// here, not the numbers.
        /// </summary>
        UnsupportedProtocolVersion = 1,
        ClientIdentifierNotValid = 2,
        ServerUnavailable = 3,
        BadUserNameOrPassword = 4,
        NotAuthorized = 5,
        UnspecifiedError = 128
    }

    public class MqttClientConnectResult
    {
        public MqttClientConnectResultCode ResultCode { get; set; }
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
    }

    public interface IMqttClientConnectedHandler
    {
        Task HandleConnectedAsync(MqttClientConnectedEventArgs e);
    }
}

namespace MQTTnet.Client.Disconnecting
{
    public class MqttClientDisconnectOptions
    {
    }

    /// <summary>
    /// Empty, unlike MQTTnet, whose arguments tell whether the client was connected and carry the
    /// exception that ended the connection.
    /// </summary>
    public class MqttClientDisconnectedEventArgs : EventArgs
    {
    }

    public interface IMqttClientDisconnectedHandler
    {
        Task HandleDisconnectedAsync(MqttClientDisconnectedEventArgs e);
    }
}

namespace MQTTnet.Client.Publishing
{
    public enum MqttClientPublishReasonCode
    {
        Success = 0,
        UnspecifiedError = 128
    }

    public class MqttClientPublishResult
    {
        public MqttClientPublishReasonCode ReasonCode { get; set; }
        public string ReasonString { get; set; }
    }
}

namespace MQTTnet.Client.Subscribing
{
    public class MqttClientSubscribeOptions
    {
        public List<MqttTopicFilter> TopicFilters { get; set; } = new List<MqttTopicFilter>();
    }

    /// <summary>
    /// The SUBACK return codes of MQTT 3.1.1: the QoS granted, or 0x80 for a refused filter.
    /// </summary>
    public enum MqttClientSubscribeResultCode
    {
        GrantedQoS0 = 0,
        GrantedQoS1 = 1,
        GrantedQoS2 = 2,
        UnspecifiedError = 128
    }

    public class MqttClientSubscribeResultItem
    {
        public MqttClientSubscribeResultItem(MqttTopicFilter TopicFilter, MqttClientSubscribeResultCode ResultCode)
        {
            this.TopicFilter = TopicFilter;
            this.ResultCode = ResultCode;
        }

        public MqttTopicFilter TopicFilter { get; }
        public MqttClientSubscribeResultCode ResultCode { get; }
    }

    public class MqttClientSubscribeResult
    {
        public List<MqttClientSubscribeResultItem> Items { get; } = new List<MqttClientSubscribeResultItem>();
    }
}

namespace MQTTnet.Client.Unsubscribing
{
    public class MqttClientUnsubscribeOptions
    {
        public List<string> TopicFilters { get; set; } = new List<string>();
    }

    public enum MqttClientUnsubscribeResultCode
    {
        Success = 0,
        NoSubscriptionExisted = 17,
        UnspecifiedError = 128
    }

    public class MqttClientUnsubscribeResultItem
    {
        public MqttClientUnsubscribeResultItem(string strTopicFilter, MqttClientUnsubscribeResultCode ReasonCode)
        {
            TopicFilter = strTopicFilter;
            this.ReasonCode = ReasonCode;
        }

        public string TopicFilter { get; }
        public MqttClientUnsubscribeResultCode ReasonCode { get; }
    }

    public class MqttClientUnsubscribeResult
    {
        public List<MqttClientUnsubscribeResultItem> Items { get; } = new List<MqttClientUnsubscribeResultItem>();
    }
}
