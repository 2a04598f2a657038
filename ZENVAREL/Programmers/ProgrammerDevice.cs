using System;

namespace ZENVAREL.Programmers
{
    /// <summary>
    /// Stage reported along with upload progress. It covers both the outcomes and the in-progress
    /// phases.
    /// </summary>
    public enum UploadState
    {
        Initializing,
        Done,
        Aborted,
        FileNotFound,
        Error,
        Cancelled,
        ReadingDeviceData,
        UploadingProgram,
        VerifyingProgram,
    }
}

namespace ZENVAREL.Programmers.AVRDude
{
    #region Small Classes used for communication and storage
    /// <summary>
    /// Raised when an upload ends, with a flag for whether errors were seen.
    /// </summary>
    public class UploadCompleteEventArgs : EventArgs
    {
        public UploadCompleteEventArgs(bool bErrorsDetected)
        {
            ErrorsDetected = bErrorsDetected;
        }

        public bool ErrorsDetected { get; private set; }
    }

    /// <summary>
    /// Progress value paired with the current upload stage.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(int nProgress, UploadState State)
        {
            this.State = State;
            Progress = nProgress;
        }

        public int Progress { get; private set; }

        public UploadState State { get; private set; }
    }

    #endregion
}
