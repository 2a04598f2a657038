/*
 * Models tools and how their command lines are built. A ToolDistribution records a named,
 * versioned tool from a package, and a Tool maps purpose names to ToolPattern objects, each
 * keeping its command template as the "pattern" parameter. Stores are chained from pattern to tool
 * to the context given to the tool, so placeholders resolve against the pattern's own values
 * first, then the tool's, then the outer context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ArduinoIntegration
{
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ToolDistribution
    {
        public ToolDistribution(Package pf, string strName, string strVersion)
        {
            // Source, name and version are all required; a null or empty argument throws
            // ArgumentNullException.
            Source = pf ?? throw new ArgumentNullException("pf");
            if (string.IsNullOrEmpty(strName))
                throw new ArgumentNullException("strName");
            Name = strName;

            if (string.IsNullOrEmpty(strVersion))
                throw new ArgumentNullException("strVersion");
            Version = strVersion;
        }

        public Package Source { get; }
        public string Name { get; }
        public string Version { get; }
    }


   public static class ToolPurposes
   {
      public const string Upload = "upload";
      public const string Program = "program";
      public const string Erase = "erase";
      public const string WriteBootloader = "bootloader";


      public static bool IsKnown(string strPurpose)
      {
         // The comparison is ordinal and case-sensitive, so "Upload" is not known.
         return AllKnown.Any((strTestPurpose) => string.Equals(strPurpose, strTestPurpose));
      }

      public static IEnumerable<string> AllKnown
      {
         get
         {
            yield return Upload;
            yield return Program;
            yield return Erase;
            yield return WriteBootloader;
         }
      }
   }

    public class Tool
    {
        public Tool(ParameterStore Context, string strId)
        {
            if (string.IsNullOrEmpty(strId))
                throw new ArgumentNullException("strId");
            Id = strId;

            // The tool's store falls back to Context, which may be null and then makes this a
            // top-level store.
            Parameters = new ParameterStore(Context);
        }

        public string Id { get; }

        public ParameterStore Parameters { get; }

        public void SetTool(string strPurpose, ToolPattern Pattern)
        {
            // A second pattern for the same purpose replaces the first.
            m_Purposes[strPurpose] = Pattern;
        }

        public ToolPattern GetTool(string strPurpose)
        {
            ToolPattern foundPattern;
            return m_Purposes.TryGetValue(strPurpose, out foundPattern)
                ? foundPattern
                : null; // nothing found - this is okay if that pattern is not required
        }

        public override string ToString()
        {
            return Id;
        }

        private readonly Dictionary<string, ToolPattern> m_Purposes = new Dictionary<string, ToolPattern>();
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ToolPattern
    {
        public ToolPattern(Tool Parent, string strPattern)
        {
            Owner = Parent;
            // Values set on the pattern override the tool's and the context's for this pattern
            // only.
            Parameters = new ParameterStore(Parent.Parameters);
            Parameters.Set(PatternParameterName, strPattern);
        }

        public Tool Owner { get; }

        public ParameterStore Parameters { get; }

        public string Pattern
        {
            get { return Parameters.GetParameterOrDefault(PatternParameterName); }
        }

        public string ResolvePattern
        {
            get
            {
                string strResolvedValue;
                return Parameters.TryResolveValue(PatternParameterName, out strResolvedValue)
                    ? strResolvedValue
                    : null;
            }
        }

        public const string PatternParameterName = "pattern";

        public string GetToolPath()
        {
            string strFuzzyPattern = ResolvePattern;
            if (!string.IsNullOrEmpty(strFuzzyPattern))
            {
                // A quoted path may contain spaces: "\"C:/Tools x/avrdude\" -p" splits on quotes
                // into "", "C:/Tools x/avrdude" and " -p", and the second part is returned.
                // Without a closing quote there are fewer than three parts.
                if (strFuzzyPattern.StartsWith("\""))
                {
                    var split = strFuzzyPattern.Split(new char[] { '"' });
                    if (split.Length >= 3)
                        return split[1];
                    return null; // malformed command
                }
                else
                {
                    // Unquoted, the path is the first space-separated token, for example
                    // "/usr/bin/avrdude" from "/usr/bin/avrdude -C conf". A leading space gives an
                    // empty string.
                    return strFuzzyPattern.Split(new char[] { ' ' })[0];
                }
            }
            return null; // missing pattern
        }

        public override string ToString()
        {
            // Shows the unresolved pattern, or an empty string when none is set.
            return Parameters.GetParameterOrDefault(PatternParameterName, String.Empty);
        }
    }
}
