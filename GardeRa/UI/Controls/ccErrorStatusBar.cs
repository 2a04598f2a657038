/*
 * Declares an empty internal class with no members or behavior.
 */
namespace GardeRa.UI.Controls
{
    class ccErrorStatusBar
    {
    }
}
