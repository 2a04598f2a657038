/*
 * Passes every text message, with its command and data, to each IGenericCommand destination whose
 * SupportsContext accepts the message's context.
 */
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
    /// <summary>
    /// Forwards any Brace message to the data destinations that handle generic commands
    /// </summary>
    [MLPTextMessageHandler]
    public class GenericCommandHandler : IMLPTextMessageHandler
    {
        public GenericCommandHandler()
        {
        }

        public bool CanProcess( MLPTextMessage Message, IDataContext DataContext )
        {
            // Accepting every message leaves all filtering to each destination's SupportsContext
            // check in Process.
            return true;
        }
        
        public void Process( MLPTextMessage Message, IDataContext DataContext )
        {
            DataContext.DataDestinations.Invoke<IGenericCommand>( cmd => 
            {
                if ( cmd.SupportsContext( Message.Context ) )
                {
                    cmd.Process( DataContext, Message.Command, Message.Data );
                }
            } );
        }
    }
}
