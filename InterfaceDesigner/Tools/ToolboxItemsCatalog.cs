#region

using System.Collections.Generic;
using System.Drawing.Design;
using ZENVAREL.Design;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// Provide storage of known toolbox item providers
    /// </summary>
    public class ToolboxItemsCatalog : IToolboxItemsCatalog
    {
        /// <summary>
        /// The collection of toolbox item providers in this catalog
        /// </summary>
        private readonly List<IToolboxItemProvider> m_Providers = new List<IToolboxItemProvider>();
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolboxItemsCatalog()
        {}

        /// <summary>
        /// Get the providers in this catalog
        /// </summary>
        public IEnumerable<IToolboxItemProvider> Providers => m_Providers;

        /// <summary>
        /// Insert a new provider at a particular position
        /// </summary>
        /// <param name="nPosition">The position in the list to put the provider</param>
        /// <param name="NewProvider">The provider to insert</param>
        public void Insert(int nPosition, IToolboxItemProvider NewProvider)
        {
            // Do not add one that is already there
            if (! m_Providers.Contains(NewProvider))
            {
                // Throws ArgumentOutOfRangeException when the position is below zero or past the
                // list's count.
                m_Providers.Insert(nPosition, NewProvider);
            }
        }

        /// <summary>
        /// Provide as a valid toolbox item provider
        /// </summary>
        /// <param name="NewProvider">The provider to add</param>
        public void Add(IToolboxItemProvider NewProvider)
        {
            // Do not add one that is already there
            if (! m_Providers.Contains(NewProvider))
            {
                // Order of addition is the order Providers yields them.
                m_Providers.Add(NewProvider);
            }
        }

        /// <summary>
        /// Remove an item provider from the provider collection
        /// </summary>
        /// <param name="Provider">The provider to remove</param>
        public void Remove(IToolboxItemProvider Provider)
        {
            // An unknown provider is ignored without error.
            m_Providers.Remove(Provider);
        }
    }
}
