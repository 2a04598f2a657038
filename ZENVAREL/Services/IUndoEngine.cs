namespace ZENVAREL.Services
{
    /// <summary>
    /// The service key under which an editor registers its undo engine.
    /// </summary>
    public interface IUndoEngine
    {
    }
}
