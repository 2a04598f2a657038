using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZENVAREL.Services
{
	/// <summary>
	/// The A/B tests of this installation. A test registered with an outcome (0 or more) takes
	/// that outcome. Otherwise its option is drawn once at random and kept in the registry
	/// (Tests\&lt;name&gt; under the application's key), so the installation stays in its group.
	/// </summary>
	public class TestManager : ITestManager
	{
		private readonly Dictionary<string, TestGroup> m_Tests = new Dictionary<string, TestGroup>();

		public IEnumerable<TestGroup> RegisteredTests => m_Tests.Values.ToList();

		/// <summary>
		/// The option of a registered test; 0 for a test not registered.
		/// </summary>
		public int GetValue(string strTestName)
		{
			return m_Tests.TryGetValue(strTestName, out TestGroup Test) ? Test.Value : 0;
		}

		public int RegisterTest(TestGroup NewTest, int nTestOutcome = -1)
		{
			if (nTestOutcome >= 0)
				NewTest.Value = nTestOutcome;
			m_Tests[NewTest.Name] = NewTest;
			return NewTest.Value;
		}

		public int RegisterTest(string strTestName, int nNumberOfTestOptions, int nTestOutcome = -1)
		{
			int nValue = nTestOutcome;
			if (nValue < 0)
			{
				using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false))
				using (RegistryKey rkTests = rkApp.CreateSubKey("Tests"))
				{
					if (!(rkTests.GetValue(strTestName) is int nStored) || nStored < 0 || nStored >= nNumberOfTestOptions)
					{
						nStored = new Random().Next(nNumberOfTestOptions);
						rkTests.SetValue(strTestName, nStored, RegistryValueKind.DWord);
					}
					nValue = nStored;
				}
			}
			return RegisterTest(new TestGroup { Name = strTestName, Value = nValue });
		}

		public void ShowBrowser(IWin32Window Parent)
		{
			string strTests = string.Join(Environment.NewLine, m_Tests.Values.Select(t => $"{t.Name} = {t.Value}"));
			MessageBox.Show(Parent, string.IsNullOrEmpty(strTests) ? "No tests registered." : strTests, "Tests",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
