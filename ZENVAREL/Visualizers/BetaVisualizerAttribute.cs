/*
 * Marker attribute; when declared directly on a type, VisualizerDescription sets Beta to true.
 */
using System;

namespace ZENVAREL.Visualizers
{
    [AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
    public class BetaVisualizerAttribute : Attribute
    {
        public BetaVisualizerAttribute()
        { }
    }
}
