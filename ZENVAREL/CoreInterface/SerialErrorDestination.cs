using ZENVAREL.Controls;
using ZENVAREL.Protocols;

namespace ZENVAREL.CoreInterface
{
    /// <summary>
    /// Shows errors raised by decoders and handlers of any source on the main window's error
    /// reporter (its status strip), which takes calls from any thread.
    /// </summary>
    public class SerialErrorDestination : IErrorDestination
    {
        private readonly frmMain m_MainForm;

        public SerialErrorDestination(frmMain MainForm)
        {
            m_MainForm = MainForm;
        }

        public void RaiseError(IDataContext Context, string strMessage)
        {
            m_MainForm.Site?.GetService<IErrorReporter>()?.ShowError(strMessage);
        }
    }
}
