/*
 * Declares a sink that sends a named channel value back through a data context in the chosen
 * response format.
 */
namespace ZENVAREL.Protocols
	{
	public interface IUIDataDestination
		{
		void Send(IDataContext DataContext, string strChannel, string strName, string strValue, ResponseFormat ResponseFormat);
		}
	}
