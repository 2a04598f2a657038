/*
 * Data contracts for a trial-extension request. The request is a newsletter subscription whose
 * source is fixed to the same text as NewsletterConstants.TrialExtension, plus the user's comments
 * and the requested start and end dates. ExtensionRequestEx adds whether the user also wants the
 * newsletter.
 */
using System;
using System.Runtime.Serialization;

using ZENVAREL.Services;


namespace Ferret.Services.Extension {

[DataContract]
public class ExtensionRequest : Newsletter.SubscriptionRequest {

	[DataMember]
	public string Comments { get; private set; }

	[DataMember]
	public DateTimeOffset StartDate { get; private set; }

	[DataMember]
	public DateTimeOffset EndDate { get; private set; }

	/// <summary>
	/// Used by deserialization.
	/// </summary>
	protected ExtensionRequest() {
	}

	/// <summary>
	/// Callers cannot choose the source; it is always "Trial Extension" for this type.
	/// </summary>
	public ExtensionRequest(string strAppId, long lToken, DateTimeOffset dtoInstalled, Subscriber SubscriberInformation, string strComments, DateTimeOffset dtoStart, DateTimeOffset dtoEnd)
		: base(strAppId, lToken, dtoInstalled, SubscriberInformation, "Trial Extension") {

		Comments = strComments;
		StartDate = dtoStart;
		EndDate = dtoEnd;
	}
}

[DataContract]
public class ExtensionRequestEx : ExtensionRequest {

	[DataMember]
	public bool SubscribeToNewsletter { get; private set; }

	protected ExtensionRequestEx() {
	}

	/// <summary>
	/// This is the request type that Api.RequestTrialExtensionAsync sends.
	/// </summary>
	public ExtensionRequestEx(string strAppId, long lToken, DateTimeOffset dtoInstalled, Subscriber SubscriberInformation, string strComments, DateTimeOffset dtoStart, DateTimeOffset dtoEnd, bool bSubscribeToNewsletter)
		: base(strAppId, lToken, dtoInstalled, SubscriberInformation, strComments, dtoStart, dtoEnd) {

		SubscribeToNewsletter = bSubscribeToNewsletter;
	}
}

}
