/*
 * Lists the kinds of project file: project, master project and template.
 */
namespace ZENVAREL.Project
{
	#pragma warning disable CA1717 // Only FlagsAttribute enums should have plural names
	public enum ProjectFileType
	#pragma warning restore CA1717
	{
		Project,

		MasterProject,

		Template
	}
}
