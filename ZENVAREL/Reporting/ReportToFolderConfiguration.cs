namespace ZENVAREL.Reporting
{
    /// <summary>
    /// The reporting manager's settings for writing reports to a folder.
    /// </summary>
    public class ReportToFolderConfiguration
    {
        /// <summary>
        /// The folder the providers' report files are written to.
        /// </summary>
        public string Folder { get; set; }
    }
}
