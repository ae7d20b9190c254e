/*
 * Stand-in for the data logger (a device): a console program that plugs into the USB stand-in
 * bus of stubs/UsbLibrary at USBHID_PORT (default 15030). Start it with --refuse to have it
 * refuse every session. It runs until it is stopped.
 */

using System;
using System.Linq;

namespace U30Logger
{
    static class Program
    {
        static void Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("USBHID_PORT");
            Logger logger = new Logger(String.IsNullOrEmpty(port) ? 15030 : int.Parse(port), args.Contains("--refuse"));
            Console.WriteLine("Logger stand-in on 127.0.0.1:" + logger.Port + (logger.Refuse ? ", refusing sessions" : ""));
            logger.Run();
        }
    }
}
