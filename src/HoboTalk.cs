using System;
using System.Diagnostics;
using UsbLibrary;

namespace NetworkConfigGUI
{
    #region HoboTalk Library

    /// <summary>
    /// Provides a means to do HoboTalk and communicate with the various modules found on a U30.
    /// </summary>
    class HoboTalk : HoboTalkPacketRecipient
    {

        [Serializable]
        public class SystemManagerException : Exception
        {
            public SystemManagerException() { }
            public SystemManagerException(string message) : base(message) { }
            public SystemManagerException(string message, Exception inner) : base(message, inner) { }
            protected SystemManagerException(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                { }
        }

        [Serializable]
        public class HoboTalkCommandTooLargeException : Exception
        {
            public HoboTalkCommandTooLargeException() { }
            public HoboTalkCommandTooLargeException(string message) : base(message) { }
            public HoboTalkCommandTooLargeException(string message, Exception inner) : base(message, inner) { }
            protected HoboTalkCommandTooLargeException(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                { }
        }

        [Serializable]
        public class HoboTalkNotConnectedException : Exception
        {
            public HoboTalkNotConnectedException() { }
            public HoboTalkNotConnectedException(string message) : base(message) { }
            public HoboTalkNotConnectedException(string message, Exception inner) : base(message, inner) { }
            protected HoboTalkNotConnectedException(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                { }
        }

        [Serializable]
        public class HoboTalkUnableToConnect : Exception
        {
            public HoboTalkUnableToConnect() { }
            public HoboTalkUnableToConnect(string message) : base(message) { }
            public HoboTalkUnableToConnect(string message, Exception inner) : base(message, inner) { }
            protected HoboTalkUnableToConnect(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                { }
        }

        // These are all the possible devices that HoboTalk knows about.  There may be many more valid
        // device types that are not shown here.
        public enum HT_Device : byte
        {
            SystemManager = 0x00,
            CGMManager = 0x05,
            Remote = 0x0A,
            Unknown = 0xFF
        }

        // These are the commands that the HT device understands.  There may be many more valid commands
        // that are not shown here and while reserved ranges are not listed either.
        public enum HT_Commands : byte
        {
            SysMgr_Error    = 0x00,
            Get_CGM_info    = 0x01,
            R_Get_CGM_info  = 0x02,
            Open_HT_Sys     = 0x05,
            R_Open_HT_Sys   = 0x06,
            Close_HT_Sys    = 0x07,
            R_Close_HT_Sys  = 0x08,
            Configure_CGM_Module    = 0x26,
            Send_To_CGM_Module      = 0x28,
            R_Send_To_CGM_Module    = 0x29,
            End_CGM_Configuration   = 0x30,
            R_End_CGM_Configuration = 0x31,
            Exit = 0x40,
            RT_PING = 0x41,
            LANTRONIX_XPORT_REBOOT = 0x42
        }
        #endregion

        private UsbHidPort usbHidPort;

        // When this is true it indicates that we've sent an Open session command to the target device
        // and it has been replied to successfully.
        private bool sessionOpen = false;
        private HT_Device sourceAddress = HT_Device.Unknown;

        #region Event Management

        public event EventHandler HoboTalkSessionConnected;
        public event EventHandler HoboTalkSessionDisconnected;
        public event ExceptionEventHandler ErrorDetected;

        #endregion

        #region Constructor

        public HoboTalk(UsbHidPort usbHidPort)
        {
            this.usbHidPort = usbHidPort;
        }

        #endregion

        #region Receiving HT Packet Navigation

        public bool HandleHTPacket(HoboTalkPacket packet)
        {
            return this.HandleSystemManagerPacket(packet);
        }

        public HT_Device GetHTDeviceType()
        {
            return HT_Device.SystemManager;
        }

        #endregion

        #region Command Interface

        /// <summary>
        /// Send a request to open the HoboTalk session. Forcefully.
        /// </summary>
        public void SendOpenSession()
        {
            SendOpenSession(true);
        }

        /// <summary>
        /// Send a request to open the HoboTalk session.
        /// </summary>
        public void SendOpenSession(bool force)
        {
            //Open_HT_Sys command, destination is System_Manager, 1 Byte forced field
            // The single data byte is 1 when force is true and 0 otherwise; the System Manager
            // reads it as the forced field of Open_HT_Sys.
            doCommand(HT_Device.SystemManager, HT_Commands.Open_HT_Sys, new Byte[1] { force ? (byte)1 : (byte)0 });
        }

        /// <summary>
        /// Close the open HoboTalk session.
        /// </summary>
        public void SendCloseSession()
        {
            //Send a Close message to the HT system
            //Close_HT_Sys command, destination is System_Manager, no data
            doCommand(HT_Device.SystemManager, HT_Commands.Close_HT_Sys);
        }

        public bool IsSessionOpen()
        {
            return sessionOpen;
        }

        public void SendCommand(HT_Device destination, HT_Commands command)
        {
            doCommand(destination, command);
        }

