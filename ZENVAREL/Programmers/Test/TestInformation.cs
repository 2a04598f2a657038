/*
 * Holds a named set of device tests and the latest result of each, together with settings for how
 * a test run is started, and stores them as XML. Load reads the same element layout that Save
 * writes. Results arrive through UpdateTestResult, matched by id or by name, and each change
 * raises TestRecordUpdated with the record. GetAggregateResult combines the per-test results and
 * the end-of-test flag into one verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using ZENVAREL;
using ZENVAREL.Factory;

namespace ZENVAREL.Programmers.Test
{
    [CreationId("ZENVAREL.Programming.Test")]
    public class TestInformation : IProgrammingInfo
   {
        /// <summary>
        /// Set by ReceivedEndOfTest and cleared by ResetTests. It lets GetAggregateResult treat
        /// still-unknown tests as failures.
        /// </summary>
        private bool m_bReceivedEndOfTest;
        private string m_strDisplayName = "Tests";
        private readonly List<TestRecord> m_TestRecords = new List<TestRecord>();

        // Other properties/fields
        public int TimeOut { get; set; } = 10;
        public string MessageToStartTest { get; set; } = string.Empty;
        public int StartMessageDelay { get; set; } = 1000;

        /// <summary>
        /// Ctor to an object that uses XmlNode as data source.
        /// </summary>
        public TestInformation(XmlNode xnData = null)
        {
            if (xnData != null)
            {
                Load(xnData);
            }
        }

        /// <summary>
        /// Loads data into this object from an XmlNode.
        /// </summary>
        private void Load(XmlNode xnData)
        {
            //-- Serializable Data
            XmlNode xnTemp = xnData.SelectSingleNode("display-name/text()");
            m_strDisplayName = (xnTemp == null) ? string.Empty : xnTemp.Value;

            xnTemp = xnData.SelectSingleNode("sort-order/text()");
            SortOrder = XmlConvert.ToInt32(xnTemp.Value);

            //-- other properties
            //---- Time out in seconds
            xnTemp = xnData.SelectSingleNode("time-out/text()");
            TimeOut = XmlConvert.ToInt32(xnTemp.Value);

            xnTemp = xnData.SelectSingleNode("source-id/text()");
            SourceId = XmlConvert.ToInt32(xnTemp.Value);

            xnTemp = xnData.SelectSingleNode("send-message-to-start-test/text()");
            SendMessageToStartTest = (xnTemp == null) ? false : XmlConvert.ToBoolean(xnTemp.Value);

            //---- message to start test, in case the device doesnt start tests without that to start
            xnTemp = xnData.SelectSingleNode("message-to-start-test/text()");
            MessageToStartTest = (xnTemp == null) ? string.Empty : xnTemp.Value;

            xnTemp = xnData.SelectSingleNode("start-message-delay/text()");
            if (xnTemp != null)
            {
                StartMessageDelay = XmlConvert.ToInt32(xnTemp.Value);
            }

            // Each test needs id, order and name attributes, and id must fit a ushort (0 to
            // 65535). Records are appended, which works here because Load only runs from the
            // constructor on an empty list.
            foreach (XmlNode xnTest in xnData.SelectNodes("tests/test"))
            {
                ushort nId = XmlConvert.ToUInt16(xnTest.Attributes["id"].Value);
                int nOrder = XmlConvert.ToInt32(xnTest.Attributes["order"].Value);
                string strName = xnTest.Attributes["name"].Value;

                m_TestRecords.Add(new TestRecord { Id = nId, Order = nOrder, Name = strName });
            }
        }

        /// <summary>
        /// Save storable properties.
        /// </summary>
        public void Save(XmlWriter xwOut)
        {
            xwOut.WriteElementString("display-name", m_strDisplayName);
            xwOut.WriteElementString("sort-order", XmlConvert.ToString(SortOrder));

            //-- other properties
            xwOut.WriteElementString("time-out", XmlConvert.ToString(TimeOut));
            xwOut.WriteElementString("source-id", XmlConvert.ToString(SourceId));
            xwOut.WriteElementString("send-message-to-start-test", XmlConvert.ToString(SendMessageToStartTest));
            xwOut.WriteElementString("message-to-start-test", MessageToStartTest);
            xwOut.WriteElementString("start-message-delay", XmlConvert.ToString(StartMessageDelay));

            xwOut.WriteStartElement("tests");
            foreach (TestRecord tr in m_TestRecords)
            {
                xwOut.WriteStartElement("test");

                xwOut.WriteAttributeString("id", XmlConvert.ToString(tr.Id));
                xwOut.WriteAttributeString("order", XmlConvert.ToString(tr.Order));
                xwOut.WriteAttributeString("name", tr.Name);

                xwOut.WriteEndElement();
            }
            xwOut.WriteEndElement();
        }

        public event EventHandler DisplayNameChanged;
        public string DisplayName
        {
            get
            {
                return m_strDisplayName;
            }
            set
            {
                // The ordinal comparison means DisplayNameChanged fires only on an actual change.
                if (!string.Equals(m_strDisplayName, value))
                {
                    m_strDisplayName = value;
                    EventHelper.Dispatch(DisplayNameChanged, this);
                }
            }
        }

        public int SortOrder { get; set; }
        public int SourceId { get; set; }
        public bool SendMessageToStartTest { get; set; }

        internal event EventHandler<TestRecordUpdatedEventArgs> TestRecordUpdated;

        public IEnumerable<TestRecord> Tests => m_TestRecords;
        public void AddTest(TestRecord NewRecord)
        {
            m_TestRecords.Add(NewRecord);
        }
        public void RemoveTest(TestRecord OldRecord)
        {
            m_TestRecords.Remove(OldRecord);
        }
        /// <summary>
        /// Updates the first record with a matching id. An unknown id is ignored, with no event
        /// raised.
        /// </summary>
        public void UpdateTestResult(int nId, TestResult Result, string strValue)
        {
            TestRecord Record = m_TestRecords.FirstOrDefault(x => x.Id == nId);
            if (Record != null)
            {
                Record.UpdateResult(Result, strValue);
                EventHelper.Dispatch(TestRecordUpdated, this, () => new TestRecordUpdatedEventArgs(Record));
            }
        }
        /// <summary>
        /// Matches the name case-insensitively, so "Voltage" updates a record named "VOLTAGE".
        /// </summary>
        public void UpdateTestResult(string strName, TestResult Result, string strValue)
        {
            TestRecord Record = m_TestRecords.FirstOrDefault(x => String.Equals(x.Name, strName, StringComparison.OrdinalIgnoreCase));
            if (Record != null)
            {
                Record.UpdateResult(Result, strValue);
                EventHelper.Dispatch(TestRecordUpdated, this, () => new TestRecordUpdatedEventArgs(Record));
            }
        }
        public void ReceivedEndOfTest()
        {
            m_bReceivedEndOfTest = true;
        }

        /// <summary>
        /// Raises one TestRecordUpdated per record, so listeners can clear every row.
        /// </summary>
        public void ResetTests()
        {
            foreach (TestRecord tr in m_TestRecords)
            {
                tr.Reset();
                EventHelper.Dispatch(TestRecordUpdated, this, () => new TestRecordUpdatedEventArgs(tr));
            }
            m_bReceivedEndOfTest = false;
        }
        /// <summary>
        /// Traced: no failures and no unknowns, including an empty list, gives Pass. Otherwise,
        /// after end of test, 3 passes and 1 unknown gives Fail. Before end of test, any failure
        /// with no unknowns gives Fail, and any remaining unknown gives Unknown.
        /// </summary>
        public TestResult GetAggregateResult()
        {
            int nPased = m_TestRecords.Where(x => x.Result == TestResult.Pass).Count();
            int nFailed = m_TestRecords.Where(x => x.Result == TestResult.Fail).Count();
            int nUnknown = m_TestRecords.Where(x => x.Result == TestResult.Unknown).Count();

            if (nFailed == 0 && nUnknown == 0)
            {
                return TestResult.Pass;
            }
            if (m_bReceivedEndOfTest)
            {
                return TestResult.Fail;
            }
            if (nUnknown == 0)
            {
                return TestResult.Fail;
            }
            return TestResult.Unknown;
        }
    }


}
