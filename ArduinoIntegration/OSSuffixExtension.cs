/*
 * Maps host environments to OS suffix values and converts between those values and the suffix text
 * that ends a configuration key, such as ".windows". ConfigurationFile uses GetSuffix to classify
 * each key and ToSuffixString to know how many characters to strip.
 */
using System;

namespace ArduinoIntegration
{
    /// <summary>
    /// Extensions of OSSuffix enumerations used to disambiguate configuration
    /// variables into host OS-specific and host OS-independent values.
    /// OS-specific entries have specific OS extensions appended to the key.
    /// </summary>
    static class OSSuffixExtension
    {
        public const string WindowsSuffix = ".windows";
        public const string LinuxSuffix = ".linux";
        public const string MacOSXSuffix = ".macosx";

        /// <summary>
        /// Both Linux variants share one suffix, so 32- and 64-bit hosts read the same .linux keys;
        /// any other value throws.
        /// </summary>
        public static OSSuffix From(HostEnvironment he)
        {
            switch (he)
            {
                case HostEnvironment.Windows:
                    return OSSuffix.windows;
                case HostEnvironment.Linux32:
                case HostEnvironment.Linux64:
                    return OSSuffix.linux;
                case HostEnvironment.Mac: return OSSuffix.macosx;
            }
            throw new ArgumentOutOfRangeException(he.ToString() + " is not known");
        }

        public static string ToSuffixString(this OSSuffix suffix)
        {
            switch (suffix)
            {
                // An empty suffix means stripping it removes nothing.
                case OSSuffix.none: return string.Empty;
                case OSSuffix.windows: return WindowsSuffix;
                case OSSuffix.linux: return LinuxSuffix;
                case OSSuffix.macosx: return MacOSXSuffix;
            }
            throw new ArgumentOutOfRangeException(suffix.ToString() + " is not known");
        }

        /// <summary>
        /// Only the key's end is tested: "upload.cmd.macosx" gives macosx, while "windows.name"
        /// gives none.
        /// </summary>
        public static OSSuffix GetSuffix(string strKey)
        {
            if (strKey.EndsWith(WindowsSuffix))
            {
                return OSSuffix.windows;
            }
            if (strKey.EndsWith(MacOSXSuffix))
            {
                return OSSuffix.macosx;
            }
            if (strKey.EndsWith(LinuxSuffix))
            {
                return OSSuffix.linux;
            }
            return OSSuffix.none;
        }
    }
}
