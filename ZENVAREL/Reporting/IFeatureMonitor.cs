/*
 * Declares one method for reporting that a named feature was used.
 */
namespace ZENVAREL.Reporting
{
  internal interface IFeatureMonitor
  {
    void ReportFeatureUse(string strFeatureName);
  }
}
