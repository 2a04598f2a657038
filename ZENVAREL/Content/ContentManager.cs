using System;
using Microsoft.Win32;
using ZENVAREL.License;
using ZENVAREL.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.Content
{
	/// <summary>
	/// A trial of a fixed number of days from the first start. The start is kept, as UTC ticks in
	/// the value "Start", in the subkey named for the trial's id under the application's registry
	/// key; int.MaxValue days is a trial with no known end. With bStartNow the start is recorded
	/// when the manager is built, otherwise when the lifetime is first asked for. No trial
	/// extension code format is known to this build, so Update refuses every code.
	/// </summary>
	public class ContentManager : ILogManager
	{
		private readonly string m_strId;
		private readonly int m_nDays;
		private ContentLifetime m_Lifetime;

		public ContentManager(string strId, int nDays, bool bStartNow)
		{
			m_strId = strId ?? throw new ArgumentNullException(nameof(strId));
			m_nDays = nDays;
			if (bStartNow)
				GetResourceLifetimeService();
		}

		public ILogLifetime GetResourceLifetimeService()
		{
			if (m_Lifetime == null)
				m_Lifetime = new ContentLifetime(ReadOrRecordStart(), m_nDays);
			return m_Lifetime;
		}

		public string Update(string strCode)
		{
			return "The trial extension code is not valid. Your trial has not been changed.";
		}

		private DateTimeOffset ReadOrRecordStart()
		{
			using (RegistryKey rkApp = Persistence.Storage.UserAppDataRegistry(false))
			using (RegistryKey rkTrial = rkApp.CreateSubKey(m_strId))
			{
				if (rkTrial.GetValue("Start") is long lStartTicks)
					return new DateTimeOffset(lStartTicks, TimeSpan.Zero);

				DateTimeOffset dtoStart = DateTimeOffset.UtcNow;
				rkTrial.SetValue("Start", dtoStart.UtcTicks, RegistryValueKind.QWord);
				return dtoStart;
			}
		}

		private class ContentLifetime : ILogLifetime
		{
			private readonly int m_nDays;

			public ContentLifetime(DateTimeOffset dtoStart, int nDays)
			{
				m_nDays = nDays;
				Start = dtoStart;
				End = nDays == int.MaxValue ? DateTimeOffset.MaxValue : dtoStart.AddDays(nDays);
				Installed = AppServices.GetService<IInstallationInfo>()?.Installed ?? dtoStart;
			}

			public DateTimeOffset Installed { get; }
			public DateTimeOffset Start { get; }
			public DateTimeOffset End { get; }

			/// <summary>
			/// Whole days left: the full trial on its first day (and while the start is later than now),
			/// 0 once the days have passed.
			/// </summary>
			public int Lifetime
			{
				get
				{
					if (m_nDays == int.MaxValue)
						return int.MaxValue;
					int nUsed = (int)Math.Floor((DateTimeOffset.UtcNow - Start).TotalDays);
					return Math.Max(0, Math.Min(m_nDays, m_nDays - nUsed));
				}
			}

			public override string ToString()
			{
				int nLeft = Lifetime;
				if (nLeft == int.MaxValue)
					return "Trial";
				if (nLeft <= 0)
					return "Your trial has ended.";
				return nLeft == 1 ? "1 day left in your trial." : $"{nLeft} days left in your trial.";
			}
		}
	}
}
