using System;
using System.Collections.Generic;
using System.IO;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// A pattern the user can put in a file name, e.g. "[Year]" for the year the file is written.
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
	/// File paths with date, time and sequence patterns, e.g. "Report [Year]-[Month]-[Day]" written
	/// on 5 March 2024 is "Report 2024-03-05", and "Graph [Seq].png" is the first of "Graph 1.png",
	/// "Graph 2.png", ... that does not exist yet.
	/// </summary>
	public static class ParameterizedPath
	{
		private static readonly PatternDescriptor[] s_DatePatterns =
		{
			new PatternDescriptor("Year", "[Year]"),
			new PatternDescriptor("Month", "[Month]"),
			new PatternDescriptor("Day", "[Day]"),
		};

		private static readonly PatternDescriptor[] s_TimePatterns =
		{
			new PatternDescriptor("Hour", "[Hour]"),
			new PatternDescriptor("Minute", "[Minute]"),
			new PatternDescriptor("Second", "[Second]"),
		};

		private const string c_strSequence = "[Seq]";

		/// <summary>
		/// The date and time patterns, then the sequence number when bIncludeSequence is set.
		/// </summary>
		public static IList<PatternGroup> GetPatterns(bool bIncludeSequence)
		{
			var Groups = new List<PatternGroup> { new PatternGroup(s_DatePatterns), new PatternGroup(s_TimePatterns) };
			if (bIncludeSequence)
				Groups.Add(new PatternGroup(new PatternDescriptor("Sequence number", c_strSequence)));
			return Groups;
		}

		/// <summary>
		/// Replaces each pattern in strPath with its value at dtWhen; the sequence number is resolved
		/// last, on the whole path.
		/// </summary>
		public static string Resolve(string strPath, DateTime dtWhen)
		{
			strPath = strPath.Replace("[Year]", dtWhen.ToString("yyyy")).Replace("[Month]", dtWhen.ToString("MM")).Replace("[Day]", dtWhen.ToString("dd"))
				.Replace("[Hour]", dtWhen.ToString("HH")).Replace("[Minute]", dtWhen.ToString("mm")).Replace("[Second]", dtWhen.ToString("ss"));
			if (!strPath.Contains(c_strSequence))
				return strPath;
			int nSequence = 1;
			while (File.Exists(strPath.Replace(c_strSequence, nSequence.ToString())))
				++nSequence;
			return strPath.Replace(c_strSequence, nSequence.ToString());
		}
	}
}
