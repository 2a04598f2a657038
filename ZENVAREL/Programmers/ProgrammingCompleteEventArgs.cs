/*
 * Carries the outcome of a programming run as a success flag plus programming info that must not
 * be null.
 */
using System;

namespace ZENVAREL.Programmers
{
	public class ProgrammingCompleteEventArgs : EventArgs
	{
		public bool Succeeded { get; }
		public IProgrammingInfo Data { get; }

		public ProgrammingCompleteEventArgs (bool bSuccess, IProgrammingInfo cpd)
		{
			Succeeded = bSuccess;
			Data = cpd ?? throw new ArgumentNullException (nameof (cpd));
		}
	}
}
