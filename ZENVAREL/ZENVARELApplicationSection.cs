using System;
using System.Configuration;

namespace ZENVAREL {

/// <summary>
/// The application's own section of its .config file:
/// &lt;configSections&gt;&lt;section name="ZENVAREL" type="ZENVAREL.ZENVARELApplicationSection, EvbeRex"/&gt;&lt;/configSections&gt;
/// &lt;ZENVAREL tag="MLP"&gt;&lt;errorReporting server="http://127.0.0.1:8080/"/&gt;&lt;/ZENVAREL&gt;
/// </summary>
public class ZENVARELApplicationSection : ConfigurationSection {

	private const string SectionName = "ZENVAREL";

	/// <summary>
	/// The section from the application's config file, or null when there is none or it can't be read.
	/// </summary>
	public static ZENVARELApplicationSection TryGetConfigSection() {
		try {
			return ConfigurationManager.GetSection(SectionName) as ZENVARELApplicationSection;
		} catch (ConfigurationErrorsException ex) {
			NLog.LogManager.GetCurrentClassLogger().Error(ex, "Unable to read the application configuration section");
			return null;
		}
	}

	/// <summary>
	/// The application tag (AppServices.Id).
	/// </summary>
	[ConfigurationProperty("tag")]
	public string Tag {
		get { return (string)this["tag"]; }
	}

	[ConfigurationProperty("errorReporting")]
	public ErrorReportingElement ErrorReporting {
		get { return (ErrorReportingElement)this["errorReporting"]; }
	}

	public class ErrorReportingElement : ConfigurationElement {

		/// <summary>
		/// The address of the error report server.
		/// </summary>
		[ConfigurationProperty("server")]
		public string Server {
			get { return (string)this["server"]; }
		}
	}
}

}
