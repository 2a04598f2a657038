/*
 * Describes which application wrote a project package and its format version; CurrentVersion
 * builds the values this build writes and accepts.
 */
namespace ZENVAREL.Persistence
{
    public class ApplicationProperties
    {
        public string Application { get; set; } = "ZENVAREL Project Package";

        public int FormatVersion { get; set; }

        public static ApplicationProperties CurrentVersion()
        {
            return new ApplicationProperties() { Application = "ZENVAREL Project Package", FormatVersion = 1 };
        }
    }
}
