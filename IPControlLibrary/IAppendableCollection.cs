namespace IPControlLibrary
{
    /// <summary>
    /// A collection that items can be added to when it is loaded.
    /// </summary>
    public interface IAppendableCollection
    {
        void Add(object o);
    }
}
