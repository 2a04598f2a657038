/*
 * Carries the replacement MQTT source configuration to event handlers; a null configuration is
 * rejected at construction.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class ConfigurationChangedEventArgs : EventArgs
    {
        public IMQTTSourceConfiguration Configuration { get; }

        public ConfigurationChangedEventArgs ( IMQTTSourceConfiguration cfg )
        {
            Configuration = cfg ?? throw new ArgumentNullException ( "cfg" );
        }
    }
}
