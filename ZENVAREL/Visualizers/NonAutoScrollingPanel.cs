/*
 * Panel that keeps its scroll position when a child control gains focus.
 */
using System.Windows.Forms;
using System.Drawing;


namespace ZENVAREL.Visualizers
{
	class NonAutoScrollingPanel : Panel
	{
		protected override Point ScrollToControl(Control activeControl)
		{
			return this.AutoScrollPosition;
		}
	}
}
