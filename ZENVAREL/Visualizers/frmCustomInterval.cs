using System;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Asks for the time between lines, in seconds to the millisecond.
	/// </summary>
	public partial class frmCustomInterval : Form
	{
		public frmCustomInterval(TimeSpan tsInterval)
		{
			InitializeComponent();
			nudSeconds.Value = Math.Max(nudSeconds.Minimum, Math.Min(nudSeconds.Maximum, (decimal)tsInterval.TotalSeconds));
		}

		public TimeSpan Selected => TimeSpan.FromMilliseconds((double)(nudSeconds.Value * 1000));
	}
}
