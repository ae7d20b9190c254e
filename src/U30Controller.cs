/* U30Controller
 * 
 * This class is the implementation of DeviceWithNetworkInterfaceController
 * for a Hobo U30 Device.  It relies on the UsbLibrary and HoboTalk 
 * for communication to the device, and on LantronixTerminalController for the
 * Lantronix XPort embedded device server protocol.
 */

using System;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Diagnostics;

using UsbLibrary;
using NetworkConfigGUI.Lantronix;

namespace NetworkConfigGUI
{
    /// <summary>
    /// Drives a U30 over USB HID in a fixed chain. FindDevice registers the port. The arrival of a
    /// matching device sets deviceFound and raises DeviceConnected. CollectCurrentData opens a
    /// HoboTalk session, and the session-open handler creates the Lantronix controller and parses
    /// the main menu into the model. Command completions come back through lantron_CommandComplete.
    /// </summary>
    class U30Controller : DeviceWithNetworkInterfaceController
    {
        /// <summary>
        /// Returned by GetDeviceName.
        /// </summary>
        private const String name = "U30";

        /// <summary>
        /// These IDs are given to UsbHidPort so that it raises its "specified device" events only
        /// for a matching device.
        /// </summary>
        private const int usbProductId = 0x0301;
        private const int usbVendorId = 0x0F1B;

        private UsbHidPort usbHidPort;
        /// <summary>
        /// usbEnabled is true from usbEnable until usbDisable. usbEnableRequested is set when
        /// usbEnable runs while the port is already enabled, and only usbDisable clears it.
        /// </summary>
        private bool usbEnabled;
        private bool usbEnableRequested;
        private System.Windows.Forms.Form parentForm;

        /// <summary>
        /// Set when a matching device arrives. Cleared when it is removed or when usbDisable
        /// releases the port.
        /// </summary>
        private bool deviceFound;

        private HoboTalk hoboTalk;
        private LantronixTerminalController lantron;

        /// <summary>
        /// partialPacket holds a packet that is still waiting for more reports. lastCompletePacket
        /// is set only when a packet is finished by appending, not when a single report is already
        /// complete.
        /// </summary>
        private HoboTalkPacket partialPacket;
        private HoboTalkPacket lastCompletePacket;


        /// <summary>
        /// Captured by CollectCurrentData. The session-open handler and command completion use it
        /// later.
        /// </summary>
        private U30Device u30Model;

        /// <summary>
        /// Only stores the form. USB is not touched until FindDevice.
        /// </summary>
        public U30Controller(System.Windows.Forms.Form parentForm)
        {
            this.parentForm = parentForm;
        }



        /// <summary>
        /// All three connection events are raised with this controller as sender and null
        /// arguments.
        /// </summary>
        public event EventHandler DeviceDisconnected;
        private void onDeviceDisconnected()
        {
            if (DeviceDisconnected != null)
            {
                DeviceDisconnected(this, null);
            }
        }

        public event EventHandler DeviceConnected;
        private void onDeviceFound()
        {
            if (DeviceConnected != null)
            {
                DeviceConnected(this, null);
            }
        }

        /// <summary>
        /// Raised when a matching device arrives while one is already found. deviceFound stays
        /// true.
        /// </summary>
        public event EventHandler SecondDeviceConnected;
        private void onSecondDeviceFound()
        {
            if (SecondDeviceConnected != null)
            {
                SecondDeviceConnected(this, null);
            }
        }

        /// <summary>
        /// ErrorDetected carries null when a packet is invalid, and the thrown exception when
        /// packet handling fails. CommandComplete carries the command's error, or null.
        /// </summary>
        public event ExceptionEventHandler ErrorDetected;
        public event ExceptionEventHandler CommandComplete;
        //end events

        /*
         * usbDataReceivedHandler: handler for USB data events
         * usbDataSendHandler: handler for usb data transmission
         * usbDeviceArrivedHandler: someone just plugged in a usb device
         * usbDeviceRemovedHandler: someone just unplugged a device
         * usbSpecifiedDeviceArrivedHandler: someone just plugged in a device w/ our ProductId
         * usbSpecifiedDeviceRemvoedHandler: someone removed a device w/ our ProductId
         */
        DataRecievedEventHandler usbDataReceivedHandler;
        /// <summary>
        /// The delegates are kept in fields so that usbDisable can remove the same instances it
        /// added.
        /// </summary>
        EventHandler usbDataSendHandler;
        EventHandler usbDeviceArrivedHandler;
        EventHandler usbDeviceRemovedHandler;
        EventHandler usbSpecifiedDeviceArrivedHandler;
        EventHandler usbSpecifiedDeviceRemovedHandler;

