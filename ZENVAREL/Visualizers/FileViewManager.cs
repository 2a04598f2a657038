/*
 * Shared base for list views of files: it formats sizes and modification times for display, turns
 * left-button double-clicks and drags on the wrapped ListView into calls to two virtual hooks, and
 * forwards every ISynchronizeInvoke call to that ListView so other threads can marshal work onto
 * its UI thread. A subclass calls AttachDragSourceSupport once to hook the mouse events; MouseDown
 * stores the press point, and MouseMove measures from it to decide when a drag begins. The drag
 * payload comes from GetSelectedOperations, and a null result means no drag starts.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using ZENVAREL.Communications;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Provides common features for file browsers.
	/// </summary>
	internal class FileViewManager : ISynchronizeInvoke
	{
		// --------------------------------------------------------------------
		protected readonly ListView m_lvFiles;
		/// <summary>
		/// Position of the last left-button press, used as the origin when measuring drag distance.
		/// </summary>
		Point m_ptLastClick;

		// --------------------------------------------------------------------
		protected FileViewManager(ListView lvFiles)
		{
			m_lvFiles = lvFiles ?? throw new ArgumentNullException(nameof(lvFiles));
		}

		// --------------------------------------------------------------------
		public int SelectionCount => m_lvFiles.SelectedItems.Count;

		// --------------------------------------------------------------------
		protected string FormatLength(double dFileSize)
		{
			// Sizes scale by 1024: 500 gives "500 bytes", 1536 gives "1.5 KB" and 3145728 gives
			// "3.0 MB"; anything larger stays in MB.
			if (dFileSize < 1024) {
				return string.Format("{0} bytes", dFileSize);
			}
			dFileSize /= 1024;
			if (dFileSize < 1024) {
				return string.Format("{0:0.0} KB", dFileSize);
			}
			dFileSize /= 1024;
			return string.Format("{0:0.0} MB", dFileSize);
		}

		// --------------------------------------------------------------------
		protected string FormatModified(DateTime dtModified)
		{
			// MinValue marks an unknown time; times from today show only the clock time, older
			// ones only the date.
			if (dtModified == DateTime.MinValue) {
				return "unknown";
			}
			if (dtModified.Date == DateTime.Now.Date) {
				return dtModified.ToShortTimeString();
			}
			return dtModified.ToShortDateString();
		}

		// --------------------------------------------------------------------
		protected void AttachDragSourceSupport()
		{
			m_lvFiles.MouseDown += Files_MouseDown;
			m_lvFiles.MouseMove += Files_MouseMove;
		}

		// --------------------------------------------------------------------
		private void Files_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				if (e.Clicks == 2) {
					DoDoubleClick();
				}
			}
			if (e.Button == MouseButtons.Left) {
				m_ptLastClick = e.Location;
			}
		}

		// --------------------------------------------------------------------
		private void Files_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				// Offset from the press point; the drag starts only once it exceeds the system
				// drag rectangle on either axis.
				Point diff = e.Location - (Size)m_ptLastClick;

				// drag and drop from here if the mouse moves past the threshold
				Size size = SystemInformation.DragSize;
				if (Math.Abs(diff.X) > size.Width || Math.Abs(diff.Y) > size.Height) {
					List<IFileOperation> lSendOps = GetSelectedOperations();
					if (lSendOps != null) {
						m_lvFiles.DoDragDrop(lSendOps, DragDropEffects.Copy);
					}
				}
			}
		}

		protected virtual void DoDoubleClick()
		{
		}

		protected virtual List<IFileOperation> GetSelectedOperations()
		{
			return null;
		}

		// -- ISynchronizeInvoke ----------------------------------------------
		#region ISynchronizeInvoke Members

		public bool InvokeRequired => ((ISynchronizeInvoke)m_lvFiles).InvokeRequired;

		// --------------------------------------------------------------------
		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return ((ISynchronizeInvoke)m_lvFiles).BeginInvoke(method, args);
		}

		// --------------------------------------------------------------------
		public object EndInvoke(IAsyncResult result)
		{
			return ((ISynchronizeInvoke)m_lvFiles).EndInvoke(result);
		}

		// --------------------------------------------------------------------
		public object Invoke(Delegate method, object[] args)
		{
			return ((ISynchronizeInvoke)m_lvFiles).Invoke(method, args);
		}

		#endregion
	}
}
