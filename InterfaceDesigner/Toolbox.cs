#region

using System.Collections;
using System.Drawing.Design;

#endregion

namespace InterfaceDesigner
{
    /// <summary>
    /// This class defines the toolbox service the designrer will use to create items in the toolbox
    /// </summary>
    internal class Toolbox : ToolboxService
    {
        #region Class data

        /// <summary>
        /// The collection of available toolbox categories
        /// </summary>
        private CategoryNameCollection m_Categories;

        /// <summary>
        /// The collection of item containers
        /// </summary>
        private ArrayList m_ItemContainers;

        /// <summary>
        /// A string that indicates the current toolbox tab selection.
        /// </summary>
        private string m_strSelectedCategory;

        /// <summary>
        /// A ToolboxItem that represents the currently selected toolbox item.
        /// </summary>
        private ToolboxItemContainer m_SelectedItem;
        #endregion

        #region Construction, initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public Toolbox()
        {
            // Only the single category General is ever reported, whatever category items claim.
            m_Categories = new CategoryNameCollection(new[] { "General" });
            // Every item is kept in this one list regardless of category.
            m_ItemContainers = new ArrayList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The collection of available categories
        /// </summary>
        protected override CategoryNameCollection CategoryNames => m_Categories;
        #endregion

        #region Implementation
        /// <summary>
        /// Get all the item containers for the specified categry
        /// </summary>
        /// <param name="categoryName">The category to get the containers for</param>
        protected override IList GetItemContainers(string categoryName)
        {
            // Only one category right now
            return GetItemContainers();
        }

        /// <summary>
        /// Get all the items for toolbox
        /// </summary>
        protected override IList GetItemContainers()
        {
            // Returns the live list, so the base class adds and removes items directly in it.
            return m_ItemContainers;
        }

        /// <summary>
        /// Refresh the toolbox; nothing to do
        /// </summary>
        protected override void Refresh()
        {
        }

        /// <summary>
        /// String that indicates the current toolbox tab selection.
        /// </summary>
        protected override string SelectedCategory
        {
            // Stored without checking it against the known category names.
            get => m_strSelectedCategory;
            set => m_strSelectedCategory = value;
        }

        /// <summary>
        /// A ToolboxItem that represents the currently selected toolbox item.
        /// </summary>
        protected override ToolboxItemContainer SelectedItemContainer
        {
            // Null means no item is selected.
            get => m_SelectedItem;
            set => m_SelectedItem = value;
        }
        #endregion
    }
}
