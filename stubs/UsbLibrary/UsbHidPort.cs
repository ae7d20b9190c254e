/*
 * Stand-in for the UsbLibrary HID component (a third-party library that no registry serves),
 * written from what NetworkConfigGUI calls. There is no USB here: the "bus" listens on
 * 127.0.0.1 at the port in USBHID_PORT (default 15030). Each device is one TCP connection; it
 * plugs in by sending its vendor id, product id, input and output report lengths (16-bit
 * little-endian), then reports go whole both ways. A closed connection is an unplug.
 */

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        // The report as read, report id byte first
        public readonly byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>
    /// A plugged device.
    /// </summary>
    public class SpecifiedDevice
    {
        internal readonly int VendorId;
        internal readonly int ProductId;
        internal readonly int InputReportLength;
        internal readonly TcpClient Connection;
        private readonly UsbHidPort port;

        internal SpecifiedDevice(UsbHidPort port, TcpClient connection, byte[] description)
        {
            this.port = port;
            Connection = connection;
            VendorId = BitConverter.ToUInt16(description, 0);
            ProductId = BitConverter.ToUInt16(description, 2);
            InputReportLength = BitConverter.ToUInt16(description, 4);
            OutputReportLength = BitConverter.ToUInt16(description, 6);
        }

        public int OutputReportLength { get; private set; }

        /// <summary>
        /// Sends one output report; data is cut or zero-padded to the report length.
        /// </summary>
        public void SendData(byte[] data)
        {
            byte[] report = new byte[OutputReportLength];
            Array.Copy(data, report, Math.Min(data.Length, report.Length));
            lock (this)
            {
                Connection.GetStream().Write(report, 0, report.Length);
            }
            port.RaiseDataSend(this);
        }
    }

    /// <summary>
    /// The host side of the bus. Arrival and removal are raised on the thread of the window whose
    /// handle was registered, data on the device's reader thread.
    /// </summary>
    public class UsbHidPort
    {
        private readonly List<SpecifiedDevice> devices = new List<SpecifiedDevice>();
        private TcpListener listener;
        private IntPtr handle;
        private volatile bool stopped;

        public int VendorId { get; set; }
        public int ProductId { get; set; }

        public event DataRecievedEventHandler OnDataRecieved;
        public event EventHandler OnDataSend;
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;

        /// <summary>
        /// The first plugged device with our vendor and product id, or null.
        /// </summary>
        public SpecifiedDevice SpecifiedDevice
        {
            get
            {
                lock (devices)
                {
                    return devices.Find(isOurs);
                }
            }
        }

        public void RegisterHandle(IntPtr handle)
        {
            this.handle = handle;
            string port = Environment.GetEnvironmentVariable("USBHID_PORT");
            listener = new TcpListener(IPAddress.Loopback, String.IsNullOrEmpty(port) ? 15030 : int.Parse(port));
            listener.Start();
            startThread(acceptDevices);
        }

        /// <summary>
        /// Stops listening and unplugs every device.
        /// </summary>
        public void UnregisterHandle()
        {
            stopped = true;
            if (listener != null)
            {
                listener.Stop();
            }
            lock (devices)
            {
                foreach (SpecifiedDevice device in devices)
                {
                    device.Connection.Close();
                }
                devices.Clear();
            }
        }

        /// <summary>
        /// Windows device notifications come as window messages; here there are none to read.
        /// </summary>
        public void ParseMessages(ref Message m)
        {
        }

        internal void RaiseDataSend(SpecifiedDevice device)
        {
            EventHandler handler = OnDataSend;
            if (handler != null)
            {
                handler(device, EventArgs.Empty);
            }
        }

        private bool isOurs(SpecifiedDevice device)
        {
            return device.VendorId == VendorId && device.ProductId == ProductId;
        }

        private static void startThread(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
        }

        private void acceptDevices()
        {
            while (!stopped)
            {
                TcpClient connection;
                try
                {
                    connection = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                startThread(delegate { serveDevice(connection); });
            }
        }

        private void serveDevice(TcpClient connection)
        {
            NetworkStream stream = connection.GetStream();
            byte[] description = new byte[8];
            if (!readReport(stream, description))
            {
                connection.Close();
                return;
            }

            SpecifiedDevice device = new SpecifiedDevice(this, connection, description);
            lock (devices)
            {
                if (stopped)
                {
                    connection.Close();
                    return;
                }
                devices.Add(device);
            }
            bool ours = isOurs(device);
            raiseOnWindowThread(() => OnDeviceArrived);
            if (ours)
            {
                raiseOnWindowThread(() => OnSpecifiedDeviceArrived);
            }

            byte[] report = new byte[device.InputReportLength];
            while (readReport(stream, report))
            {
                DataRecievedEventHandler handler = OnDataRecieved;
                if (ours && handler != null && !stopped)
                {
                    handler(device, new DataRecievedEventArgs(report));
                }
                report = new byte[device.InputReportLength];
            }

            lock (devices)
            {
                devices.Remove(device);
            }
            connection.Close();
            raiseOnWindowThread(() => OnDeviceRemoved);
            if (ours)
            {
                raiseOnWindowThread(() => OnSpecifiedDeviceRemoved);
            }
        }

        // Reads a whole report; false once the device is gone
        private static bool readReport(NetworkStream stream, byte[] report)
        {
            int read = 0;
            try
            {
                while (read < report.Length)
                {
                    int n = stream.Read(report, read, report.Length - read);
                    if (n == 0)
                    {
                        return false;
                    }
                    read += n;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            return true;
        }

        private void raiseOnWindowThread(Func<EventHandler> handler)
        {
            Control window = Control.FromHandle(handle);
            if (window == null || stopped)
            {
                return;
            }
            try
            {
                window.BeginInvoke((MethodInvoker)delegate
                {
                    EventHandler h = handler();
                    if (h != null && !stopped)
                    {
                        h(this, EventArgs.Empty);
                    }
                });
            }
            catch (InvalidOperationException)
            {
                // The window is gone
            }
        }
    }
}
