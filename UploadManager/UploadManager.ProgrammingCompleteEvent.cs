using System;

namespace UploadManager
{
    /// <summary>
    /// Event arguments for the event raised when programming a device has completed.
    /// </summary>
    public class ProgrammingCompleteEventArgs : EventArgs
    {
#pragma warning disable 1591
        public ZENVAREL.Programmers.IProgrammingInfo Data { get; }
#pragma warning restore 1591
        public bool Succeeded { get; }
        /// <summary>
        /// Succeeded is set before the null check, but a null cpd still throws, so no instance ever
        /// carries null Data.
        /// </summary>
        public ProgrammingCompleteEventArgs(bool bSuccess, ZENVAREL.Programmers.IProgrammingInfo cpd)
        {
            Succeeded = bSuccess;
            if (cpd == null)
                throw new ArgumentNullException(nameof(cpd));
            Data = cpd;
        }
    }
}
