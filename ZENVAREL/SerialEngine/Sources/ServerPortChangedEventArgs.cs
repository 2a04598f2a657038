/*
 * Carries a new server port number to event handlers, with no range check applied.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class ServerPortChangedEventArgs : EventArgs
    {
        public int ServerPort { get; }

        public ServerPortChangedEventArgs ( int nServerPort )
        {
            ServerPort = nServerPort;
        }
    }
}
