/*
 * Data contract for one attached file, holding its name and raw bytes, which are set once through
 * the constructor and serialized inside an error report.
 */
using System.Runtime.Serialization;


namespace Ferret.Services.ErrorReporting {
[DataContract]
public class FileReport {

	[DataMember]
	public string Name { get; private set; }

	[DataMember]
	public byte[] Content { get; private set; }

	/// <summary>
	/// Used by deserialization.
	/// </summary>
	protected FileReport() {
	}

	public FileReport(string strName, byte[] abyData) {
		Name = strName;
		Content = abyData;
	}
}

}
