/*
 * Checks how the terminal controller and the Lantronix parsers turn a module's text listing into
 * U30Device settings and NetworkInformation. The listing arrives as HoboTalk packets from the CGM
 * manager while a line-reading command runs. The text comes either a line per packet or several
 * lines in one packet, and the command reads up to the menu's choice prompt. Two listings share
 * one template and differ in the address line, the DNS line, the network name and the WLAN tail.
 * Together they cover static addresses with WPA2 and DHCP with WEP.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using NetworkConfigGUI.Lantronix;
using Xunit;

namespace NetworkConfigGUI.Tests
{
    public class ListingTests
    {
        /// <summary>
        /// Format slots: {0} is the address line, {1} the DNS line and {2} the network name. The
        /// filled template ends in CRLF, so the WLAN lines a test appends start on a line of their
        /// own.
        /// </summary>
        private const string basicAndExpert =
            "MAC address 00204A8B1C2D\r\n*** basic parameters\r\nNetwork mode: Wireless Only\r\n{0}\r\n{1}\r\n"
            + "DHCP device name : not set\r\n*** Security\r\nTelnet Setup is enabled\r\n*** Expert\r\n"
            + "TCP Keepalive    : 45s\r\nARP cache timeout: 600s\r\nCPU performance: Regular\r\n"
            + "Monitor Mode @ bootup : enabled\r\nHTTP Port Number : 80\r\nSMTP Port Number : 25\r\nMTU Size: 1400\r\n"
            + "Alternate MAC: disabled\r\nEthernet connection type: auto-negotiate\r\n*** E-mail\r\nMail server: 0.0.0.0\r\n"
            + "*** WLAN\r\nTopology: Infrastructure\r\nNetwork name: {2}\r\nCountry: US\r\n";
        /// <summary>
        /// The prompt has no line end of its own; parse adds one to every piece it sends.
        /// </summary>
        private const string menu = "Change Setup:\r\n  0 Server\r\n  9 Save and exit\r\nYour choice ? ";

        /// <summary>
        /// Feeds the listing to ParseMainMenuInfoCommand through the terminal controller, a packet
        /// a line, as U30Controller does after a ping.
        /// </summary>
        private static U30Device parse(string listing)
        {
            U30Device device = new U30Device();
            LantronixTerminalController terminal = new LantronixTerminalController(null, device);
            ManualResetEvent complete = new ManualResetEvent(false);
            Exception error = null;
            // CommandComplete carries the command as sender, and its error is read from there. The
            // error stays null when the command reports none.
            terminal.CommandComplete += (s, e) => { error = ((LantronixCommand)s).GetError(); complete.Set(); };
            ParseMainMenuInfoCommand command = new ParseMainMenuInfoCommand(terminal, device);
            terminal.IssueCommand(command);
            // Lines that come before the command runs reach no command and are dropped
            Rig.WaitFor(command.IsCommandExecuting, "the command to run");
            // The listing's final CRLF is followed directly by the menu, so the split yields no
            // extra empty piece. The last piece is the prompt, and every piece gets its CRLF back.
            foreach (string line in (listing + menu).Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                byte[] text = System.Text.Encoding.ASCII.GetBytes(line + "\r\n");
                // Each line is its own packet from CGMManager to device 1.
                terminal.HandleHTPacket(new HoboTalkPacket(HoboTalk.HT_Device.CGMManager, (HoboTalk.HT_Device)1, text, text.Length));
            }
            Assert.True(complete.WaitOne(10000));
            // The controller is shut down before the error check, so a failing assertion leaves no
            // controller running.
            terminal.Shutdown();
            Assert.Null(error);
            device.SetInitialized();
            return device;
        }

        [Fact]
        public void Wpa2ListingWithStaticAddressesGivesTheShownSettings()
        {
            // The address line holds IP, gateway and netmask in one line, with uneven spacing
            // after the commas. DNS is not set, so DnsServerIp must come out null.
            U30Device device = parse(String.Format(basicAndExpert,
                    "IP addr 192.168.1.50, gateway 192.168.1.1,netmask 255.255.255.0", "DNS Server not set", "FieldStation")
                + "Security suite: WPA2/802.11i\r\nAuthentication: PSK\r\nEncryption: CCMP\r\n"
                + "TX Data rate: 54 Mbps auto fallback\r\nMinimum TX Data rate: 1 Mbps\r\nPower management: enabled\r\n"
                + "Soft AP Roaming: disabled\r\nWLAN Max failed packets: 6\r\n");

            Assert.Equal("Wireless Only", device.BasicData.NetworkMode);
            Assert.Equal("not set", device.BasicData.DhcpDeviceName);
            Assert.Equal("45s", device.ExpertData.TcpKeepalive);
            Assert.Equal("enabled", device.ExpertData.MonitorModeAtBootup);
            Assert.Equal("auto-negotiate", device.ExpertData.EthernetConnectionType);
            // One line holds both the rate and its type: 54 Mbps auto fallback gives Mbps_54 with
            // AutoFallback, not Fixed.
            Assert.Equal("54 Mbps auto fallback", device.WlanData.TXDataRate);
            Assert.True(device.WifiPresent());

            NetworkInformation info = device.GetNetworkInterfaceParams();
            Assert.Equal("00204A8B1C2D", info.MacAddress);
            Assert.Equal(IPAddress.Parse("192.168.1.50"), info.Ip);
            Assert.Equal(IPAddress.Parse("192.168.1.1"), info.GatewayIp);
            Assert.Equal(IPAddress.Parse("255.255.255.0"), info.Netmask);
            Assert.Null(info.DnsServerIp);
            Assert.True(info.WlanEnabled);
            Assert.Equal("FieldStation", info.Ssid);
            Assert.Equal(NetworkInformation.Topology_Types.Infrastructure, info.TopologyType);
            Assert.Equal(NetworkInformation.Security_Suites.WPA2, info.SecuritySuite);
            Assert.Equal(NetworkInformation.WPA2_Encryption_Types.CCMP, info.Wpa2EncryptionType);
            Assert.Equal(NetworkInformation.TX_Data_Rates.Mbps_54, info.TxDataRate);
            Assert.Equal(NetworkInformation.TX_Data_Rate_Types.AutoFallback, info.TxDataRateType);
            Assert.NotEqual(NetworkInformation.TX_Data_Rate_Types.Fixed, info.TxDataRateType);
            Assert.Equal(NetworkInformation.TX_Data_Rates.Mbps_1, info.MinTxDataRate);
            Assert.True(info.EnablePowerManagement);
            Assert.False(info.EnableSoftApRoaming);
            Assert.Equal(6, info.MaxFailedPackets);
        }

        [Fact]
        public void WepListingWithDhcpGivesKeyIndexAuthenticationAndNoAddresses()
        {
            // A DHCP address line carries the address before /DHCP and no gateway, so gateway and
            // netmask come out null. The DNS line has a value this time.
            U30Device device = parse(String.Format(basicAndExpert,
                    "IP addr 0.0.5.0/DHCP, no gateway set", "DNS Server: 10.0.0.53", "Lab Two")
                + "Security suite: WEP\r\nAuthentication: shared\r\nEncryption: WEP128\r\nTX Key index: 3\r\n"
                + "TX Data rate: 11 Mbps fixed\r\nMinimum TX Data rate: 5.5 Mbps\r\nPower management: disabled\r\n"
                + "Soft AP Roaming: enabled\r\nWLAN Max failed packets: 8\r\n");

            NetworkInformation info = device.GetNetworkInterfaceParams();
            Assert.Equal(IPAddress.Parse("0.0.5.0"), info.Ip);
            Assert.Null(info.GatewayIp);
            Assert.Null(info.Netmask);
            Assert.Equal(IPAddress.Parse("10.0.0.53"), info.DnsServerIp);
            Assert.Equal("Lab Two", info.Ssid);
            Assert.Equal(NetworkInformation.Security_Suites.WEP, info.SecuritySuite);
            Assert.Equal(NetworkInformation.WEP_Encryption_Types.WEP128, info.WepEncryptionType);
            Assert.Equal(3, info.EncryptionKeyIndex);
            // Shared authentication is read as 1.
            Assert.Equal(1, info.Authentication);
            Assert.Equal(NetworkInformation.TX_Data_Rates.Mbps_11, info.TxDataRate);
            Assert.Equal(NetworkInformation.TX_Data_Rate_Types.Fixed, info.TxDataRateType);
            Assert.Equal(NetworkInformation.TX_Data_Rates.Mbps_5_5, info.MinTxDataRate);
            Assert.False(info.EnablePowerManagement);
            Assert.True(info.EnableSoftApRoaming);
        }

        /// <summary>
        /// Keeps the lines the terminal controller hands it, up to the menu's choice prompt.
        /// </summary>
        private class LineRecorder : LantronixCommand
        {
            public readonly System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string>();

            /// <summary>
            /// Sets executing before the first read, and complete before clearing executing, so a
            /// waiter sees the flags change in that order. The prompt line itself is not kept.
            /// </summary>
            public override void RunCommand()
            {
                executing = true;
                // Stops at the first line containing the choice prompt; nothing after it is read.
                for (string line = getNextLine(); !line.Contains("Your choice"); line = getNextLine())
                    Lines.Add(line);
                complete = true;
                executing = false;
            }
        }

        [Fact]
        public void EmptyLineInAPacketReachesTheCommandAsALine()
        {
            LantronixTerminalController terminal = new LantronixTerminalController(null, new U30Device());
            LineRecorder command = new LineRecorder();
            terminal.IssueCommand(command);
            Rig.WaitFor(command.IsCommandExecuting, "the command to run");
            // The whole text goes in one packet, with an empty line between the heading and the
            // menu. This checks that a packet is split into lines and that the empty one is kept.
            string text = "*** WLAN\r\n\r\n" + menu;
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            terminal.HandleHTPacket(new HoboTalkPacket(HoboTalk.HT_Device.CGMManager, (HoboTalk.HT_Device)1, bytes, bytes.Length));
            Rig.WaitFor(command.IsCommandComplete, "the choice prompt");
            terminal.Shutdown();
            // The lines are those of the text split at the platform's line end
            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // With CRLF as the platform line end, the expected lines are the heading, the empty
            // line and the three menu lines before the prompt.
            Assert.Equal(lines.Take(Array.FindIndex(lines, line => line.Contains("Your choice"))), command.Lines);
        }

        [Fact]
        public void ParserTakesTheLabelledPropertyOnly()
        {
            LantronixWlanData wlan = new LantronixWlanData();
            // Label and value may be split by an equals sign, with surrounding spaces trimmed. The
            // longer label Minimum TX Data rate must not fill TXDataRate, although it contains
            // that label.
            Assert.True(new Parser("   Minimum TX Data rate = 2 Mbps \r\n", wlan).Parse());
            Assert.Equal("2 Mbps", wlan.MinTXDataRate);
            Assert.Null(wlan.TXDataRate);

            // A heading, a bare label with no value and an empty line all return false.
            Assert.False(new Parser("*** WLAN", wlan).Parse());
            Assert.False(new Parser("Country", new LantronixBasicData()).Parse());
            Assert.False(new Parser("", wlan).Parse());
        }
    }
}
