using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Xml;

namespace ZENVAREL.Programmers
{
   /// <summary>
   /// One programmer from a template file's programmers/programmer element: the avrdude protocol
   /// (-c), its options and the ports it connects through. Fixed ports (such as "usb") come from
   /// port elements; serial-ports set to true adds the machine's serial ports.
   /// </summary>
   public class ProgrammerData
   {
      public ProgrammerData(XmlNode xnSource)
      {
         Id = xnSource.Attributes["id"].Value;
         DisplayName = xnSource.SelectSingleNode("name/text()")?.Value ?? Id;
         Protocol = xnSource.SelectSingleNode("protocol/text()")?.Value ?? Id;
         ExtraParameters = xnSource.SelectSingleNode("parameters/text()")?.Value;
         EraseChip = ReadFlag(xnSource, "erase-chip");
         DisableAutoErase = ReadFlag(xnSource, "disable-auto-erase");
         m_bSerialPorts = ReadFlag(xnSource, "serial-ports");
         foreach (XmlNode xn in xnSource.SelectNodes("port/text()"))
         {
            m_FixedPorts.Add(xn.Value);
         }
      }

      static bool ReadFlag(XmlNode xnSource, string strElement)
      {
         XmlNode xn = xnSource.SelectSingleNode(strElement + "/text()");
         return (xn != null) && XmlConvert.ToBoolean(xn.Value);
      }

      public string Id { get; }
      public string DisplayName { get; }
      public string Protocol { get; }
      public bool EraseChip { get; }
      public bool DisableAutoErase { get; }
      public string ExtraParameters { get; }

      public IEnumerable<string> AvailablePorts()
      {
         return m_bSerialPorts ? m_FixedPorts.Concat(SerialPort.GetPortNames()) : m_FixedPorts;
      }

      /// <summary>
      /// A port that is not there now (an unplugged board) is still supported by a serial
      /// programmer.
      /// </summary>
      public bool SupportedPort(string strPort)
      {
         return m_bSerialPorts || m_FixedPorts.Contains(strPort);
      }

      public override string ToString()
      {
         return DisplayName;
      }

      readonly List<string> m_FixedPorts = new List<string>();
      readonly bool m_bSerialPorts;
   }
}
