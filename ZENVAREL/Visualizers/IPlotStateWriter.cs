/*
 * Contract for saving plot state through one parameterless Save call.
 */
namespace ZENVAREL.Visualizers
{
    internal interface IPlotStateWriter
    {
        void Save();
    }
}
