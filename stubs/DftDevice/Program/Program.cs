// The stand-in file-transfer device as a program: serves a folder over its standard input and
// output, e.g. on a pseudo-terminal made by socat (see README).
//   DftDevice.exe <folder> [--buffer N] [--block N] [--corrupt N[,N...]]
using System;
using System.Linq;

namespace DftDevice
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1 || !System.IO.Directory.Exists(args[0]))
			{
				Console.Error.WriteLine("usage: DftDevice.exe <folder> [--buffer N] [--block N] [--corrupt N[,N...]]");
				return 1;
			}
			var device = new Device(args[0]);
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--buffer": device.ReceiveBufferSize = int.Parse(args[i + 1]); break;
					case "--block": device.BlockSize = int.Parse(args[i + 1]); break;
					case "--corrupt": device.CorruptBlocks = args[i + 1].Split(',').Select(int.Parse).ToArray(); break;
				}
			}
			device.Run(Console.OpenStandardInput(), Console.OpenStandardOutput());
			return 0;
		}
	}
}
