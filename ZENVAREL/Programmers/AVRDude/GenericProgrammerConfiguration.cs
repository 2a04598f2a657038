using System;
using System.Text;
using System.Xml;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// Settings for one programmer on one device. A null Protocol, EraseChip or DisableAutoErase
   /// falls back to the BaseProgrammer value.
   /// </summary>
   class GenericProgrammerConfiguration
   {
      public GenericProgrammerConfiguration(string strId, ProgrammerData Base, XmlNode xnData)
      {
         if (string.IsNullOrEmpty(strId))
         {
            throw new ArgumentNullException(nameof(strId));
         }
         if (xnData == null)
         {
            throw new ArgumentNullException(nameof(xnData));
         }

         BaseProgrammer = Base ?? throw new ArgumentNullException(nameof(Base));
         Id = strId;

         // Missing elements leave these null.
         Protocol = xnData.SelectSingleNode("protocol")?.InnerText;
         ExtraParameters = xnData.SelectSingleNode("parameters")?.InnerText;

         // An element whose text is not "true" or "false" turns the option on. A missing element
         // leaves it null, so the base programmer decides.
         XmlNode xn = xnData.SelectSingleNode("disable-auto-erase");
         if (xn != null)
         {
            if (bool.TryParse(xn.InnerText, out bool bResult))
            {
               DisableAutoErase = bResult;
            }
            else
            {
               DisableAutoErase = true;
            }
         }

         xn = xnData.SelectSingleNode("erase-chip");
         if (xn != null)
         {
            if (bool.TryParse(xn.InnerText, out bool bResult))
            {
               EraseChip = bResult;
            }
            else
            {
               EraseChip = true;
            }
         }
      }

      /// <summary>
      /// Appends -c, then -e, then -D, then the device's extra parameters, then the programmer's.
      /// Each ends with a space so the caller can keep appending.
      /// </summary>
      public virtual void BuildCommandLine(StringBuilder sbCommandLine)
      {
         string strProtocol = Protocol ?? BaseProgrammer.Protocol;
         sbCommandLine.AppendFormat("-c {0} ", strProtocol);

         if (EraseChip ?? BaseProgrammer.EraseChip)
         {
            sbCommandLine.Append("-e ");
         }

         if (DisableAutoErase ?? BaseProgrammer.DisableAutoErase)
         {
            sbCommandLine.Append("-D ");
         }

         if (!string.IsNullOrEmpty(ExtraParameters))
         {
            sbCommandLine.Append(ExtraParameters);
            sbCommandLine.Append(' ');
         }

         if (!string.IsNullOrEmpty(BaseProgrammer.ExtraParameters))
         {
            sbCommandLine.Append(BaseProgrammer.ExtraParameters);
            sbCommandLine.Append(' ');
         }
      }

      public string Id { get; private set; }
      public ProgrammerData BaseProgrammer { get; }
      public string Protocol { get; }
      public bool? DisableAutoErase { get; }
      public bool? EraseChip { get; }
      public string ExtraParameters { get; }
   }
}
