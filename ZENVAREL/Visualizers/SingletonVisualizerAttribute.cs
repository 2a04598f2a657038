/*
 * Inheritable class attribute with a singleton flag defaulting to true; VisualizerDescription also
 * reads it from base classes.
 */
using System;

namespace ZENVAREL.Visualizers
{
    [AttributeUsage(AttributeTargets.Class,AllowMultiple=false, Inherited = true )]
    public class SingletonVisualizerAttribute: Attribute
    {
        public bool Singleton { get; set; }
        public SingletonVisualizerAttribute(bool bSingleton = true)
        {
            Singleton = bSingleton;
        }
    }
}
