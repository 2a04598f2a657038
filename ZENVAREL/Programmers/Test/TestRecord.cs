/*
 * Identifies one test by id, order and name, and keeps its last result, reported value and the
 * time it was set. That state changes only through UpdateResult or Reset, and Clone copies all six
 * values into a new record.
 */
using System;
using System.Linq;

namespace ZENVAREL.Programmers.Test
{
    public class TestRecord : ICloneable
    {
        public ushort Id { get; set; }
        public int Order { get; set; }
        public string Name { get; set; }

        private DateTimeOffset m_dtoLastResultSet;
        public DateTimeOffset LastTestRecorded => m_dtoLastResultSet;

        private TestResult m_LastResult;
        public TestResult Result => m_LastResult;

        private string m_strLastValue;
        public string Value => m_strLastValue;

        public void Reset()
        {
            m_dtoLastResultSet = DateTimeOffset.MinValue; // It has to be something to avoid exception
            m_LastResult = TestResult.Unknown;
            m_strLastValue = null;
        }

        /// <summary>
        /// Stamps the local time with offset each time a result is recorded.
        /// </summary>
        public void UpdateResult(TestResult Result, string strValue)
        {
            m_dtoLastResultSet = DateTimeOffset.Now;
            m_LastResult = Result;
            m_strLastValue = strValue;
        }

        /// <summary>
        /// The object initializer can set the private fields because it runs inside TestRecord.
        /// </summary>
        public TestRecord Clone()
        {
            return new TestRecord
            {
                Id = this.Id,
                Order = this.Order,
                Name = this.Name,
                m_dtoLastResultSet = this.m_dtoLastResultSet,
                m_LastResult = this.m_LastResult,
                m_strLastValue = this.m_strLastValue
            };
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
