/*
 * Holds the program's fixed links as settable properties, plus a table of further links keyed by
 * string. Add fills the table. Get reads it and throws when a key is missing, while Find returns
 * null instead.
 */
using System;
using System.Collections.Generic;

namespace ZENVAREL.Persistence
{
	public class WebDestinations : IWebDestinations
	{
		/// <summary>
		/// Keys use the dictionary's default case-sensitive comparison, so "Forum" and "forum" are
		/// separate entries; a null key throws in Add, Get and Find alike.
		/// </summary>
		private readonly Dictionary<string, Uri> m_Destinations = new Dictionary<string, Uri>();

		public Uri HomePage { get; set; }
		public Uri BuyNowPage { get; set; }
		public Uri ContactPage { get; set; }
		public Uri SurveyPage { get; set; }
		public Uri RecommendYes { get; set; }
		public Uri RecommendNo { get; set; }
		public Uri VersionHistoryPage { get; set; }
		public Uri DocumentationBasePage { get; set; }
		public Uri DocumentationHomePage { get; set; }
		public Uri RegistrationHelp { get; set; }
		public Uri ForumPage { get; set; }
		public Uri NewsletterSubscriptionPage { get; set; }
		public Uri FacebookPage { get; set; }
		public Uri YouTubePage { get; set; }

		/// <summary>
		/// Keys must be unique: adding a key twice throws ArgumentException.
		/// </summary>
		public void Add(string strKey, Uri Destination)
		{
			m_Destinations.Add(strKey, Destination);
		}

		public Uri Get(string strKey)
		{
			if (!m_Destinations.TryGetValue(strKey, out Uri Destination))
				throw new KeyNotFoundException($"No web destination named '{strKey}'");
			return Destination;
		}

		public Uri Find(string strKey)
		{
			// The TryGetValue result can be ignored because the out value is null when the key is
			// absent.
			m_Destinations.TryGetValue(strKey, out Uri Destination);
			return Destination;
		}
	}
}
