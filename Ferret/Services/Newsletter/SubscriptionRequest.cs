/*
 * Data contract for a newsletter sign-up (install identity, subscriber details and the sign-up's
 * source), plus the reply type that reports success.
 */
using System.Runtime.Serialization;
using System;

using ZENVAREL.Services;


namespace Ferret.Services.Newsletter {

[DataContract]
public class SubscriptionRequest : InstallRequest {

	[DataMember]
	public Subscriber Subscriber { get; private set; }

	[DataMember]
	public string Source { get; private set; }

	protected SubscriptionRequest() {
	}

	public SubscriptionRequest(string strAppId, long lToken, DateTimeOffset dtoInstalled, Subscriber NewSubscriber, string strSource)
		: base(strAppId, lToken, dtoInstalled) {

		Subscriber = NewSubscriber;
		// A null source becomes an empty string, so Source is never null after this constructor.
		Source = strSource ?? string.Empty;
	}
}

[DataContract]
public class SubscriptionResponse {

	[DataMember]
	public bool Succeeded { get; set; }
}

}
