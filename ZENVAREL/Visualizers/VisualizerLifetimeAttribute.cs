/*
 * Attribute storing the LifetimeOptions value given at construction; the value stays settable
 * afterwards.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class VisualizerLifetimeAttribute : Attribute
    {
        public LifetimeOptions Options { get; set; }

        public VisualizerLifetimeAttribute(LifetimeOptions o)
        {
            Options = o;
        }
    }
}
