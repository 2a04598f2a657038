/*
 * Switches that decide what a file stream source may change.
 */
namespace ZENVAREL.Visualizers.Policies {
    public class FileStreamPolicyData {
        public bool AllowPathChange { get; set; }
        public bool AllowTimeStampEdit { get; set; }
    }
}