        /*
         * Find a U30 device
         */
        public void FindDevice()
        {
            // Discovery is reported later through DeviceConnected, not by a return value.
            usbEnable();
        }

        public void CollectCurrentData(DeviceWithNetworkInterfaceModel dataModel)
        {
            // Precondition: a matching device must already have arrived. Otherwise this call
            // throws.
            if (!deviceFound)
            {
                throw new NotImplementedException();
            }
            else
            {
                // A model that is not a U30Device makes this cast throw InvalidCastException.
                u30Model = (U30Device)dataModel;
                if (hoboTalk == null)
                {
                    hoboTalk = new HoboTalk(usbHidPort);

                    // HoboTalk is reused across calls, so its handlers are added only when it is made.
                    hoboTalk.ErrorDetected += new ExceptionEventHandler(HtErrorDetected);
                    hoboTalk.HoboTalkSessionConnected += new EventHandler(HtSessionOpened);
                    hoboTalk.HoboTalkSessionDisconnected += new EventHandler(HtSessionClosed);
                }

                // A session is opened only once the port has matched a device. HtSessionOpened
                // then continues the chain.
                if (usbHidPort.SpecifiedDevice != null)
                {
                    hoboTalk.SendOpenSession();
                }
                else
                {
                    Trace.WriteLine("CollectCurrentData: usbHidPort.SpecifiedDevice set to null");
                }
            }
        }//CollectCurrentData

        public bool TestNetworkConfig()
        {
            // Needs hoboTalk, which CollectCurrentData creates. The method returns true without
            // waiting for any reply.
            hoboTalk.SendCommand(HoboTalk.HT_Device.Remote,HoboTalk.HT_Commands.Exit);
            
            return true;
        }

        /// <summary>
        /// Shutdown the device that was in use.
        /// </summary>
        public void Shutdown()
        {
            // Each step has its own try with an empty catch, so a failure closing the session
            // still lets the Lantronix shutdown and the USB release run.
            try
            {
                if (hoboTalk != null)
                {
                    hoboTalk.SendCloseSession();
                }
            }
            catch { }

            try
            {
                if (lantron != null)
                {
                    lantron.Shutdown();
                }
            }
            catch { }
            // This also clears deviceFound, so DeviceFound() returns false afterwards.
            usbDisable();
        }

        public bool DeviceFound()
        {
            return deviceFound;
        }

        public void SetNetworkConfig(NetworkInformation parameters)
        {
            // Needs lantron, which exists only after a HoboTalk session has opened. The result
            // arrives in lantron_CommandComplete.
            SaveNetworkDataCommand command = new SaveNetworkDataCommand(lantron, parameters);
            lantron.IssueCommand(command);
        }

        public string GetDeviceName()
        {
            return name;
        }


        public void ParseMessages(ref Message m)
        {
            // Window messages that arrive before usbEnable has created the port are ignored.
            if (usbHidPort != null)
            {
                usbHidPort.ParseMessages(ref m);
            }
        }

        /// <summary>
        /// The Handle argument is not used. usbEnable reads parentForm.Handle itself.
        /// </summary>
        public void RegisterHandle(IntPtr Handle)
        {
            // Because the port is already enabled whenever this flag is set, this call only sets
            // the flag again.
            if (usbEnableRequested)
            {
                usbEnable();
            }

        }

        private void usbEnable()
        {
            if (!usbEnabled)
            {
                // Reading Form.Handle creates the window handle if the form does not have one yet.
                IntPtr handle = parentForm.Handle;
                usbHidPort = new UsbHidPort();
                // HoboTalk sends through the port it was made with, so a new port needs a new one.
                hoboTalk = null;
                // The IDs are set before the handle is registered, so the port can match devices
                // from the start.
                usbHidPort.ProductId = usbProductId;
                usbHidPort.VendorId = usbVendorId;

                usbDataReceivedHandler = new DataRecievedEventHandler(usb_OnDataReceived);
                usbHidPort.OnDataRecieved += usbDataReceivedHandler;

                usbDataSendHandler = new EventHandler(usb_OnDataSend);
                usbHidPort.OnDataSend += usbDataSendHandler;

                usbDeviceArrivedHandler = new EventHandler(usb_OnDeviceArrived);
                usbHidPort.OnDeviceArrived += usbDeviceArrivedHandler;

                usbDeviceRemovedHandler = new EventHandler(usb_OnDeviceRemoved);
                usbHidPort.OnDeviceRemoved += usbDeviceRemovedHandler;

                usbSpecifiedDeviceArrivedHandler = new EventHandler(usb_OnSpecifiedDeviceArrived);
                usbHidPort.OnSpecifiedDeviceArrived += usbSpecifiedDeviceArrivedHandler;

                usbSpecifiedDeviceRemovedHandler = new EventHandler(usb_OnSpecifiedDeviceRemoved);
                usbHidPort.OnSpecifiedDeviceRemoved += usbSpecifiedDeviceRemovedHandler;

                // Registration comes after every handler is attached, so the port has its
                // listeners in place once it starts reporting.
                this.usbHidPort.RegisterHandle(handle);
                this.usbEnabled = true;
            }

            else
            {
                this.usbEnableRequested = true;
            }
        }//usbEnable

