using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZENVAREL.Programmers.AVRDude;

namespace ZENVAREL.Programmers
{
   /// <summary>
   /// Programmers and device templates read from template files:
   /// device-templates/programmers/programmer[@id] and device-templates/devices/device[@id]. A
   /// later file replaces entries with the same id; its devices may use the programmers of an
   /// earlier file.
   /// </summary>
   public class DeviceTemplateManager: IDeviceTemplateManager
   {
      public IList<ProgrammerData> Programmers => m_Programmers;
      public List<DeviceTemplate> Templates { get; } = new List<DeviceTemplate>();

      public void LoadTemplates(string strTemplateFilePath)
      {
         XmlDocument xd = new XmlDocument();
         xd.XmlResolver = null;
         xd.Load(strTemplateFilePath);

         foreach (XmlNode xn in xd.SelectNodes("/device-templates/programmers/programmer"))
         {
            ProgrammerData Programmer = new ProgrammerData(xn);
            m_Programmers.RemoveAll(x => x.Id == Programmer.Id);
            m_Programmers.Add(Programmer);
         }

         foreach (XmlNode xn in xd.SelectNodes("/device-templates/devices/device"))
         {
            DeviceTemplate Template = new DeviceTemplate(xn.Attributes["id"].Value, xn, m_Programmers);
            Templates.RemoveAll(x => x.Id == Template.Id);
            Templates.Add(Template);
         }
      }

      public DeviceTemplate GetTemplateWithId(string strId)
      {
         return Templates.FirstOrDefault(x => x.Id == strId);
      }

      readonly List<ProgrammerData> m_Programmers = new List<ProgrammerData>();
   }
}
