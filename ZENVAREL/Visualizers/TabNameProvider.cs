using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Supplies a panel's tab title and its right-click tab menu. Subclasses extend the title and
	/// the menu through the virtual hooks.
	/// </summary>
	public class TabNameProvider : IDisposable
	{
		protected ContextMenuStrip cmsTab = null;

		protected ToolStripMenuItem mnuDuplicate;
		protected ToolStripMenuItem mnuRename;
		protected ToolStripMenuItem mnuClose;

		private bool m_bDisposed;
		private readonly IVisualizerInstance m_Visualizer;

		public TabNameProvider( IVisualizerInstance Visualizer )
		{
			m_Visualizer = Visualizer ?? throw new ArgumentNullException( nameof( Visualizer ) );
		}

		// Implement the canonical IDisposable pattern to ensure forms using this object can be properly disposed

		protected virtual void Dispose( bool disposing )
		{
			// The menu is only disposed when called from Dispose(); the field is cleared so
			// GetMenu does not hand out a disposed strip.
			if( disposing && cmsTab != null )
			{
				cmsTab.Dispose();
				cmsTab = null;
			}

			// Set even when there is no menu, so a later GetMenu throws instead of building a new
			// menu.
			m_bDisposed = true;
		}

		// Implement the canonical IDisposable pattern to ensure forms using this object can be properly disposed
		public void Dispose()
		{
			Dispose( true );
		}

		public bool DisableContextMenu
		{
			get;
			set;
		}

		// Build the context sensitive menu to appear on a right-mouse click on the tab
		internal ContextMenuStrip GetMenu()
		{
			if( cmsTab == null )
				CreateMenu();
			return cmsTab;
		}

		internal virtual void UpdateVisualizerText()
		{
			var sbTitle = new StringBuilder();
			BuildTabTitle( sbTitle );
			// Assigning to the UI's Text property replaces the whole title each time, so
			// BuildTabTitle must always produce the full title.
			m_Visualizer.UI.Text = sbTitle.ToString();
		}

		protected virtual void BuildTabTitle( StringBuilder sbTitle )
		{
			// The dirty marker is appended before the name.
			if( m_Visualizer.Dirty )
				sbTitle.Append( " *" );
			sbTitle.Append( m_Visualizer.ContentName );
		}

		private void CreateMenu()
		{
			// If we are disposed,, there is no point in getting any complete re-created
			if( m_bDisposed )
				throw new ObjectDisposedException( "SerialVisualizerTabNameProvider" );

			// Build the contexy sensitive menu. Its items will be enabled/disable by our OnOpening procedure based on 
			//"the current state of the visualizer
			// The overrides of this object keep te same basic structure, but add new menu items using the following methods

			cmsTab = new ContextMenuStrip();
			// Items are created before the handlers are attached. Subclasses that override
			// CreateItems must call the base method, because Opening sets the Enabled state of the
			// base items.
			CreateItems( cmsTab );
			cmsTab.Opening += new CancelEventHandler( cmsTab_Opening );
			cmsTab.Disposed += new EventHandler( cmsTab_Disposed );
		}

		/// <summary>
		/// The items are kept in fields so the Opening handler can enable and disable them.
		/// mnuClose is also used by subclasses as the place to insert their own items.
		/// </summary>
		protected virtual void CreateItems( ContextMenuStrip cmsTab )
		{
			cmsTab.Items.AddRange( new System.Windows.Forms.ToolStripItem[]
			{
				mnuRename = new ToolStripMenuItem( "Rename", null, new EventHandler( mnuRename_Click ) ),
				mnuDuplicate = new ToolStripMenuItem( "Duplicate", null, new EventHandler( mnuDuplicate_Click ) ),
				new ToolStripSeparator(),
				mnuClose = new ToolStripMenuItem( "Close", null, new EventHandler( mnuClose_Click ) )
			} );
		}

		protected virtual void mnuRename_Click( object source, EventArgs args )
		{
			m_Visualizer.Execute( VisualizerCommands.Rename );
		}

		private void mnuDuplicate_Click( object source, EventArgs args )
		{
			m_Visualizer.Execute( VisualizerCommands.Duplicate );
		}

		private void mnuClose_Click( object source, EventArgs args )
		{
			m_Visualizer.Execute( VisualizerCommands.Close );
		}

		// Get the current state from our Parent, then update our menu. This allows items that are not availablebto be disabled.

		private void cmsTab_Opening( object sender, CancelEventArgs e )
		{
			// Cancelling here means the menu never shows, and no subclass hook runs.
			if( DisableContextMenu )
			{
				e.Cancel = true;
				return;
			}
			// Each item is enabled only if the visualizer reports that the matching command can
			// run right now.
			mnuDuplicate.Enabled = m_Visualizer.CanDo( VisualizerCommands.Duplicate );
			mnuRename.Enabled = m_Visualizer.CanDo( VisualizerCommands.Rename );
			mnuClose.Enabled = m_Visualizer.CanDo( VisualizerCommands.Close );
			OnContextMenuOpening();
		}

		protected virtual void OnContextMenuOpening()
		{
		}

		private void cmsTab_Disposed( object sender, EventArgs e )
		{
			// Clearing the field lets GetMenu build a fresh strip if this one is disposed by
			// anything other than Dispose.
			cmsTab = null;
		}
	}
}
