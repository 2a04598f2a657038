/*
 * Data contracts for error reports: the install identity from InstallRequest, the error text,
 * optional user contact details and attached files. A second form also carries the program
 * version.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Ferret.Services.ErrorReporting {

/// <summary>
/// KnownType lets a serializer built for this base type also write an ErrorReportRequest2.
/// </summary>
[DataContract]
[KnownType(typeof(ErrorReportRequest2))]
public class ErrorReportRequest : InstallRequest {

#region Public Properties

	[DataMember]
	public string ErrorMessage { get; private set; }

	[DataMember]
	public string UserEmail { get; set; }

	[DataMember]
	public string UserComment { get; set; }

	[DataMember]
	public List<FileReport> Files { get; private set; }

#endregion

#region Construction

	/// <summary>
	/// Used by deserialization; it leaves Files null.
	/// </summary>
	protected ErrorReportRequest() {
	}

	public ErrorReportRequest(string strAppId, long lToken, DateTimeOffset dtoInstalled, string strErrorMessage)
		: base(strAppId, lToken, dtoInstalled) {

		// An empty message is rejected the same way as null.
		if (string.IsNullOrEmpty(strErrorMessage))
			throw new ArgumentNullException("strErrorMessage");

		ErrorMessage = strErrorMessage;

		// Files starts empty so callers can Add attachments straight away.
		Files = new List<FileReport>();
	}

#endregion
}

[DataContract]
public class ErrorReportRequest2 : ErrorReportRequest {

	[DataMember]
	public string Version { get; set; }

	/// <summary>
	/// Version is stored as given, even when null.
	/// </summary>
	public ErrorReportRequest2(string strAppId, long lToken, DateTimeOffset dtoInstalled, string strErrorMessage, string strVersion)
		: base(strAppId, lToken, dtoInstalled, strErrorMessage) {

		Version = strVersion;
	}
}

}
