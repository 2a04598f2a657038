/*
 * Translates each HostEnvironment value into a fixed host triplet string such as
 * "x86_64-linux-gnu". ToString is a plain static method, not an extension, so it is called through
 * the class name.
 */
using System;

namespace ArduinoIntegration
{
    static class HostEnvironmentExtensions
    {
        public const string WindowsHost = "i686-mingw32";
        public const string Linux32Host = "i686-linux-gnu";
        public const string Linux64Host = "x86_64-linux-gnu";
        public const string MacHost = "i386-apple-darwin11";

        public static string ToString(HostEnvironment he)
        {
            switch (he)
            {
                case HostEnvironment.Windows: return WindowsHost;
                case HostEnvironment.Linux32: return Linux32Host;
                case HostEnvironment.Linux64: return Linux64Host;
                case HostEnvironment.Mac: return MacHost;
            }
            // Reached only for values outside the four known cases.
            throw new ArgumentOutOfRangeException("he", he.ToString() + " is unknown");
        }
    }
}
