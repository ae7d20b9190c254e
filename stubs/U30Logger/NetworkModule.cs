/*
 * Stand-in for the logger's network module (part of a device): its setup mode, entered by a
 * ping, prints the setup listing made from the settings and serves the setup menus as a text
 * terminal. Settings live in memory; edits count only once 9 stores them.
 */

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace U30Logger
{
    public class NetworkModule
    {
        static readonly string[] modes = { "Wired Only", "Wireless Only", "Bridging" };
        static readonly string[] suites = { "none", "WEP", "WPA", "WPA2/802.11i" };
        static readonly string[][] encryptions = {
            new string[0],
            new[] { "", "WEP64", "WEP128" },
            new[] { "TKIP", "TKIP+WEP" },
            new[] { "CCMP", "CCMP+TKIP", "CCMP+WEP", "TKIP", "TKIP+WEP" } };
        static readonly string[] rates = { "1", "2", "5.5", "11", "18", "24", "36", "54" };
        static readonly string[] cpuPerformances = { "Low", "Regular", "High" };
        const string menu = "Change Setup:\r\n  0 Server\r\n  1 Channel 1\r\n  2 Channel 2\r\n  4 WLAN\r\n  5 Expert\r\n"
            + "  8 Exit without save\r\n  9 Save and exit\r\nYour choice ? ";

        private readonly Action<string> print;
        private readonly Dictionary<string, string> stored = new Dictionary<string, string>
        {
            { "mac", "00204A8B1C2D" }, { "mode", "1" }, { "ip", "192.168.1.50" }, { "gateway", "192.168.1.1" },
            { "hostBits", "8" }, { "dns", "" }, { "password", "" }, { "dhcpName", "" }, { "fqdn", "N" },
            { "topology", "0" }, { "ssid", "FieldStation" }, { "country", "US" }, { "suite", "3" },
            { "authentication", "0" }, { "encryption", "0" }, { "keyIndex", "1" }, { "keyType", "1" }, { "key", "" },
            { "rateType", "1" }, { "rate", "7" }, { "minRate", "0" }, { "power", "Y" }, { "roaming", "N" },
            { "maxFailed", "6" }, { "keepalive", "45" }, { "arp", "600" }, { "cpu", "1" }, { "disableMonitor", "N" },
            { "http", "80" }, { "smtp", "25" }, { "mtu", "1400" }, { "retransmission", "500" }, { "alternateMac", "N" },
            { "ethernet", "0" }
        };
        private Dictionary<string, string> edits;
        // Terminal input of the current setup mode; null outside it
        private BlockingCollection<char> input;

        public NetworkModule(Action<string> print)
        {
            this.print = print;
            foreach (string channel in new[] { "1", "2" })
            {
                foreach (string[] setting in new[] {
                    new[] { "baud", "9600" }, new[] { "ifMode", "4C" }, new[] { "flow", "00" }, new[] { "port", "1000" + channel },
                    new[] { "connectMode", "C0" }, new[] { "modem", "N" }, new[] { "showIp", "Y" }, new[] { "autoIncrement", "N" },
                    new[] { "remoteIp", "0.0.0.0" }, new[] { "remotePort", "0" }, new[] { "disconnMode", "00" },
                    new[] { "flushMode", "00" }, new[] { "disconnMinutes", "00" }, new[] { "disconnSeconds", "00" },
                    new[] { "sendChar1", "00" }, new[] { "sendChar2", "00" } })
                {
                    stored[setting[0] + channel] = setting[1];
                }
            }
        }

        /// <summary>
        /// Enters setup mode: about 100 ms later the listing and the menu are printed.
        /// </summary>
        public void Enter()
        {
            lock (this)
            {
                Leave();
                input = new BlockingCollection<char>();
                BlockingCollection<char> session = input;
                Thread thread = new Thread(() => run(session));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Leaves setup mode; edits that were not stored are dropped.
        /// </summary>
        public void Leave()
        {
            lock (this)
            {
                if (input != null)
                {
                    input.CompleteAdding();
                    input = null;
                }
            }
        }

        public void Input(string text)
        {
            lock (this)
            {
                if (input == null)
                {
                    Console.WriteLine("Not in setup mode: input dropped");
                    return;
                }
                foreach (char c in text)
                    input.Add(c);
            }
        }

        private void run(BlockingCollection<char> session)
        {
            try
            {
                Thread.Sleep(100);
                lock (stored)
                    edits = new Dictionary<string, string>(stored);
                printListing();
                while (true)
                {
                    print(menu);
                    switch (readLine(session))
                    {
                        case "": printListing(); break;
                        case "0": server(session); break;
                        case "1": channel(session, "1"); break;
                        case "2": channel(session, "2"); break;
                        case "4": wlan(session); break;
                        case "5": expert(session); break;
                        case "8":
                            Console.WriteLine("Setup left without saving");
                            Leave();
                            return;
                        case "9":
                            lock (stored)
                                foreach (KeyValuePair<string, string> edit in edits)
                                    stored[edit.Key] = edit.Value;
                            Console.WriteLine("Settings stored");
                            print("\r\nParameters stored ...\r\n");
                            Leave();
                            return;
                    }
                }
            }
            catch (Exception e)
            {
                // Setup mode was left, or the logger unplugged
                if (!(e is InvalidOperationException || e is System.IO.IOException || e is ObjectDisposedException))
                    throw;
            }
        }

        private void printListing()
        {
            Dictionary<string, string> s = edits;
            int suite = int.Parse(s["suite"]);
            List<string> lines = new List<string>
            {
                "MAC address " + s["mac"],
                "*** basic parameters",
                "Network mode: " + modes[int.Parse(s["mode"])],
                "IP addr " + s["ip"] + (s["ip"].StartsWith("0.") ? "/DHCP" : "")
                    + (s["gateway"] == "" ? ", no gateway set" : ", gateway " + s["gateway"])
                    + (s["hostBits"] == "0" ? "" : ",netmask " + netmask(int.Parse(s["hostBits"]))),
                s["dns"] == "" ? "DNS Server not set" : "DNS Server: " + s["dns"],
                "DHCP device name : " + (s["dhcpName"] == "" ? "not set" : s["dhcpName"]),
                "*** Security",
                "Telnet Setup is enabled",
                "*** Expert",
                "TCP Keepalive    : " + s["keepalive"] + "s",
                "ARP cache timeout: " + s["arp"] + "s",
                "CPU performance: " + cpuPerformances[int.Parse(s["cpu"])],
                "Monitor Mode @ bootup : " + (s["disableMonitor"] == "Y" ? "disabled" : "enabled"),
                "HTTP Port Number : " + s["http"],
                "SMTP Port Number : " + s["smtp"],
                "MTU Size: " + s["mtu"],
                "Alternate MAC: " + (s["alternateMac"] == "Y" ? "enabled" : "disabled"),
                "Ethernet connection type: " + (s["ethernet"] == "0" ? "auto-negotiate" : s["ethernet"]),
                "*** E-mail",
                "Mail server: 0.0.0.0",
                "*** WLAN",
                "Topology: " + (s["topology"] == "0" ? "Infrastructure" : "Ad-Hoc"),
                "Network name: " + s["ssid"],
                "Country: " + s["country"],
                "Security suite: " + suites[suite]
            };
            if (suite != 0)
            {
                lines.Add("Authentication: " + (suite != 1 ? "PSK" : s["authentication"] == "0" ? "open/none" : "shared"));
                lines.Add("Encryption: " + encryptions[suite][int.Parse(s["encryption"])]);
            }
            if (suite == 1)
                lines.Add("TX Key index: " + s["keyIndex"]);
            lines.Add("TX Data rate: " + rates[int.Parse(s["rate"])] + " Mbps " + (s["rateType"] == "0" ? "fixed" : "auto fallback"));
            lines.Add("Minimum TX Data rate: " + rates[int.Parse(s["minRate"])] + " Mbps");
            lines.Add("Power management: " + (s["power"] == "Y" ? "enabled" : "disabled"));
            lines.Add("Soft AP Roaming: " + (s["roaming"] == "Y" ? "enabled" : "disabled"));
            lines.Add("WLAN Max failed packets: " + s["maxFailed"]);
            foreach (string line in lines)
                print(line + "\r\n");
        }

        private static string netmask(int hostBits)
        {
            uint mask = hostBits >= 32 ? 0 : uint.MaxValue << hostBits;
            return (mask >> 24) + "." + (mask >> 16 & 255) + "." + (mask >> 8 & 255) + "." + (mask & 255);
        }

        private void server(BlockingCollection<char> session)
        {
            ask(session, "mode", "Network mode: 0=Wired Only, 1=Wireless Only, 2=Bridging");
            askOctets(session, "ip", "IP Address : ");
            if (askYesNo(session, "Set Gateway IP Address", edits["gateway"] == "" ? "N" : "Y"))
                askOctets(session, "gateway", "Gateway IP addr ");
            else
                edits["gateway"] = "";
            ask(session, "hostBits", "Netmask: Number of Bits for Host Part (0=default)");
            if (askYesNo(session, "Set DNS Server IP addr", edits["dns"] == "" ? "N" : "Y"))
                askOctets(session, "dns", "DNS Server IP addr ");
            else
                edits["dns"] = "";
            if (askYesNo(session, "Change telnet config password", "N"))
                ask(session, "password", "Enter new Password");
            if (askYesNo(session, "Change DHCP device name", "N"))
                ask(session, "dhcpName", "Enter new DHCP device name");
            askYesNo(session, "Enable DHCP FQDN option", edits["fqdn"], "fqdn");
        }

        private void wlan(BlockingCollection<char> session)
        {
            ask(session, "topology", "Topology: 0=Infrastructure, 1=Ad-Hoc");
            ask(session, "ssid", "Network name (SSID)");
            ask(session, "suite", "Security suite: 0=none, 1=WEP, 2=WPA, 3=WPA2/802.11i");
            int suite = int.Parse(edits["suite"]);
            if (suite != 0)
            {
                ask(session, "authentication", suite == 1 ? "Authentication 0=open/none, 1=shared" : "Authentication 0=PSK");
                string[] names = encryptions[suite];
                ask(session, "encryption", "Encryption " + String.Join(", ",
                    Enumerable.Range(0, names.Length).Where(i => names[i] != "").Select(i => i + "=" + names[i])));
                if (askYesNo(session, "Change Key", "N"))
                {
                    askYesNo(session, "Display key", "N");
                    ask(session, "keyType", "Key type 0=hex, 1=passphrase");
                    print("Enter Key: ");
                    if (edits["keyType"] == "0")
                    {
                        int keyBytes = suite != 1 ? 32 : edits["encryption"] == "1" ? 5 : 13;
                        edits["key"] = new string(Enumerable.Range(0, 2 * keyBytes).Select(i => session.Take()).ToArray());
                    }
                    else
                    {
                        edits["key"] = readLine(session);
                    }
                }
                if (suite == 1)
                    ask(session, "keyIndex", "TX Key index");
            }
            string rateList = String.Join(", ", Enumerable.Range(0, rates.Length).Select(i => i + "=" + rates[i])) + " Mbps";
            ask(session, "rateType", "TX Data rate: 0=fixed, 1=auto fallback");
            ask(session, "rate", "TX Data rate: " + rateList);
            ask(session, "minRate", "Minimum TX Data rate: " + rateList);
            askYesNo(session, "Enable power management", edits["power"], "power");
            askYesNo(session, "Enable Soft AP Roaming", edits["roaming"], "roaming");
            ask(session, "maxFailed", "Max failed packets");
        }

        private void expert(BlockingCollection<char> session)
        {
            ask(session, "keepalive", "TCP Keepalive time in s (1s - 65s; 0s=disable)");
            ask(session, "arp", "ARP Cache timeout in s (1s - 600s)");
            ask(session, "cpu", "CPU performance (0=Low, 1=Regular, 2=High)");
            askYesNo(session, "Disable Monitor Mode @ bootup", edits["disableMonitor"], "disableMonitor");
            ask(session, "http", "HTTP Port Number");
            ask(session, "smtp", "SMTP Port Number");
            ask(session, "mtu", "MTU Size (512 - 1400)");
            ask(session, "retransmission", "TCP Re-transmission Timeout (500 - 4000) (ms)");
            askYesNo(session, "Enable alternate MAC", edits["alternateMac"], "alternateMac");
            ask(session, "ethernet", "Ethernet connection type");
        }

        private void channel(BlockingCollection<char> session, string n)
        {
            ask(session, "baud" + n, "Baudrate");
            if (edits["baud" + n] == "0")
                return;
            ask(session, "ifMode" + n, "I/F Mode");
            ask(session, "flow" + n, "Flow");
            ask(session, "port" + n, "Port No");
            ask(session, "connectMode" + n, "ConnectMode");
            askYesNo(session, "Modem Mode", edits["modem" + n], "modem" + n);
            askYesNo(session, "Show IP addr after 'RING'", edits["showIp" + n], "showIp" + n);
            askYesNo(session, "Auto increment source port", edits["autoIncrement" + n], "autoIncrement" + n);
            askOctets(session, "remoteIp" + n, "Remote IP Address : ");
            ask(session, "remotePort" + n, "Remote Port");
            ask(session, "disconnMode" + n, "DisConnMode");
            ask(session, "flushMode" + n, "FlushMode");
            ask(session, "disconnMinutes" + n, "DisConnTime");
            ask(session, "disconnSeconds" + n, ":");
            ask(session, "sendChar1" + n, "SendChar 1");
            ask(session, "sendChar2" + n, "SendChar 2");
        }

        // A prompt answered by a line; an empty line keeps the value
        private void ask(BlockingCollection<char> session, string key, string prompt)
        {
            print(prompt + " (" + edits[key] + ") ? ");
            string answer = readLine(session);
            if (answer != "")
                edits[key] = answer;
        }

        // A yes/no prompt answered by one character; anything else keeps the value
        private bool askYesNo(BlockingCollection<char> session, string prompt, string current, string key = null)
        {
            print(prompt + " (" + current + ") ? ");
            char answer = char.ToUpper(session.Take());
            string value = answer == 'Y' || answer == 'N' ? answer.ToString() : current;
            if (key != null)
                edits[key] = value;
            return value == "Y";
        }

        // An address asked one octet at a time
        private void askOctets(BlockingCollection<char> session, string key, string prompt)
        {
            string[] octets = (edits[key] == "" ? "0.0.0.0" : edits[key]).Split('.');
            for (int i = 0; i < 4; i++)
            {
                print((i == 0 ? prompt : ".") + "(" + octets[i] + ") ");
                string answer = readLine(session);
                if (answer != "")
                    octets[i] = answer;
            }
            edits[key] = String.Join(".", octets);
        }

        private static string readLine(BlockingCollection<char> session)
        {
            string line = "";
            for (char c = session.Take(); c != '\n'; c = session.Take())
            {
                if (c != '\r')
                    line += c;
            }
            return line;
        }
    }
}
