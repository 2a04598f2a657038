/*
 * Sends the program's service calls (error reports, newsletter sign-ups, trial extensions, trial
 * status and watchdog pings) to a server as XML over HTTP. Each public method rejects a null
 * request, falls back to a default EndPoints when none is passed, and hands the request and its
 * matching URI to a CallWebService helper. The helpers set XML headers on a WebClient, serialize
 * the request in PrepareData, and post it. Where a reply is expected, ExtractResponse turns the
 * returned bytes back into the response type. The async paths either start an upload on the
 * caller's WebClient or return a Task, and one of them maps cancellation to
 * OperationCanceledException.
 */
using System;
using System.Threading; using System.Threading.Tasks;
using System.Net;
using System.IO; using System.Xml;
using System.Linq;

namespace Ferret.Services {

public static class Api {

	/// <summary>
	/// Upper bound checked by ValidateTag: a 30-character tag passes and a 31-character tag throws.
	/// </summary>
	public const int MaximumTagLength = 30;

	#region Error Reporting

	/// <summary>
	/// Blocks until the server replies, then returns the decoded reply.
	/// </summary>
	public static ErrorReporting.ErrorReportResponse ReportError(ErrorReporting.ErrorReportRequest RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		// A new EndPoints with no argument keeps its built-in server address, so every call goes
		// to the default server unless the caller supplies one.
		Destination ??= new EndPoints();

		return CallWebService<ErrorReporting.ErrorReportResponse, 
			ErrorReporting.ErrorReportRequest>(Destination.ErrorReport, RequestData);
	}

	public static ErrorReporting.ErrorReportResponse2 ReportError(ErrorReporting.ErrorReportRequest2 RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		return CallWebService<ErrorReporting.ErrorReportResponse2,
			ErrorReporting.ErrorReportRequest2>(Destination.ErrorReport2, RequestData);
	}

	/// <summary>
	/// Starts the upload and returns at once without reading any reply, so the outcome reaches the
	/// caller only through that WebClient's own completion event.
	/// </summary>
	public static void ReportErrorAsync(WebClient wcSender, ErrorReporting.ErrorReportRequest RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		CallWebServiceAsync(wcSender, Destination.ErrorReport, RequestData);
	}

	/// <summary>
	/// Returns a Task that ends with the decoded reply. An upload or decode failure surfaces as an
	/// AggregateException, because ExtractResponse runs in a continuation that reads x.Result.
	/// </summary>
	public static Task<ErrorReporting.ErrorReportResponse2> ReportErrorAsync(WebClient wcSender, ErrorReporting.ErrorReportRequest2 RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		return CallWebServiceAsync<ErrorReporting.ErrorReportResponse2, ErrorReporting.ErrorReportRequest2>(
			wcSender, Destination.ErrorReport2, RequestData);
	}

	#endregion

	#region Newsletter

	public static Newsletter.SubscriptionResponse Subscribe(Newsletter.SubscriptionRequest RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		return CallWebService<Newsletter.SubscriptionResponse, 
			Newsletter.SubscriptionRequest>(Destination.NewsletterSubscription, RequestData);
	}

	#endregion

	#region Trial Extension

	public static Extension.ExtensionResponse ExtendTrial(Extension.ExtensionRequest RequestData, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		return CallWebService<Extension.ExtensionResponse, 
			Extension.ExtensionRequest>(Destination.ExtendTrial, RequestData);
	}

	/// <summary>
	/// Unlike the other calls, cancellation and an unreachable server do not throw here. Both
	/// become an ExtensionResponse with Result set to Cancelled or Error, while other exceptions,
	/// such as a bad reply, still propagate.
	/// </summary>
	public async static Task<Extension.ExtensionResponse> RequestTrialExtensionAsync(Extension.ExtensionRequestEx RequestData, CancellationToken ctStop, EndPoints Destination = null) {
		if (RequestData == null)
			throw new ArgumentNullException("RequestData");

		Destination ??= new EndPoints();

		try {
			return await CallWebServiceAsync<Extension.ExtensionResponse, Extension.ExtensionRequestEx>(
				Destination.RequestTrialExtension, RequestData, ctStop);

		} catch (OperationCanceledException) {

			// NewEndDate is set to MinValue, so a cancelled reply carries no new end date.
			return new Extension.ExtensionResponse {
				Result = Extension.ExtensionResponse.ResponseResult.Cancelled,
				Message = "The extension request was cancelled",
				NewEndDate = DateTimeOffset.MinValue
			};

		} catch (WebException) {

			return new Extension.ExtensionResponse {
				Result = Extension.ExtensionResponse.ResponseResult.Error,
				Message = "Can't reach trial extension server. Are you connected to the internet?"
			};
		}
	}

	#endregion

	#region Status

	/// <summary>
	/// The reply bytes are discarded, and only a failed upload reports back, as an exception.
	/// </summary>
	public static void NotifyTrialStatus(Status.TrialStatus Status, EndPoints Destination = null) {
		if (Status == null)
			throw new ArgumentNullException("Status");

		Destination ??= new EndPoints();

		CallWebService(Destination.TrialStatus, Status);
	}

	#endregion

	#region Watchdog

