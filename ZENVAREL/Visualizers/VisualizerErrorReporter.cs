/*
 * Forwards errors and info messages from a visualizer to the error reporter that its site
 * provides, prefixing each non-empty message with the visualizer's content name.
 */
using System;
using ZENVAREL.Controls;

namespace ZENVAREL.Visualizers
{
	public class VisualizerErrorReporter : IErrorReporter
	{
		private readonly IVisualizerInstance m_Visualizer;

		public VisualizerErrorReporter( IVisualizerInstance Visualizer )
		{
			m_Visualizer = Visualizer ?? throw new ArgumentNullException( nameof( Visualizer ) );
		}

		#region IErrorReporter

		public void ShowError( string strErrorMessage )
		{
			strErrorMessage = FormatMessage( strErrorMessage );
			FindErrorReporter()?.ShowError( strErrorMessage );
		}
		#endregion

		#region IErrorReporter

		public void ShowInfo( string strMessage, bool bAddToHistory )
		{
			strMessage = FormatMessage( strMessage );
			FindErrorReporter()?.ShowInfo( strMessage, bAddToHistory );
		}
		#endregion

		private IErrorReporter FindErrorReporter()
		{
			IErrorReporter eReporter = m_Visualizer.Site?.GetService<IErrorReporter>();
			// If the site hands back this same reporter, forwarding would recurse, so the message
			// is dropped instead.
			if( eReporter == this )
				return null; // Can't report error if there is no one on top of me
			return eReporter;
		}

		private string FormatMessage( string strErrorMessage )
		{
			var strContentName = m_Visualizer.ContentName;

			// Null or empty messages pass on without a prefix; otherwise Port closed from content
			// Scope becomes Scope: Port closed.
			if( !string.IsNullOrEmpty( strErrorMessage ) )
				strErrorMessage = strContentName + ": " + strErrorMessage;
			return strErrorMessage;
		}
	}
}
