/*
 * Chains onto an earlier ITypeDescriptorFilterService. Attribute and event filtering pass straight
 * through to it. Property filtering runs it first and then strips a fixed list of property names
 * from the dictionary: accessibility, drag and drop, context menu, data binding, validation, list
 * data source, formatting and image loading. The value returned is always the earlier filter's
 * result, or true when there is none.
 */
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.ComponentModel.Design;


namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Hides properties that are not relevant on interface panel controls
	/// </summary>
	public class InterfacePanelControlPropertyFilter : ITypeDescriptorFilterService
	{
		public InterfacePanelControlPropertyFilter( ITypeDescriptorFilterService Previous )
		{
			// Previous may be null, and each Filter method then reports true.
			m_Previous = Previous;
		}

		public bool FilterAttributes( IComponent component, IDictionary attributes )
		{
			return m_Previous == null || m_Previous.FilterAttributes( component, attributes );
		}

		public bool FilterEvents( IComponent component, IDictionary events )
		{
			return m_Previous == null || m_Previous.FilterEvents( component, events );
		}

		public bool FilterProperties( IComponent component, IDictionary properties )
		{
			// The earlier filter's result is kept before removals, so the names below are dropped
			// whatever it returned.
			bool bResult = m_Previous == null || m_Previous.FilterProperties(component, properties);

			// IDictionary.Remove leaves the dictionary unchanged when a key is absent, so the same
			// list works for controls that lack some of these properties.
			properties.Remove( "AccessibleName" );
			properties.Remove( "AccessibleDescription" );
			properties.Remove( "AccessibleRole" );
			properties.Remove( "LiveSetting" );
			properties.Remove( "UseWaitCursor" );

			properties.Remove( "AllowDrop" );
			properties.Remove( "ContextMenuStrip" );

			properties.Remove( "DataBindings" );

			properties.Remove( "CausesValidation" );
			properties.Remove( "DialogResult" );
			properties.Remove( "UseCompatibleTextRendering" );

			properties.Remove( "DialogResult" );
			properties.Remove( "UseCompatibleTextRendering" );

			properties.Remove( "DrawMode" );

			properties.Remove( "DataSource" );
			properties.Remove( "DisplayMember" );
			properties.Remove( "ValueMember" );

			properties.Remove( "FormatString" );
			properties.Remove( "FormattingEnabled" );

			properties.Remove( "AutoValidate" );

			properties.Remove( "WaitOnLoad" );

			properties.Remove( "ErrorImage" );
			properties.Remove( "ImageLocation" );

			return bResult;
		}

		private readonly ITypeDescriptorFilterService m_Previous;
	}
}
