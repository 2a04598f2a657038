using System;
using System.Collections.Generic;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// A pattern the user can put in a file name, e.g. "{Year}" for the year the file is written.
	/// </summary>
	public class PatternDescriptor
	{
		public PatternDescriptor(string strDescription, string strPattern)
		{
			Description = strDescription;
			Pattern = strPattern;
		}

		public string Description { get; }
		public string Pattern { get; }
	}

	/// <summary>
	/// Patterns shown together in a menu.
	/// </summary>
	public class PatternGroup
	{
		public PatternGroup(params PatternDescriptor[] Patterns)
		{
			this.Patterns = Patterns;
		}

		public IList<PatternDescriptor> Patterns { get; }
	}

	/// <summary>
	/// File paths with date and time patterns, e.g. "Report {Year}-{Month}-{Day}" written on
	/// 5 March 2024 is "Report 2024-03-05".
	/// </summary>
	public static class ParameterizedPath
	{
		private static readonly PatternDescriptor[] s_DatePatterns =
		{
			new PatternDescriptor("Year", "{Year}"),
			new PatternDescriptor("Month", "{Month}"),
			new PatternDescriptor("Day", "{Day}"),
		};

		private static readonly PatternDescriptor[] s_TimePatterns =
		{
			new PatternDescriptor("Hour", "{Hour}"),
			new PatternDescriptor("Minute", "{Minute}"),
			new PatternDescriptor("Second", "{Second}"),
		};

		/// <summary>
		/// The date patterns, then the time patterns when bIncludeTime is set.
		/// </summary>
		public static IList<PatternGroup> GetPatterns(bool bIncludeTime)
		{
			var Groups = new List<PatternGroup> { new PatternGroup(s_DatePatterns) };
			if (bIncludeTime)
				Groups.Add(new PatternGroup(s_TimePatterns));
			return Groups;
		}

		/// <summary>
		/// Replaces each pattern in strPath with its value at dtWhen.
		/// </summary>
		public static string Resolve(string strPath, DateTime dtWhen)
		{
			return strPath.Replace("{Year}", dtWhen.ToString("yyyy")).Replace("{Month}", dtWhen.ToString("MM")).Replace("{Day}", dtWhen.ToString("dd"))
				.Replace("{Hour}", dtWhen.ToString("HH")).Replace("{Minute}", dtWhen.ToString("mm")).Replace("{Second}", dtWhen.ToString("ss"));
		}
	}
}
