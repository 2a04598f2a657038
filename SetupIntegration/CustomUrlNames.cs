namespace SetupIntegration
{
    /// <summary>
    /// Static strings for custom URLs prefixed with MLP_
    /// </summary>
    internal class CustomUrlNames
    {
        /// <summary>
        /// Values are stored without the MLP_ prefix.
        /// </summary>
        public const string GettingStarted = "getting-started";

        public const string ArduinoIDEDownload = "arduino-ide";

        public const string ArduinoLibraryDocumentation = "arduino-library";

        public const string UploadMonitorDocumentation = "upload-monitor";
    }
}
