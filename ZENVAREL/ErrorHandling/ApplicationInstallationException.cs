using System;

namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// A part of the application's installation is missing; Path names where it was looked for.
	/// </summary>
	public class ApplicationInstallationException : ApplicationException
	{
		public string Path { get; }

		public ApplicationInstallationException(string strMessage, string strPath) : base(strMessage)
		{
			Path = strPath;
		}
	}
}
