using ZENVAREL.Persistence;
using ZENVAREL.Programmers.Properties;
using ZENVAREL.Project;
using System;
using System.IO;
using System.Xml;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// An upload job: the firmware path and whether to program it automatically.
   /// </summary>
   [Factory.CreationId("ZENVAREL.AVRDude.UploadData")]
   public class UploadData: CommonProgrammingData, IDisposable
   {
      /// <summary>
      /// Default names use a counter separate from the one in IdWriterData.
      /// </summary>
      public UploadData(XmlNode xnData = null)
      {
         if (xnData != null)
         {
            Load(xnData);
         }

         if (string.IsNullOrEmpty(m_strDisplayName))
         {
            m_strDisplayName = string.Format(Resources.UL_DefaultUploadName, s_nNextDisplayName++);
         }
      }

      #region Public Properties

      public FilePath Path
      {
         get
         {
            return m_Path;
         }
         set
         {
            m_Path = value;
            NotifyPropertyChanged(PathProperty);
         }
      }

      public bool AutoProgram
      {
         get
         {
            return m_bAutoProgram;
         }
         set
         {
            if (value != m_bAutoProgram)
            {
               m_bAutoProgram = value;
               NotifyPropertyChanged(AutoProgramProperty);
            }
         }
      }

      #endregion

      #region Public Methods

      public override void Load(XmlNode xnData)
      {
         base.Load(xnData);

         XmlNode xn = xnData.SelectSingleNode("path/text()");
         // A missing path gives an empty path. The relative flag defaults to false.
         string strPath = (xn == null) ? string.Empty : xn.Value;

         xn = xnData.SelectSingleNode("relative-path/text()");
         bool bRelative = (xn != null) && XmlConvert.ToBoolean(xn.Value);

         m_Path = new FilePath(strPath, bRelative);

         xn = xnData.SelectSingleNode("auto-program/text()");
         // The field is assigned directly, so loading raises no change notification.
         m_bAutoProgram = (xn != null) && XmlConvert.ToBoolean(xn.Value);

         if (string.IsNullOrEmpty(m_strDisplayName))
         {
            m_strDisplayName = string.Format(Resources.UL_DefaultUploadName, s_nNextDisplayName++);
         }
      }

      public override void Save(XmlWriter xmlOut)
      {
         base.Save(xmlOut);

         xmlOut.WriteElementString("path", m_Path.Path);
         xmlOut.WriteElementString("relative-path", XmlConvert.ToString(m_Path.Relative));
         xmlOut.WriteElementString("auto-program", XmlConvert.ToString(m_bAutoProgram));
      }

      /// <summary>
      /// Relative paths are resolved against the project folder; ProjectData may be null.
      /// </summary>
      public string GetFullPath(IProjectFile ProjectData)
      {
         return m_Path.GetAbsolutePath(ProjectData?.ProjectFolder);
      }

      public bool HasBeenUploaded
      {
         get
         {
            return m_dtLastUpload != DateTime.MinValue;
         }
      }

      public void Dispose()
      {
       }
      #endregion

      #region Private Data

      /// <summary>
      /// Property names passed to NotifyPropertyChanged.
      /// </summary>
      public const string PathProperty = "Path";
      public const string AutoProgramProperty = "AutoProgram";

      FilePath m_Path = new FilePath();
      bool m_bAutoProgram;
      DateTime m_dtLastModified = DateTime.MinValue;
      static int s_nNextDisplayName = 1;

      #endregion

      #region Path Conversion

      /// <summary>
      /// Rewrites the stored path relative to the project folder and notifies listeners.
      /// </summary>
      public void MakePathRelative(IProjectFile PersistenceInfo)
      {
         m_Path = m_Path.CreateRelative(PersistenceInfo?.ProjectFolder);

         NotifyPropertyChanged(PathProperty);
      }

      /// <summary>
      /// Rewrites the stored path as an absolute path from the project folder and notifies
      /// listeners.
      /// </summary>
      public void MakePathAbsolute(IProjectFile PersistenceInfo)
      {
         m_Path = m_Path.CreateAbsolute(PersistenceInfo?.ProjectFolder);

         NotifyPropertyChanged(PathProperty);
      }

      #endregion
   }
}
