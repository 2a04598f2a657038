/*
 * Sends usage telemetry to Google Analytics as page-view hits, using the Measurement Protocol
 * library. The constructor reads a per-user installation GUID from the application registry area,
 * or creates and stores one. That GUID becomes the client id, and creating it marks this run as
 * the first use. The public logging methods build a path under the app id and all pass into one
 * private LogPageView, which builds the request and posts it on a background task. The Enabled
 * flag, stored as a registry DWORD, gates every page view. Start hits also carry the application
 * name and version, the machine's .NET 4.x release, and a license-type custom dimension.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Win32;
using NLog;
using GoogleMeasurementProtocol;
using GoogleMeasurementProtocol.Parameters.AppTracking;
using GoogleMeasurementProtocol.Parameters.ContentInformation;
using GoogleMeasurementProtocol.Parameters.CustomDimensions;
using GoogleMeasurementProtocol.Parameters.EventTracking;
using GoogleMeasurementProtocol.Parameters.User;
using System.Text.RegularExpressions;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel.Threading;
using ZENVAREL.Services;
using GoogleMeasurementProtocol.Requests;
using Microsoft.Win32.SafeHandles;
using System.Security.Principal;

namespace ZENVAREL.Measurement
{
    /// <summary>
    /// Telemetry surface consumed by the rest of the application; being an IComponent lets it be
    /// hosted and disposed like other components.
    /// </summary>
    public interface IMeasurementEngine : System.ComponentModel.IComponent
    {
        bool Enabled { get; set; }
        void LogStart();
        void LogPageView(String strTitle, params String [] astrPagePath);
        void LogYouTubeVideoView(string strTitle, Uri uriVideoId);
    }

    public class MeasurementEngine : System.ComponentModel.Component, IMeasurementEngine
    {
        private readonly string m_strPropertyId;
        private readonly string m_strPropertyHost;
        private readonly string m_strAppId;

        // What to use for this installation:
        private readonly Guid m_gId;
        /// <summary>
        /// True only when the constructor had to create and store a new GUID, so only the first run
        /// on this user profile reports the "first" start path.
        /// </summary>
        private readonly bool m_bFirstUse;

        // Where we store this installation's info:
        private const string m_strKeyId = "Id";
        private readonly string m_strApplicationVersion;
        private readonly GoogleAnalyticsRequestFactory m_Factory;
        private readonly ClientId m_ClientId;
        /// <summary>
        /// Captured once in the constructor; a debugger attached later does not disable reporting.
        /// </summary>
        private readonly bool m_bDisableBecauseDebugging;

        /// <summary>
        /// Registry value name shared by the Enabled getter and setter; a missing value counts as
        /// enabled.
        /// </summary>
        public const string c_strReportDataKey = "ReportAppData";

        // The id for client machine framework version custom dimension
        private const int c_nNetVersionDimensionId = 2;

        // The id for the license type custom dimension
        private const int c_nLicenseTypeDimensionId = 3;

        /// <summary>
        /// Property id, host and app id are required and throw when null or empty; the application
        /// version may be empty, in which case application name and version are left off start
        /// hits.
        /// </summary>
        public MeasurementEngine(String strPropertyId,
            String strPropertyHost,
            string strApplicationVersion,
            String strAppId,
            bool bDisableDuringDebugging = true)
        {
            if (String.IsNullOrEmpty(strPropertyId)) { throw new ArgumentNullException("strPropertyId"); }

            m_strPropertyId = strPropertyId;

            if (String.IsNullOrEmpty(strPropertyHost)) { throw new ArgumentNullException("strPropertyHost"); }

            m_strPropertyHost = strPropertyHost;

            m_strApplicationVersion = strApplicationVersion;

            // Both operands are always evaluated by the non-short-circuit &, which gives the same
            // result as && here.
            m_bDisableBecauseDebugging = Debugger.IsAttached & bDisableDuringDebugging;

            if (String.IsNullOrEmpty(strAppId)) { throw new ArgumentNullException("strAppId"); }

            m_strAppId = strAppId;

            using (var regData = Persistence.Storage.UserAppDataRegistry(false))
            {
                // The 'as' cast means a value stored with a different registry kind is treated as
                // absent, so a new GUID is generated and written over it.
                var bytes = regData.GetValue(m_strKeyId) as byte[];

                if (bytes != null)
                {
                    m_gId = new Guid(bytes);
                }
                else
                {
                    m_gId = Guid.NewGuid();
                    // Stored with ToByteArray so that new Guid(byte[]) restores the same id on the
                    // next run.
                    regData.SetValue(m_strKeyId, m_gId.ToByteArray(), RegistryValueKind.Binary);
                    m_bFirstUse = true;
                }

                m_ClientId = new ClientId(m_gId);
            }

            m_Factory = new GoogleAnalyticsRequestFactory(m_strPropertyId);
        }

        #region IMesaurementEngine

        public void LogStart()
        {
            if (m_bFirstUse)
            {
                // With app id "zv" this produces the path "/zv/start/first"; later runs produce
                // "/zv/start".
                LogPageView("Start", CreatePath("start", "first"), true);
            }
            else
            {
                LogPageView("Start", CreatePath("start"), true);
            }
        }

        public void LogPageView(String strTitle, params String [] astrPagePath)
        {
            // For app id "zv" and pages ("help", "about") the path is "/zv/help/about"; an empty
            // array gives "/zv/".
            string strPath = CreatePath(astrPagePath);
            
            LogPageView(strTitle, strPath, false);
        }
        
        public void LogYouTubeVideoView(string strTitle, Uri uriVideo)
        {
            // Captures everything after "v=" up to the next '#', '&' or '?'; for the query
            // "?v=abc123&t=5" the id is "abc123". Only the query string is searched, so a URL
            // carrying the id in its path is logged as a failure.
            Regex youtubeVideoIdRegex = new Regex("v=([^#&?]*)");

            Match m = youtubeVideoIdRegex.Match(uriVideo.Query);
            if (m.Success)
            {
                string videoId = m.Groups[1].Value;
                // Goes through the params overload, so the path becomes "/<appId>/videos/<id>".
                LogPageView(strTitle, "videos", videoId);
            }
            else
            {
                var logger = LogManager.GetCurrentClassLogger();
                logger.Error(String.Format("Failed to find video id in url: {0}", uriVideo));
            }
        }

        #endregion IMesaurementEngine

        #region utility methods
        
        private string CreatePath(params string[] astrPagePath)
        {
            if (astrPagePath == null) { throw new ArgumentNullException("astrPagePath"); }

            // Segments are joined as given, without escaping; a segment that contains '/' adds
            // extra path levels.
            return '/' + m_strAppId + '/' + String.Join("/", astrPagePath);
        }

        private void LogPageView(String strTitle, String strPath, bool bIncludeAppDetails)
        {
            // Checked before Enabled, so an empty title throws even when reporting is off.
            if (String.IsNullOrEmpty(strTitle)) { throw new ArgumentNullException("strTitle"); }

            // Reads the registry on every call, so toggling Enabled takes effect immediately.
            if (Enabled)
            {
                try
                {
                    var Request = m_Factory.CreateRequest("pageview", null);

                    Request.Parameters.Add(new DocumentHostName(m_strPropertyHost));
                    Request.Parameters.Add(new DocumentPath(strPath));
                    Request.Parameters.Add(new DocumentTitle(strTitle));

                    if (bIncludeAppDetails)
                    {
                        AddApplicationDetails(Request);
                    }

                    // Resolved on the calling thread before the background task starts.
                    var UserId = FindUserId();

                    // Runs in the background; failures inside the task are caught and logged
                    // there, while the outer catch only covers building the request.
                    TaskHelper.RunBackgroundTask(async () =>
                    {
                        try
                        {
                            // With an installation id, the client id is sent as an extra parameter
                            // and the user id goes to PostAsync; otherwise the client id alone
                            // identifies the hit.
                            if (UserId != null)
                            {
                                Request.Parameters.Add(m_ClientId);
                                await Request.PostAsync(UserId);
                            }
                            else
                            {
                                await Request.PostAsync(m_ClientId);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogException(ex, "Page view with CID");
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogException(ex, "Page view " + strPath);
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="UserId"/> if installation info is available.
        /// Otherwise returns <c>null</c>.
        /// </summary>
        /// <returns>A <c>UserId</c> or <c>null</c>.</returns>
        private global::GoogleMeasurementProtocol.Parameters.User.UserId FindUserId()
        {
            var info = AppServices.GetService<IInstallationInfo>();
            if (info != null)
            {
                // The user id is the installation's formatted install id.
                return new GoogleMeasurementProtocol.Parameters.User.UserId(info.GetFormattedInstallId());
            }
            return null;
        }

        private void AddApplicationDetails(IGoogleAnalyticsRequest Request)
        {
            // Name and version are added together, and only when a version string was supplied.
            if (!String.IsNullOrEmpty(m_strApplicationVersion))
            {
                Request.Parameters.Add(new ApplicationName(m_strAppId));
                Request.Parameters.Add(new ApplicationVersion(m_strApplicationVersion));
            }

            // Find the installed CLR version on this machine and push it to google analytics as a custom dimension
            Request.Parameters.Add(new CustomDimension(Get45PlusFromRegistry(), c_nNetVersionDimensionId));

            AddLicenseDetails(Request);
        }

        private static void AddLicenseDetails(IGoogleAnalyticsRequest Request)
        {
            // '\0' is the fallback value, and the switch below maps it to "Trial".
            var cLicenseType = AppServices.Optionally<IInstallationInfo, char>('\0', x => x.Options);

            string strLicenseType;

            switch (cLicenseType)
            {
                case 'B':
                    strLicenseType = "Commercial";
                    break;

                case 'E':
                    strLicenseType = "Education";
                    break;

                case 'P':
                    strLicenseType = "Personal";
                    break;

                case 'e':
                    strLicenseType = "Enterprise";
                    break;

                case '\0':
                    strLicenseType = "Trial";
                    break;

                default:
                    // Codes without a mapping are sent as the raw character.
                    strLicenseType = cLicenseType.ToString();
                    break;
            };

            Request.Parameters.Add(new CustomDimension(strLicenseType, c_nLicenseTypeDimensionId));
        }

        /// <summary>
        /// Follows the same identification rules as the posting in LogPageView, but sends the hit
        /// through the request's Debug endpoint.
        /// </summary>
        private async Task PostDebugAsync(IGoogleAnalyticsRequest req)
        {
            var info = AppServices.GetService<IInstallationInfo>();

            if (info != null)
            {
                // This will identify the GA client with our client id (CID) as well as provide the User Id (UID) from the installation
                req.Parameters.Add(m_ClientId);

                string strInstallId = info.GetFormattedInstallId();
                await req.Debug.PostAsync(new UserId(strInstallId));
            }
            else
            {
                await req.Debug.PostAsync(m_ClientId);
            }
        }

        private static void LogException(Exception ex, String strMessage)
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Error(ex, strMessage);
        }

        /// <summary>
        /// Builds an "event" hit with category "app-&lt;appId&gt;", the given action and value 1,
        /// plus the same version and framework dimensions as start hits.
        /// </summary>
        private IGoogleAnalyticsRequest CreateRequest(String strAction)
        {
            var req = m_Factory.CreateRequest("event", null);

            req.Parameters.Add(new EventCategory("app-" + m_strAppId));
            req.Parameters.Add(new EventAction(strAction));
            req.Parameters.Add(new EventValue(1));

            if (!String.IsNullOrEmpty(m_strApplicationVersion))
            {
                req.Parameters.Add(new ApplicationName(m_strAppId));
                req.Parameters.Add(new ApplicationVersion(m_strApplicationVersion));
            }

            // Find the installed CLR version on this machine and push it to google analytics as a custom dimension
            req.Parameters.Add(new CustomDimension(Get45PlusFromRegistry(), MeasurementEngine.c_nNetVersionDimensionId));

            // A null or empty user from the installation info selects the "registered" label; any
            // non-empty user selects "trial".
            if (String.IsNullOrEmpty(AppServices.Optionally<IInstallationInfo, String>(null, x => x.User)))
            {
                req.Parameters.Add(new EventLabel("registered"));
            }
            else
            {
                req.Parameters.Add(new EventLabel("trial"));
            }

            return req;
        }

        #endregion utility methods

        public bool Enabled
        {
            get
            {
                using (var regData = Persistence.Storage.UserAppDataRegistry(false))
                {
                    // Defaults to 1 when the value is absent, so reporting is on until turned off.
                    // The (int) cast expects the DWORD written by the setter.
                    var bEnabled = (int)regData.GetValue(c_strReportDataKey, 1) != 0;
                    // The stored preference is combined with the debugging flag, so a debug
                    // session reports false without changing what is stored.
                    return bEnabled && !m_bDisableBecauseDebugging;
                }

            }

            set
            {
                using (var regData = Persistence.Storage.UserAppDataRegistry(false))
                {
                    // Persists the preference as 1 or 0 whether or not a debugger is attached.
                    regData.SetValue(c_strReportDataKey, value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Return a string containing the version of the .NET framework found in the registry
        /// </summary>
        private static string Get45PlusFromRegistry()
        {
            const string subkey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";

            // Reads HKLM through the 32-bit registry view. The subkey is opened read-only and
            // disposed after the lookup.
            using (var ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(subkey))
            {
                // A missing key or missing Release value is reported as "missing" rather than
                // "unknown".
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    return CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                else
                    return "missing";
            }
        }

        /// <summary>
        /// Checks the release value of the .NET v4.5 registry key and translate it to a useful version name string
        /// </summary>
        private static string CheckFor45PlusVersion(int releaseKey)
        {
            // Checking the version using >= enables forward compatibility.  
            if (releaseKey > 461814)
                return "4.7.2 or later";

            // Thresholds are tested from highest to lowest, and the first match wins. A release of
            // exactly 461814 gives "4.7.2", while only larger values give "4.7.2 or later". For
            // 460805, the checks fall through to 460798 and return "4.7"; anything below 378389
            // gives "unknown".
            if (releaseKey >= 461808)
                return "4.7.2";

            if (releaseKey >= 461308)
                return "4.7.1";

            if (releaseKey >= 460798)
                return "4.7";

            if (releaseKey >= 394802)
                return "4.6.2";

            if (releaseKey >= 394254)
                return "4.6.1";

            if (releaseKey >= 393295)
                return "4.6";

            if (releaseKey >= 379893)
                return "4.5.2";

            if (releaseKey >= 378675)
                return "4.5.1";

            if (releaseKey >= 378389)
                return "4.5";

            return "unknown";
        }

        /// <summary>
        /// Adds no cleanup of its own; all state is read-only fields, and registry keys are
        /// disposed where they are opened.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }
    }
}
