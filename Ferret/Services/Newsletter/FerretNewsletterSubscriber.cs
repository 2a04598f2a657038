/*
 * Signs users up for the newsletter for one installation, taking the install identity once in the
 * constructor and reusing it for every Subscribe call.
 */
using System;

using ZENVAREL.Persistence;
using ZENVAREL.Services;


namespace Ferret.Services.Newsletter {
public class FerretNewsletterSubscriber : INewsletterSubscriptionEngine {

	private readonly string m_strAppId;
	private readonly long m_lInstallToken;
	private readonly DateTimeOffset m_dtoInstalled;

	private readonly EndPoints m_Host;

	public FerretNewsletterSubscriber(IInstallationInfo Installation, EndPoints Host = null) {
		if (Installation == null)
			throw new ArgumentNullException("Installation");

		m_strAppId = Installation.ApplicationId;

		// A null Host means Api's default server.
		m_Host = Host;
		m_lInstallToken = Installation.InstallId;
		m_dtoInstalled = Installation.Installed;
	}

	public bool Subscribe(Subscriber NewSubscriber, string strSource = null) {
		// A missing source is sent as an empty string. Network and decode failures propagate as
		// exceptions, and only a reply with Succeeded set returns true.
		SubscriptionResponse sr = Api.Subscribe(new SubscriptionRequest(m_strAppId, m_lInstallToken, m_dtoInstalled, NewSubscriber, strSource ?? string.Empty), m_Host);

		return (sr != null && sr.Succeeded);
	}
}

}
