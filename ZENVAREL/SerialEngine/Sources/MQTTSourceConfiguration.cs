/*
 * Holds the connection settings for an MQTT client. AssembleOptions turns them into an MQTTnet
 * options builder, and Save and Load persist them to project settings. The password is written
 * through the secure setting API with a fixed prefix, and Load strips that prefix again. When the
 * user chooses to be prompted, only the prefix is stored, so no password is kept. A per-instance
 * GUID is appended to the client id, so two instances with the same ClientId still present
 * distinct ids to the broker.
 */
using System;
using System.Xml.Linq;
using MQTTnet.Client.Options;
using ZENVAREL.Persistence;

namespace ZENVAREL.SerialEngine.Sources
{
    public class MQTTSourceConfiguration : IMQTTSourceConfiguration
    {
        /// <summary>
        /// A new GUID is made per construction and is never loaded or saved. Clone copies it, so a
        /// clone shares the original's broker client id.
        /// </summary>
        public string ClientInstanceId { get; private set; } = Guid.NewGuid ( ).ToString ( );

        public string ClientId { get; set; } = Properties.Resources.DefaultClientId;

        /// <summary>
        /// Port 1883 is the standard unencrypted MQTT port; the empty host must be filled in before
        /// connecting.
        /// </summary>
        public IInternetAddress ServerAddress { get; set; } = new DNSAddress ( string.Empty, 1883 );

        public string SubProtocol { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public bool CleanSession { get; set; } = true;

        public MQTTSourceConfiguration ( ) { }

        /// <summary>
        /// This is a shallow copy, so the clone shares the same ServerAddress object as the
        /// original.
        /// </summary>
        public MQTTSourceConfiguration Clone ( )
        {
            return ( MQTTSourceConfiguration ) MemberwiseClone ( );
        }

        /// <summary>
        /// The builder is returned unbuilt, so the caller can add more options before calling
        /// Build.
        /// </summary>
        public MqttClientOptionsBuilder AssembleOptions ( )
        {
            var builder = new MqttClientOptionsBuilder ( );

            switch ( ConnectionProtocol )
            {
                case MQTTConnectionProtocol.TCP:
                    builder.WithTcpServer ( ServerAddress. Server, ServerAddress. Port );
                    break;

                // The WebSocket URI is assembled by hand; for example, host "h", port 8080 and
                // sub-protocol "ws" give "h:8080/ws".
                case MQTTConnectionProtocol.WebSocket:
                    builder.WithWebSocketServer (
                        $"{ServerAddress.Server}:{ServerAddress.Port}/{SubProtocol}" );
                    break;

                default:
                    throw new SerialEngineException ( $"Unsupported protocol {ConnectionProtocol}" );
            }

            if ( UseTls )
                builder.WithTls ( );
            builder.WithCleanSession ( CleanSession );
            // For example, ClientId "app" becomes "app.<guid>". An empty ClientId leaves the id to
            // the library.
            if ( !string.IsNullOrEmpty ( ClientId ) )
                builder.WithClientId ( ClientId + "." + ClientInstanceId );
            // Credentials are sent when either field is set, so a user name with an empty password
            // still authenticates.
            if ( !string.IsNullOrEmpty ( UserName ) || !string.IsNullOrEmpty ( Password ) )
                builder.WithCredentials ( UserName, Password );

            return builder;
        }

        public MQTTConnectionProtocol ConnectionProtocol { get; set; }

        public bool PromptForPassword { get; set; }

        public bool UseTls { get; set; }

        private const string PasswordKey = "<PASSWORD_KEY>";
        private const string PasswordPrefix = "OrangeTurtle";

        /// <summary>
        /// Nothing is written unless the writer asks for project configuration, so user-only saves
        /// leave these settings untouched.
        /// </summary>
        public void Save ( IStoreWriter sw )
        {
            if ( sw.SaveProjectConfiguration )
            {
                sw.ProjectSettings.Set ( "client-id", ClientId );
                sw.ProjectSettings.Set ( "protocol", ConnectionProtocol.ToString ( ) );
                sw.ProjectSettings.Set ( "server-address", ServerAddressOrDefault.ToXElement ( ) );
                sw.ProjectSettings.Set ( "sub-protocol", SubProtocol );
                sw.ProjectSettings.Set ( "user", UserName );

                // When prompting is on, only the prefix is stored. Load then strips it and gets an
                // empty password, so the user must supply one.
                if ( PromptForPassword )
                    sw.ProjectSettings.SetSecure ( "pass", PasswordPrefix, PasswordKey );
                else
                    sw.ProjectSettings.SetSecure ( "pass", PasswordPrefix + Password, PasswordKey );
                sw.ProjectSettings.Set ( "prompt-password", PromptForPassword );
                sw.ProjectSettings.Set ( "use-tls", UseTls );
                sw.ProjectSettings.Set ( "clean-session", CleanSession );
            }
        }

        /// <summary>
        /// Each key falls back to the current value when absent. The password is the exception: a
        /// missing entry always yields an empty password.
        /// </summary>
        public void Load ( IStoreReader sr )
        {
            ClientId = sr.ProjectSettings.GetOrDefault ( "client-id", ClientId );
            ConnectionProtocol = sr.ProjectSettings.GetOrDefault ( "protocol", ConnectionProtocol );
            // A missing address resets to the default instead of keeping the current one, so
            // loading an old project clears any server set earlier.
            if ( sr.ProjectSettings.TryGet ( "server-address", out XElement xmlAddress ) )
            {
                ServerAddress = IPEndPointAddressBase.Create ( xmlAddress );
            }
            else
            {
                ServerAddress = DefaultServerAddress;
            }
            SubProtocol = sr.ProjectSettings.GetOrDefault ( "sub-protocol", SubProtocol );
            UserName = sr.ProjectSettings.GetOrDefault ( "user", UserName );
            Password = sr.ProjectSettings.GetOrDefaultSecure ( "pass", string.Empty, PasswordKey );
            // Removes the prefix added by Save. For example, the prefix followed by "abc" gives
            // "abc". A stored value shorter than the prefix is treated as no password.
            if ( Password.Length >= PasswordPrefix.Length )
                Password = Password.Substring ( PasswordPrefix.Length );
            else
                Password = string.Empty;
            PromptForPassword = sr.ProjectSettings.GetOrDefault ( "prompt-password", PromptForPassword );
            UseTls = sr.ProjectSettings.GetOrDefault ( "use-tls", UseTls );
            CleanSession = sr.ProjectSettings.GetOrDefault ( "clean-session", CleanSession );
        }

        /// <summary>
        /// Guards Save against a null ServerAddress, which the public setter allows.
        /// </summary>
        private IInternetAddress ServerAddressOrDefault => ServerAddress ?? DefaultServerAddress;

        /// <summary>
        /// A new instance is returned on every access, so a caller that changes it does not affect
        /// later defaults.
        /// </summary>
        private static IInternetAddress DefaultServerAddress => new DNSAddress ( string.Empty, 1883 );
    }
}
