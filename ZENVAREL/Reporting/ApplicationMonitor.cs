/*
 * Tracks how the application is used and reports it. It counts the 3-hour UTC slots and the
 * weekdays in which stats were gathered, how often each visualizer and feature is used, and the
 * total time a serial source was connected. The counters are loaded from Stats.mlps in the user's
 * local app data when the monitor is built, and written back there on disposal and on application
 * exit, so totals build up across sessions. UpdateStats drives collection and posts a published
 * XML snapshot plus an app id to the usage server. The same install identifier also goes into the
 * newsletter, trial-extension and trial-status requests.
 */
using Microsoft.Win32;
using Ferret.Services;
using Ferret.Services.Newsletter;
using Ferret.Services.Extension;
using Ferret.Services.Status;
using ZENVAREL.License;
using ZENVAREL.Persistence;
using ZENVAREL.Services;
using ZENVAREL.SerialEngine;
using ZENVAREL.Visualizers;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Text;

namespace ZENVAREL.Reporting {
	/// <summary>
	/// Connection time is counted only once a Site that supplies a SerialSourceManager is assigned,
	/// since that manager's events drive the stopwatch.
	/// </summary>
	class ApplicationMonitor : Component, IFeatureMonitor {
		DateTimeOffset	m_dtInstalled;
		/// <summary>
		/// Install identifier: UTC or local ticks of the install time from the registry, or the
		/// installer's InstallId; 0 means not yet found.
		/// </summary>
		long			m_InstallTicks;
		DateTime		m_dtStart;
		DateTime		m_dtLastReport = DateTime.MinValue;
		/// <summary>
		/// One counter per 3-hour slot of the UTC day (8 slots), indexed by hour /
		/// c_nHoursInInterval.
		/// </summary>
		int[]			m_aPreferredHour;
		/// <summary>
		/// One counter per DayOfWeek, indexed from Sunday = 0.
		/// </summary>
		int[]			m_aPreferredDay;
		/// <summary>
		/// Load does not restore this value, so it starts at MinValue each run and the first
		/// UpdateStats call always gathers and reports.
		/// </summary>
		DateTime		m_dtLastUpdate;
		Dictionary<string,int>		m_VisualizerUsage;
		Dictionary<string,int>		m_FeatureUsage;
		const int		c_nUpdateInterval	= 15;			// the minimum collection interval in minutes
		const int		c_nReportInterval	= 15;			// the minimum reporting interval in minutes
		const int		c_nDaysInWeek		= 7;
		const int		c_nHoursInDay		= 24;
		const int		c_nHoursInInterval	= 3;
		const string	c_strAppId			= "MLP";
		/// <summary>
		/// int.MinValue matches no real hour or weekday, so the first gather of a session counts
		/// both.
		/// </summary>
		int				m_nLastPreferredDay;
		int				m_nLastPreferredHour;
		/// <summary>
		/// Connected time carried over from earlier sessions; the stopwatch adds this session's
		/// time on top.
		/// </summary>
		TimeSpan        m_tsPreviouslyConnected;
		Stopwatch       m_ConnectionTimer = new Stopwatch();

		private Uri BaseUri {
			// The app setting overrides the usage server address; without it the built-in default
			// is used.
			get { return new Uri(ConfigurationManager.AppSettings["ZENVAREL.Reporting.UsageServer"] ?? "http://usage.example/Services/Usage/"); }
		}

		private Uri ReportingUri {
			get { return BaseUri; }
		}