        public void SendCommand(HT_Device destination, HT_Commands command, Byte[] data)
        {
            doCommand(destination, command, data);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Perform the requested command for source to destination
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="command"></param>
        private void doCommand(HT_Device destination, HT_Commands command, byte[] data)
        {
            if (usbHidPort.SpecifiedDevice != null)
            {
                //We know we're dealing with an SMBus device. Make room for the initial report id (even though
                //we don't use it) and for the command byte
                byte[] fullPacket = new byte[usbHidPort.SpecifiedDevice.OutputReportLength];

                //Send the device number as the first byte, the command as the second and any data as remaining bytes
                Byte[] payload = null;
                // Without data the payload is just the command byte; with data the command goes at
                // index 0 and the data is shifted one place right.
                if (data == null)
                {
                    payload = new byte[1];
                }
                else
                {
                    payload = new Byte[data.Length + 1];
                    Array.Copy(data, 0, payload, 1, data.Length); //Data section is at the end
                }
                payload[0] = (Byte)command;

                // sourceAddress stays Unknown until an R_Open_HT_Sys reply sets it, so commands
                // sent before the session opens go out from Unknown.
                HoboTalkPacket packet = new HoboTalkPacket(sourceAddress, destination, payload, payload.Length);
                // The extra one is the report id byte. A packet that fills the report exactly
                // still fits, and one byte more throws before anything is sent.
                if (packet.PacketSize + 1 > fullPacket.Length)
                {
                    throw new HoboTalkCommandTooLargeException();
                }
                else
                {
                    Buffer.BlockCopy(packet.PacketBytes, 0, fullPacket, 1, packet.PacketBytes.Length);
                }

                // Bytes after the packet stay zero, so every send is a full output report.
                usbHidPort.SpecifiedDevice.SendData(fullPacket);
            }
            else
            {
                // If no USB device is attached the command is rejected here instead of being
                // dropped without notice.
                throw new HoboTalkNotConnectedException();
            }
        }

        /// <summary>
        /// Perform the no data command for source to destination
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="command"></param>
        private void doCommand(HT_Device destination, HT_Commands command)
        {
            doCommand(destination, command, null);
        }

        /// <summary>
        /// Take an HT packet and determine how to handle the SystemManager packet it contains.
        /// </summary>
        /// <param name="packet">A valid HT packet</param>
        /// <returns>True if the packet was handled.  False if it wasn't</returns>
        private bool HandleSystemManagerPacket(HoboTalkPacket packet)
        {
            // Only packets from the System Manager are claimed. Returning false lets another
            // recipient, such as the terminal controller, take the packet.
            if (packet.SourceAddr != HT_Device.SystemManager)
            {
                return false;
            }
            
            // Payload[0] is the command byte, as laid out by doCommand; for replies Payload[1]
            // carries the status or error code.
            switch(packet.Payload[0]) 
            {
                // Error packets are handled and reported, but sessionOpen and sourceAddress are
                // left as they were.
                case (byte)HT_Commands.SysMgr_Error: 
                    Trace.WriteLine("Error received from System Manager: " + packet.Payload[1]);
                    //Otherwise, something went awry and we should tell the world.
                    if (ErrorDetected != null)
                    {
                        ErrorDetected(this,new SystemManagerException());
                    } 
                    //We'll call this handled to stop this packet from doing anything else.
                    return true;
                // A nonzero status leaves the session closed and sourceAddress unchanged, so no
                // connected event is raised.
                case (byte)HT_Commands.R_Open_HT_Sys:
                    //Check the error status.  If we've got one, we can't let it continue
                    if (packet.Payload[1] != 0)
                    {
                        Trace.WriteLine("HoboTalk.HandleSystemManagerPacket returned an error: " + packet.Payload[1]);
                        //Otherwise, something went awry and we should tell the world.
                        if (ErrorDetected != null)
                        {
                            ErrorDetected(this,new HoboTalkUnableToConnect());
                        } 
                        return true;
                    }

                    //Let everyone know we're connected
                    this.sessionOpen = true;
                    // The address the System Manager returns in Payload[2] becomes the source
                    // address on every later command until the session closes.
                    this.sourceAddress = (HT_Device)packet.Payload[2];
                    if (HoboTalkSessionConnected != null)
                    {
                        HoboTalkSessionConnected(this, null);
                    }
                    return true;
                // The state is reset before the event is raised, so handlers already see a closed
                // session.
                case (byte)HT_Commands.R_Close_HT_Sys:
                    //Close the session
                    this.sourceAddress = HT_Device.Unknown;
                    this.sessionOpen = false;
                    //Tell the world that the session closed
                    if (HoboTalkSessionDisconnected != null)
                    {
                        HoboTalkSessionDisconnected(this, null);
                    }
                    return true;
                // An echoed Close_HT_Sys is swallowed, so it is not passed on to another
                // recipient.
                case (byte)HT_Commands.Close_HT_Sys:
                    return true;
                // Unknown System Manager commands are still reported as handled, so no other
                // recipient sees them.
                default:
                    //We don't know what this is, just ignore it
                    return true;
            }
        }

        #endregion
    }
}
