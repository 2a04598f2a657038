using System;

namespace ZENVAREL.Project
{
	/// <summary>
	/// This is the file state of a project, including dirty tracking and whether it has ever been
	/// saved.
	/// </summary>
	public interface IProjectFile
	{
		bool Dirty { get; }

		void MarkDirty();

		String ProjectPath { get; } // Filename with full path.

		String Filename { get; } // Filename without path.

		String ProjectFolder { get; } // Folder the project file is sitting in.

		bool HasBeenSaved { get; }

		bool IsReadOnly { get; }
	}
}
