/*
 * Declares a service that registers named test groups with an outcome defaulting to -1, returns a
 * test's value by name, lists the registered tests and shows a browser window for them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENVAREL.Services
{
    public interface ITestManager
    {
        IEnumerable<TestGroup> RegisteredTests { get; }
        int GetValue( string strTestName );
        int RegisterTest( TestGroup NewTest, int nTestOutcome = -1 );
        int RegisterTest( string strTestName, int nNumberOfTestOptions, int nTestOutcome = -1 );
        void ShowBrowser( IWin32Window Parent );
    }
}
