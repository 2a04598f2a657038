/*
 * Lets code written against IUIDesignHost create and destroy components and fetch services through
 * the designer host passed to the constructor, which is kept in a single field and used by every
 * call.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace InterfaceDesigner.Persistence
{
	/// <summary>
	/// Adapts an IDesignerHost to IUIDesignHost by forwarding each call. IsDesignMode is always
	/// true.
	/// </summary>
	public class DesignerHostWrapper : IUIDesignHost
	{
		IDesignerHost m_Host;

		public DesignerHostWrapper(System.ComponentModel.Design.IDesignerHost Host)
		{
			m_Host = Host;
			IsDesignMode = true;
		}
		
		#region IUIDesignHost Members

		public bool IsDesignMode { get; }

		public IComponent CreateComponent(Type ComponentType)
		{
			return m_Host.CreateComponent(ComponentType);
		}

		public IComponent CreateComponent(Type ComponentType, string strComponentName)
		{
			return m_Host.CreateComponent(ComponentType, strComponentName);
		}

		public void DestroyComponent(IComponent Component)
		{
			m_Host.DestroyComponent(Component);
		}

		/// <summary>
		/// Implemented explicitly, so this generic lookup can only be called through an
		/// IUIDesignHost reference, not through a DesignerHostWrapper variable.
		/// </summary>
		TService IUIDesignHost.GetService<TService>()
		{
			return m_Host.GetService<TService>();
		}
		
		#endregion // IUIDesignHost Members
	}
}