        private void usbDisable()
        {
            if (usbEnabled)
            {
                // The same delegate instances are removed. The port object is then left unused,
                // and the next usbEnable builds a new one.
                this.usbHidPort.OnDataRecieved -= this.usbDataReceivedHandler;
                this.usbHidPort.OnDataSend -= this.usbDataSendHandler;
                this.usbHidPort.OnDeviceArrived -= this.usbDeviceArrivedHandler;
                this.usbHidPort.OnDeviceRemoved -= this.usbDeviceRemovedHandler;
                this.usbHidPort.OnSpecifiedDeviceArrived -= this.usbSpecifiedDeviceArrivedHandler;
                this.usbHidPort.OnSpecifiedDeviceRemoved -= this.usbSpecifiedDeviceRemovedHandler;
                this.usbHidPort.UnregisterHandle();
                this.usbEnabled = false;
                // No device is found on a released port.
                this.deviceFound = false;
            }
            // This flag is cleared even when the port was not enabled.
            this.usbEnableRequested = false;
        }

        private void usb_OnDeviceArrived(object sender, EventArgs e)
        {
            Trace.WriteLine("Found a USB Device");
        }


        private void usb_OnDeviceRemoved(object sender, EventArgs e)
        {
           Trace.WriteLine("USB Device was removed");

        }


        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e) 
        {
            // usbEnable sets the port's ProductId to usbProductId and nothing here changes it, so
            // deviceFound decides between a first and a second device.
            if (usbHidPort.ProductId == usbProductId && deviceFound)
            {
                onSecondDeviceFound();
            }
            else if (usbHidPort.ProductId == usbProductId)
            {
                deviceFound = true;
                onDeviceFound();
            }
            else
            {
                Trace.WriteLine("Non-U30 Device (shouldn't happen)");
            }
        }

        private void usb_OnDataSend(object sender, EventArgs e)
        {

        }


