/*
 * Event data carrying the test record that just changed; a null record is rejected.
 */
using System;

namespace ZENVAREL.Programmers.Test
{
    public class TestRecordUpdatedEventArgs: EventArgs
    {
        public TestRecord Record { get; }

        public TestRecordUpdatedEventArgs(TestRecord r)
        {
            if (r == null)
            { 
                throw new ArgumentNullException(nameof(r));
            }
            this.Record = r;
        }

    }
}
