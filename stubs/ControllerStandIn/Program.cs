// Stand-in for the RALNONO-UIT controller (a device, not to be had here); not the real device.
// Usage: mono ControllerStandIn.exe [port (502)] [device type (784, a RALNONO-UIT)]
using System;
using System.Threading;

namespace ControllerStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 502;
            int deviceType = args.Length > 1 ? int.Parse(args[1]) : 784;
            new ModbusController(port, deviceType).Start();
            Console.WriteLine("Controller stand-in listening on 127.0.0.1:" + port + ", device type " + deviceType);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
