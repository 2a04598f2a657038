/*
 * Shows a heading above a scrolling panel of items. Callers add items with AddRecentItem and then
 * call ReHeight to fit the control to them.
 */
using System.Windows.Forms;
using ZENVAREL.Persistence;

namespace ZENVAREL.Visualizers
{
    public partial class ccStartItemList : UserControl
    {
        public ccStartItemList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The visible list header.
        /// </summary>
        public string Title
        {
            get
            {
                return lblHeading.Text;
            }
            set
            {
                lblHeading.Text = value;
            }
        }
        /// <summary>
        /// The individual items displayed in the list.
        /// </summary>
        public Control.ControlCollection Items
        {
            get
            {
                return pnlItems.Controls;
            }
        }

        /// <summary>
        /// A negative nPosition keeps the index Controls.Add gave the item; any other value moves
        /// it with SetChildIndex, which sets its place in the Top-docked stack.
        /// </summary>
        public void AddRecentItem(RecentFileItem NewItem, int nPosition = -1)
        {
            NewItem.Dock = DockStyle.Top;
            pnlItems.Controls.Add(NewItem);
            if (nPosition >= 0)
            {
                pnlItems.Controls.SetChildIndex(NewItem, nPosition);
            }
        }
        /// <summary>
        /// Adds every child's height, hidden ones included; e.g. heading 34, items 20 and 20,
        /// padding 30 and 0 gives 104.
        /// </summary>
        public void ReHeight()
        {
            int nItemsTotal = 0;
            foreach (Control child in pnlItems.Controls)
            {
                nItemsTotal += child.Height;
            }
            Height = pnlHeading.Height + nItemsTotal + Padding.Top + Padding.Bottom;
        }
    }
}
