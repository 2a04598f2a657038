/*
 * Result of an import, either success or failure.
 */
namespace ZENVAREL.Visualizers
{
    public enum ImportOutcome
    {
        Success,
        Failed
    }
}
