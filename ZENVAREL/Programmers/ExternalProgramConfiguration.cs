/*
 * Holds the settings for running an external program as a programming step and round-trips them
 * through XML. The constructor hands an optional node to Load, and Save writes back the same
 * element names that Load selects, so a saved node can be loaded again. Most elements that are
 * missing on load fall back to defaults, but sort-order and time-out must be present. DisplayName
 * raises DisplayNameChanged only when the new text differs from the old.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Storage;

namespace ZENVAREL.Programmers
{
    [CreationId("ZENVAREL.Programming.ExtProg")]
    public class ExternalProgramConfiguration :
        IProgrammingInfo
    {
        /// <summary>
        /// Backing field for DisplayName; Load writes it directly, so loading never raises
        /// DisplayNameChanged.
        /// </summary>
        string m_strDisplayName = "External Program";

        #region Construction
        /// <summary>
        /// With no node, every property keeps its initializer: TimeOut 10, an empty FilePath, and
        /// PortsToClose null.
        /// </summary>
        public ExternalProgramConfiguration(XmlNode xnData = null )
        {
            if (xnData != null)
            {
                Load(xnData);
            }
        }

        private void Load(XmlNode xnData)
        {
            XmlNode xn = xnData.SelectSingleNode("display-name/text()");
            // A missing display-name gives an empty name, not the "External Program" default.
            this.m_strDisplayName = xn == null ? string.Empty : xn.Value;

            xn = xnData.SelectSingleNode("sort-order/text()");
            // sort-order and time-out are read without a null fallback, so both elements must
            // exist; XmlConvert.ToInt32 also throws on text that is not an integer.
            this.SortOrder = XmlConvert.ToInt32(xn.Value);

            xn = xnData.SelectSingleNode("time-out/text()");
            this.TimeOut = XmlConvert.ToInt32(xn.Value);

            xn = xnData.SelectSingleNode("wait-for-close/text()");
            this.WaitForProgramToClose = xn == null ? false : XmlConvert.ToBoolean(xn.Value);

            xn = xnData.SelectSingleNode("check-result-success/text()");
            this.CheckResultCodeForSuccess = xn == null ? false : XmlConvert.ToBoolean(xn.Value);

            xn = xnData.SelectSingleNode("success-result/text()");
            this.ResultForSuccess = xn == null ? 0 : XmlConvert.ToInt32(xn.Value);

            xn = xnData.SelectSingleNode("close-ports/text()");
            this.ClosePorts = xn == null ? false : XmlConvert.ToBoolean(xn.Value);

            xn = xnData.SelectSingleNode("ports-to-close/text()");
            this.PortsToClose = xn?.Value ?? string.Empty;

            // Selects the element itself rather than its text, because the whole node goes to the
            // FilePath constructor, mirroring Save, which lets ProgramPath write inside a
            // program-path element.
            xn = xnData.SelectSingleNode("program-path");
            this.ProgramPath = xn == null ? new FilePath() : new FilePath(xn);
        }
        #endregion

        #region Save
        /// <summary>
        /// Writes a flat run of elements into whatever element the caller has already opened.
        /// </summary>
        public void Save(XmlWriter xwOut)
        {
            xwOut.WriteElementString("display-name", this.m_strDisplayName);
            xwOut.WriteElementString("sort-order", XmlConvert.ToString(SortOrder));
            xwOut.WriteElementString("time-out", XmlConvert.ToString(TimeOut));
            // XmlConvert writes booleans as "true" or "false", which XmlConvert.ToBoolean in Load
            // reads back.
            xwOut.WriteElementString("wait-for-close", XmlConvert.ToString(WaitForProgramToClose));
            xwOut.WriteElementString("check-result-success", XmlConvert.ToString(CheckResultCodeForSuccess));
            xwOut.WriteElementString("success-result", XmlConvert.ToString(ResultForSuccess));

            xwOut.WriteElementString("close-ports", XmlConvert.ToString(ClosePorts));
            xwOut.WriteElementString("ports-to-close", PortsToClose);


            xwOut.WriteStartElement("program-path");
            this.ProgramPath.Save(xwOut);
            xwOut.WriteEndElement();
        }
        #endregion

        public event EventHandler DisplayNameChanged;
        public string DisplayName
        {
            get
            {
                return m_strDisplayName;
            }
            set
            {
                // Ordinal comparison, so assigning the same text raises no event, while a change
                // of case does.
                if (!string.Equals(m_strDisplayName, value))
                {
                    m_strDisplayName = value;
                    EventHelper.Dispatch(DisplayNameChanged, this);
                }
            }
        }
        public int SortOrder { get; set; }

        public FilePath ProgramPath { get; set; } = new FilePath();

        public bool WaitForProgramToClose { get; set; }
        public int TimeOut { get; set; } = 10;

        public bool CheckResultCodeForSuccess { get; set; }
        public int ResultForSuccess { get; set; }
        public bool ClosePorts { get; set; }
        public string PortsToClose { get; set; }
   
    }
}
