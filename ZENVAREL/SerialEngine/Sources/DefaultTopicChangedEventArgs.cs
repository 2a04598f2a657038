/*
 * Carries a new default topic string to event handlers, unvalidated, so it may be null.
 */
using System;

namespace ZENVAREL.SerialEngine.Sources
{
    public class DefaultTopicChangedEventArgs : EventArgs
    {
        public string NewTopic { get; }

        public DefaultTopicChangedEventArgs ( string strNewTopic )
        {
            NewTopic = strNewTopic;
        }
    }
}
