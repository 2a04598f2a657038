/*
 * Carries a new server host name to event handlers, unvalidated, so it may be null.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class ServerNameChangedEventArgs : EventArgs
    {
        public string Server { get; }

        public ServerNameChangedEventArgs ( string strServer )
        {
            Server = strServer;
        }
    }
}
