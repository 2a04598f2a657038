/*
 * Opens the documentation page for a help context in the shell's browser, or tells the user that
 * no help is available.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Properties;
using ZENVAREL.Services;
using ZENVAREL.Shell;

namespace ZENVAREL.Visualizers
{
	public class VisualizerHelp
	{
		public VisualizerHelp()
		{
		}

		public void ShowHelp( string strContext )
		{
			var webDestinations = AppServices.GetRequiredService<IWebDestinations>();
			if( String.IsNullOrEmpty( strContext ) || webDestinations.DocumentationBasePage == null )
			{
				// notify user if there is no help.
				MessageBox.Show( Form.ActiveForm, Resources.NoHelp, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}

			// The context is resolved relative to the base page. A base ending in docs/ plus the
			// context scope.html gives docs/scope.html, while a base without the trailing slash
			// loses its last segment.
			var helpUri = new UriBuilder( new Uri( webDestinations.DocumentationBasePage, strContext ) );
			ZENVAREL.Shell.WebBrowser.ShowUrl( helpUri.Uri, "help" );
		}
	}
}
