/*
 * Loads a key=value properties file into a dictionary that derived classes read through GetValue,
 * which throws PropertyFileException for a missing key.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ArduinoIntegration
{
   public class PropertiesFile
   {
      public PropertiesFile(string strPath)
      {
         m_strPath = strPath;
      }

      public void Refresh()
      {
         char[] cSplit = new char[] { '=' };
         using (StreamReader sr = new StreamReader(m_strPath, System.Text.Encoding.UTF8, true))
         {
            while (sr.Peek() >= 0)
            {
               string strLine = sr.ReadLine();

               if (strLine.TrimStart().StartsWith("#"))
                  continue;

               // Only the first '=' splits, so "a=b=c" stores key "a" with value "b=c". Neither
               // side is trimmed, and lines without '=' are dropped.
               string[] strParts = strLine.Split(cSplit, 2);
               if (strParts.Length == 2)
               {
                  // A repeated key overwrites its earlier value, and entries from a previous
                  // Refresh stay in place.
                  m_Properties[strParts[0]] = strParts[1];
               }
            }
         }
      }

      protected string GetValue(string strValueName)
      {
         string strValue;
         if (m_Properties.TryGetValue(strValueName, out strValue))
            return strValue;

         throw new PropertyFileException("Missing valid " + strValueName, m_strPath);
      }

      protected readonly string m_strPath;
      protected readonly Dictionary<string, string> m_Properties = new Dictionary<string, string>();
   }
}
