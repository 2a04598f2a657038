/*
 * Declares a command that generates reports and a write-only switch for scheduled reports.
 */
namespace ZENVAREL.Protocols
	{
	public interface IReporting
	    {
		void GenerateReports();

		bool ScheduledReportsEnabled
		  {
		  set;
		  }
	   }
   }
