using System;
using System.Threading.Tasks;

namespace ZENVAREL.Programmers.AVRDude
{
    /// <summary>
    /// A panel in the upload manager that edits and runs one programming job.
    /// </summary>
    public interface IUploadDataEditor
    {
        IProgrammingInfo Data { get; }

        event EventHandler Delete;
        event EventHandler<ProgrammingCompleteEventArgs> ProgrammingComplete;
        event EventHandler ShowProgrammingDetail;
        event EventHandler PropertiesChanged;

        bool IsProgramming { get; }
        bool IsProgrammingEnabled { get; }

        bool AbortProgramming();
        void BeginProgrammingSequence();
        /// <summary>
        /// True when the job started; its outcome comes through ProgrammingComplete.
        /// </summary>
        Task<bool> StartProgramming();
        void ApplyPolicies(ZENVAREL.Storage.UploadManagerPolicyData umpd);
        void RefreshPaths();
    }
}
