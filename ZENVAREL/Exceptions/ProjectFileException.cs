using System;

namespace ZENVAREL.Exceptions
{
	/// <summary>
	/// A project file that is not valid or that this version cannot read.
	/// </summary>
	public class ProjectFileException : ApplicationException
	{
		public ProjectFileException(string strMessage) : base(strMessage)
		{
		}
	}
}
