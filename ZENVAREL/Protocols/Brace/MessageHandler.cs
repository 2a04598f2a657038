using System;
using System.Linq;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
	{
	/// <summary>
	/// Base of the brace handlers: accepts messages whose context is one of its contexts, ignoring
	/// case.
	/// </summary>
	public abstract class MessageHandler
		{
		/// <summary>
		/// Data items are separated by '|' or ',', so "Temp|1|2.5" and "Temp,1,2.5" are the same.
		/// </summary>
		protected readonly char[] m_achDataSeparators = new[] { '|', ',' };

		private readonly string[] m_astrContexts;

		protected MessageHandler(params string[] astrContexts)
			{
			m_astrContexts = astrContexts;
			}

		public virtual bool CanProcess(MLPTextMessage Message, IDataContext DataContext)
			{
			return m_astrContexts.Any(x => string.Equals(x, Message.Context, StringComparison.OrdinalIgnoreCase));
			}
		}

	/// <summary>
	/// Shared handling of the plot messages: DATA, DATASTEP, XRANGE go to the derived handler;
	/// CLEAR, SET, YRANGE and Y2RANGE go to every IPlot destination.
	/// </summary>
	public abstract class PlotMessageHandler<T> : MessageHandler, IMLPTextMessageHandler where T : class, IPlot
		{
		protected PlotMessageHandler(string strContext) : base(strContext)
			{
			}

		public void Process(MLPTextMessage Message, IDataContext DataContext)
			{
			if (Message.CommandIs("data") || Message.CommandIs("d"))
				ProcessDataCommand(Message, DataContext);
			else if (Message.CommandIs("datastep"))
				ProcessDataStepCommand(Message, DataContext);
			else if (Message.CommandIs("xrange"))
				ProcessSetXRange(Message, DataContext);
			else if (Message.CommandIs("clear"))
				ProcessClearCommand(Message, DataContext);
			else if (Message.CommandIs("set"))
				ProcessSetCommand(Message, DataContext);
			else if (Message.CommandIs("yrange"))
				ProcessRange(Message, (x, dMin, dMax) => x.SetYRange(DataContext, Message.Channel, dMin, dMax), DataContext);
			else if (Message.CommandIs("y2range"))
				ProcessRange(Message, (x, dMin, dMax) => x.SetY2Range(DataContext, Message.Channel, dMin, dMax), DataContext);
			}

		protected abstract void ProcessSetXRange(MLPTextMessage NewMessage, IDataContext DataContext);
		protected abstract void ProcessDataCommand(MLPTextMessage NewMessage, IDataContext DataContext);
		protected abstract void ProcessDataStepCommand(MLPTextMessage NewMessage, IDataContext DataContext);

		/// <summary>
		/// A series is "name" or "name:style"; the style is null when absent. An empty name is
		/// returned as is, for the caller to reject.
		/// </summary>
		protected bool ParseSeries(string strSeries, out string strName, out string strStyle)
			{
			string[] astrParts = (strSeries ?? string.Empty).Split(new[] { ':' }, 2);
			strName = astrParts[0];
			strStyle = astrParts.Length == 2 ? astrParts[1] : null;
			return true;
			}

		/// <summary>
		/// Empty data clears the whole plot; otherwise it lists the series to clear.
		/// </summary>
		private void ProcessClearCommand(MLPTextMessage Message, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(Message.Data))
				DataContext.DataDestinations.Invoke<T>(x => x.Clear(DataContext, Message.Channel));
			else
				{
				string[] astrSeries = Message.Data.Split(m_achDataSeparators, StringSplitOptions.RemoveEmptyEntries);
				DataContext.DataDestinations.Invoke<T>(x => x.Clear(DataContext, Message.Channel, astrSeries));
				}
			}

		/// <summary>
		/// Data is "property=value" pairs.
		/// </summary>
		private void ProcessSetCommand(MLPTextMessage Message, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(Message.Data))
				return;
			var Pairs = Message.Data.Split(m_achDataSeparators)
				.Select(x => x.Split(new[] { '=' }, 2))
				.Where(x => x.Length == 2)
				.Select(x => new Tuple<string, string>(x[0], x[1]))
				.ToList();
			if (Pairs.Count > 0)
				DataContext.DataDestinations.Invoke<T>(x => x.SetProperties(DataContext, Message.Channel, Pairs));
			}

		private void ProcessRange(MLPTextMessage Message, Action<T, double, double> SetRange, IDataContext DataContext)
			{
			if (string.IsNullOrEmpty(Message.Data))
				return;
			string[] astrElements = Message.Data.Split(m_achDataSeparators, 2);
			if (astrElements.Length == 2
				&& double.TryParse(astrElements[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double dMin)
				&& double.TryParse(astrElements[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double dMax))
				DataContext.DataDestinations.Invoke<T>(x => SetRange(x, dMin, dMax));
			}
		}

	/// <summary>
	/// Parameter text shared by the table handlers.
	/// </summary>
	public static class PropertyTableMessageHandler
		{
		/// <summary>
		/// Turns the escapes \n, \r, \t and \\ of a table value into their characters.
		/// </summary>
		public static string ProcessParameters(string strValue)
			{
			return new ASCIIMessage(strValue, true).ToString();
			}
		}
	}
