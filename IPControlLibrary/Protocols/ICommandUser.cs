namespace IPControlLibrary.Protocols
{
    /// <summary>
    /// A control or component that sends its messages through a command manager when one is set.
    /// </summary>
    public interface ICommandUser
    {
        ICommandManager CommandManager { get; set; }
    }
}
