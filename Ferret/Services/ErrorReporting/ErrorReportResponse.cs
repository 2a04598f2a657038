/*
 * Reply types for the two error-report calls; only the second carries data, the latest version
 * string.
 */
using System.Runtime.Serialization;

using Ferret.Services.ErrorReporting;


namespace Ferret.Services.ErrorReporting {
public class ErrorReportResponse {
}

[DataContract]
public class ErrorReportResponse2 {

	[DataMember]
	public string LatestVersion { get; set; }
}

}
