/*
 * Orders semantic versions newest first by swapping the arguments of CompareSortOrderTo.
 */
using System.Collections.Generic;
using Semver;

namespace ArduinoIntegration
{
    class ReverseVersionComparer : IComparer<SemVersion>
    {
        public int Compare(SemVersion x, SemVersion y)
        {
            return y.CompareSortOrderTo(x);
        }
    }
}
