using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;

namespace UploadWrapper
{
    /// <summary>
    /// The upload monitor, installed by Setup Integration over an Arduino IDE uploader (avrdude.exe,
    /// esptool.exe), whose original it keeps beside it as "NAME(MLP).exe". Run with the uploader's
    /// arguments, it asks EvbeRex's connection arbiter to release the port they name, runs the
    /// original with the same arguments and passes its output and exit code on; closing the pipe
    /// then lets the arbiter reconnect the connections it released.
    /// </summary>
    internal static class Program
    {
        // ZENVAREL.SerialEngine.ExternalConnectionArbiter.PipeName: EvbeRex.exe is not beside an installed wrapper.
        private const string c_strPipeName = "EvbeRex.ConnectionArbiter";

        private static int Main(string[] args)
        {
            using (var Pipe = new NamedPipeClientStream(".", c_strPipeName, PipeDirection.InOut))
            {
                try
                {
                    Pipe.Connect(1000);
                    new StreamWriter(Pipe) { AutoFlush = true }.WriteLine(GetPort(args));
                    new StreamReader(Pipe).ReadLine(); // "released"
                }
                catch (TimeoutException)
                {
                    // No EvbeRex running: nothing holds the port.
                }

                string strSelf = Assembly.GetEntryAssembly().Location;
                string strOriginal = Path.Combine(Path.GetDirectoryName(strSelf), Path.GetFileNameWithoutExtension(strSelf) + "(MLP)" + Path.GetExtension(strSelf));
                string strArguments = string.Join(" ", args.Select(x => x.Length == 0 || x.Contains(" ") ? "\"" + x + "\"" : x));
                using (Process Original = Process.Start(new ProcessStartInfo(strOriginal, strArguments) { UseShellExecute = false }))
                {
                    Original.WaitForExit();
                    return Original.ExitCode;
                }
            }
        }

        /// <summary>
        /// avrdude: "-P PORT" or "-PPORT"; esptool: "--port PORT" or "-p PORT" (avrdude's -p is the part).
        /// </summary>
        private static string GetPort(string[] args)
        {
            bool bEspTool = Assembly.GetEntryAssembly().GetName().Name == "ESPToolWrapper";
            int nFlag = Array.FindIndex(args, x => bEspTool ? x == "--port" || x == "-p" : x == "-P");
            if (nFlag >= 0 && nFlag + 1 < args.Length)
                return args[nFlag + 1];
            return bEspTool ? "" : args.FirstOrDefault(x => x.StartsWith("-P") && x.Length > 2)?.Substring(2) ?? "";
        }
    }
}
