/*
 * An update error that can carry the name of a manifest file; when that name is set, it is
 * appended to Message on a new line. The name is written and read under "ManifestFile" during
 * serialization, so it is kept when the exception is serialized and restored.
 */
using System;
using System.Runtime.Serialization;

namespace ZENVAREL.Update
{
  [Serializable]
	public class UpdateException : ApplicationException, ISerializable
  {
    #region - Construction -
    /// <summary>
    /// Constructor
    /// </summary>
    public UpdateException()
      : base()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="strMessage">The error</param>
    public UpdateException(string strMessage)
      : base(strMessage)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public UpdateException(string strMessage, System.Exception innerException)
      : base(strMessage, innerException)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public UpdateException(string strManifestFile, string strMessage)
      : base(strMessage)
    {
      // In this two-string constructor the manifest file comes first and the message second.
      m_strManifestFile = strManifestFile;
    }

    /// <summary>
    /// Consstructor
    /// </summary>
    public UpdateException(string strManifestFile, string strMessage, System.Exception innerException)
      : base(strMessage, innerException)
    {
      m_strManifestFile = strManifestFile;
    }
    #endregion
    #region - Extra Behaviour and Properties -
    public string ManifestFile
    {
      get
      {
        return m_strManifestFile;
      }
    }
    #endregion
    #region - The Message Property -
    /// <summary>
    /// Canonical Formatting of error message...
    /// </summary>
    public override string Message
    {
      get
      {
        string strReturn = base.Message;
        if (m_strManifestFile != null)
        {
          // For example, message "Bad version" with manifest "app.xml" yields "Bad version"
          // followed by a second line, "Mannifest File: app.xml".
          strReturn += string.Format("\nMannifest File: {0}", m_strManifestFile);
        }
        return strReturn;
      }
    }
    #endregion
    #region - Serialisation -
    /// <summary>
    /// Initializes a new instance of the UpdateException class
    /// with serialized data.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    private UpdateException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Reads back the value that GetObjectData stores under the same key.
      m_strManifestFile = info.GetString("ManifestFile");
    }

    void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The manifest name is added before the base class writes its own data.
      info.AddValue("ManifestFile", this.m_strManifestFile);
      base.GetObjectData(info, context);
    }
    #endregion
    #region - Implementation -

    // Additional information
    private string m_strManifestFile;
    #endregion
  }
}
