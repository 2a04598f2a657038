namespace IPControlLibrary.Protocols
{
    /// <summary>
    /// Something that can send a named command.
    /// </summary>
    public interface ICommandProtocol
    {
        void Send(string strCommandName);
    }
}
