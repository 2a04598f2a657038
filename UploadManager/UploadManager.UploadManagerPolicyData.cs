using System.Linq;
using System.ComponentModel;
using ZENVAREL.Policy;

namespace UploadManager
{
    /// <summary>
    /// Implements policy data used in applications to help "lock down" certain aspects of the visualizer and the entire application,
    /// primarily used with the UploadManager application.
    /// </summary>
    [PolicyData("UploadManager")]
    [Description("Policies for upload manager visualizer")]
    public class UploadManagerPolicyData
    {
        /// <summary>
        /// Gets/Sets whether the visualizer hides the add programmer button on the toolbar.
        /// </summary>
        [Description("Controls visibility of the add programmer button on the visualizer toolbar")]
        [DefaultValue(false)]
        public bool HideAddProgrammer { get; set; }

        /// <summary>
        /// Gets/Sets whether the visualizer hides the Reorder programmers button on the toolbar.
        /// </summary>
        [Description("Controls visibility of the order programmers button on the visualizer toolbar")]
        [DefaultValue(false)]
        public bool HideReorderProgrammers { get; set; }

        /// <summary>
        /// Gets/Sets whether the visualizer hides the program all button on the toolbar.
        /// </summary>
        [Description("Controls visibility of the program all button on the visualizer toolbar")]
        [DefaultValue(false)]
        public bool HideProgramAll { get; set; }

        /// <summary>
        /// Gets/Sets whether the visualize hides the delete programmer button on each programmer panel.
        /// </summary>
        [Description("Controls visibility of the delete button on programmer panels")]
        [DefaultValue(false)]
        public bool HideDeleteProgrammer { get; set; }

        /// <summary>
        /// Gets/Sets whether the user can select a new source file on each programmer panel.
        /// </summary>
        [Description("Controls whether the user can select a new source file on programmer panels")]
        [DefaultValue(false)]
        public bool DisableBrowseSource { get; set; }

        /// <summary>
        /// Gets/sets whether to lock the programmer.
        /// </summary>
        [Description("Prevents the user from changing the selected programmer")]
        [DefaultValue(false)]
        public bool LockProgrammer { get; set; }

        /// <summary>
        /// Gets/Sets whether to lock the device
        /// </summary>
        [Description("Prevents the user from changing the selected device")]
        [DefaultValue(false)]
        public bool LockDevice { get; set; }
    }
}
