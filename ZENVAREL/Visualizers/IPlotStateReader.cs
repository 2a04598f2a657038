/*
 * Contract for loading plot state through one parameterless Load call.
 */
namespace ZENVAREL.Visualizers
{
    internal interface IPlotStateReader
    {
        void Load();
    }
}
