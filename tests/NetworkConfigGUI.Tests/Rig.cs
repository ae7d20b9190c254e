/*
 * Sets up each test's environment: a free TCP port for the USB bus, published through USBHID_PORT,
 * and a window thread that work is marshalled onto. It also captures the console for the loggers'
 * output. RawDevice connects to that bus and exchanges raw 65-byte reports. A Rig is created first
 * in each test, since its constructor sets the port variable. Disposing it stops its loggers, ends
 * the window's loop and restores the console.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using U30Logger;
using Xunit;

// The USB bus port is set through the process environment, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetworkConfigGUI.Tests
{
    /// <summary>
    /// A USB bus port of the test's own, a window on its own thread that pumps its messages (the
    /// bus raises arrival and removal there), and logger stand-ins whose console is kept.
    /// </summary>
    sealed class Rig : IDisposable
    {
        public readonly int Port;
        /// <summary>
        /// Set on the window thread before created is signalled, so it is read only after the
        /// constructor returns.
        /// </summary>
        public Form Window;
        // What escaped the window's message loop
        public Exception Failure;
        private readonly Thread windowThread;
        /// <summary>
        /// Everything written to Console.Out while the rig lives, from any thread; Said and
        /// TimesSaid search it.
        /// </summary>
        private readonly StringWriter said = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly System.Collections.Generic.List<Logger> loggers = new System.Collections.Generic.List<Logger>();

        public Rig(Func<Form> createWindow = null)
        {
            // Binding port 0 lets the system pick a free port. The listener is stopped at once so
            // the bus can take that number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("USBHID_PORT", Port.ToString());
            // Synchronized, since loggers and the test write from several threads.
            Console.SetOut(TextWriter.Synchronized(said));

            ManualResetEvent created = new ManualResetEvent(false);
            Exception failure = null;
            windowThread = new Thread(() =>
            {
                try
                {
                    Window = createWindow != null ? createWindow() : new Form();
                    // Reading Handle forces the handle to be created on this thread, before
                    // BeginInvoke or RegisterHandle need it.
                    IntPtr handle = Window.Handle;
                }
                catch (Exception e)
                {
                    failure = e;
                }
                // Signalled after either outcome, so a failed window is reported at once instead
                // of after the full 20 s.
                created.Set();
                if (failure == null)
                {
                    try
                    {
                        Application.Run(Window);
                    }
                    catch (Exception e)
                    {
                        Failure = e;
                    }
                }
            });
            // Background, so a loop still running cannot keep the test process alive; STA, as
            // Windows Forms needs.
            windowThread.IsBackground = true;
            windowThread.SetApartmentState(ApartmentState.STA);
            windowThread.Start();
            Assert.True(created.WaitOne(20000), "The window was not created");
            Assert.Null(failure);
        }

        public Logger Plug(bool refuse = false)
        {
            Logger logger = new Logger(Port, refuse);
            loggers.Add(logger);
            logger.Start();
            return logger;
        }

        // What the logger stand-ins said on their console
        public bool Said(string text)
        {
            return said.ToString().Contains(text);
        }

        public int TimesSaid(string text)
        {
            // The text is escaped, so dots or brackets in it count literally.
            return System.Text.RegularExpressions.Regex.Matches(said.ToString(), System.Text.RegularExpressions.Regex.Escape(text)).Count;
        }

        public T OnWindow<T>(Func<T> work)
        {
            // Runs on the window thread; EndInvoke hands back the result or rethrows what the work
            // threw.
            IAsyncResult result = Window.BeginInvoke(work);
            Assert.True(result.AsyncWaitHandle.WaitOne(20000), "The window thread did not answer");
            return (T)Window.EndInvoke(result);
        }

        public void OnWindow(Action work)
        {
            OnWindow(() => { work(); return true; });
        }

        public bool WindowClosed()
        {
            return !windowThread.IsAlive;
        }

        public static void WaitFor(Func<bool> condition, string what, int milliseconds = 20000)
        {
            // Polls every 50 ms, and a condition already true returns at once. A timeout fails the
            // test with the given name.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for: " + what);
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            foreach (Logger logger in loggers)
                logger.Stop();
            if (windowThread.IsAlive)
                Window.BeginInvoke((MethodInvoker)Application.ExitThread);
            Console.SetOut(console);
        }
    }

    /// <summary>
    /// A device on the bus that sends and reads raw reports.
    /// </summary>
    sealed class RawDevice : IDisposable
    {
        private readonly TcpClient connection;

        public RawDevice(int port)
        {
            connection = new TcpClient("127.0.0.1", port);
            // Sent once on connecting, before any report.
            byte[] description = { 0x1B, 0x0F, 0x01, 0x03, 65, 0, 65, 0 };
            connection.GetStream().Write(description, 0, description.Length);
        }

        // Sends the packet from the start of a new input report on, 64 bytes a report
        public void Send(byte[] packet)
        {
            // Each report is 65 bytes: byte 0 stays 0 as the report id, up to 64 packet bytes
            // follow, and the last report is padded with zeros. A 130-byte packet goes out as
            // reports carrying 64, 64 and 2 bytes.
            for (int offset = 0; offset < packet.Length; offset += 64)
            {
                byte[] report = new byte[65];
                Array.Copy(packet, offset, report, 1, Math.Min(64, packet.Length - offset));
                connection.GetStream().Write(report, 0, report.Length);
            }
        }

        public byte[] Receive()
        {
            byte[] report = new byte[65];
            // A stream read may return fewer bytes than asked, so it loops until the whole 65-byte
            // report is in.
            for (int read = 0; read < report.Length; )
                read += connection.GetStream().Read(report, read, report.Length - read);
            return report;
        }

        public void Dispose()
        {
            connection.Close();
        }
    }
}
