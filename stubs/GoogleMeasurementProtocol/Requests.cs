// A stand-in for the GoogleMeasurementProtocol library (not served for net48): builds Measurement
// Protocol hits and POSTs them form-urlencoded (v=1&tid=..&t=..&<param>=<value>) to the collect URL: the
// one given, else App.config's appSettings "GoogleMeasurementProtocol.CollectUrl", else Google's.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GoogleMeasurementProtocol.Parameters;
using GoogleMeasurementProtocol.Parameters.User;
using GoogleMeasurementProtocol.Requests;

namespace GoogleMeasurementProtocol
{
    public class GoogleAnalyticsRequestFactory
    {
        private const string DefaultUrl = "http://www.google-analytics.com/collect";

        private readonly string m_strTrackingId;
        private readonly string m_strUrl;

        public GoogleAnalyticsRequestFactory(string strTrackingId, string strUrl = null)
        {
            m_strTrackingId = strTrackingId;
            m_strUrl = strUrl ?? ConfigurationManager.AppSettings["GoogleMeasurementProtocol.CollectUrl"] ?? DefaultUrl;
        }

        public IGoogleAnalyticsRequest CreateRequest(string strHitType, IEnumerable<Parameter> Parameters)
        {
            var Request = new GoogleAnalyticsRequest(m_strUrl, m_strTrackingId, strHitType);
            if (Parameters != null)
                Request.Parameters.AddRange(Parameters);
            return Request;
        }
    }
}

namespace GoogleMeasurementProtocol.Requests
{
    public interface IGoogleAnalyticsRequest
    {
        List<Parameter> Parameters { get; }

        /// <summary>The same hit sent to the validation ("debug/") address.</summary>
        IGoogleAnalyticsRequest Debug { get; }

        Task PostAsync(ClientId Client);
        Task PostAsync(UserId User);
    }

    public class GoogleAnalyticsRequest : IGoogleAnalyticsRequest
    {
        private static readonly HttpClient m_Client = new HttpClient();

        private readonly string m_strUrl;
        private readonly string m_strTrackingId;
        private readonly string m_strHitType;

        public GoogleAnalyticsRequest(string strUrl, string strTrackingId, string strHitType, List<Parameter> Parameters = null)
        {
            m_strUrl = strUrl;
            m_strTrackingId = strTrackingId;
            m_strHitType = strHitType;
            this.Parameters = Parameters ?? new List<Parameter>();
        }

        public List<Parameter> Parameters { get; }

        public IGoogleAnalyticsRequest Debug
        {
            get
            {
                var uriCollect = new Uri(m_strUrl);
                var uriDebug = new Uri(uriCollect, "debug/" + uriCollect.Segments.Last());
                return new GoogleAnalyticsRequest(uriDebug.AbsoluteUri, m_strTrackingId, m_strHitType, Parameters);
            }
        }

        public Task PostAsync(ClientId Client) => PostAsync((Parameter)Client);

        public Task PostAsync(UserId User) => PostAsync((Parameter)User);

        private async Task PostAsync(Parameter Identity)
        {
            var Fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("v", "1"),
                new KeyValuePair<string, string>("tid", m_strTrackingId),
                new KeyValuePair<string, string>("t", m_strHitType),
            };
            Fields.AddRange(Parameters.Concat(new[] { Identity }).Select(p => new KeyValuePair<string, string>(p.Name, p.Value)));

            using (var Response = await m_Client.PostAsync(m_strUrl, new FormUrlEncodedContent(Fields)).ConfigureAwait(false))
            {
                Response.EnsureSuccessStatusCode();
            }
        }
    }
}
