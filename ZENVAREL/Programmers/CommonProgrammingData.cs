/*
 * Base for avrdude jobs: holds the fields every job shares, raises PropertyChanged when they
 * change, and reads and writes them as child elements of a job's XML node. Subclasses call
 * base.Save first and then append their own elements, and call base.Load first and then read
 * theirs. Programmer, device and port live together in one selection object, exposed read-only
 * through three pass-through properties.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace ZENVAREL.Programmers
{
   /// <summary>
   /// What every avrdude job shares: its name, place in the list, the programmer, device and port
   /// chosen for it, whether to verify and when it last ran.
   /// </summary>
   public abstract class CommonProgrammingData: IProgrammingInfo, INotifyPropertyChanged
   {
      #region INotifyPropertyChanged Interface

      public event PropertyChangedEventHandler PropertyChanged;

      protected void NotifyPropertyChanged(string strProperty)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(strProperty));
      }

      #endregion

      #region Public Properties

      public string DisplayName
      {
         get
         {
            return m_strDisplayName;
         }
         set
         {
            // DisplayName and VerifyUpload notify only on a real change; ActiveProgrammer and
            // LastUploaded notify on every set, and SortOrder never notifies.
            if (!string.Equals(m_strDisplayName, value))
            {
               m_strDisplayName = value;
               NotifyPropertyChanged(nameof(DisplayName));
            }
         }
      }

      public int SortOrder { get; set; }

      public ProgrammerSelection ActiveProgrammer
      {
         get
         {
            return m_ActiveProgrammer;
         }
         set
         {
            // A null selection is replaced by an empty one, so the pass-through properties below
            // never dereference null.
            m_ActiveProgrammer = value ?? new ProgrammerSelection();
            NotifyPropertyChanged(nameof(ActiveProgrammer));
         }
      }

      public string ProgrammerId => m_ActiveProgrammer.ProgrammerId;
      public string DeviceTemplateId => m_ActiveProgrammer.DeviceTemplateId;
      public string PortName => m_ActiveProgrammer.Port;

      public bool VerifyUpload
      {
         get
         {
            return m_bVerifyUpload;
         }
         set
         {
            if (m_bVerifyUpload != value)
            {
               m_bVerifyUpload = value;
               NotifyPropertyChanged(nameof(VerifyUpload));
            }
         }
      }

      /// <summary>
      /// DateTime.MinValue until the first successful run.
      /// </summary>
      public DateTime LastUploaded
      {
         get
         {
            return m_dtLastUpload;
         }
         set
         {
            m_dtLastUpload = value;
            NotifyPropertyChanged(nameof(LastUploaded));
         }
      }

      #endregion

      #region Persistence

      public virtual void Save(XmlWriter xwOut)
      {
         xwOut.WriteElementString("display-name", m_strDisplayName);
         xwOut.WriteElementString("sort-order", XmlConvert.ToString(SortOrder));
         // Null ids are written as empty elements; on Load an empty element has no text node, so
         // it reads back as null.
         xwOut.WriteElementString("programmer", ProgrammerId ?? string.Empty);
         xwOut.WriteElementString("device-template", DeviceTemplateId ?? string.Empty);
         xwOut.WriteElementString("port", PortName ?? string.Empty);
         xwOut.WriteElementString("verify", XmlConvert.ToString(m_bVerifyUpload));
         // RoundtripKind keeps the DateTime kind, so a UTC time reads back as UTC and the unset
         // MinValue reads back unchanged.
         xwOut.WriteElementString("last-uploaded", XmlConvert.ToString(m_dtLastUpload, XmlDateTimeSerializationMode.RoundtripKind));
      }

      /// <summary>
      /// Missing elements keep their current values.
      /// </summary>
      public virtual void Load(XmlNode xnData)
      {
         // Load writes fields directly, so no PropertyChanged is raised while reading.
         XmlNode xn = xnData.SelectSingleNode("display-name/text()");
         if (xn != null)
         {
            m_strDisplayName = xn.Value;
         }

         xn = xnData.SelectSingleNode("sort-order/text()");
         if (xn != null)
         {
            // XmlConvert throws FormatException on a malformed number, boolean or date, leaving
            // the fields read before it already changed.
            SortOrder = XmlConvert.ToInt32(xn.Value);
         }

         // Unlike the other fields, the selection is always replaced: missing elements give null
         // parts rather than keeping the current programmer.
         m_ActiveProgrammer = new ProgrammerSelection(xnData.SelectSingleNode("programmer/text()")?.Value,
                                                      xnData.SelectSingleNode("device-template/text()")?.Value,
                                                      xnData.SelectSingleNode("port/text()")?.Value);

         xn = xnData.SelectSingleNode("verify/text()");
         if (xn != null)
         {
            m_bVerifyUpload = XmlConvert.ToBoolean(xn.Value);
         }

         xn = xnData.SelectSingleNode("last-uploaded/text()");
         if (xn != null)
         {
            m_dtLastUpload = XmlConvert.ToDateTime(xn.Value, XmlDateTimeSerializationMode.RoundtripKind);
         }
      }

      #endregion

      #region Private Data

      protected string m_strDisplayName;
      protected DateTime m_dtLastUpload = DateTime.MinValue;
      ProgrammerSelection m_ActiveProgrammer = new ProgrammerSelection();
      /// <summary>
      /// Verification is on unless a stored value turns it off.
      /// </summary>
      bool m_bVerifyUpload = true;

      #endregion
   }
}
