using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using ZENVAREL.Programmers.Properties;
using System.Windows.Forms;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// One device type: the part name passed with -p, plus its per-programmer configurations keyed
   /// by programmer id.
   /// </summary>
   public class DeviceTemplate
    {
      string m_strPart;

      public string Id { get; private set; }

      public string DisplayName { get; private set; }

      public DeviceTemplate(string strId, XmlNode xnSource, List<ProgrammerData> SupportedProgrammers)
      {
          Id = strId;
          m_ProgrammerConfigurations = new Dictionary<string, GenericProgrammerConfiguration>();

            // The name and part elements are required; construction fails without them.
            DisplayName = xnSource.SelectSingleNode("name/text()").Value;
            m_strPart = xnSource.SelectSingleNode("part/text()").Value;

         foreach (XmlNode xn in xnSource.SelectNodes("programmer/device"))
         {
            // Every device entry needs an id attribute, and a repeated id makes Add throw. If no
            // supported programmer has that id, Base is null and the configuration constructor
            // throws.
            string strProgrammerId = xn.Attributes["id"].Value;
            ProgrammerData Base = SupportedProgrammers.FirstOrDefault(x => x.Id == strProgrammerId);

            GenericProgrammerConfiguration gpc;
            // Only the "serial" id gets the configuration that adds a baud rate.
            if (strProgrammerId.Equals("serial"))
            {
               gpc = new SerialProgrammerConfiguration(strProgrammerId, Base, xn);
            }
            else
            {
               gpc = new GenericProgrammerConfiguration(strProgrammerId, Base, xn);
            }
            m_ProgrammerConfigurations.Add(strProgrammerId, gpc);
         }
      }

      public bool SupportsProgrammer(string strProgrammerId)
      {
         return m_ProgrammerConfigurations.ContainsKey(strProgrammerId);
      }

      public IEnumerable<string> SupportedProgrammers
      {
         get
         {
            foreach (string str in m_ProgrammerConfigurations.Keys)
               {
               yield return str;
            }
         }
      }
      /// <summary>
      /// A .musx file is an XML upload specification that can write several memories and fuses. Any
      /// other file is written as Intel HEX to the chosen memory. The -V option turns verification
      /// off.
      /// </summary>
      public string BuildUploadToDeviceCommandLine(string strSourcePath, string strConfigFilePath, string strProgrammerId, string strPort, EMemoryType MemoryType, bool bVerify)
      {
         strConfigFilePath = ResolveConfigFilePath(strConfigFilePath);
         StringBuilder sbCommandLine = CreateMandatoryCommandLineElements(strProgrammerId, strPort, strConfigFilePath);

         if (!bVerify)
         {
            sbCommandLine.Append("-V ");
         }

         if (string.Equals(Path.GetExtension(strSourcePath), ".musx", StringComparison.OrdinalIgnoreCase))
         {
            sbCommandLine.Append(BuildOperation(strSourcePath, strPort));
         }
         else
         {
            sbCommandLine.Append(BuildOperation(MemoryType, EOperation.Write, strSourcePath, strPort));
         }

            return sbCommandLine.ToString();
        }

        public string BuildCalibrateOscillatorCommandLine(string strConfigFilePath, string strProgrammerId, string strPort)
        {
         strConfigFilePath = ResolveConfigFilePath(strConfigFilePath);

         StringBuilder sbCommandLine = CreateMandatoryCommandLineElements(strProgrammerId, strPort, strConfigFilePath);
         sbCommandLine.Append("-O ");
         return sbCommandLine.ToString();
      }

      /// <summary>
      /// Create the leading portion of the AVRDude command line from the configuration file
      /// with the specified name.
      /// </summary>
      /// <param name="strProgrammerId">AVRDude Programmer Identifier.</param>
      /// <param name="strPort">Name of the serial port that AVRDude will connect to.</param>
      /// <param name="strConfigFilePath">Full path to the AVRDude configuration file.</param>
      /// <returns>Command line arguments to start up AVRDude.</returns>
      StringBuilder CreateMandatoryCommandLineElements(string strProgrammerId, string strPort, string strConfigFilePath)
      {
         StringBuilder sbCommandLine = new StringBuilder();

         // A programmer this device was not configured for throws UnsupportedProgrammerException.
         if (!m_ProgrammerConfigurations.ContainsKey(strProgrammerId))
         {
            throw new UnsupportedProgrammerException(strProgrammerId);
         }

         GenericProgrammerConfiguration gpc = m_ProgrammerConfigurations[strProgrammerId];

         // Order is the configuration file, doubled verbosity, part and port, then the programmer
         // arguments.
         sbCommandLine.AppendFormat("-C \"{0}\" ", strConfigFilePath);
         sbCommandLine.AppendFormat("-v -v ");
         sbCommandLine.AppendFormat("-p {0} -P {1} ", m_strPart, strPort);
         gpc.BuildCommandLine(sbCommandLine);

         return sbCommandLine;
      }

      /// <summary>
      /// An empty path falls back to the AVRDudeConfigPath setting. If that setting is relative, it
      /// is resolved against the application startup folder.
      /// </summary>
      static string ResolveConfigFilePath(string strConfigFilePath)
      {
         if (string.IsNullOrEmpty(strConfigFilePath))
         {
            if (Path.IsPathRooted(Properties.Settings.Default.AVRDudeConfigPath))
            {
               strConfigFilePath = Properties.Settings.Default.AVRDudeConfigPath;
            }
            else
            {
               strConfigFilePath = Path.Combine(Application.StartupPath, Properties.Settings.Default.AVRDudeConfigPath);
            }
         }

         return strConfigFilePath;
      }

      /// <summary>
      /// Builds the -U operations from the specification's upload element for this part. Every
      /// value taken from the file is quoted.
      /// </summary>
      string BuildOperation(string strSourcePath, string strPort)
      {
         StringBuilder sbOperation = new StringBuilder();
         try
         {
            XmlDocument xdUploadSpecification = new XmlDocument();
            // With no resolver, loading does not fetch external resources.
            xdUploadSpecification.XmlResolver = null;
            xdUploadSpecification.Load(strSourcePath);
            XmlNode xn = xdUploadSpecification.SelectSingleNode(string.Format("/upload-specification/upload[@part='{0}']", m_strPart));

            if (xn == null)
            {
               throw new UploadSpecificationException(strSourcePath, string.Format(Resources.Err_PartSpecMissing, m_strPart));
            }

               // The bit clock is applied only when the port is "usb".
               if (string.Equals(strPort, "usb"))
               {
                  XmlNode xnBitClock = xn.Attributes.GetNamedItem("bitclock");
                  if (xnBitClock != null)
                  {
                     sbOperation.AppendFormat("-B {0} ", QuoteArgument(xnBitClock.Value));
                  }
            }

            // Any chip-erase value starting with y, in any case, adds -e.
            string strEraseChipOption = xn.Attributes.GetNamedItem("chip-erase")?.Value?.ToLower();
            if (!string.IsNullOrEmpty(strEraseChipOption) && (strEraseChipOption[0] == 'y'))
            {
               sbOperation.Append("-e ");
            }

            string strDirectory = Path.GetDirectoryName(strSourcePath);
            foreach (XmlNode xnOperation in xn.SelectNodes("memory"))
            {
               // Every memory element needs a type attribute.
               string strMemoryType = xnOperation.Attributes["type"].Value;
               string strInnerText = xnOperation.InnerText;

               switch (strMemoryType)
               {
                  case "lock":
                  case "hfuse":
                  case "efuse":
                  case "lfuse":
                     // Fuse and lock values are passed inline with the :m format.
                     sbOperation.AppendFormat("-U {0}:w:{1}:m ", strMemoryType, QuoteArgument(strInnerText));
                     break;
                  case "boot":
                  case "flash":
                  case "eeprom":
                  case "application":
                     XmlNode xnAdditionalAttribute = xnOperation.Attributes.GetNamedItem("format");
                     // Without a format attribute, "a" asks AVRDUDE to detect the file format.
                     string strFormat = (xnAdditionalAttribute == null) ? "a" : xnAdditionalAttribute.Value;

                     xnAdditionalAttribute = xnOperation.Attributes.GetNamedItem("erase");
                     // Only the exact value "no" disables auto-erase.
                     if ((xnAdditionalAttribute != null) && string.Equals(xnAdditionalAttribute.Value, "no"))
                     {
                        sbOperation.Append("-D ");
                     }

                     string strFilePath;
                     // A leading "|" marks a path relative to the specification file's folder. For
                     // example, "|fw.hex" becomes fw.hex in that folder.
                     if (strInnerText.StartsWith("|"))
                     {
                        strFilePath = Path.Combine(strDirectory, strInnerText.Substring(1));
                     }
                     else
                     {
                        strFilePath = strInnerText;
                     }

                     sbOperation.AppendFormat("-U {0}:w:{1}:{2} ", strMemoryType, QuoteArgument(strFilePath), QuoteArgument(strFormat));
                     break;
                  default:
                     throw new UploadSpecificationException(strSourcePath, string.Format(Resources.Err_UnknownMemoryType, strMemoryType));
               }
            }
            return sbOperation.ToString();
         }
         catch (XmlException ex)
         {
            throw new UploadSpecificationException(strSourcePath, ex.Message);
         }
      }

      /// <summary>
      /// Quotes a value for Windows argument parsing. Backslashes before a quote are doubled plus
      /// one, and trailing backslashes are doubled before the closing quote. For example, a\"b
      /// becomes "a\\\"b", and C:\dir\ becomes "C:\dir\\". Null gives "".
      /// </summary>
      static string QuoteArgument(string strValue)
      {
         StringBuilder sbQuoted = new StringBuilder("\"");
         int nBackslashes = 0;
         foreach (char ch in strValue ?? string.Empty)
         {
            if (ch == '\\')
            {
               nBackslashes++;
               continue;
            }
            sbQuoted.Append('\\', (ch == '"') ? (nBackslashes * 2) + 1 : nBackslashes);
            sbQuoted.Append(ch);
            nBackslashes = 0;
         }
         sbQuoted.Append('\\', nBackslashes * 2);
         sbQuoted.Append('"');
         return sbQuoted.ToString();
      }

      public enum EMemoryType
        {
            EEPROM,
            Flash
      }

      /// <summary>
      /// Unlike the upload builder, this uses the configuration path as given, and an unknown
      /// programmer raises KeyNotFoundException.
      /// </summary>
      public string BuildDownloadFromDeviceCommandLine(string strDestinationPath, string strConfigFilePath, string strProgrammerId, string strPort, EMemoryType MemoryType)
      {
            StringBuilder sbCommandLine = new StringBuilder();

         GenericProgrammerConfiguration gpc = m_ProgrammerConfigurations[strProgrammerId];

         sbCommandLine.AppendFormat("-C \"{0}\" ", strConfigFilePath);
         sbCommandLine.AppendFormat("-v -v ");
         sbCommandLine.AppendFormat("-p {0} -P {1} ", m_strPart, strPort);
         gpc.BuildCommandLine(sbCommandLine);

            sbCommandLine.Append(BuildOperation(MemoryType, EOperation.Read, strDestinationPath, strPort));

            return sbCommandLine.ToString();
        }

      /// <summary>
      /// Always uses Intel HEX (:i). The operation letter comes from the EOperation value.
      /// </summary>
      string BuildOperation(EMemoryType MemoryType, EOperation Operation, string strPath, string strPort)
        {
         StringBuilder sbCommandLine = new StringBuilder();

            if (MemoryType == EMemoryType.EEPROM)
            {
            // No trailing space, because this is always the last argument.
            sbCommandLine.AppendFormat("-U eeprom:{0}:\"{1}\":i", (char)Operation, strPath);
            }
            else if (MemoryType == EMemoryType.Flash)
            {
            sbCommandLine.AppendFormat("-U flash:{0}:\"{1}\":i", (char)Operation, strPath);
         }
         else
         {
            throw new ArgumentOutOfRangeException(nameof(MemoryType));
            }

            return sbCommandLine.ToString();
      }

       /// <summary>
       /// The values are the AVRDUDE operation letters, used by casting to char.
       /// </summary>
       enum EOperation
      {
         Read = 'r',
         Write = 'w'
      }


      #region Overrides
      /// <summary>
      /// Lists show the display name.
      /// </summary>
      public override string ToString()
      {
         return DisplayName;
      }
      #endregion

      private Dictionary<string, GenericProgrammerConfiguration> m_ProgrammerConfigurations;
   }
}
