/*
 * Keeps a lookup of menus by id so that extensions can find the menu they extend.
 */
using System.Collections.Generic;

namespace ZENVAREL.Visualizers.Menu
{
	public class MenuExtensionManager : IExtendibleMenuProvider
	{
		private readonly Dictionary<string, IExtendibleMenu> m_Menus = new Dictionary<string, IExtendibleMenu>();

		public MenuExtensionManager()
		{
		}

		// Menus can call this to register themselves.
		public void Register( string strMenuId, IExtendibleMenu Menu )
		{
			// Registering the same id again replaces the earlier menu.
			m_Menus[strMenuId] = Menu;
		}

		public IExtendibleMenu FindMenu( string strMenuId )
		{
			if( m_Menus.TryGetValue( strMenuId, out IExtendibleMenu eMenu ) )
				return eMenu;
			// An unknown id gives null rather than throwing.
			return null;
		}
	}
}
