using ZENVAREL.Programmers.Properties;
using System;
using System.IO;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// Raised for a bad upload specification file.
   /// </summary>
   class UploadSpecificationException: ApplicationException
   {
      public UploadSpecificationException(string strFilename, string strMessage)
      {
         m_strFilename = strFilename;
         m_strMessage = strMessage;
      }

      public override string Message
      {
         get
         {
            // Only the file name is shown, without its folder.
            return string.Format(Resources.Ex_UploadSpecification, Path.GetFileName(m_strFilename), m_strMessage);
         }
      }

      private string m_strFilename;
      private string m_strMessage;
   }
}
