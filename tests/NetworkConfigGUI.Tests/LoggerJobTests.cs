/*
 * Runs whole jobs against the logger from the U30Logger library on the rig's bus. The jobs are
 * finding it, reading its settings, saving changed settings and reading them back, keeping an idle
 * session alive and leaving setup. Further tests cover the events for unplugging, a second logger
 * and a refused session. The helpers chain as find, then read, then save: DeviceConnected starts
 * CollectCurrentData, ModelInitialized marks the settings read, and CommandComplete ends a save.
 * What the logger did is checked through the console text the rig keeps, so each Said names a line
 * the logger prints.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace NetworkConfigGUI.Tests
{
    /// <summary>
    /// The jobs through U30Controller and U30Device, joined as the form joins them, against the
    /// logger stand-in.
    /// </summary>
    public class LoggerJobTests
    {
        /// <summary>
        /// DeviceConnected is hooked before the search starts, so collection begins as soon as the
        /// logger is found. FindDevice must run on the window thread.
        /// </summary>
        private static U30Controller find(Rig rig, U30Device device)
        {
            U30Controller controller = new U30Controller(rig.Window);
            controller.DeviceConnected += (s, e) => controller.CollectCurrentData(device);
            rig.OnWindow(controller.FindDevice);
            return controller;
        }

        /// <summary>
        /// Waits up to 20 s for ModelInitialized and returns the controller still running. The
        /// caller then either saves through it or shuts it down.
        /// </summary>
        private static U30Controller read(Rig rig, out NetworkInformation info)
        {
            U30Device device = new U30Device();
            ManualResetEvent initialized = new ManualResetEvent(false);
            device.ModelInitialized += (s, e) => initialized.Set();
            U30Controller controller = find(rig, device);
            Assert.True(initialized.WaitOne(20000), "the settings were not read");
            info = device.GetNetworkInterfaceParams();
            return controller;
        }

        /// <summary>
        /// error starts as a non-null exception, so a save that never raises CommandComplete cannot
        /// pass; the handler replaces it with the event's error, null on success. The controller is
        /// shut down here, so every save ends its session.
        /// </summary>
        private static void save(U30Controller controller, NetworkInformation info)
        {
            ManualResetEvent complete = new ManualResetEvent(false);
            Exception error = new Exception("no result");
            controller.CommandComplete += (s, e) => { error = e; complete.Set(); };
            controller.SetNetworkConfig(info);
            Assert.True(complete.WaitOne(60000), "the save did not end");
            Assert.Null(error);
            controller.Shutdown();
        }

        [Fact]
        public void ReadGivesTheLoggerSettings()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                // Only the read is needed, so the controller is shut down at once and the values
                // are checked on the copy already taken.
                read(rig, out info).Shutdown();
                Assert.Equal("00204A8B1C2D", info.MacAddress);
                Assert.Equal("FieldStation", info.Ssid);
                Assert.Equal(NetworkInformation.Security_Suites.WPA2, info.SecuritySuite);
                Assert.Equal(NetworkInformation.WPA2_Encryption_Types.CCMP, info.Wpa2EncryptionType);
                Assert.Equal(IPAddress.Parse("192.168.1.50"), info.Ip);
                Assert.Equal(IPAddress.Parse("255.255.255.0"), info.Netmask);
                Assert.Equal(IPAddress.Parse("192.168.1.1"), info.GatewayIp);
            }
        }

        [Fact]
        public void Wpa2PassphraseWithStaticAddressesIsStoredAndReadBack()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                U30Controller controller = read(rig, out info);
                // Changes made to the returned NetworkInformation are what SetNetworkConfig
                // writes.
                info.Ssid = "Lab2";
                info.Wpa2EncryptionType = NetworkInformation.WPA2_Encryption_Types.CCMP_TKIP;
                info.EncryptionKeyType = NetworkInformation.Encryption_Key_Type.Passphrase;
                info.PassphraseEncryptionKey = "open sesame";
                info.Ip = IPAddress.Parse("10.1.2.3");
                info.GatewayIp = IPAddress.Parse("10.1.2.254");
                info.Netmask = IPAddress.Parse("255.255.0.0");
                info.DnsServerIp = IPAddress.Parse("10.1.2.53");
                save(controller, info);
                // The logger prints each input with its newline written as backslash n. This line
                // therefore shows the passphrase was sent whole, followed by a newline.
                Assert.True(rig.Said("Settings stored"));
                Assert.True(rig.Said("Module input: open sesame\\n"));

                NetworkInformation back;
                // A fresh read on a new controller shows the values were kept by the logger, not
                // by objects from the first run.
                read(rig, out back).Shutdown();
                Assert.Equal("Lab2", back.Ssid);
                Assert.Equal(NetworkInformation.Security_Suites.WPA2, back.SecuritySuite);
                Assert.Equal(NetworkInformation.WPA2_Encryption_Types.CCMP_TKIP, back.Wpa2EncryptionType);
                Assert.Equal(info.Ip, back.Ip);
                Assert.Equal(info.GatewayIp, back.GatewayIp);
                Assert.Equal(info.Netmask, back.Netmask);
                Assert.Equal(info.DnsServerIp, back.DnsServerIp);
            }
        }

        [Fact]
        public void WepHexKeyWithDhcpIsStoredAndReadBack()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                U30Controller controller = read(rig, out info);
                info.SecuritySuite = NetworkInformation.Security_Suites.WEP;
                info.WepEncryptionType = NetworkInformation.WEP_Encryption_Types.WEP64;
                info.EncryptionKeyType = NetworkInformation.Encryption_Key_Type.Hex;
                // Thirty-two bytes counting up from 0xA1, of which a size of 5 is used, as fits
                // WEP64.
                info.HexEncryptionKey = Enumerable.Range(0xA1, 32).Select(i => (byte)i).ToArray();
                info.HexEncryptionKeySize = 5;
                info.EncryptionKeyIndex = 3;
                info.Authentication = 0;
                // As the form sets it
                info.TxDataRateType = NetworkInformation.TX_Data_Rate_Types.Fixed;
                // The same address form the DHCP listing shows, with gateway and netmask left
                // null.
                info.Ip = new IPAddress(new byte[] { 0, 0, 5, 0 });
                info.GatewayIp = null;
                info.Netmask = null;
                save(controller, info);
                // The console must show an input beginning with A5, the fifth key byte.
                Assert.True(rig.Said("Module input: A5"));

                NetworkInformation back;
                read(rig, out back).Shutdown();
                Assert.Equal(NetworkInformation.Security_Suites.WEP, back.SecuritySuite);
                Assert.Equal(NetworkInformation.WEP_Encryption_Types.WEP64, back.WepEncryptionType);
                Assert.Equal(3, back.EncryptionKeyIndex);
                Assert.Equal(0, back.Authentication);
                Assert.Equal(NetworkInformation.TX_Data_Rate_Types.Fixed, back.TxDataRateType);
                Assert.Equal(info.Ip, back.Ip);
                Assert.Null(back.GatewayIp);
                Assert.Null(back.Netmask);
            }
        }

        [Fact]
        public void ReadAgainAndAfterShutdownOpensOneSessionEach()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                U30Device device = new U30Device();
                // An AutoResetEvent, so each wait below needs a ModelInitialized of its own.
                AutoResetEvent initialized = new AutoResetEvent(false);
                device.ModelInitialized += (s, e) => initialized.Set();
                U30Controller controller = find(rig, device);
                Assert.True(initialized.WaitOne(20000), "the settings were not read");
                // Three pings but only two closed sessions are counted at the end, so this second
                // read runs in the session the first one opened.
                controller.CollectCurrentData(device);
                Assert.True(initialized.WaitOne(20000), "the settings were not read again");
                controller.Shutdown();
                // Shutdown released the port, so the search starts again on a new one
                rig.OnWindow(controller.FindDevice);
                Assert.True(initialized.WaitOne(20000), "the settings were not read after the shutdown");
                controller.Shutdown();
                // One close covers the two reads before the first shutdown, and one covers the
                // read after the new search.
                Rig.WaitFor(() => rig.TimesSaid("Session closed") == 2, "the session to close");
                Assert.Equal(3, rig.TimesSaid("Ping: setup mode"));
            }
        }

        [Fact]
        public void UnplugRaisesDeviceDisconnected()
        {
            using (Rig rig = new Rig())
            {
                U30Logger.Logger logger = rig.Plug();
                ManualResetEvent disconnected = new ManualResetEvent(false);
                NetworkInformation info;
                U30Controller controller = read(rig, out info);
                // Subscribed only after the read, so the event here comes from stopping the
                // logger.
                controller.DeviceDisconnected += (s, e) => disconnected.Set();
                logger.Stop();
                Assert.True(disconnected.WaitOne(10000));
                controller.Shutdown();
            }
        }

        [Fact]
        public void SecondLoggerRaisesSecondDeviceConnected()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                ManualResetEvent connected = new ManualResetEvent(false), second = new ManualResetEvent(false);
                U30Controller controller = new U30Controller(rig.Window);
                controller.DeviceConnected += (s, e) => connected.Set();
                controller.SecondDeviceConnected += (s, e) => second.Set();
                rig.OnWindow(controller.FindDevice);
                Assert.True(connected.WaitOne(10000));
                // The second logger is plugged only after the first is connected, so it must raise
                // SecondDeviceConnected rather than a first connection.
                rig.Plug();
                Assert.True(second.WaitOne(10000));
                controller.Shutdown();
            }
        }

        [Fact]
        public void RefusedSessionRaisesErrorDetected()
        {
            using (Rig rig = new Rig())
            {
                // This logger refuses the session, so the read ends in ErrorDetected and the
                // device never counts as present.
                rig.Plug(refuse: true);
                Exception error = null;
                ManualResetEvent detected = new ManualResetEvent(false);
                U30Device device = new U30Device();
                U30Controller controller = new U30Controller(rig.Window);
                controller.ErrorDetected += (s, e) => { error = e; detected.Set(); };
                controller.DeviceConnected += (s, e) => controller.CollectCurrentData(device);
                rig.OnWindow(controller.FindDevice);
                Assert.True(detected.WaitOne(10000));
                Assert.IsType<HoboTalk.HoboTalkUnableToConnect>(error);
                Assert.False(device.IsPresent());
            }
        }

        [Fact]
        public void ShutdownClosesTheSession()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                read(rig, out info).Shutdown();
                // Polled rather than checked once, so the close may reach the logger's console
                // after Shutdown returns.
                Rig.WaitFor(() => rig.Said("Session closed"), "the session to close");
            }
        }

        [Fact]
        public void IdleSessionIsKeptAliveWithANewline()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                U30Controller controller = read(rig, out info);
                // Reading alone sends no bare newline.
                Assert.False(rig.Said("Module input: \\n"));
                // Brings the next refresh, 45 s after the first keep-alive check, forward to now;
                // once the menu is back the keep-alive puts it 45 s ahead again
                System.Reflection.FieldInfo nextRefresh = typeof(Lantronix.KeepAliveCommand).GetField("nextRefresh",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                nextRefresh.SetValue(null, DateTime.Now);
                // A value more than 30 s ahead can only come from the keep-alive moving it 45 s
                // past a later check. The wait therefore ends once the refresh has run.
                Rig.WaitFor(() => (DateTime)nextRefresh.GetValue(null) > DateTime.Now.AddSeconds(30), "the keep-alive");
                Assert.True(rig.Said("Module input: \\n"));
                controller.Shutdown();
            }
        }

        [Fact]
        public void TestNetworkConfigSendsExit()
        {
            using (Rig rig = new Rig())
            {
                rig.Plug();
                NetworkInformation info;
                U30Controller controller = read(rig, out info);
                // TestNetworkConfig must return true. The module must then leave setup without
                // saving, which is polled for on the console.
                Assert.True(controller.TestNetworkConfig());
                Rig.WaitFor(() => rig.Said("Exit: setup left without saving"), "the module to leave setup");
                controller.Shutdown();
            }
        }
    }
}
