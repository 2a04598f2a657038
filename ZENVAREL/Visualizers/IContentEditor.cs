/*
 * Describes a visualizer instance whose pending edits can be committed through CommitChanges.
 */
namespace ZENVAREL.Visualizers
{
    public interface IContentEditor : IVisualizerInstance
    {
        void CommitChanges();
    }
}
