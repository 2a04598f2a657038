/*
 * Button that cannot take focus, because its Selectable style is turned off.
 */
using System.Windows.Forms;


namespace ZENVAREL.Visualizers
{
	class NoSelectButton : Button
	{	
		public NoSelectButton()
		{
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
