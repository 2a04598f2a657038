/*
 * Declares project commands: new, open, save, save-as and save-if-changed.
 */
namespace ZENVAREL.Project
{
	public interface IProjectPersistence
	{
		void New();

		void New(string strTemplateFile);

		void Open();

		void Open(string strPath);

		void Save();

		void SaveAs();

		bool SaveIfChanged();
	}
}
