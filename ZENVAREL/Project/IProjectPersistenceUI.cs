/*
 * Declares asking the user whether to save changes, and prompting for a file path passed by ref.
 */
namespace ZENVAREL.Project
{
	public interface IProjectPersistenceUI
	{
		QueryResult QuerySaveChanges(IProjectFile Project);

		bool PromptForFilename(PromptType Type, ref string strFilePath);
	}
}
