using System.Text;
using System.Xml;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// Adds the baud rate to the generic settings.
   /// </summary>
   class SerialProgrammerConfiguration: GenericProgrammerConfiguration
   {
      public SerialProgrammerConfiguration(string strId, ProgrammerData Base, XmlNode xnData): base(strId, Base, xnData)
      {
         // The baud element must have text, or construction fails.
         Baud = xnData.SelectSingleNode("baud/text()").Value;
      }

      public override void BuildCommandLine(StringBuilder sbCommandLine)
      {
         base.BuildCommandLine(sbCommandLine);

         sbCommandLine.AppendFormat("-b {0} ", Baud);
      }

      public string Baud { get; private set; }
   }
}
