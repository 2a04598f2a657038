using System;

namespace ZENVAREL
{
    /// <summary>
    /// Event argument that allows a simple value to be sent with the event and the receiver to choose to ignore it.
    /// </summary>
    /// <typeparam name="TValue">Type of value you want to send</typeparam>
    public class EventValueArgs<TValue> : EventArgs
    {
        /// <summary>
        /// The value is fixed at construction, and every receiver sees the value passed when the
        /// event was raised.
        /// </summary>
        public TValue Current { get; private set; }

        public EventValueArgs(TValue NewValue)
        {
            Current = NewValue;
        }
    }
}
