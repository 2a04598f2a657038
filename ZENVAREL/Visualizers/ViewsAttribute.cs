/*
 * Repeatable class attribute naming a creation id this visualizer can view; VisualizerDescription
 * collects every occurrence for CanVisualize.
 */
using System;

namespace ZENVAREL.Visualizers
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ViewsAttribute: Attribute
    {
        public string TargetCreationId { get; }
        public ViewsAttribute(string strTargetCreationId)
        {
            TargetCreationId = strTargetCreationId;
        }
    }
}
