/*
 * Switches that decide what may be edited on sources. Every switch starts as true, so each action
 * is allowed unless a caller turns it off.
 */
namespace ZENVAREL.Visualizers.Policies {
    public class SourceManagerPolicyData {
        public bool AllowEditBaud { get; set; } = true;
        public bool AllowEditAdvanced { get; set; } = true;
        public bool AllowDelete { get; set; } = true;
        public bool AllowNewSource { get; set; } = true;
        public bool AllowEditAutoConnect { get; set; } = true;
        public bool AllowEditName { get; set; } = true;
        public bool AllowReset { get; set; } = true;
        public bool AllowUDPPortChange { get; set; } = true;
    }
}
