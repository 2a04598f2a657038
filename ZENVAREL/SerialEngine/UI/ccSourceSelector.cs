using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.UI
	{
	/// <summary>
	/// The toolbar drop-down where a visualizer's source is chosen from the application's
	/// sources. It finds the source manager through the site of the control that holds its tool
	/// strip.
	/// </summary>
	public class ccSourceSelector : ToolStripDropDownButton, ISerialSourceProvider
		{
		private SerialSource m_Source;
		private SerialSourceManager m_Manager;

		public ccSourceSelector()
			{
			UpdateText();
			DropDownItems.Add(new ToolStripMenuItem());
			DropDownOpening += ccSourceSelector_DropDownOpening;
			}

		public event EventHandler<SerialSourceEventArgs> SourceChanged;

		/// <summary>
		/// When false the source is only shown, not chosen.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowSelection { get; set; } = true;

		/// <summary>
		/// Until a source is set, the source manager's default source.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SerialSource Source
			{
			get
				{
				if (m_Source == null)
					{
					WatchSources(FindSourceManager());
					m_Source = m_Manager?.DefaultSource;
					UpdateText();
					}
				return m_Source;
				}
			set
				{
				if (value != m_Source)
					{
					m_Source = value;
					UpdateText();
					SourceChanged?.Invoke(this, new SerialSourceEventArgs(m_Source));
					}
				}
			}

		private void UpdateText()
			{
			Text = m_Source?.DisplayName ?? "(no source)";
			}

		[Browsable(false)]
		public IDataContext SelectedDataContext => Source?.DefaultDataContext;

		private SerialSourceManager FindSourceManager()
			{
			Control Holder = Owner;
			while (Holder != null && Holder.Site == null)
				Holder = Holder.Parent;
			return Holder?.Site.GetService(typeof(SerialSourceManager)) as SerialSourceManager;
			}

		/// <summary>
		/// The drop-down is enabled while the manager has sources to choose from.
		/// </summary>
		private void WatchSources(SerialSourceManager Manager)
			{
			if (Manager == null || m_Manager != null)
				return;
			m_Manager = Manager;
			m_Manager.NewSource += (s, e) => Enabled = m_Manager.Sources.Count > 0;
			m_Manager.RemovedSource += (s, e) => Enabled = m_Manager.Sources.Count > 0;
			Enabled = m_Manager.Sources.Count > 0;
			}

		private void ccSourceSelector_DropDownOpening(object sender, EventArgs e)
			{
			DropDownItems.Clear();
			UpdateText();
			SerialSourceManager Manager = FindSourceManager();
			if (Manager != null && AllowSelection)
				{
				foreach (SerialSource Item in Manager.SortedSources)
					{
					var Menu = new ToolStripMenuItem(Item.DisplayName) { Checked = Item == m_Source, Tag = Item };
					Menu.Click += (s, a) => Source = (SerialSource)((ToolStripItem)s).Tag;
					DropDownItems.Add(Menu);
					}
				}
			if (DropDownItems.Count == 0)
				DropDownItems.Add(new ToolStripMenuItem("(no sources)") { Enabled = false });
			}
		}
	}