		/// <summary>
		/// RetrieveInstallInfo runs before Load, and Load reads only counters and timestamps, so
		/// the install identity comes from the registry or the installer service, not from the
		/// stats file.
		/// </summary>
		internal ApplicationMonitor() {
			m_dtLastUpdate				= DateTime.MinValue;
			m_aPreferredDay			    = new int[c_nDaysInWeek];
			m_aPreferredHour			= new int[c_nHoursInDay/c_nHoursInInterval];
			m_VisualizerUsage			= new Dictionary<string,int>();
			m_FeatureUsage				= new Dictionary<string, int>();
			m_nLastPreferredDay			= int.MinValue;
			m_nLastPreferredHour		= int.MinValue;
			m_dtStart					= DateTime.UtcNow;

			RetrieveInstallInfo();

			// Save runs here and again from Dispose; each call overwrites the same file with the
			// current totals.
			Application.ApplicationExit += Application_ApplicationExit;
			Load();
		}


		/// <summary>
		/// InstalledUTC is read as UTC ticks and wins over Installed, which is read as local ticks.
		/// With the Installed value, the identifier is the raw local tick count, while
		/// m_dtInstalled carries the local offset.
		/// </summary>
		void RetrieveInstallInfo() {
			m_InstallTicks = 0;
			using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false)) {
				using (RegistryKey rkMonitor = rkApp.OpenSubKey("Monitor", false)) {
					if (rkMonitor != null) {
						var oInstalledUtc = rkMonitor.GetValue("InstalledUTC", null);
						var oInstalled = rkMonitor.GetValue("Installed", null);
						if (oInstalledUtc != null) {
							m_dtInstalled = new DateTimeOffset((long)oInstalledUtc, TimeSpan.Zero);
							m_InstallTicks = m_dtInstalled.UtcTicks;
						} else if (oInstalled != null) {
							var dtInstalled = new DateTime((long)oInstalled, DateTimeKind.Local);
							m_dtInstalled = new DateTimeOffset(dtInstalled);
							m_InstallTicks = dtInstalled.Ticks;
						}
					}
				}
			}

			// Neither registry value was found, or the Monitor key is missing: fall back to the
			// installation info service's id and date.
			if (m_InstallTicks == 0) {
				AppServices.Require<IInstallationInfo>(x => {
                    m_InstallTicks = x.InstallId;
                    m_dtInstalled = x.Installed;
                });
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				Save();
			}

