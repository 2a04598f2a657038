/*
 * Drives the application's update life cycle as a state machine kept in one UpdateData instance.
 * BeginCheck asks a fresh ApplicationUpdateEngine for the latest versions, and the reply moves the
 * state to ReadyToDownload, ReadyToUpdate or back to ReadyToCheck. In download mode DownloadUpdate
 * then tries each listed source in turn, moves the package into the destination folder and records
 * it as pending. Every state change is made under m_oStateUpdateSync and the matching event is
 * raised after that lock is released, while the download client and cancel flag use a second lock
 * so CancelDownload can reach a running download. When the host raises ApplicationClosing,
 * ProcessUpdates may confirm with the user and then passes the pending package to the setup
 * applier.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using ZENVAREL.UpdateManager.Resources;

using NLog;
using ZENVAREL.Services;
using ZENVAREL.Persistence;
using System.ComponentModel.Design;


namespace ZENVAREL.Update
{
    public class ApplicationUpdateManager : Component, IApplicationUpdateManager
    {
        internal const string LogName = "Update Log";
        /// <summary>
        /// Overwritten by every BeginCheck call; values above zero turn on the trace lines in that
        /// method.
        /// </summary>
        private int m_LogLevel;

        private readonly string m_strUpdateTag;
        private readonly IApplicationUpdate m_ApplicationUpdate;
        private readonly UpdateData m_UpdateData;
        /// <summary>
        /// Holds the WebClient only while DownloadUpdate runs and is null otherwise; CancelDownload
        /// reads it under m_oDownloadClientLock.
        /// </summary>
        private WebClient m_DownloadClient;
        /// <summary>
        /// Set by CancelDownload, reset at the start of each download, and read only after a failed
        /// source attempt.
        /// </summary>
        private bool m_bCancelDownloading = false;
        private readonly IUpdateApplier m_Applier;
        private readonly Uri m_uriSite;

        /// <summary>
        /// Written by StartUpdate before it asks the application to exit, and read by
        /// ProcessUpdates when the closing event arrives.
        /// </summary>
        private bool m_bShowConfirmationUI = true;

        // Guard update state
        private readonly object m_oStateUpdateSync = new object();
        // Guard our download client state
        private readonly object m_oDownloadClientLock = new object();

        /// <summary>
        /// When this is null or empty, CommitFile leaves the downloaded file at its temporary path.
        /// </summary>
        public string DownloadDestinationFolder { get; set; } = Persistence.Storage.UserLocalAppDataPath();


        #region Constructor and Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationUpdateManager(string strUpdateTag,
                                        IApplicationUpdate UpdateHandler,
                                        Uri uriSite = null)
        {
            // An empty tag is rejected as well and is reported as ArgumentNullException.
            if(string.IsNullOrEmpty( strUpdateTag ))
            {
                throw new ArgumentNullException( nameof( strUpdateTag ) );
            }
            m_strUpdateTag = strUpdateTag;

            if(null == UpdateHandler)
            {
                throw new ArgumentNullException( nameof( UpdateHandler ) );
            }
            m_ApplicationUpdate = UpdateHandler;
            // The initial state starts from the running version; CurrentApplicationVersion parses
            // Application.ProductVersion, so a product version that is not a valid Version string
            // makes the constructor throw.
            m_UpdateData = new UpdateData( CurrentApplicationVersion );

            // Ties installation of a pending update to application shutdown; Dispose removes the
            // handler again.
            m_ApplicationUpdate.ApplicationClosing += new EventHandler( Application_Closing );

            // The applier is always a SetupUpdateApplier and cannot be replaced from outside.
            m_Applier = new SetupUpdateApplier( );

            m_uriSite = uriSite;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ApplicationUpdateManager(IApplicationUpdate UpdateHandler)
            : this( AppServices.Id, UpdateHandler, null )
        {
        }


        /// <summary>
        /// On update library dispose
        /// </summary>
        private void Application_Closing(object sender, EventArgs e)
        {
            ProcessUpdates(true);
        }

        /// <summary>
        /// On update library dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // A new delegate for the same target and method compares equal to the subscribed
                // one, so this removal detaches the handler added in the constructor.
                m_ApplicationUpdate.ApplicationClosing -= new EventHandler(Application_Closing);
            }

            base.Dispose(disposing);
        }

        #endregion


        #region IApplicationUpdateManager
        #endregion

        /// <summary>
        /// Tell the user what's up and install if necessary
        /// </summary>
        /// <param name="bShowConfirmationUI">This will be false for automatic updates on startup</param>
        private void ProcessUpdates(bool bShowConfirmationUI)
        {
            // Works on a snapshot so the lock is not held while the modal dialog is open, and the
            // dialog and applier see the same values.
            UpdateData uddata = UpdateSnapshot;

            if(uddata.HasUpdate())
            {
                Uri uriProgramChanges;
                // ProgramChanges may hold history text rather than an address; anything that is
                // not an absolute URI reaches the dialog as null.
                if(!Uri.TryCreate(uddata.ProgramChanges, UriKind.Absolute, out uriProgramChanges))
                {
                    uriProgramChanges = null;
                }

                bool bDoUpdate = true;
                // Reads the field set by StartUpdate, which defaults to true.
                if(m_bShowConfirmationUI)
                {
                    using(frmStartInstall dlg = new frmStartInstall(uddata.InstalledVersion, uddata.DownloadedVersion,
                                                uriProgramChanges))
                    {
                        DialogResult result = dlg.ShowDialog();
                        // Any result other than OK skips installation, and the pending package and
                        // its recorded state are left untouched.
                        bDoUpdate = (DialogResult.OK == result);
                    }
                }

                if(bDoUpdate)
                {
                    var pathToDownloadedUpdate = uddata.PathToDownloadedUpdate;
                    var downloadedVersion = uddata.DownloadedVersion;

                    m_Applier.ApplyUpdate(pathToDownloadedUpdate, downloadedVersion);
                }
            }
        }

        /// <summary>
        /// Logger for debugging the Update Manager. Here, errors, and and detailed information
        /// is logged.
        /// </summary>
        public Logger Log
        {
            // The named logger is looked up on every access rather than cached.
            get { return LogManager.GetLogger(LogName); }
        }

        /// <summary>
        /// Snapshot of the update data
        /// </summary>
        public UpdateData UpdateSnapshot
        {
            get
            {
                lock(m_oStateUpdateSync)
                {
                    // Returns a new UpdateData built from the internal one while the lock is held,
                    // never the internal instance itself.
                    return new UpdateData(m_UpdateData);
                }
            }
        }

        /// <summary>
        /// Read only of the current schedule state
        /// </summary>
        public UpdateData.EState UpdateState
        {
            get
            {
                lock(m_oStateUpdateSync)
                {
                    return m_UpdateData.State;
                }
            }
        }

        public string Scope
        {
            get { lock(m_oStateUpdateSync) { return m_UpdateData.Scope; } }
            // The scope is handed to the engine on the next BeginCheck.
            set { lock(m_oStateUpdateSync) { m_UpdateData.Scope = value; } }
        }

        public Version CurrentApplicationVersion
        {
            get { return new Version(Application.ProductVersion); }
        }

        /// <summary>
        /// When true, CommitFile inserts the update's version numbers into the saved file name.
        /// </summary>
        public bool AutomaticallyAppendVersionToDownload { get; set; } = false;

        /// <summary>
        /// Registers this manager as a service with the container it is sited in
        /// </summary>
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // The registration is removed through the old site before base.Site changes and
                // added through the new site afterward, each via ServiceExtensions.Optionally.
                ServiceExtensions.Optionally<IServiceContainer>(base.Site, sc => { sc.RemoveService(typeof(IApplicationUpdateManager)); });
                base.Site = value;
                ServiceExtensions.Optionally<IServiceContainer>(value, sc => { sc.AddService(typeof(IApplicationUpdateManager), this); });
            }
        }

        #region Event Declarations
        /// <summary>
        /// Event called when it is a good time to check for updates (after a minute of idle time)
        /// </summary>
        public event System.EventHandler ReadyForUpdateCheck;

        /// <summary>
        /// Event called when an check for updates has begun
        /// </summary>
        public event System.EventHandler StartingUpdateCheck;

        /// <summary>
        /// Event called when an update check is complete
        /// </summary>
        public event System.EventHandler<UpdateCheckCompleteEventArgs> UpdateCheckComplete;

        /// <summary>
        /// Event called when an update has been downloaded and is ready to be applied
        /// </summary>
        public event System.EventHandler<UpdateArgs> ReadyToUpdate;

        /// <summary>
        /// Event called when a available is available to download
        /// </summary>
        public event System.EventHandler<UpdateArgs> ReadyToDownload;

        /// <summary>
        /// Event called when the server indicates and update is available.
        /// </summary>
        public event System.EventHandler<DownloadArgs> BeginDownload;

        /// <summary>
        /// Event called when some bytes are received
        /// </summary>
        public event System.EventHandler<DownloadArgs> BytesReceived;

        /// <summary>
        /// Event called when the download has been cancelled
        /// </summary>
        public event System.EventHandler<DownloadArgs> DownloadCancelled;

        /// <summary>
        /// Event called when the download has succeeded but an install failed.
        /// </summary>
        public event System.EventHandler<UpdateErrorArgs> DownloadFailed;

        /// <summary>
        /// Event called when the download has succeeded and an update is ready
        /// to be installed.
        /// </summary>
        public event System.EventHandler<DownloadArgs> DownloadSucceeded;
        #endregion
        #region Raise events
        /// <summary>
        /// Raises the ReadyForUpdateCheck event
        /// </summary>
        protected void RaiseReadyForUpdateCheck()
        {
            EventHelper.Dispatch(ReadyForUpdateCheck, this);
        }

        /// <summary>
        /// Raises the StartingUpdateCheck event
        /// </summary>
        protected void RaiseStartingUpdateCheck()
        {
            EventHelper.Dispatch(StartingUpdateCheck, this);
        }


        /// <summary>
        /// Raises the UpdateCheckComplete event
        /// </summary>
        protected void RaiseUpdateCheckComplete(UpdateCheckCompleteEventArgs arg)
        {
            // The argument object is built by the caller and handed to the dispatcher through a
            // factory lambda.
            EventHelper.Dispatch(UpdateCheckComplete, this, () => { return arg; });
        }

        /// <summary>
        /// Raises the ReadyToDownload event
        /// </summary>
        protected void RaiseReadyToDownload(Version Current, Version New, string strProgramChangeInfo)
        {
            EventHelper.Dispatch(ReadyToDownload, this, 
                () => { return new UpdateArgs(Current, New); });
        }

        /// <summary>
        /// Raises the ReadyToUpdate event
        /// </summary>
        protected void RaiseReadyToUpdate(Version Current, Version New)
        {
            EventHelper.Dispatch(ReadyToUpdate, this,
                () => { return new UpdateArgs(Current, New); });
        }

        /// <summary>
        /// Raises the BeginDownload event
        /// </summary>
        protected void RaiseBeginDownload()
        {
            // Zero received and zero total mark the start of a download or of a new source
            // attempt.
            EventHelper.Dispatch(BeginDownload,
                                 this,
                                 () => { return new DownloadArgs(0, 0); });
        }

        /// <summary>
        /// Raises the ResponseReceived event
        /// </summary>
        protected void RaiseResponseReceived(int nTotalBytes)
        {
            EventHelper.Dispatch(ResponseReceived,
                                 this,
                                 () => { return new DownloadArgs(0, nTotalBytes); });
        }

        /// <summary>
        /// Raises the BytesReceived event
        /// </summary>
        protected void RaiseBytesReceived(long lReceived, long lTotal)
        {
            EventHelper.Dispatch(BytesReceived,
                                 this,
                                 () => { return new DownloadArgs(lReceived, lTotal); });
        }

        /// <summary>
        /// Raise the DownloadSucceeded event
        /// </summary>
        protected void RaiseDownloadSucceeded(long lTotalBytes)
        {
            // Received and total are both the final file length, as measured in
            // UpdateState_DownloadSucceeded.
            EventHelper.Dispatch(DownloadSucceeded,
                                 this,
                                 () => { return new DownloadArgs(lTotalBytes, lTotalBytes); });
        }

        /// <summary>
        /// Raises the failure event
        /// </summary>
        protected void RaiseDownloadFailed(string strMessage)
        {
            EventHelper.Dispatch(DownloadFailed,
                                 this,
                                 () => { return new UpdateErrorArgs(strMessage); });
        }
        /// <summary>
        /// Raises the update failed event
        /// </summary>
        protected void RaiseUpdateFailed( string strError )
        {
            // Reported through the DownloadFailed event with the error text.
            EventHelper.Dispatch(DownloadFailed,
                                 this,
                                 () => { return new UpdateErrorArgs(strError); });
        }


        /// <summary>
        /// Raises the DownloadCancelled event
        /// </summary>
        private void RaiseDownloadCancelled()
        {
            EventHelper.Dispatch(DownloadCancelled,
                                 this,
                                 () => { return new DownloadArgs(0, 0); });
        }
        #endregion
        public event EventHandler<DownloadArgs> ResponseReceived;

        /// <summary>
        /// Sets the machine in the ReadyToCheck state
        /// </summary>
        private void UpdateState_ReadyToCheck()
        {
            lock(m_oStateUpdateSync)
            {
                // The event is raised after the lock is released so handlers never run while
                // m_oStateUpdateSync is held.
                m_UpdateData.State = UpdateData.EState.ReadyToCheck;
            }

            RaiseReadyForUpdateCheck();
        }

        /// <summary>
        /// Updates the state to Checking
        /// </summary>
        private void UpdateState_BeginCheck()
        {
            lock(m_oStateUpdateSync)
            {
                m_UpdateData.State = UpdateData.EState.Checking;
                // Clears the previous error at the start of every check.
                m_UpdateData.LastError = String.Empty;
            }

            RaiseStartingUpdateCheck();
        }

        /// <summary>
        /// Server check failed, reset to ready to check
        /// </summary>
        private void UpdateState_UpdateCheckFailed(string strError)
        {
            Log.Trace( "Failed to retrieve update" );

            lock(m_oStateUpdateSync)
            {
                // A failed check returns to ReadyToCheck, which is one of the states BeginCheck
                // accepts, so the next check can run.
                m_UpdateData.State = UpdateData.EState.ReadyToCheck;
                m_UpdateData.LastError = strError;
            }

            RaiseUpdateCheckComplete(new UpdateCheckCompleteEventArgs(strError));
        }

        /// <summary>
        /// Server validation succeeded.
        /// </summary>
        private void UpdateState_UpdateCheckSucceeded(UpdateRequestResponseEx UpdateResponse)
        {
            UpdateData.EState newState;
            Version versionForHandler;

            string strProgramChange = String.Empty;

            // Setup for UI to prompt
            lock(m_oStateUpdateSync)
            {
                // Compares against the pending package when one exists, otherwise the installed
                // version. For example, installed 1.0 and downloaded 1.2: a server offering 1.3
                // with sources gives ReadyToDownload for 1.3, while offering 1.2 gives
                // ReadyToUpdate for 1.2; with nothing downloaded and 1.0 offered, the state is
                // ReadyToCheck.
                var versionOfUpdate = m_UpdateData.DownloadedVersion;

                if(null == versionOfUpdate)
                {
                    versionOfUpdate = m_UpdateData.InstalledVersion;
                }

                // A null AvailableVersion compares as not greater, and a null Sources list makes
                // the count test false, so either case falls through to the branches below.
                if(versionOfUpdate < UpdateResponse.AvailableVersion && UpdateResponse.Sources?.Count > 0 )
                {
                    // We were ready to install at some point in the past but
                    // what we have pending is now obsolete
                    m_UpdateData.State = UpdateData.EState.ReadyToDownload;
                    versionForHandler = UpdateResponse.AvailableVersion;
                }
                else if(m_UpdateData.InstalledVersion < versionOfUpdate)
                {
                    m_UpdateData.State = UpdateData.EState.ReadyToUpdate;
                    versionForHandler = m_UpdateData.DownloadedVersion;
                }
                else
                {
                    // The DownloadedVersion is older than the installed version
                    // so whatever it was we no longer need it
                    m_UpdateData.State = UpdateData.EState.ReadyToCheck;
                    versionForHandler = m_UpdateData.InstalledVersion;
                }

                // Stored so DownloadUpdate can read the sources, file name and version later;
                // RemoveUpdate clears it.
                m_UpdateData.UpdateResponse = UpdateResponse;
                if(UpdateResponse.History != null)
                {
                    // Overwritten only when History is present, otherwise the previous text is
                    // kept.
                    m_UpdateData.ProgramChanges = UpdateResponse.History.ToString();
                }
                strProgramChange = m_UpdateData.ProgramChanges;

                if(UpdateResponse.DefaultDownloadSource != null)
                    m_UpdateData.DownloadPage = UpdateResponse.DefaultDownloadSource.ToString();

                // Captured inside the lock so the switch below acts on the state set here, even if
                // another thread changes it afterward.
                newState = m_UpdateData.State;
            }

            // With things out of the lock, get back to normal
            RaiseUpdateCheckComplete(new UpdateCheckCompleteEventArgs(m_UpdateData.InstalledVersion,
                                                                      UpdateResponse.AvailableVersion,
                                                                      UpdateResponse.LatestVersion));

            // ReadyToCheck raises no further event.
            switch(newState)
            {
                case UpdateData.EState.ReadyToDownload:
                    RaiseReadyToDownload(m_UpdateData.InstalledVersion,
                                         versionForHandler,
                                         strProgramChange);
                    break;

                case UpdateData.EState.ReadyToUpdate:
                    RaiseReadyToUpdate(m_UpdateData.InstalledVersion,
                                       versionForHandler);
                    break;
            }
        }

        /// <summary>
        /// Transition to downloading state
        /// </summary>
        private void UpdateState_DownloadingUpdate()
        {
            lock(m_oStateUpdateSync)
            {
                m_UpdateData.State = UpdateData.EState.Downloading;
                // Progress and error are reset before BeginDownload is raised.
                m_UpdateData.DownloadProgress = 0;
                m_UpdateData.LastError = String.Empty;
            }

            RaiseBeginDownload();
        }

        /// <summary>
        /// Downloading update progress
        /// </summary>
        private void UpdateState_DownloadProgress(long lBytesReceived, long lTotalBytesToReceive)
        {
            lock(m_oStateUpdateSync)
            {
                m_UpdateData.UpdateProgress(lBytesReceived, lTotalBytesToReceive);
            }
            RaiseBytesReceived(lBytesReceived, lTotalBytesToReceive);
        }

        /// <summary>
        /// Called before every source, so each attempt starts from zero progress and raises
        /// BeginDownload again, on top of the one raised by UpdateState_DownloadingUpdate.
        /// </summary>
        private void UpdateState_StartingDownloadAttempt()
        {
            lock(m_oStateUpdateSync)
            {
                m_UpdateData.State = UpdateData.EState.Downloading;
                m_UpdateData.DownloadProgress = 0;
            }

            RaiseBeginDownload();
        }

        /// <summary>
        /// Download attempt failed - try next
        /// </summary>
        private void UpdateState_FailedDownloadAttempt(Uri uriSource, Exception ex)
        {
            Log.Error(ex, "Downloading from " + uriSource.ToString());

            lock(m_oStateUpdateSync)
            {
                // The state stays Downloading because another source may follow; DownloadUpdate
                // moves to ReadyToCheck once all sources have failed.
                m_UpdateData.State = UpdateData.EState.Downloading;
                m_UpdateData.DownloadProgress = 0;
                m_UpdateData.LastError = ex.Message;
            }

            RaiseDownloadFailed(ex.Message);
        }

        /// <summary>
        /// Download of update succeeded
        /// </summary>
        private void UpdateState_DownloadSucceeded(string strDestinationFile, Version vDownloaded)
        {
            lock(m_oStateUpdateSync)
            {
                m_UpdateData.State = UpdateData.EState.ReadyToUpdate;
                m_UpdateData.PathToDownloadedUpdate = strDestinationFile;
                m_UpdateData.DownloadedVersion = vDownloaded;
                m_UpdateData.DownloadProgress = 100;                                    // Force end, just to be sure

                // The pending package is persisted while the lock is still held, together with its
                // path and version.
                m_UpdateData.SavePendingUpdateToRegistry();
            }

            // The length is read from disk after the lock is released, so the file must still
            // exist at this path.
            FileInfo file = new FileInfo(strDestinationFile);
            RaiseDownloadSucceeded(file.Length);

            // Call event of update complete
            RaiseReadyToUpdate(m_UpdateData.InstalledVersion, vDownloaded);
        }

        /// <summary>
        /// Cancel a download. Can be performed at any time before an update is accepted.
        /// </summary>
        private void UpdateState_CancelDownload()
        {
            // The cancel event comes first; the return to ReadyToCheck then raises
            // ReadyForUpdateCheck.
            RaiseDownloadCancelled();
            UpdateState_ReadyToCheck();
        }
        #region Exposed operations
        /// <summary>
        /// Begin an update check
        /// </summary>
        /// <param name="bAutomatic"></param>
        public async Task BeginCheck(IUpdateLicenseInfo UpdateLicense = null, bool bAutomatic = true, int nLogLevel = 0 )
        {
            m_LogLevel = nLogLevel;
            if( m_LogLevel > 0 )
                Log.Trace( "Begin update check" );

            // Automatic calls return silently in ManualOnly mode, while manual calls (bAutomatic
            // false) go on to the state test.
            if(bAutomatic && m_UpdateData.Mode == UpdateData.EMode.ManualOnly)
            {
                if( m_LogLevel > 0 )
                    Log.Trace( "No automatic update checks" );
                return;
            }

            // A check starts only from ReadyToCheck or ReadyToUpdate; in any other state the call
            // returns without contacting the server.
            if(m_UpdateData.State == UpdateData.EState.ReadyToCheck || m_UpdateData.State == UpdateData.EState.ReadyToUpdate)
            {
                UpdateState_BeginCheck();

                Version AppVersion = CurrentApplicationVersion;

                // A new engine is created for every check, carrying the tag, the running version,
                // the site and the given license.
                ApplicationUpdateEngine UpdateEngine = new ApplicationUpdateEngine(m_strUpdateTag, AppVersion, m_uriSite, UpdateLicense );
                UpdateEngine.Scope = m_UpdateData.Scope;
                // The engine returns null for any transport or server failure.
                UpdateRequestResponseEx Response = await UpdateEngine.CheckForUpdates();

                if(null == Response)
                {
                    UpdateState_UpdateCheckFailed(Resources.Err_UpdateCheckFailed);
                    return;
                }

                // A reply without download sources counts as a failure: the state returns to
                // ReadyToCheck and the reply is not stored.
                if( Response.Sources?.Count > 0 )
                    UpdateState_UpdateCheckSucceeded(Response);
                else
                    UpdateState_UpdateCheckFailed(Resources.Err_NoDownloadSources);

                // Downloads start automatically only in DownloadUpdates mode; otherwise a caller
                // reacting to ReadyToDownload must call StartDownload.
                if( UpdateState == UpdateData.EState.ReadyToDownload && m_UpdateData.Mode == UpdateData.EMode.DownloadUpdates )
                {
                    await DownloadUpdate( );
                }
            }
        }

        /// <summary>
        /// Sync access to download client guts
        /// </summary>
        /// <returns></returns>
        private async Task DownloadUpdate()
        {
            UpdateRequestResponse Response;
            // The reply was stored by UpdateState_UpdateCheckSucceeded and is cleared by
            // RemoveUpdate.
            lock( m_oStateUpdateSync )
            {
                Response = m_UpdateData.UpdateResponse;
            }

            // These checks throw before any state change, so a rejected call leaves the state as
            // it was.
            if (null == Response)
            {
                throw new ArgumentNullException( nameof( Response ) );
            }
            if( null == Response.Sources || 0 == Response.Sources.Count )
            {
                throw new UpdateException( String.Format( Resources.Err_InvalidResponseFromUpdateServer, "no sources" ) );
            }
            if( String.IsNullOrEmpty( Response.UpdateFilename ) )
            {
                throw new UpdateException( String.Format( Resources.Err_InvalidResponseFromUpdateServer, "no filename" ) );
            }

            UpdateState_DownloadingUpdate();

            using( WebClient web = new WebClient( ) )
            {
                // Publishing the client lets CancelDownload call CancelAsync on it, and resetting
                // the flag keeps an earlier cancel from stopping this download.
                lock( m_oDownloadClientLock )
                {
                    m_DownloadClient = web;
                    m_bCancelDownloading = false;
                }

                try
                {
                    // Every progress report updates the shared state and raises BytesReceived.
                    web.DownloadProgressChanged += new DownloadProgressChangedEventHandler( ( src, e ) =>
                                                                                                {
                                                                                                    UpdateState_DownloadProgress( e.BytesReceived, e.TotalBytesToReceive );
                                                                                                } );

                    // One temporary file, created empty by GetTempFileName, serves all sources;
                    // each attempt writes over it.
                    string strFilename = Path.GetTempFileName( );

                    foreach( Uri src in Response.Sources )
                    {
                        UpdateState_StartingDownloadAttempt( );
                        try
                        {
                            // A cancelled or failed transfer throws and lands in the catch below.
                            await web.DownloadFileTaskAsync( src.ToString( ), strFilename );

                            // An exception from CommitFile, such as a rejected file name, is also
                            // treated as a failed attempt, and the next source is tried.
                            var localPathToDownloadedFile = CommitFile( strFilename, Response.UpdateFilename, Response.AvailableVersion );

                            UpdateState_DownloadSucceeded( localPathToDownloadedFile, Response.AvailableVersion );
                            // The first successful source ends the loop and any remaining sources
                            // are not used.
                            return;
                        }
                        catch( Exception ex )
                        {
                            UpdateState_FailedDownloadAttempt( src, ex );
                        }

                        // The cancel flag is read only after a failed attempt, which is where a
                        // CancelAsync call surfaces.
                        bool bCancelled;
                        lock( m_oDownloadClientLock )
                        {
                            bCancelled = m_bCancelDownloading;
                        }

                        if( bCancelled )
                        {
                            UpdateState_CancelDownload( );
                            return;
                        }
                    }

                    // ReadyToCheck is the default and error state in case of failure. We can get here if the downloads failed
                    UpdateState_ReadyToCheck( );
                }
                finally
                {
                    lock( m_oDownloadClientLock )
                    {
                        // Clearing the client means a later CancelDownload only sets the flag.
                        m_DownloadClient = null;
                    }
                }
            }
        }

        /// <summary>
        /// Commit the downloaded file to its final destination
        /// </summary>
        /// <param name="strTemporaryPath">The temporary file path where the</param>
        /// <param name="strFinalFilename">The filename where the download will ultimately live</param>
        /// <param name="v"></param>
        /// <returns>The path of the actual downloaded file</returns>
        private string CommitFile( string strTemporaryPath, string strFinalFilename, Version v )
        {
            string strDestinationFile;

            var destination = DownloadDestinationFolder;

            // Without a destination folder the temporary file itself becomes the downloaded
            // update.
            if( string.IsNullOrEmpty( destination ) )
            { 
                return strTemporaryPath; 
            }

            // If the directory doesn't exist, create it.
            Directory.CreateDirectory( destination );

            var name = Path.GetFileNameWithoutExtension( strFinalFilename );
            var ext = Path.GetExtension( strFinalFilename );

            //Note that we are setting specific version number based on the update version to get around a problem with users not
            //noticing that the downloaded file has changed and being unable to uninstall/reinstall a new version
            if( AutomaticallyAppendVersionToDownload )
                strDestinationFile = Path.Combine( destination, $"{name} V{v.Major}-{v.Minor}-{v.Revision}-{v.Build}{ext}" );
            else
                strDestinationFile = Path.Combine( destination, strFinalFilename );

            // The separator is appended so a folder "C:\Data\App" does not match
            // "C:\Data\AppOther\x.msi"; GetFullPath resolves ".." segments, so a name that climbs
            // out of the folder fails the prefix test and is rejected.
            var destinationRoot = Path.GetFullPath( destination );
            if( !destinationRoot.EndsWith( Path.DirectorySeparatorChar.ToString( ) ) &&
                !destinationRoot.EndsWith( Path.AltDirectorySeparatorChar.ToString( ) ) )
            {
                destinationRoot += Path.DirectorySeparatorChar;
            }
            strDestinationFile = Path.GetFullPath( strDestinationFile );
            if( !strDestinationFile.StartsWith( destinationRoot, StringComparison.OrdinalIgnoreCase ) )
            {
                throw new UpdateException( String.Format( Resources.Err_InvalidResponseFromUpdateServer, "invalid filename" ) );
            }

            // If we already have a file with that name at the destination, delete it
            if( File.Exists( strDestinationFile ) )
            {
                // An existing file with the same name is removed first because File.Move does not
                // overwrite.
                File.Delete( strDestinationFile );
            }

                File.Move(strTemporaryPath, strDestinationFile);

            return strDestinationFile;
        }



        /// <summary>
        /// Cancel a download that is in progress
        /// </summary>
        public void CancelDownload()
        {
            // The client is read and the cancel flag set under the lock, but CancelAsync is called
            // outside it.
            WebClient WC = null;
            lock(m_oDownloadClientLock)
            {
                WC = m_DownloadClient;
                m_bCancelDownloading = true;
            }

            if(WC != null)
            {
                try
                {
                    // Any exception from CancelAsync is ignored.
                    WC.CancelAsync();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Deletes the pending package if its file exists, clears its path and version, persists
        /// that, drops the stored reply and returns to ReadyToCheck.
        /// </summary>
        public void RemoveUpdate()
        {
            lock(m_oStateUpdateSync)
            {
                // Delete file if present
                string strPath = m_UpdateData.PathToDownloadedUpdate;
                // File.Exists returns false for an empty path, so an update with no recorded file
                // skips the delete.
                if(File.Exists(strPath))
                {
                    File.Delete(strPath);
                }

                // Update state
                m_UpdateData.PathToDownloadedUpdate = String.Empty;
                m_UpdateData.DownloadedVersion = null;
                m_UpdateData.SavePendingUpdateToRegistry();
                // The reply is cleared after saving, so StartDownload throws until a later check
                // succeeds.
                m_UpdateData.UpdateResponse = null;
            }

            UpdateState_ReadyToCheck();
        }

        public Task StartDownload()
        {
            // Validation failures in DownloadUpdate surface as a faulted task, not as an exception
            // from this call.
            return DownloadUpdate();
        }


        /// <summary>
        /// Start an update. The client ses this if they are interested in starting updates before the timer fires
        /// </summary>
        public void StartUpdate( bool bShowConfirmationUI )
        {
            // ProcessUpdates reads this flag when ApplicationClosing is raised, so it must be set
            // before the exit request.
            m_bShowConfirmationUI = bShowConfirmationUI;

            if( m_ApplicationUpdate != null )
            {
                m_ApplicationUpdate.ExitApplication( );
            }
        }
        #endregion
    }
}
