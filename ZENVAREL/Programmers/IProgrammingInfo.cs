using System.Xml;

namespace ZENVAREL.Programmers
{
    /// <summary>
    /// A named programming entry with a sort position, persisted as XML.
    /// </summary>
    public interface IProgrammingInfo
    {
        string DisplayName { get; set; }
        int SortOrder { get; set; }

        void Save(XmlWriter xwOut);
    }
}
