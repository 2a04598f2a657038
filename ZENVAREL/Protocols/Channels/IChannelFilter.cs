/*
 * Declares a predicate that decides whether data from a named channel is included.
 */
namespace ZENVAREL.Protocols.Channels
	{
	public interface IChannelFilter
		{
		bool IncludeChannel(string strChannel);
		}
	}
