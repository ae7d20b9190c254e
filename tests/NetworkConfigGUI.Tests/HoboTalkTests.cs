/*
 * Checks the HoboTalk packet layer against a raw device on the rig's bus. Packets are framed here
 * as source, destination, length, payload and a one-byte sum, and sent in 64-byte reports. The
 * tests check that U30Controller and HoboTalk rebuild such packets and detect a changed byte. They
 * also check that a command is capped at one output report, and that System Manager replies become
 * session state or ErrorDetected. Every expected byte array is built through HoboTalkPacket
 * itself, and frame asserts that layout before using it.
 */
using System;
using System.Linq;
using System.Threading;
using UsbLibrary;
using Xunit;

namespace NetworkConfigGUI.Tests
{
    public class HoboTalkTests
    {
        /// <summary>
        /// Builds a packet through HoboTalkPacket and checks its layout: source, destination,
        /// payload length, payload, then the low byte of the sum of all earlier bytes. For
        /// frame(0xFF, 0x00, 0x05, 0x01) the bytes are FF 00 02 05 01, whose sum 263 leaves 7 as
        /// the last byte.
        /// </summary>
        private static byte[] frame(byte source, byte destination, params byte[] payload)
        {
            byte[] packet = new HoboTalkPacket((HoboTalk.HT_Device)source, (HoboTalk.HT_Device)destination, payload, payload.Length).PacketBytes;
            Assert.Equal(new byte[] { source, destination, (byte)payload.Length }.Concat(payload).ToArray(), packet.Take(packet.Length - 1));
            Assert.Equal((byte)packet.Take(packet.Length - 1).Sum(b => b), packet.Last());
            return packet;
        }

        // The logger's USB port, as U30Controller sets it up
        private static UsbHidPort registeredPort(Rig rig)
        {
            UsbHidPort port = new UsbHidPort();
            port.VendorId = 0x0F1B;
            port.ProductId = 0x0301;
            // Registration has to run on the window's own thread, so it goes through OnWindow. The
            // device is found later, which the tests wait for through SpecifiedDevice.
            rig.OnWindow(() => port.RegisterHandle(rig.Window.Handle));
            return port;
        }

        [Fact]
        public void DevicePacketOverSeveralReportsIsRebuiltAndAChangedByteMakesItInvalid()
        {
            using (Rig rig = new Rig())
            {
                U30Controller controller = new U30Controller(rig.Window);
                Exception error = new Exception("none yet");
                AutoResetEvent errorDetected = new AutoResetEvent(false);
                controller.ErrorDetected += (s, e) => { error = e; errorDetected.Set(); };
                // Collecting data opens a session, so the first report the raw device reads is the
                // session request.
                controller.DeviceConnected += (s, e) => controller.CollectCurrentData(new U30Device());
                rig.OnWindow(controller.FindDevice);

                using (RawDevice device = new RawDevice(rig.Port))
                {
                    // The session request: from Unknown to the System Manager, forced
                    Assert.Equal(frame(0xFF, 0x00, 0x05, 0x01), device.Receive().Skip(1).Take(6));

                    // A System Manager error packet of 130 bytes spans three reports
                    byte[] payload = new byte[126];
                    payload[1] = 7;
                    // The packet is 3 header bytes, 126 payload bytes and the sum, 130 bytes in
                    // all. Send splits it into reports carrying 64, 64 and 2 bytes.
                    byte[] packet = frame(0x00, 0x01, payload);

                    byte[] changed = (byte[])packet.Clone();
                    // Flipping one bit at index 100, in the second report, keeps the length but
                    // breaks the sum. The controller still raises ErrorDetected, but with a null
                    // exception rather than a SystemManagerException.
                    changed[100] ^= 1;
                    device.Send(changed);
                    Assert.True(errorDetected.WaitOne(10000));
                    Assert.Null(error);

                    // The intact packet must be rebuilt from all three reports before its content
                    // is read as a System Manager error.
                    device.Send(packet);
                    Assert.True(errorDetected.WaitOne(10000));
                    Assert.IsType<HoboTalk.SystemManagerException>(error);
                }
            }
        }