	/// <summary>
	/// An empty name is rejected the same way as null.
	/// </summary>
	public static void NotifyWatchdog(string strWatchdogName, EndPoints Destination = null) {
		if (string.IsNullOrEmpty(strWatchdogName))
			throw new ArgumentNullException("strWatchdogName");

		Destination ??= new EndPoints();

		CallWebService(Destination.Watchdog, strWatchdogName);
	}

	#endregion

	#region Web Methods

	/// <summary>
	/// Synchronous round trip: it posts the request, then decodes the reply bytes into TResponse.
	/// </summary>
	static TResponse CallWebService<TResponse, TRequest>(Uri uriEndPoint, TRequest DataToSend) where TResponse : class {
		return ExtractResponse<TResponse>(CallWebService(uriEndPoint, DataToSend));
	}

	/// <summary>
	/// Uses its own WebClient, disposed when the method returns, and returns the raw reply bytes.
	/// </summary>
	static byte[] CallWebService<TRequest>(Uri uriEndPoint, TRequest DataToSend) {
		using System.Net.WebClient wcSender = new WebClient();
		AddHeaders(wcSender);

		return wcSender.UploadData(uriEndPoint, PrepareData(DataToSend));
	}

	static void CallWebServiceAsync<TRequest>(WebClient wcSender, Uri uriEndPoint, TRequest DataToSend) {
		AddHeaders(wcSender);

		wcSender.UploadDataAsync(uriEndPoint, PrepareData(DataToSend));
	}

	/// <summary>
	/// Owns a WebClient for this one call and ties ctStop to CancelAsync, so cancelling aborts the
	/// upload. A RequestCanceled WebException, whether thrown directly or wrapped in the
	/// continuation's AggregateException, and a TaskCanceledException all become a plain
	/// OperationCanceledException. Any other wrapped WebException is rethrown unwrapped.
	/// </summary>
	async static Task<TResponse> CallWebServiceAsync<TResponse, TRequest>(Uri uriEndPoint, TRequest DataToSend, CancellationToken ctStop) where TResponse : class {
		using WebClient wcSender = new WebClient();
		try {
			ctStop.Register(wcSender.CancelAsync);

			return await CallWebServiceAsync<TResponse, TRequest>(wcSender, uriEndPoint, DataToSend);

		} catch (WebException e) when (e.Status == WebExceptionStatus.RequestCanceled) {
			throw new OperationCanceledException();

		} catch (AggregateException e) when (e.InnerException is WebException we) {
			if (we.Status == WebExceptionStatus.RequestCanceled) {
				throw new OperationCanceledException();
			} else {
				throw we;
			}

		} catch (TaskCanceledException) {

			throw new OperationCanceledException();
		}
	}

	static Task<TResponse> CallWebServiceAsync<TResponse, TRequest>(WebClient wcSender, Uri uriEndPoint, TRequest DataToSend) where TResponse : class {
		AddHeaders(wcSender);

		// The continuation runs even when the upload failed, and reading x.Result then throws an
		// AggregateException wrapping the error, which the caller at 157 unwraps.
		return wcSender.UploadDataTaskAsync(uriEndPoint, PrepareData(DataToSend))
			.ContinueWith<TResponse>(x => ExtractResponse<TResponse>(x.Result));
	}

	/// <summary>
	/// The serializer is built for the static TRequest type, so a derived object passed as its base
	/// needs a KnownType entry, as ErrorReportRequest has. The writer is flushed before ToArray so
	/// that the buffered XML is in the stream.
	/// </summary>
	static byte[] PrepareData<TRequest>(TRequest DataToSend) {
		using MemoryStream ms = new();
		using XmlWriter xw = XmlWriter.Create(ms);
		{
			System.Runtime.Serialization.DataContractSerializer dcs = new(typeof(TRequest));
			dcs.WriteObject(xw, DataToSend);
			xw.Flush();

			return ms.ToArray();
		}
	}

	static void AddHeaders(WebClient wcSender) {
		wcSender.Headers.Add("Content-Type", "application/xml");
		wcSender.Headers.Add("accept", "application/xml");
	}

	/// <summary>
	/// A reply that deserializes to null or to another type fails the as-cast and becomes an
	/// InvalidDataException.
	/// </summary>
	static TResponse ExtractResponse<TResponse>(byte[] abyResponse) where TResponse : class {
		using MemoryStream ms = new(abyResponse, false);
		TResponse tr = new System.Runtime.Serialization.DataContractSerializer(typeof(TResponse)).
			ReadObject(ms) as TResponse;
		if (tr == null)
			throw new InvalidDataException("Invalid data was received from the server. Please contact customer support.");

		return tr;
	}

	#endregion

	#region Helper Methods

	/// <summary>
	/// InstallRequest uses this to check the application id: null or empty throws
	/// ArgumentNullException, and anything longer than MaximumTagLength throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	internal static void ValidateTag(string strTag) {
		if (string.IsNullOrEmpty(strTag))
			throw new ArgumentNullException("strTag");

		if (strTag.Length > MaximumTagLength)
			throw new ArgumentOutOfRangeException("strTag", "The tag is too long");
	}

	#endregion
}

}
