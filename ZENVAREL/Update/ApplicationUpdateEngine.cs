/*
 * Builds an update-availability request from the application id, installed version, license and
 * the caller-set scope and identity, posts it as XML to the update service, and returns the parsed
 * reply. The constructor fixes the service address once. Scope, identity and license may change
 * later under one lock, and CheckForUpdates copies them under that same lock before any network
 * work starts. A non-success status or any exception is logged and turned into a null result, so
 * callers never see an exception from the check itself.
 */
using System;
using System.Threading.Tasks;
using NLog;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;

namespace ZENVAREL.Update
{
    public class ApplicationUpdateEngine
    {
        private readonly string m_strApplicationId;
        private readonly Uri m_uriUpdateService;
        private readonly Version m_CurrentVersion;

        // Sync access to these guys through property accessors below
        private string m_strScope;
        private string m_strIdentity;
        private IUpdateLicenseInfo m_UpdateLicense;

        /// <summary>
        /// Guards m_strScope, m_strIdentity and m_UpdateLicense, so the request built in
        /// CheckForUpdates never mixes values written by different setter calls.
        /// </summary>
        private object m_oLock = new object();
        private readonly Uri m_DefaultUpdateSource = new Uri(Properties.UpdateManager.Default.UpdateServer, UriKind.Absolute);

        private readonly Newtonsoft.Json.WriteState m_Junk = Newtonsoft.Json.WriteState.Array;

        #region Surface

        public ApplicationUpdateEngine(string strApplicationId,
                                       Version CurrentApplicationVersion,
                                       Uri uriSite = null,
                                       IUpdateLicenseInfo UpdateLicense = null)
        {
            m_strApplicationId = strApplicationId;
            // Only a warning is traced; the empty or null id is still stored and sent with every
            // request.
            if(string.IsNullOrEmpty(strApplicationId))
            {
                Trace.TraceWarning( "Application will not update because no id has been provided" );
            }
            m_UpdateLicense = UpdateLicense;
            m_uriUpdateService = new Uri( uriSite??m_DefaultUpdateSource, "/api/Update/" );
            m_CurrentVersion = CurrentApplicationVersion;
        }

        public Uri UpdateServce
        {
            get { return m_uriUpdateService; }
        }

        public string Scope
        {
            get { lock(m_oLock) { return m_strScope; } }
            set { lock(m_oLock) { m_strScope = value; } }
        }
        public IUpdateLicenseInfo UpdateLicense
        {
            get { lock(m_oLock) { return m_UpdateLicense; } }
            set { lock(m_oLock) { m_UpdateLicense = value; } }
        }
        public string Identity
        {
            get { lock(m_oLock) { return m_strIdentity; } }
            set { lock(m_oLock) { m_strIdentity = value; } }
        }

        public async Task<UpdateRequestResponseEx> CheckForUpdates()
        {
            UpdateRequestDataEx RequestData;
            // Copies the shared fields under the lock so the logging and the HTTP call below need
            // no lock; License and ExpiryDate become null when no license object is set.
            lock( m_oLock )
            {
                RequestData = new UpdateRequestDataEx
                {
                    ApplicationTag = m_strApplicationId,
                    InstalledVersion = m_CurrentVersion,
                    Installation = m_strIdentity,
                    License = m_UpdateLicense?.LicenseId,
                    ExpiryDate = m_UpdateLicense?.ExpiryDate,
                    Scope = m_strScope
                };
            }

            var Logger = LogManager.GetCurrentClassLogger();

            try
            {
                using(var client = new HttpClient())
                {
                    // The base address ends in a slash, so the relative name "IsUpdateAvailableEx"
                    // posted below resolves to ".../api/Update/IsUpdateAvailableEx".
                    client.BaseAddress = m_uriUpdateService;
                    client.DefaultRequestHeaders.Accept.Clear();
                    // Only XML is accepted, which matches the XML body sent by PostAsXmlAsync;
                    // ReadAsAsync picks its formatter from the reply's content type.
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));

                    Logger.Info( $"Requesting update for: {RequestData.ApplicationTag}. Current version: {RequestData.InstalledVersion}, License Id: {RequestData.License}, Updates expire: {RequestData.ExpiryDate}" );
                    HttpResponseMessage response = await client.PostAsXmlAsync("IsUpdateAvailableEx", RequestData);
                    if( response.IsSuccessStatusCode )
                    {
                        UpdateRequestResponseEx result = await response.Content.ReadAsAsync<UpdateRequestResponseEx>( );
                        Logger.Info( $"{RequestData.ApplicationTag}: available version = {result.AvailableVersion}, latest version = {result.LatestVersion}" );
                        return result;
                    }
                    else
                    {
                        Logger.Error( $"{RequestData.ApplicationTag}: update request failed ({response.StatusCode})" );
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Error( e, RequestData.ApplicationTag + ": update check failed" );
            }
            // Reached after a non-success status or a caught exception; the caller treats null as
            // a failed check.
            return null;
        }
        #endregion

    }
}
