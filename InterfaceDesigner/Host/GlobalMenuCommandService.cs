/*
 * Provides a designer-wide menu command service. Commands and verbs that are added or removed are
 * kept in one MenuCommandService of its own, built over the surface manager. Lookups first ask the
 * active design surface's menu service and fall back to that shared store. When the shared store's
 * command set changes, the change is passed to the menu UI service from the surface manager, if
 * one is registered.
 */
using System;
using System.ComponentModel.Design;

namespace InterfaceDesigner.Host
{
	internal class GlobalMenuCommandService : IMenuCommandService
	{
		DesignSurfaceManager m_DesignManager;
		MenuCommandService m_MenuService;

        public GlobalMenuCommandService(DesignSurfaceManager DesignManager)
		{
			m_DesignManager = DesignManager;
            if (m_DesignManager == null)
                throw new System.ArgumentNullException(nameof(DesignManager));
            m_MenuService = new MenuCommandService(m_DesignManager);
		    m_MenuService.MenuCommandsChanged += new MenuCommandsChangedEventHandler(MenuService_MenuCommandsChanged);
		}

		void MenuService_MenuCommandsChanged(object sender, MenuCommandsChangedEventArgs e)
		{
			ZENVAREL.Editor.Menu.MenuCommandUIService MenuService = (ZENVAREL.Editor.Menu.MenuCommandUIService)m_DesignManager.GetService(typeof(ZENVAREL.Editor.Menu.MenuCommandUIService));
		    if (MenuService != null)
		        MenuService.MenuCommandsChanged(e);
		}

		#region IMenuCommandService Members

		public MenuCommand FindCommand(System.ComponentModel.Design.CommandID Command)
		{
			MenuCommand cmdResult = null;
			if (m_DesignManager.ActiveDesignSurface != null)
			{
				IMenuCommandService MenuService = m_DesignManager.ActiveDesignSurface.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
				// Skipping this instance prevents endless recursion when the active surface
				// resolves IMenuCommandService back to this global service.
				if (MenuService != null && MenuService != this)
					cmdResult = MenuService.FindCommand(Command);
			}
			if (cmdResult == null)
				cmdResult = m_MenuService.FindCommand(Command);
			return cmdResult;
		}

		public void AddCommand(MenuCommand command)
		{
			m_MenuService.AddCommand(command);
		}

		public void AddVerb(DesignerVerb verb)
		{
			m_MenuService.AddVerb(verb);
		}

		/// <summary>
		/// Returns false when neither the active surface nor the shared store knows the command;
		/// otherwise it invokes the command and returns true.
		/// </summary>
		public bool GlobalInvoke(CommandID commandID)
		{
			MenuCommand cmdResult = FindCommand(commandID);
			if (cmdResult == null)
				return false;
			cmdResult.Invoke();
			return true;
		}

		public void RemoveCommand(MenuCommand command)
		{
			m_MenuService.RemoveCommand(command);
		}

		public void RemoveVerb(DesignerVerb verb)
		{
			m_MenuService.RemoveVerb(verb);
		}

		public void ShowContextMenu(CommandID menuID, int x, int y)
		{
			m_MenuService.ShowContextMenu(menuID, x, y);
		}

		public DesignerVerbCollection Verbs => m_MenuService.Verbs;

		#endregion
	}
}
