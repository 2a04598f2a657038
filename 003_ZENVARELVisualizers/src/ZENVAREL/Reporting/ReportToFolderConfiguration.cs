namespace ZENVAREL.Reporting
{
    /// <summary>
    /// The reporting manager's settings for writing reports to a folder.
    /// </summary>
    public class ReportToFolderConfiguration
    {
    }
}
