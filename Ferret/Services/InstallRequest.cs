/*
 * Base data contract carried by every request type here: the application id, an install token and
 * the install time.
 */
using System;
using System.Runtime.Serialization;


namespace Ferret.Services {

[DataContract]
public class InstallRequest {

	[DataMember]
	public string AppId { get; private set; }

	[DataMember]
	public long Token { get; private set; }

	[DataMember]
	public DateTimeOffset Installed { get; private set; }

	/// <summary>
	/// Used by deserialization.
	/// </summary>
	protected InstallRequest() {
	}

	public InstallRequest(string strAppId, long lToken, DateTimeOffset dtoInstalled) {
		// The id is checked against the tag rules before anything is stored, so an invalid id
		// fails construction.
		Api.ValidateTag(strAppId);

		AppId = strAppId;
		Token = lToken;
		Installed = dtoInstalled;
	}
}

}
