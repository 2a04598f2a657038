namespace ArduinoIntegration
{
    public enum HostEnvironment
    {
        Windows,        // tool names like ComponentPackageTool-x86_64-w64-mingw32
        Linux32,        // tool names like ComponentPackageTool-i686-pc-linux-gnu
        Linux64,        // tool names like ComponentPackageTool-x86_64-pc-linux-gnu
        Mac,            // tool names like ComponentPackageTool-x86_64-apple-darwin14
    }

    public enum OSSuffix
    {
        /// <summary>
        /// Zero is the default value, so an unset suffix reads as none.
        /// </summary>
        none = 0,
        windows,
        linux,
        macosx
    }

}