        private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            // DeviceDisconnected is raised before deviceFound is cleared, so handlers still see
            // DeviceFound() as true.
            if (usbHidPort.ProductId == usbProductId)
            {
                onDeviceDisconnected();       
                deviceFound = false;
                // A packet cut off by the removal is not continued by the next device's reports.
                partialPacket = null;
            }
            else
            {
                Trace.WriteLine("Non-U30 removed (shouldn't happen)");
            }
        }

        /*
         * USBDataReceived
         * When this event handler is called, we know that SOME data has been 
         * received from the USB, and gives us a chance to parse it
         * 
         * @param sender the objecct causing the event (UsbHidPort)
         * @param args contains the data
         * 
         * First the raw report is handled (uses HoboTalkPacket class)
         * then Hobotalk is given a chance
         * then Lantronix
         */
        private void usb_OnDataReceived(object sender, DataRecievedEventArgs args)
        {
            // Every report loses its first byte before parsing, so a 65-byte report yields 64
            // bytes. A zero-length report makes the array size -1, and the allocation throws.
            HoboTalkPacket ht = null;
            //First we remove the first byte.  I don't know what this does but it causes problems
            byte[] usbData = new byte[args.data.Length-1];
            Array.Copy(args.data,1,usbData,0,args.data.Length-1);

            // Reassembly works like this: a report that does not complete a packet is stored and
            // the method returns. Each later report is appended until IsComplete, and then the
            // whole packet goes through validation and dispatch.
            if (partialPacket != null)
            {
                partialPacket.Append(usbData);
                if (partialPacket.IsComplete())
                {
                    ht = partialPacket;
                    this.lastCompletePacket = ht;
                    partialPacket = null;
                }
                else
                {
                    return;
                }
            }
            else
            {
                ht = new HoboTalkPacket(usbData);
            }


            // A fresh packet that is already incomplete becomes the pending packet, and nothing is
            // dispatched yet.
            if (!ht.IsComplete() && partialPacket == null)
            {
                partialPacket = ht;
                return;
            }

            // An invalid packet is logged and dropped, and ErrorDetected fires with a null
            // exception.
            if (!ht.IsValid())
            {
                Trace.WriteLine("Invalid Packet Received: " + ht.ToString());
                if (this.ErrorDetected != null)
                {
                    ErrorDetected(this, null);
                }
                return;
            }
            else if (ht.SourceAddr == HoboTalk.HT_Device.CGMManager && ht.Payload[0] == (byte)HoboTalk.HT_Commands.R_Get_CGM_info)
            {
                // The logged text skips the first two payload bytes and the last byte. A 10-byte
                // payload logs bytes 2 to 8.
                Trace.WriteLine("GetCGM_info: " + Encoding.ASCII.GetString(ht.Payload,2,ht.Payload.Length-3));
            }

            // Every valid complete packet goes to HoboTalk first and then to lantron. An exception
            // from either is logged and forwarded through ErrorDetected.
            try
            {
                if (this.hoboTalk != null)
                {
                    hoboTalk.HandleHTPacket(ht);
                }
                if (this.lantron != null)
                {
                    lantron.HandleHTPacket(ht);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Packet handling threw an exception: " + e.ToString());
                Trace.WriteLine("Packet: " + ht.ToString());
                if (this.ErrorDetected != null)
                {
                    ErrorDetected(this, e);
                }
            }
        }


        private void HtSessionOpened(object sender, EventArgs e)
        {

            // Each session opening builds a new Lantronix controller bound to the current model.
            // The main-menu parse is issued before the ping is sent.
            lantron = new LantronixTerminalController(hoboTalk, u30Model);
            lantron.CommandComplete += new EventHandler(lantron_CommandComplete);

            lantron.IssueCommand(new ParseMainMenuInfoCommand(lantron, u30Model));

            hoboTalk.SendCommand(HoboTalk.HT_Device.Remote, HoboTalk.HT_Commands.RT_PING);

        }

        /// <summary>
        /// Shutdown runs even when nobody subscribes to ErrorDetected, so a HoboTalk error always
        /// releases the device.
        /// </summary>
        private void HtErrorDetected(object sender, Exception ex)
        {
            if (ErrorDetected != null)
            {
                Trace.WriteLine("U30Controller received an exception from Hobotalk: " + ex);
                ErrorDetected(this, ex);
           }
            Shutdown();
        }

        /**
         * lantron_CommandComplete
         * called by lantron when a command completes
         * very heavy lifting
         * 
         * @param sender The object that fired the event.  (should be a lantron command)
         * @param e EventArgs->Null
         * 
         */
        void lantron_CommandComplete(object sender, EventArgs e)
        {

            // A failed command is reported through CommandComplete with its exception, not through
            // ErrorDetected.
            Exception ex = ((LantronixCommand)sender).GetError();

            if (ex != null)
            {
                if (CommandComplete != null)
                {
                    CommandComplete(this, ex);
                }
                return;
            }

            // The model is marked ready here, and SetInitialized throws if the basic data was not
            // parsed. CommandComplete is not raised for this command.
            if (sender is ParseMainMenuInfoCommand)
            {
                u30Model.SetInitialized();
                return;
            }
            else if (sender is SaveNetworkDataCommand)
            {
                // An error from the Lantronix shutdown is only logged. The XPort reboot command is
                // sent either way.
                try
                {
                    lantron.Shutdown();
                }
                catch (Exception e2)
                {
                    Trace.WriteLine("SaveNetworkData completed with an exception: " + e2);
                }
                hoboTalk.SendCommand(HoboTalk.HT_Device.Remote, HoboTalk.HT_Commands.LANTRONIX_XPORT_REBOOT);
            }

            // Reached only when GetError returned null above, so the argument passed here is null
            // too.
            if (CommandComplete != null)
            {
                CommandComplete(this, ((LantronixCommand)sender).GetError());
            }
        }


        /// <summary>
        /// Only logs. lantron and hoboTalk are kept.
        /// </summary>
        private void HtSessionClosed(object sender, EventArgs e)
        {
            Trace.WriteLine("Hobotalk session was closed");
            
        }

    }

} //namespace
