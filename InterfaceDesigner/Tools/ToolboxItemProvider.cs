#region

using System.Collections.Generic;
using System.Drawing.Design;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// Defines a basic collection of toolbox items
    /// </summary>
    public class ToolboxItemProvider : IToolboxItemProvider
    {
        /// <summary>
        /// Item types to include in the toolbox
        /// </summary>
        private readonly List<ToolboxItem> m_Items = new List<ToolboxItem>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ToolboxItemProvider()
        {}

        /// <summary>
        /// Register as a supported toolbox item type
        /// </summary>
        /// <param name="tbi">The toolbox item type to register</param>
        public void Register(ToolboxItem tbi)
        {
            // Duplicates are not filtered; registering the same item twice shows it twice.
            m_Items.Add(tbi);
        }

        /// <summary>
        /// Get the collection of items
        /// </summary>
        public ToolboxItemCollection Items => new ToolboxItemCollection(m_Items.ToArray());
    }
}
