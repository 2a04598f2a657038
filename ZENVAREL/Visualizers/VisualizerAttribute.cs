/*
 * Declares a visualizer's creation id and short name on its class. The id string is wrapped in a
 * CreationId when the attribute is constructed, and VisualizerDescription reads both values unless
 * told to ignore identity.
 */
using System;
using System.Linq;


namespace ZENVAREL.Visualizers
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class VisualizerAttribute : Attribute
    {
        public ZENVAREL.Factory.CreationId CreationId { get; private set; }
        public string ShortName { get; private set; }

        public VisualizerAttribute(string strCreationId, string strName)
        {
            ShortName = strName;
            CreationId = new ZENVAREL.Factory.CreationId(strCreationId);
        }

        /// <summary>
        /// Takes the first VisualizerAttribute of vi's runtime type; LINQ First throws
        /// InvalidOperationException when the type has none.
        /// </summary>
        public static ZENVAREL.Factory.CreationId GetCreationId(object vi)
        {
            return vi.GetType().GetAttributes<VisualizerAttribute>(false).First().CreationId;
        }
    }
}
