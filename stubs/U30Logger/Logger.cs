/*
 * Stand-in for the data logger (a device), not the logger itself: it plugs into the USB stand-in
 * bus, answers as the System Manager, and passes the CGM Manager's terminal text to the network
 * module's setup menus (NetworkModule). It says on its console what happens.
 */

using System;
using System.Net.Sockets;
using System.Threading;

namespace U30Logger
{
    public class Logger
    {
        // HoboTalk addresses and commands
        const byte SystemManager = 0x00, CGMManager = 0x05, Remote = 0x0A, HostAddress = 0x01;
        const byte SysMgr_Error = 0x00, Open_HT_Sys = 0x05, R_Open_HT_Sys = 0x06, Close_HT_Sys = 0x07,
            R_Close_HT_Sys = 0x08, Send_To_CGM_Module = 0x28, Exit = 0x40, RT_PING = 0x41, LANTRONIX_XPORT_REBOOT = 0x42;
        const byte BadChecksum = 1, UnknownCommand = 2;

        // USB ids and report lengths (report id byte, then 64 bytes)
        const ushort VendorId = 0x0F1B, ProductId = 0x0301, ReportLength = 65;

        private readonly NetworkModule module;
        private TcpClient connection;
        private volatile bool stopped;

        public Logger(int port, bool refuse)
        {
            Port = port;
            Refuse = refuse;
            module = new NetworkModule(text => send(CGMManager, HostAddress, System.Text.Encoding.ASCII.GetBytes(text)));
        }

        public int Port { get; private set; }
        public bool Refuse { get; private set; }

        /// <summary>
        /// Runs on a background thread until Stop.
        /// </summary>
        public void Start()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            stopped = true;
            TcpClient plugged = connection;
            if (plugged != null)
            {
                plugged.Close();
            }
        }

        /// <summary>
        /// Plugs in, retrying every half second until a host listens, and again after an unplug.
        /// </summary>
        public void Run()
        {
            while (!stopped)
            {
                try
                {
                    connection = new TcpClient("127.0.0.1", Port);
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                    continue;
                }
                Console.WriteLine("Plugged in");
                try
                {
                    serve(connection.GetStream());
                }
                catch (Exception e)
                {
                    if (!(e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException))
                        throw;
                }
                connection.Close();
                module.Leave();
                Console.WriteLine("Unplugged");
            }
        }

        private void serve(NetworkStream stream)
        {
            byte[] description = new byte[8];
            BitConverter.GetBytes(VendorId).CopyTo(description, 0);
            BitConverter.GetBytes(ProductId).CopyTo(description, 2);
            BitConverter.GetBytes(ReportLength).CopyTo(description, 4);
            BitConverter.GetBytes(ReportLength).CopyTo(description, 6);
            stream.Write(description, 0, description.Length);

            byte[] report = new byte[ReportLength];
            while (true)
            {
                for (int read = 0; read < report.Length; )
                {
                    int n = stream.Read(report, read, report.Length - read);
                    if (n == 0)
                        return;
                    read += n;
                }
                handle(report);
            }
        }

        // A host packet always fits one report: [id][source][destination][N][payload][checksum]
        private void handle(byte[] report)
        {
            byte source = report[1], destination = report[2];
            int length = Math.Min(report[3], report.Length - 5);
            byte[] payload = new byte[length];
            Array.Copy(report, 4, payload, 0, length);
            if (report[4 + length] != checksum(report, 1, length + 3))
            {
                Console.WriteLine("Bad checksum");
                send(SystemManager, source, new byte[] { SysMgr_Error, BadChecksum });
                return;
            }
            byte command = length > 0 ? payload[0] : (byte)0xFF;

            if (destination == SystemManager && command == Open_HT_Sys)
            {
                Console.WriteLine(Refuse ? "Session refused" : "Session opened");
                send(SystemManager, source, Refuse ? new byte[] { R_Open_HT_Sys, 1 } : new byte[] { R_Open_HT_Sys, 0, HostAddress });
            }
            else if (destination == SystemManager && command == Close_HT_Sys)
            {
                Console.WriteLine("Session closed");
                module.Leave();
                send(SystemManager, source, new byte[] { R_Close_HT_Sys, 0 });
            }
            else if (destination == SystemManager)
            {
                Console.WriteLine("Unknown System Manager command " + command);
                send(SystemManager, source, new byte[] { SysMgr_Error, UnknownCommand });
            }
            else if (destination == CGMManager && command == Send_To_CGM_Module)
            {
                string text = System.Text.Encoding.ASCII.GetString(payload, 1, length - 1);
                Console.WriteLine("Module input: " + text.Replace("\r", "\\r").Replace("\n", "\\n"));
                module.Input(text);
            }
            else if (destination == Remote && command == RT_PING)
            {
                Console.WriteLine("Ping: setup mode");
                module.Enter();
            }
            else if (destination == Remote && (command == LANTRONIX_XPORT_REBOOT || command == Exit))
            {
                Console.WriteLine(command == Exit ? "Exit: setup left without saving" : "Reboot: setup left");
                module.Leave();
            }
        }

        /// <summary>
        /// Sends one packet: it starts a new input report and goes on in the following ones.
        /// </summary>
        private void send(byte source, byte destination, byte[] payload)
        {
            byte[] packet = new byte[payload.Length + 4];
            packet[0] = source;
            packet[1] = destination;
            packet[2] = (byte)payload.Length;
            payload.CopyTo(packet, 3);
            packet[packet.Length - 1] = checksum(packet, 0, packet.Length - 1);

            TcpClient plugged = connection;
            lock (this)
            {
                for (int offset = 0; offset < packet.Length; offset += ReportLength - 1)
                {
                    byte[] report = new byte[ReportLength];
                    Array.Copy(packet, offset, report, 1, Math.Min(ReportLength - 1, packet.Length - offset));
                    plugged.GetStream().Write(report, 0, report.Length);
                }
            }
        }

        private static byte checksum(byte[] bytes, int start, int count)
        {
            int sum = 0;
            for (int i = start; i < start + count; i++)
                sum += bytes[i];
            return (byte)sum;
        }
    }
}