        [Fact]
        public void CommandsMustFitOneOutputReport()
        {
            using (Rig rig = new Rig())
            {
                UsbHidPort port = registeredPort(rig);
                using (RawDevice device = new RawDevice(rig.Port))
                {
                    Rig.WaitFor(() => port.SpecifiedDevice != null, "the device");
                    HoboTalk hoboTalk = new HoboTalk(port);

                    // A HoboTalk on a port with no registered device refuses to send at all.
                    Assert.Throws<HoboTalk.HoboTalkNotConnectedException>(() => new HoboTalk(new UsbHidPort()).SendCloseSession());
                    Assert.Throws<HoboTalk.HoboTalkCommandTooLargeException>(() =>
                        hoboTalk.SendCommand(HoboTalk.HT_Device.CGMManager, HoboTalk.HT_Commands.Send_To_CGM_Module, new byte[60]));

                    // Report id, then 4 frame bytes, the command and 59 data bytes: 65
                    byte[] data = Enumerable.Range(1, 59).Select(i => (byte)i).ToArray();
                    // With no session open the command goes out from 0xFF. The frame shows 0x28
                    // for Send_To_CGM_Module, and the leading 0 is the report id.
                    hoboTalk.SendCommand(HoboTalk.HT_Device.CGMManager, HoboTalk.HT_Commands.Send_To_CGM_Module, data);
                    Assert.Equal(new byte[] { 0 }.Concat(frame(0xFF, 0x05, new byte[] { 0x28 }.Concat(data).ToArray())), device.Receive());
                }
                port.UnregisterHandle();
            }
        }

        [Fact]
        public void SystemManagerRepliesOpenTheSessionOrRaiseErrorDetected()
        {
            using (Rig rig = new Rig())
            {
                UsbHidPort port = registeredPort(rig);
                using (RawDevice device = new RawDevice(rig.Port))
                {
                    Rig.WaitFor(() => port.SpecifiedDevice != null, "the device");
                    HoboTalk hoboTalk = new HoboTalk(port);
                    Exception error = null;
                    bool connected = false;
                    hoboTalk.ErrorDetected += (s, e) => error = e;
                    hoboTalk.HoboTalkSessionConnected += (s, e) => connected = true;

                    // Packets are handed straight to HandleHTPacket, without the bus. A reply of
                    // 0x06 followed by 1 is a refused session.
                    hoboTalk.HandleHTPacket(new HoboTalkPacket(frame(0x00, 0xFF, 0x06, 1)));
                    Assert.IsType<HoboTalk.HoboTalkUnableToConnect>(error);
                    Assert.False(hoboTalk.IsSessionOpen());

                    error = null;
                    // A reply starting with 0x00 reaches ErrorDetected as a SystemManagerException
                    // instead.
                    hoboTalk.HandleHTPacket(new HoboTalkPacket(frame(0x00, 0xFF, 0x00, 3)));
                    Assert.IsType<HoboTalk.SystemManagerException>(error);

                    // Packets from other modules are left to other recipients
                    Assert.False(hoboTalk.HandleHTPacket(new HoboTalkPacket(frame(0x05, 0x01, 0x41))));

                    // 0x06 followed by 0 opens the session, and the close request afterwards goes
                    // out from 0x01 rather than 0xFF. Skip(1) drops the report id before the five
                    // frame bytes.
                    hoboTalk.HandleHTPacket(new HoboTalkPacket(frame(0x00, 0xFF, 0x06, 0, 0x01)));
                    Assert.True(connected && hoboTalk.IsSessionOpen());
                    hoboTalk.SendCloseSession();
                    Assert.Equal(frame(0x01, 0x00, 0x07), device.Receive().Skip(1).Take(5));
                }
                port.UnregisterHandle();
            }
        }
    }
}
