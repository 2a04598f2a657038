/*
 * Gives typed, read-only access to the keys of a library.properties file on top of PropertiesFile.
 * The constructor calls Refresh before any accessor can run. The accessors differ when a key is
 * missing. Some defer to GetValue, and others supply their own default: an empty string,
 * "Uncategorized", a "*" wildcard, an empty array or false. Version is the exception, since it
 * throws instead. Version is what LibraryInstallation compares when deciding whether to replace an
 * installed copy.
 */
using Semver;
using System;

namespace ArduinoIntegration
{
    public class LibraryProperties : PropertiesFile
    {
        public LibraryProperties(string strPath) : base(strPath)
        {
            // Refresh runs in the constructor so the getters below can read m_Properties directly.
            Refresh();
        }

        public string Name { get { return GetValue("name"); } }

        public SemVersion Version
        {
            get
            {
                string strVersion;
                SemVersion semvRet;

                // Requires a present, non-empty value that parses non-strictly; otherwise throws
                // PropertyFileException carrying the file path.
                if(m_Properties.TryGetValue("version", out strVersion) &&
                    !string.IsNullOrEmpty(strVersion) &&
                    SemVersion.TryParse(strVersion, SemVersionStyles.OptionalMinorPatch | SemVersionStyles.AllowLeadingZeros, out semvRet))
                {
                    return semvRet;
                }
                // For example, "1.2" parses with an implied patch of 0, while "abc" or an empty
                // value lands here.
                throw new PropertyFileException("Missing valid version", m_strPath);
            }
        }

        public string Author
        {
            get
            {
                string strAuthor;
                // A missing author gives an empty string, unlike Maintainer and the other
                // GetValue-based properties.
                return m_Properties.TryGetValue("author", out strAuthor) ? strAuthor : string.Empty;
            }
        }

        public string Maintainer { get { return GetValue("maintainer"); } }

        public string Sentence { get { return GetValue("sentence"); } }

        public string Paragraph { get { return GetValue("paragraph"); } }

        public string Category
        {
            get
            {
                string strCategory;
                // Only a missing key gives "Uncategorized". A key that is present but empty
                // returns an empty string.
                return m_Properties.TryGetValue("category", out strCategory) ? strCategory : ("Uncategorized");
            }
        }

        public string Url { get { return GetValue("url"); } }

        /// <summary>
        /// Absent key means "*", i.e. no architecture restriction; entries are split on commas
        /// without trimming spaces.
        /// </summary>
        public string[] Architectures
        {
            get
            {
                string strArchs;
                if(m_Properties.TryGetValue("architectures", out strArchs))
                {
                    // For example, "avr, samd" yields "avr" and " samd", with the leading space
                    // kept.
                    return strArchs.Split(',');
                }
                return new string[] { "*" };
            }
        }

        /// <summary>
        /// Absent key gives an empty array; entries are split on commas and not trimmed.
        /// </summary>
        public string[] Dependencies
        {
            get
            {
                string strDepends;
                if (m_Properties.TryGetValue("depends", out strDepends))
                {
                    return strDepends.Split(',');
                }
                return new string[] { };
            }
        }

        /// <summary>
        /// True only when the value starts with 't' in any case, e.g. "true"; missing or other
        /// values give false.
        /// </summary>
        public bool CompileToArchive
        {
            get
            {
                string strUseArchive;
                return
                    m_Properties.TryGetValue("dot_a_linkage", out strUseArchive) &&
                    strUseArchive.StartsWith("t", StringComparison.OrdinalIgnoreCase);
            }
        }

        public string[] Includes
        {
            get
            {
                string strIncludes;
                if (m_Properties.TryGetValue("includes", out strIncludes))
                {
                    // For example, "a.h,b.h" yields two entries. An absent key gives an empty
                    // array, as with Dependencies.
                    return strIncludes.Split(',');
                }
                return new string[] { };
            }
        }

        public bool IncludesPrecompiledArchive
        {
            get
            {
                string strPrecompiled;
                // The same leading-'t' rule as CompileToArchive applies to the "precompiled" key.
                return
                    m_Properties.TryGetValue("precompiled", out strPrecompiled) &&
                    strPrecompiled.StartsWith("t", StringComparison.OrdinalIgnoreCase);
            }
        }

        public string LinkerFlags
        {
            get
            {
                string strLdFlags;
                // A missing "ldflags" key yields an empty string, so callers can append it without
                // a null check.
                return m_Properties.TryGetValue("ldflags", out strLdFlags) ? strLdFlags : string.Empty;
            }
        }

    }
}
