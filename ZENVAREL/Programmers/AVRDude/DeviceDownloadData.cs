/*
 * A programming job that reads one memory type of the device into a destination file, adding both
 * to the shared job fields in XML. The constructor loads from a node when given one and names the
 * job "Download" when no display name was stored. Save writes the base elements, then destination
 * and memory, and Load reads them back after the base.
 */
using System.Xml;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// A download job: reads a memory of the device into a file.
   /// </summary>
   [CreationId("ZENVAREL.AVRDude.DeviceDownloadData")]
   public class DeviceDownloadData: CommonProgrammingData
   {
      public DeviceDownloadData(XmlNode xnData = null)
      {
         // Field initializers have run before this body, so Load overwrites the Flash and
         // empty-path defaults.
         if (xnData != null)
         {
            Load(xnData);
         }

         if (string.IsNullOrEmpty(m_strDisplayName))
         {
            m_strDisplayName = "Download";
         }
      }

      public FilePath Destination
      {
         get
         {
            return m_Destination;
         }
         set
         {
            m_Destination = value;
            NotifyPropertyChanged(nameof(Destination));
         }
      }

      public DeviceTemplate.EMemoryType MemoryType
      {
         get
         {
            return m_MemoryType;
         }
         set
         {
            m_MemoryType = value;
            NotifyPropertyChanged(nameof(MemoryType));
         }
      }

      public override void Save(XmlWriter xwOut)
      {
         base.Save(xwOut);

         xwOut.WriteStartElement("destination");
         m_Destination.Save(xwOut);
         xwOut.WriteEndElement();
         xwOut.WriteElementString("memory", m_MemoryType.ToString());
      }

      public override void Load(XmlNode xnData)
      {
         base.Load(xnData);

         XmlNode xn = xnData.SelectSingleNode("destination");
         // A missing destination element resets to an empty path rather than keeping the previous
         // one.
         m_Destination = (xn == null) ? new FilePath() : new FilePath(xn);

         xn = xnData.SelectSingleNode("memory/text()");
         // An absent or unparsable memory value falls back to Flash; a valid value is the enum
         // name Save wrote with ToString.
         if ((xn == null) || !System.Enum.TryParse(xn.Value, out m_MemoryType))
         {
            m_MemoryType = DeviceTemplate.EMemoryType.Flash;
         }
      }

      FilePath m_Destination = new FilePath();
      DeviceTemplate.EMemoryType m_MemoryType = DeviceTemplate.EMemoryType.Flash;
   }
}
