/*
 * Extends a serial visualizer's tab context menu and title with toggles that append the current
 * source name and port to the tab text. CreateItems places the two toggles before Close. The base
 * class's opening handler then calls OnContextMenuOpening to sync their check marks. Each toggle,
 * or an accepted rename dialog, rebuilds the title through UpdateVisualizerText and BuildTabTitle.
 */
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Dialog;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Visualizers
{
	public class SerialVisualizerTabNameProvider : TabNameProvider
	{
		private ToolStripMenuItem mnuShowSource;
		private ToolStripMenuItem mnuShowPort;

		private readonly ccSerialVisualizer m_Visualizer;

		public bool EnableShowSourceInfo
		{
			get;
			set;
		} = true;

		public SerialVisualizerTabNameProvider( ccSerialVisualizer Visualizer )
			: base( Visualizer )
		{
			m_Visualizer = Visualizer ?? throw new System.ArgumentNullException( nameof( Visualizer ) );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				mnuShowPort = null;
				mnuShowSource = null;
			}
			base.Dispose( disposing );
		}

		// Properties about the tab
		public bool ShowSourceName
		{
			get;
			set;
		}

		public bool ShowPortName
		{
			get;
			set;
		}

		protected override void CreateItems( ContextMenuStrip cmsTab )
		{
			base.CreateItems( cmsTab );
			// New items go just ahead of Close; if Close is not in the strip, they are appended at
			// the end.
			int Index = cmsTab.Items.IndexOf( mnuClose );
			if( Index < 0 )
				Index = cmsTab.Items.Count;
			mnuShowSource = new ToolStripMenuItem( "Show source", null, new System.EventHandler( mnuShowSource_Click ) );
			mnuShowPort = new ToolStripMenuItem( "Show port", null, new System.EventHandler( mnuShowPort_Click ) );

			cmsTab.Items.Insert( Index++, mnuShowSource );
			cmsTab.Items.Insert( Index++, mnuShowPort );
			cmsTab.Items.Insert( Index++, new ToolStripSeparator() );
		}

		protected override void OnContextMenuOpening()
		{
			// Runs on every opening, after the base class has enabled its own items, so the check
			// marks follow the flags even after the rename dialog has changed them.
			mnuShowSource.Checked = this.ShowSourceName;
			mnuShowPort.Checked = this.ShowPortName;
			mnuShowSource.Enabled = this.EnableShowSourceInfo;
			mnuShowPort.Enabled = this.EnableShowSourceInfo;
		}

		private void mnuShowSource_Click( object source, System.EventArgs args )
		{
			ShowSourceName = !ShowSourceName;
			UpdateVisualizerText();
		}

		private void mnuShowPort_Click( object source, System.EventArgs args )
		{
			ShowPortName = !ShowPortName;
			UpdateVisualizerText();
		}

		/// <summary>
		/// Replaces the base Rename command with a dialog that also edits both display flags;
		/// Cancel leaves the name and flags unchanged.
		/// </summary>
		protected override void mnuRename_Click( object source, System.EventArgs args )
		{
			using( var Rename = new frmRenameTab() )
			{
				Rename.CurrentName = m_Visualizer.ContentName;
				Rename.ShowPortName = this.ShowPortName;
				Rename.ShowSourceName = this.ShowSourceName;
				// The tab title is refreshed here after OK.
				if( Rename.ShowDialog( m_Visualizer ) == DialogResult.OK )
				{
					m_Visualizer.ContentName = Rename.CurrentName;
					ShowPortName = Rename.ShowPortName;
					ShowSourceName = Rename.ShowSourceName;
					UpdateVisualizerText();
				}
			}
		}

		protected override void BuildTabTitle( StringBuilder sbTitle )
		{
			base.BuildTabTitle( sbTitle );
			SerialSource CurrentSource = m_Visualizer.CurrentSource;
			// With ContentName Log, source Src1 and an empty port name, the title becomes Log-Src1
			// (none). Both parts are skipped while there is no current source.
			if( ShowSourceName && CurrentSource != null )
				sbTitle.AppendFormat( "-{0}", CurrentSource.DisplayName );
			if( ShowPortName && CurrentSource != null )
			{
				var PortDisplayName = CurrentSource.PortDisplayName;
				if( string.IsNullOrEmpty( PortDisplayName ) )
					PortDisplayName = "none";
				sbTitle.AppendFormat( " ({0})", PortDisplayName );
			}
		}
	}
}
