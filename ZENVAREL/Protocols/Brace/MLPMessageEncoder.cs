/*
 * Base for encoders that hand finished MLPTextMessage objects to the data context's
 * IMLPTextMessageEncoder destinations through the protected Send.
 */
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	public class MLPMessageEncoder : MessageEncoder
	{
		public MLPMessageEncoder(string strId) : base(strId)
		{
		}

		protected void Send(IDataContext Context, MLPTextMessage NewMsg)
		{
			Context.DataDestinations.Invoke<IMLPTextMessageEncoder>(x => x.Send(Context, NewMsg));
		}
	}
}
