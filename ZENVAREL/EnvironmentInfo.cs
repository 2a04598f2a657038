/*
 * Reports whether the process runs on Windows by checking Environment.OSVersion.Platform against
 * the four Windows PlatformID values.
 */
using System;

namespace ZENVAREL
{
    public static class EnvironmentInfo
    {
        /// <summary>
        /// Detect Windows in a future-proof manner as per
        /// https://docs.microsoft.com/en-us/dotnet/api/system.environment.osversion?view=netframework-4.7.2
        /// https://stackoverflow.com/questions/5116977/how-to-check-the-os-version-at-runtime-e-g-on-windows-or-linux-without-using-a
        /// https://codereview.stackexchange.com/questions/189367/how-to-detect-the-host-platform-and-select-an-offset-based-on-windows-or-linux
        /// </summary>
        static public bool IsWindows()
        {
            var p = Environment.OSVersion.Platform;

            // Any platform other than Win32S, Win32Windows, Win32NT or WinCE falls through the
            // switch to false, so PlatformID members not listed here count as non-Windows.
            switch (p)
            {
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.Win32NT:
                case PlatformID.WinCE:
                    return true;
            }

            // Unix, XBox, MacOsX
            return false;
        }
    }
}
