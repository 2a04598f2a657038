/*
 * Data contract that reports a trial's start and end together with the install identity.
 * Api.NotifyTrialStatus sends it and discards the reply.
 */
using System;
using System.Runtime.Serialization;


namespace Ferret.Services.Status {

[DataContract]
public class TrialStatus : InstallRequest {

	[DataMember]
	public DateTimeOffset Start { get; private set; }

	[DataMember]
	public DateTimeOffset End { get; private set; }

	/// <summary>
	/// The app id goes through the same tag check as every InstallRequest.
	/// </summary>
	public TrialStatus(string strAppId, long lToken, DateTimeOffset dtoInstalled, DateTimeOffset dtoStart, DateTimeOffset dtoEnd)
		: base(strAppId, lToken, dtoInstalled) {

		Start = dtoStart;
		End = dtoEnd;
	}
}

}
