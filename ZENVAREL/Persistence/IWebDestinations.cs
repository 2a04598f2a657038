using System;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// The web pages the application links to. A page left unset is null. Further pages are kept
	/// under a key: Get throws for an unknown key, Find gives null.
	/// </summary>
	public interface IWebDestinations
	{
		Uri HomePage { get; }
		Uri BuyNowPage { get; }
		Uri ContactPage { get; }
		Uri SurveyPage { get; }
		Uri RecommendYes { get; }
		Uri RecommendNo { get; }
		Uri VersionHistoryPage { get; }
		Uri DocumentationBasePage { get; }
		Uri DocumentationHomePage { get; }
		Uri RegistrationHelp { get; }
		Uri ForumPage { get; }
		Uri NewsletterSubscriptionPage { get; }
		Uri FacebookPage { get; }
		Uri YouTubePage { get; }

		Uri Get(string strKey);
		Uri Find(string strKey);
	}
}
