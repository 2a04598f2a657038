#region

using System;
using System.ComponentModel;
using System.ComponentModel.Design;

#endregion

namespace InterfaceDesigner.Tools
{
    /// <summary>
    /// Defines a toolbox item that has another control that it contains
    /// </summary>
    /// <typeparam name="TItemType">The type of item to include in the toolbox</typeparam>
    class ToolboxItemWithInitialization<TItemType> : ToolboxControl
    {
        /// <summary>
        /// The initialization function to use to initialize the component
        /// </summary>
        private readonly Action<TItemType> m_fnInitializer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strCategory">The category to place the item under</param>
        /// <param name="fnInitializer">The function to call for initialization</param>
        public ToolboxItemWithInitialization(string strCategory, Action<TItemType> fnInitializer) : base(typeof(TItemType))
        {
            // The protected base constructor leaves categories unset, so they are filled here.
            m_astrCategories = new[]
            {
                strCategory
            };

            // Rejected up front because every created item of the right type is passed to it.
            m_fnInitializer = fnInitializer ?? throw new ArgumentNullException(nameof(fnInitializer));
        }

        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            // Only components the base creates for the host are initialized; those of other types
            // pass through untouched.
            var items = base.CreateComponentsCore(host);

            if (items != null)
            {
                foreach (var item in items)
                {
                    if (item is TItemType tItemItem)
                    {
                        // Runs after the host has created the component, so the initializer sees a
                        // sited instance.
                        m_fnInitializer(tItemItem);
                    }
                }
            }

            return items;
        }
    }
}
