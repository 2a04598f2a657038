/*
 * Carries a time period built from whole days, hours and minutes, with seconds always zero.
 */
using System;

namespace ZENVAREL.Controls
{
	public class ScheduleEventArgs : EventArgs
	{
		public TimeSpan Period { get; private set; }

		public ScheduleEventArgs(int nDays, int nHours, int nMinutes)
		{
			Period = new TimeSpan(nDays, nHours, nMinutes, 0);
		}
	}
}