			base.Dispose(disposing);
		}

		override public ISite Site {
			get => base.Site;
			// Detaches from the old site's SerialSourceManager before the site is replaced, so
			// re-siting does not leave a second handler attached.
			set {
				Site.Optionally<SerialSourceManager>(ssm => {
					ssm.ConnectionStateChanged -= SourceManager_ConnectionStateChanged;
				});

				base.Site = value;
				if (Site != null) {
					Site.Expect<SerialSourceManager>(ssm => {
						ssm.ConnectionStateChanged += SourceManager_ConnectionStateChanged;
					});
				}
			}
		}

        private void Application_ApplicationExit(object sender, EventArgs e) {
            Save();
        }

        /// <summary>
        /// The stopwatch runs while any source is connected; Start on a running stopwatch and Stop
        /// on a stopped one have no effect, so repeated events do not skew the total.
        /// </summary>
        private void SourceManager_ConnectionStateChanged(object sender, EventArgs e) {
			Site.Expect<SerialSourceManager>(ssm => {
				if (ssm.AnyConnected) {
					m_ConnectionTimer.Start();
				} else {
					m_ConnectionTimer.Stop();
				}
			});                   
        }

		/// <summary>
		/// Overwrites Stats.mlps with the unpublished form, which is the form Load reads back.
		/// </summary>
		void Save() {
			string strPath = Path.Combine(Persistence.Storage.UserLocalAppDataPath(), "Stats.mlps");
			using (var dw = new XmlTextWriter(strPath, Encoding.UTF8)) {
				Save(dw, false);
			}
		}

		/// <summary>
		/// bPublish selects the upload form (versions, local month and year, connected minutes as a
		/// double, token and test groups) or the local form (connected as an xs:duration plus the
		/// start, last-update and last-report timestamps). Both forms end with hours, days,
		/// visualizers and features. Example: 1:30:00 loaded plus 20 minutes this session is
		/// published as 110 and saved as PT1H50M.
		/// </summary>
		void Save(XmlWriter xDoc, bool bPublish) {
			DateTime dtNow;

			xDoc.WriteStartElement("app-stats");
			xDoc.WriteStartElement("installed");
			xDoc.WriteAttributeString("absolute", "true");
			xDoc.WriteValue(m_dtInstalled.ToString("o"));
			xDoc.WriteEndElement();

			xDoc.WriteElementString("installed-ticks", XmlConvert.ToString(m_InstallTicks));

			if (bPublish) {
				dtNow = DateTime.Now;
				xDoc.WriteElementString("app-version", Application.ProductVersion);
				xDoc.WriteElementString("os-version", Environment.OSVersion.Version.ToString());
				xDoc.WriteElementString("month", XmlConvert.ToString(dtNow.Month));
				xDoc.WriteElementString("year", XmlConvert.ToString(dtNow.Year));

				var tsConnected = m_tsPreviouslyConnected + m_ConnectionTimer.Elapsed;
				xDoc.WriteElementString("connected", XmlConvert.ToString(tsConnected.TotalMinutes));

				// The trial group is 1 when no registration token is present and 0 otherwise; the
				// groups after it come from the test manager, if one is registered.
				String sToken = RegistrationManager.GetToken();
				xDoc.WriteElementString("token", RegistrationManager.GetToken());
				xDoc.WriteStartElement("groups");
				xDoc.WriteStartElement("group");
				xDoc.WriteElementString("name", "trial");
                xDoc.WriteElementString("value", String.IsNullOrEmpty(sToken) ? "1" : "0");
				xDoc.WriteEndElement();
				var testmgr = AppServices.GetService<ITestManager>();
				if (testmgr != null) {
					foreach (TestGroup tgData in testmgr.RegisteredTests) {
						xDoc.WriteStartElement("group");
						xDoc.WriteElementString("name", tgData.Name);
						xDoc.WriteElementString("value", XmlConvert.ToString(tgData.Value));
						xDoc.WriteEndElement();
					}
				}
				xDoc.WriteEndElement();
			} else {
				// last update, last report, connected
				var tsConnected = m_tsPreviouslyConnected + m_ConnectionTimer.Elapsed;
				xDoc.WriteElementString("connected", XmlConvert.ToString(tsConnected));
				// RoundtripKind keeps the Kind marker, so Load parses last-report back with the
				// same Kind.
				xDoc.WriteElementString("start", XmlConvert.ToString(m_dtStart, XmlDateTimeSerializationMode.RoundtripKind));
				xDoc.WriteElementString("last-update", XmlConvert.ToString(m_dtLastUpdate, XmlDateTimeSerializationMode.RoundtripKind));
				xDoc.WriteElementString("last-report", XmlConvert.ToString(m_dtLastReport, XmlDateTimeSerializationMode.RoundtripKind));
			}

			// preferred hours
			xDoc.WriteStartElement("hours");
			WriteListElements(xDoc, m_aPreferredHour);
			xDoc.WriteEndElement();

			// preferred days
			xDoc.WriteStartElement("days");
			WriteListElements(xDoc, m_aPreferredDay);
			xDoc.WriteEndElement();

			// visualizer_usage
			xDoc.WriteStartElement("visualizers");
			foreach (string strVisualizer in m_VisualizerUsage.Keys) {
				xDoc.WriteStartElement("visualizer");
				xDoc.WriteElementString("name", strVisualizer);
				xDoc.WriteElementString("use", XmlConvert.ToString(m_VisualizerUsage[strVisualizer]));
				xDoc.WriteEndElement();
			}
			xDoc.WriteEndElement();

			// feature reports
			xDoc.WriteStartElement("features");
			foreach (string strFeature in m_FeatureUsage.Keys) {
				xDoc.WriteStartElement("feature");
				xDoc.WriteElementString("name", strFeature);
				xDoc.WriteElementString("use", XmlConvert.ToString(m_FeatureUsage[strFeature]));
				xDoc.WriteEndElement();
			}
			xDoc.WriteEndElement();

			xDoc.WriteEndElement();
		}

		/// <summary>
		/// Elements are named e0, e1 and so on; Load ignores the names and takes the values in
		/// document order.
		/// </summary>
		void WriteListElements(XmlWriter xDoc, int[] aValues) {
			for (int n = 0; n < aValues.Length; n++) {
				xDoc.WriteElementString(string.Format("e{0}", n), XmlConvert.ToString(aValues[n]));
			}
		}

		/// <summary>
		/// A missing file leaves all counters at zero. Only I/O and XML parse errors are logged and
		/// swallowed; any other exception, such as a malformed number, escapes to the constructor.
		/// </summary>
		void Load() {
			string sPath = Path.Combine(Persistence.Storage.UserLocalAppDataPath(), "Stats.mlps");
			try {
				if (File.Exists(sPath)) {
					var xdDoc = new XmlDocument();
					xdDoc.Load(sPath);
					Load(xdDoc);
				}
			} catch (Exception e) when (e is IOException || e is XmlException) {
				NLog.LogManager.GetCurrentClassLogger().Info(e, "History");
			}
		}

		/// <summary>
		/// Restores last-report, the carried connection time and the four counter sets; start,
		/// last-update and install data are not read back.
		/// </summary>
		void Load(XmlDocument xdSource) {
			XmlNode xnLastReport = xdSource.SelectSingleNode("//app-stats/last-report/text()");
			if (xnLastReport != null)
				m_dtLastReport = XmlConvert.ToDateTime(xnLastReport.Value, XmlDateTimeSerializationMode.RoundtripKind);

			var tsConnected = xdSource.SelectSingleNode("//app-stats/connected/text()");
			if (tsConnected != null)
				m_tsPreviouslyConnected = XmlConvert.ToTimeSpan(tsConnected.Value);

			// preferred hours
			XmlNodeList xnlElems = xdSource.SelectNodes("//app-stats/hours/*");
			int nElem = 0;
			foreach (XmlNode xnElem in xnlElems) {
				// Elements beyond the array length are skipped; if there are fewer, the remaining
				// slots keep their values.
				if (nElem < m_aPreferredHour.Length)
					m_aPreferredHour[nElem++] = XmlConvert.ToInt32(xnElem.InnerText);
			}

			// preferred days
			xnlElems = xdSource.SelectNodes("//app-stats/days/*");
			nElem = 0;
			foreach (XmlNode xnElem in xnlElems) {
				if (nElem < m_aPreferredDay.Length)
					m_aPreferredDay[nElem++] = XmlConvert.ToInt32(xnElem.InnerText);
			}

			// visualizer usage
			var xnlVisualizers = xdSource.SelectNodes("//app-stats/visualizers/visualizer");
			foreach (XmlNode xnVisualizer in xnlVisualizers) {
				var xnName = xnVisualizer.SelectSingleNode("name/text()");
				if (xnName != null) {
					var strName = xnName.Value;
					var xnUse = xnVisualizer.SelectSingleNode("use/text()");
					if (xnUse != null) {
						var nUse = XmlConvert.ToInt32(xnUse.Value);
						// When a name appears more than once, the first entry wins.
						if (!m_VisualizerUsage.ContainsKey(strName)) {
							m_VisualizerUsage.Add(strName, nUse);
						}
					}
				}
			}
			// feature reports
			var xnlFeatures = xdSource.SelectNodes("//app-stats/features/feature");
			foreach (XmlNode xnFeature in xnlFeatures) {
				var xnName = xnFeature.SelectSingleNode("name/text()");
				if (xnName != null) {
					var strName = xnName.Value;
					var xnUse = xnFeature.SelectSingleNode("use/text()");
					if (xnUse != null) {
						var nUse = XmlConvert.ToInt32(xnUse.Value);
						// As with visualizers, the first entry for each name is kept.
						if (!m_FeatureUsage.ContainsKey(strName)) {
							m_FeatureUsage.Add(strName, nUse);
						}
					}
				}
			}
		}

		/// <summary>
		/// Both thresholds are 15 minutes, measured against the same last-update time, so a report
		/// follows every gather. GatherStats resets m_dtLastUpdate only after the elapsed minutes
		/// are computed, so the reset does not suppress the report in the same call.
		/// </summary>
		public void UpdateStats(IEnumerable<IVisualizerInstance> OpenVisualizers) {
			DateTime dtNow = DateTime.UtcNow;
			TimeSpan dtShouldUpdate = dtNow - m_dtLastUpdate;
			double nLastUpdated = dtShouldUpdate.TotalMinutes;
			if (nLastUpdated >= c_nUpdateInterval) {
				GatherStats(OpenVisualizers);
			}
			if (nLastUpdated >= c_nReportInterval) {
				ReportStats();
			}
		}

        /// <summary>
        /// Each call adds one to the use count of every open visualizer, keyed by its creation id,
        /// so a visualizer left open through four gathers counts 4.
        /// </summary>
        void GatherStats(IEnumerable<IVisualizerInstance> OpenVisualizers) {
            var dtNow = DateTime.UtcNow;
            m_dtLastUpdate = dtNow;
            // determine preferred hour of day
            if (dtNow.Hour != m_nLastPreferredHour) {
                // A slot counts distinct hours, not gathers: at 13:05 and 13:50 UTC only the first
                // call counts, while 13:50 then 14:05 both add to slot 4 (13/3 = 4, 14/3 = 4).
                m_aPreferredHour[dtNow.Hour / c_nHoursInInterval] += 1;
                m_nLastPreferredHour = dtNow.Hour;
            }

            // determine preferred day of week
            if ((int)dtNow.DayOfWeek != m_nLastPreferredDay) {
                // Sunday is 0, so the indices run from 0 to 6 and fit the 7-element array.
                m_aPreferredDay[(int)dtNow.DayOfWeek] += 1;
                m_nLastPreferredDay = (int)dtNow.DayOfWeek;
            }

            foreach (var visualizer in OpenVisualizers) {
                var strType = visualizer.CreationId.Id;
                if (m_VisualizerUsage.ContainsKey(strType)) {
                    m_VisualizerUsage[strType] += 1;
                } else {
                    m_VisualizerUsage.Add(strType, 1);
                }
            }
        }

        /// <summary>
        /// Passes the install identifier to the modal info dialog as an xs:long string.
        /// </summary>
        public void ShowInfo(IWin32Window hParent) {
            using (var frmMonitor = new frmMonitor(XmlConvert.ToString(m_InstallTicks))) {
                frmMonitor.ShowDialog(hParent);
            }
        }

        /// <summary>
        /// A ReportAppData registry value of 0 turns reporting off; when the value is absent it
        /// defaults to 1. The upload is only started here, and its outcome is not observed.
        /// </summary>
        public void ReportStats() {
            using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false)) {
                if ((Int32)rkApp.GetValue("ReportAppData", 1) == 0) {
                    return;
                }
            }
            string strData = GatherData();
            using (WebClient wcDest = new WebClient()) {
                NameValueCollection nvcValues = new NameValueCollection();
                nvcValues.Add("data", strData);
                nvcValues.Add("appid", GetAppId());
                wcDest.UploadValuesAsync(ReportingUri, nvcValues);
            }
        }

		private string GetAppId() {
			// Any of these visualizer ids, or a data path containing "Lordera", switches the
			// reported app id.
			if (m_VisualizerUsage.ContainsKey("LorderaData2") || 
				m_VisualizerUsage.ContainsKey("LorderaSensorController") ||
				m_VisualizerUsage.ContainsKey("LorderaRelayController")) {
				return "MLP-Lordera";
			}

			var strDataPath = ConfigurationManager.AppSettings["ZENVAREL.Persistence.DataPath"];
			if (!String.IsNullOrEmpty(strDataPath) && strDataPath.Contains("Lordera")) {
				return "MLP-Lordera";
			}

			// Default app id for every other installation.
			return c_strAppId;
		}

		/// <summary>
		/// Writes the same payload ReportStats would upload; any existing file at strPath is
		/// overwritten.
		/// </summary>
		public void SaveReportedStats(string strPath) {
			using (TextWriter twDest = new StreamWriter(strPath)) {
				twDest.Write(GatherData());
				twDest.Close();
			}
		}

        /// <summary>
        /// Builds the published XML in memory without a declaration. The writer is closed before
        /// ToArray so all buffered output reaches the stream, and MemoryStream still returns its
        /// bytes after being closed.
        /// </summary>
        String GatherData() {
            XmlWriterSettings xwsReport = new XmlWriterSettings();
            xwsReport.Encoding				= Encoding.UTF8;
            xwsReport.OmitXmlDeclaration	= true;
            using (MemoryStream msWriter = new MemoryStream()) {
                using (XmlWriter xwDest = XmlWriter.Create(msWriter, xwsReport)) {
                    Save(xwDest, true);
                    xwDest.Flush();
                    xwDest.Close();
                    return Encoding.UTF8.GetString(msWriter.ToArray());
                }
            }
        }

        /// <summary>
        /// Counts calls per feature name; names are case-sensitive because the dictionary uses the
        /// default comparer.
        /// </summary>
        public void ReportFeatureUse(string strFeatureName) {
            if (m_FeatureUsage.ContainsKey(strFeatureName)) {
                m_FeatureUsage[strFeatureName] += 1;
            } else {
                m_FeatureUsage[strFeatureName] = 1;
            }
        }


		/// <summary>
		/// Builds the request inside the ILogLifetime callback to get the installed date, then
		/// calls the subscription API synchronously; returns true only when the response is
		/// non-null and succeeded.
		/// </summary>
		internal bool SubscribeToNewsletter(Subscriber NewSubscriber, string strSource) {
			SubscriptionRequest Request = null;
			AppServices.Require<ILogLifetime>(ri => {
					Request = new SubscriptionRequest(c_strAppId, m_InstallTicks, ri.Installed, NewSubscriber, strSource);
			});
			var endpoints = this.Site.GetService<EndPoints>();
			var response = Ferret.Services.Api.Subscribe(Request, endpoints);
			return response != null && response.Succeeded;
		}


		/// <summary>
		/// Sends the same identity data as the status report plus the subscriber and the newsletter
		/// choice, with an empty source; ctStop is passed through and the API's task is returned as
		/// is.
		/// </summary>
		internal Task<ExtensionResponse> RequestTrialExtensionAsync(Subscriber Subscriber, Boolean bSubscribeToNewsletter, CancellationToken ctStop) {
			ExtensionRequestEx Request = null;
			AppServices.Require<ILogLifetime>(ri => 
				Request = new ExtensionRequestEx(c_strAppId, m_InstallTicks, ri.Installed, Subscriber, string.Empty, ri.Start, ri.End, bSubscribeToNewsletter)
			);

			var endpoints = this.Site.GetService<EndPoints>();
			return Ferret.Services.Api.RequestTrialExtensionAsync(Request, ctStop, endpoints);
		}

		/// <summary>
		/// Endpoints are looked up on the calling thread. The notification then runs on a
		/// background task whose exceptions are discarded, so this method returns at once and
		/// reports no failure.
		/// </summary>
		internal void ReportStatus() {
			AppServices.Require<ILogLifetime>(rl => {
					var Info = new TrialStatus(c_strAppId, m_InstallTicks, rl.Installed, rl.Start, rl.End);
					var EndPoints = this.Site.GetService<EndPoints>();

					Task.Factory.StartNew(() => {
						try {
							Api.NotifyTrialStatus(Info, EndPoints);
						} catch (Exception) {
							// Don't care.
						}
					});
			});
		}
   }
}
