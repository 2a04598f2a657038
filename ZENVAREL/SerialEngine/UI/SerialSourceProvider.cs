using System;

namespace ZENVAREL.SerialEngine.UI
	{
	/// <summary>
	/// Holds the source a visualizer sends to, set by its owner.
	/// </summary>
	public class SerialSourceProvider : ISerialSourceProvider
		{
		private SerialSource m_Source;

		public event EventHandler<SerialSourceEventArgs> SourceChanged;

		public SerialSource Source
			{
			get { return m_Source; }
			set
				{
				if (value != m_Source)
					{
					m_Source = value;
					SourceChanged?.Invoke(this, new SerialSourceEventArgs(m_Source));
					}
				}
			}
		}
	}
