/*
 * Server reply to a trial extension: an outcome, a message for the user, and the new trial end
 * date.
 */
using System;
using System.Runtime.Serialization;


namespace Ferret.Services.Extension {

[DataContract]
public class ExtensionResponse {

	/// <summary>
	/// Api.RequestTrialExtensionAsync also produces Cancelled and Error locally, without any reply.
	/// </summary>
	public enum ResponseResult { Okay, Exhausted, Error, Message, Cancelled }

	public ExtensionResponse() {
	}

	[DataMember]
	public ResponseResult Result { get; set; }

	[DataMember]
	public string Message { get; set; }

	/// <summary>
	/// Stays MinValue when no new date is given.
	/// </summary>
	[DataMember]
	public DateTimeOffset NewEndDate { get; set; } = DateTimeOffset.MinValue;
}

}
