using System;
using System.ComponentModel;
using System.Drawing.Design;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Protocols.UI.Design
	{
	/// <summary>
	/// Property grid editor for a <see cref="ChannelSelection"/>: opens the channel editor, with
	/// the channels of the tracker the context offers.
	/// </summary>
	public class ChannelEditor : UITypeEditor
		{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
			if (value is ChannelSelection Selection)
				{
				var Tracker = (IChannelTracker)provider?.GetService(typeof(IChannelTracker));
				using (var dlg = new frmChannelEditor(Selection, Tracker))
					dlg.ShowDialog();
				}
			return value;
			}
		}
	}
