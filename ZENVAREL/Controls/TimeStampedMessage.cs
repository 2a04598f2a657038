using System;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Represents a pairing of a time stamp and an associated message.
    /// </summary>
    public class TimeStampedMessage
    {
        /// <summary>
        /// Gets the time at which this message was generated.
        /// </summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// Gets the message associated with the timestamp.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Creates a new TimeStampMessage with a new timestamp
        /// with a message.
        /// </summary>
        /// <param name="strMessage">The message to use.</param>
        public TimeStampedMessage(string strMessage)
        {
            // DateTime.Now is local time taken when the object is constructed, not when the
            // message text was produced.
            TimeStamp = DateTime.Now;
            Message = strMessage;
        }
    }
}
