/*
 * Policy switches for the upload manager visualizer, each hiding or locking one toolbar or panel
 * control. The policy key and descriptive text come from the PolicyData and Description
 * attributes.
 */
using System.ComponentModel;
using ZENVAREL.Policy;

namespace ZENVAREL.Storage
{
	[PolicyData("UploadManager")]
	[Description("Policies for upload manager visualizer")]
	public class UploadManagerPolicyData
	{
		/// <summary>
		/// DefaultValue is descriptive metadata only. Every flag here starts false anyway, so by
		/// default all controls are shown and unlocked.
		/// </summary>
		[Description("Controls visibility of the add programmer button on the visualizer toolbar")]
		[DefaultValue(false)]
		public bool HideAddProgrammer { get; set; }

		[Description("Controls visibility of the order programmers button on the visualizer toolbar")]
		[DefaultValue(false)]
		public bool HideReorderProgrammers { get; set; }

		[Description("Controls visibility of the program all button on the visualizer toolbar")]
		[DefaultValue(false)]
		public bool HideProgramAll { get; set; }

		[Description("Controls visibility of the delete button on programmer panels")]
		[DefaultValue(false)]
		public bool HideDeleteProgrammer { get; set; }

		[Description("Controls whether the user can select a new source file on programmer panels")]
		[DefaultValue(false)]
		public bool DisableBrowseSource { get; set; }

		[Description("Prevents the user from changing the selected programmer")]
		[DefaultValue(false)]
		public bool LockProgrammer { get; set; }

		[Description("Prevents the user from changing the selected device")]
		[DefaultValue(false)]
		public bool LockDevice { get; set; }
	}
}
