using System.Windows.Forms;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// The mDNS (network device discovery) service; Manage lets the user configure it.
	/// </summary>
	public interface IMDNSService
		{
		void Manage(IWin32Window Owner);
		}
	}
