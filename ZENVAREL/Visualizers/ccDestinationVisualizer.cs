using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// What the message monitor, record table and location list share: a tool bar with the source
	/// selector, one view filling the rest, the visualizer registered on its source's data
	/// destinations while attached, and the handlers' calls (made from the decoder's thread)
	/// carried out in order on the UI thread.
	/// </summary>
	public abstract class ccDestinationVisualizer : ccSerialVisualizer
	{
		private readonly TaskScheduler m_UIThread = TaskScheduler.FromCurrentSynchronizationContext();
		private readonly ToolStrip tsMain = new ToolStrip();
		private readonly ccSourceSelector ccSourceSelector = new ccSourceSelector();

		protected ccDestinationVisualizer(Control View)
		{
			tsMain.Items.Add(ccSourceSelector);
			Controls.Add(View);
			Controls.Add(tsMain);
			MainToolStrip = tsMain;
			AddControls(tsMain);
			SetDefaultSourceSelector(ccSourceSelector);
		}

		protected override bool SupportsMLPZFiles()
		{
			return true;
		}

		/// <summary>
		/// Registers this visualizer, as each destination interface it serves, on the source.
		/// </summary>
		protected abstract void RegisterDestinations(SerialSource Source);

		protected override void AttachToSource(SerialSource NewSource)
		{
			base.AttachToSource(NewSource);
			RegisterDestinations(NewSource);
		}

		protected override void ReleaseSource(SerialSource Source)
		{
			Source.DataDestinations.RemoveAllInterfaces(this);
			base.ReleaseSource(Source);
		}

		protected void OnUIThread(Action Action)
		{
			Task.Factory.StartNew(() =>
			{
				if (!IsDisposed)
					Action();
			}, CancellationToken.None, TaskCreationOptions.None, m_UIThread);
		}
	}
}
