/*
 * Holds one base server address and builds each service URI from it on demand, so overriding the
 * address in the constructor redirects every endpoint at once.
 */
using System;


namespace Ferret.Services {

public class EndPoints {

	internal Uri ServerAddress { get; private set; } = 
		new Uri("http://ferret.example/", UriKind.Absolute);

	/// <summary>
	/// A null argument keeps the default address.
	/// </summary>
	public EndPoints(Uri uriServer = null) {
		if (uriServer != null)
			ServerAddress = uriServer;
	}

	internal Uri NewsletterSubscription {
		// Each path starts with a slash, so it replaces any path already on ServerAddress: a base
		// with a subfolder still resolves to the host root followed by /api/.
		get { return new Uri(ServerAddress, "/api/Newsletter/Subscribe/"); }
	}

	internal Uri ExtendTrial {
		get { return new Uri(ServerAddress, "/api/License/ExtendTrial/"); }
	}

	internal Uri RequestTrialExtension {
		get { return new Uri(ServerAddress, "/api/License/RequestTrialExtension/"); }
	}

	internal Uri TrialStatus {
		get { return new Uri(ServerAddress, "/api/License/Status/"); }
	}

	internal Uri Watchdog {
		get { return new Uri(ServerAddress, "/api/ServicesApi/NotifyWatchdog/"); }
	}

	internal Uri ErrorReport {
		get { return new Uri(ServerAddress, "/api/ServicesApi/NotifyError/"); }
	}

	internal Uri ErrorReport2 {
		get { return new Uri(ServerAddress, "/api/ServicesApi/NotifyError2/"); }
	}
}

}
