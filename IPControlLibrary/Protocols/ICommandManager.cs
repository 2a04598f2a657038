using System.Collections.Generic;

namespace IPControlLibrary.Protocols
{
    /// <summary>
    /// Holds a list of named commands that controls can send.
    /// </summary>
    public interface ICommandManager : ICommandProtocol
    {
        IEnumerable<string> CommandNames { get; }

        bool Add(string strNewCommandName);
    }
}
