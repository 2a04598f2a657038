/*
 * Attribute carrying a deprecated flag: true from the parameterless constructor, otherwise the
 * given value. VisualizerDescription copies it into Deprecated.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class VisualizerDeprecatedAttribute : Attribute
    {
        public bool Deprecated { get; set; }
        public VisualizerDeprecatedAttribute()
        {
            Deprecated = true;
        }
        public VisualizerDeprecatedAttribute(bool bDepreciated)
        {
            Deprecated = bDepreciated;
        }
    }
}
