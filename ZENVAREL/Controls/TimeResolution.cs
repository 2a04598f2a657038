namespace ZENVAREL.Controls
{
	/// <summary>
	/// Finest unit shown in a time stamp.
	/// </summary>
	public enum TimeResolution
	{
		Minutes,
		Seconds,
		Tenths,
		Hundredths,
		Thousandths
	}
}
