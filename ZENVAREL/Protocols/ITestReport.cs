/*
 * Declares calls that mark a test's start and end and report each result by numeric id or name.
 */
namespace ZENVAREL.Protocols
	{
	public interface ITestReport
		{
		void ReportTestResult(ushort uId, bool bPassed, string strValue);
		void ReportTestResult(string strName, bool bPassed, string strValue);
		void TestStarted();
		void TestEnded();
		}
	}
