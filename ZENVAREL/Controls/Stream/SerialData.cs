/*
 * Pairs a single byte of serial traffic with whether it was sent or received. ToString shows the
 * byte as a character prefixed with s or r.
 */
using System;

namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// Stores data and its direction (e.g. received or sent)
    /// </summary>
    public struct SerialData
    {
        public enum DataDirection : byte { Sent, Received }

        public DataDirection Direction;
        public byte Data;

        public override string ToString() {
            // Any direction other than Received is shown with the sent prefix.
            if(Direction != DataDirection.Received) {
                return string.Format("s {0}", Convert.ToChar(Data));
            }
            else {
                return string.Format("r {0}", Convert.ToChar(Data));
            }
        }
    }
}
