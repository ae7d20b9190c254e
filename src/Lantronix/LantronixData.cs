/*
 * Models two blocks of the device's configuration menu, its basic network parameters and its
 * expert settings. Each is an object whose string properties hold values read from the terminal,
 * plus handlers that answer the menu's setup prompts. Each subclass supplies marker text for its
 * block and a list pairing prompt text with a SaveDataDelegate. Each handler replies through the
 * terminal controller, and some wait on the running command's WaitForLine between fields.
 * LantronixBasicData also converts to and from NetworkInformation, while the expert handlers send
 * fixed values. SetInitialized and DataHasChanged raise the two events for listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace NetworkConfigGUI.Lantronix
{
    /// <summary>
    /// Shared base for the menu blocks; subclasses supply the markers, the prompt handlers and the
    /// mapping to NetworkInformation.
    /// </summary>
    abstract class LantronixData
    {
        private const string terminalIdentifier = "Generic Data";

        /// <summary>
        /// False until SetInitialized runs; nothing in these classes sets it back.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// Start and end marker text for this block, such as "*** Expert" and "*** E-mail" for the
        /// expert settings.
        /// </summary>
        public abstract string GetDataBlockIdentifier();  //specific region
        public abstract string GetDataBlockEndIdentifier();  //specific area
        public abstract void populateNetworkInterfaceParameters(NetworkInformation parms);
        /// <summary>
        /// Pairs of prompt text and the handler that writes the answer to it, in the order each
        /// subclass lists them.
        /// </summary>
        public abstract List<KeyValuePair<string, SaveDataDelegate>> GetSaveDelegates();

        public bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// This is just a general indication that the NetworkController has complete 
        /// read of all the data values that it needs.
        /// </summary>
        public void SetInitialized()
        {
            // The flag is set before the event fires, so handlers already see IsInitialized return
            // true. The ToString dump is traced after the event.
            initialized = true;

            if (DataInitialized != null)
                DataInitialized(this, null);

            Trace.WriteLine(this.ToString());
        }

        /// <summary>
        /// This is called whenever an individual value changes in the LantronixData class.
        /// </summary>
        public void DataHasChanged()
        {
            // Raised with null event args, so handlers must not read from them.
            if (this.DataChanged != null)
                this.DataChanged(this, null);
        }

        /// <summary>
        /// Used to indicate that this object has completed it's initial setup from the CLI
        /// </summary>
        public event EventHandler DataInitialized;

        /// <summary>
        /// Used to signal that the object has changed and therefore probably requires re-save
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Lantronix is a bit interesting about boolean values
        /// </summary>
        protected bool getBoolFromEnabledDisabledString(string s)
        {
            // Matching is by case-sensitive substring, so "enabled" gives true while null,
            // "disabled" or "Enabled" give false.
            if (s == null)
                return false;

            else if (s.Contains("enabled"))
                return true;

            else            
                return false;            
        }
    }

    /// <summary>
    /// Holds the basic network parameters. Addresses are kept as IPAddress objects, parsed from the
    /// menu's text in IpAddressString and DnsServerIpString, and sent back octet by octet by the
    /// save handlers.
    /// </summary>
    class LantronixBasicData : LantronixData
    {
        private const string terminalIdentifier = "*** basic parameters";
        private const string dataBlockEndIdentifier = "*** Security";
        private string macAddress;
        private string networkMode;
        private System.Net.IPAddress ipAddress;
        private System.Net.IPAddress dnsServerIp;
        private string telnetPassword;
        private string dhcpDeviceName;

        /// <summary>
        /// Gateway and netmask have no TUIData property of their own. They are filled only by the
        /// IpAddressString setter, the NetworkInformation constructor or their property setters.
        /// </summary>
        private System.Net.IPAddress gatewayIp;
        private System.Net.IPAddress netmask;



        #region ConfigPrompts section
        /// <summary>
        /// Prompt texts used as keys in GetSaveDelegates; changing one changes which prompt its
        /// handler is paired with.
        /// </summary>
        private string networkModePrompt            //network mode 
        {
            get { return "Network mode"; }
        }

        private string ipAddressPrompt              //ip address
        {
            get { return "IP Address"; }
        }

        private string setGatewayAddressPrompt  //Setup Gateway Address
        {
            get { return "Set Gateway IP Address"; }
        }

        private string gatewayAddressPrompt     //gateway address
        {
            get { return "Gateway IP addr"; }
        }

        private string netmaskPrompt             //netmask : number
        {
            get { return "Netmask: Number"; }
        }

        private string dnsServerPrompt           //DNS server
        {
            get { return "Set DNS Server"; }
        }

        private string telnetPasswordPrompt      //Change telnet/web mgr password
        {
            get { return "Change telnet config"; }
        }

        /// <summary>
        /// Changes with firmware version.  There may be more appropriate
        /// places to store this in the future
        /// </summary>
        private string telnetWebManagerPasswordPrompt      //Old version, same as above
        {
            get { return "Change Telnet/Web"; }
        }

        private string dhcpNamePrompt       //Change DHCP device name
        {
            get { return "Change DHCP device name"; }
        }

        private string dhcpFqdnPrompt       //Enable DHCP FQDN
        {
            get { return "Enable DHCP FQDN"; }
        }
        #endregion

        [TUIData("MAC address", "MAC address")]      
        public string MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        [TUIData("Network mode", "Network mode")]    
        public string NetworkMode
        {
            get { return networkMode; }
            set { networkMode = value; }
        }


        /// <summary>
        /// One menu line carries the address and, optionally, the gateway and netmask, so this
        /// setter fills three fields.
        /// </summary>
        [TUIData("IP addr", "IP addr")]              
        public string IpAddressString
        {
            get { return ipAddress.ToString(); }
            set
            {
                System.Text.RegularExpressions.Match matcher1 = System.Text.RegularExpressions.Regex.Match(value,
                    @"(\s*)(?<ip>(\d+.\d+.\d+.\d+))");

                System.Text.RegularExpressions.Match matcher2 = System.Text.RegularExpressions.Regex.Match(value,
                    @"(.*)(gateway\s+)(?<gateway>(\d+.\d+.\d+.\d+))");

                System.Text.RegularExpressions.Match matcher3 = System.Text.RegularExpressions.Regex.Match(value,
                    @"(.*)(netmask\s+)(?<netmask>(\d+.\d+.\d+.\d+))");


                // Without a match the previous address is kept, unlike gateway and netmask below,
                // which are cleared.
                if (matcher1.Success && matcher1.Groups != null && matcher1.Groups["ip"] != null)
                {
                    ipAddress = System.Net.IPAddress.Parse(matcher1.Groups["ip"].Value);
                }

                if (matcher2.Success && matcher2.Groups != null && matcher2.Groups["gateway"] != null)
                {
                    gatewayIp = System.Net.IPAddress.Parse(matcher2.Groups["gateway"].Value);
                }
                else
                {
                    // A line without a gateway clears any earlier value, which later makes
                    // setGatewayPrompt answer N.
                    gatewayIp = null;
                }

                if (matcher3.Success && matcher3.Groups != null && matcher3.Groups["netmask"] != null)
                {
                    netmask = System.Net.IPAddress.Parse(matcher3.Groups["netmask"].Value);
                }
                else
                {
                    // A cleared netmask makes setNetmask fall back to a 32-bit prefix and send 0.
                    netmask = null;
                }
            }
        }

        /// <summary>
        /// Read-only view of the parsed address; setIpAddress reads its bytes, so the address must
        /// be set before saving.
        /// </summary>
        public System.Net.IPAddress IpAddr
        {
            get { return ipAddress; }
        }

        [TUIData("DNS Server", "DNS Server")]         
        public string DnsServerIpString
        {
            get
            {
                // Returns null rather than text when no server is stored.
                if (dnsServerIp == null)
                    return null;

                return dnsServerIp.ToString();
            }
            set
            {
                // The menu's "not set" text maps to null, which setDnsIp answers with N. Any other
                // value loses trailing CR and LF before IPAddress.Parse, which throws
                // FormatException on text that is not an address.
                if (value.Contains("not set"))
                    dnsServerIp = null;

                else
                    dnsServerIp = System.Net.IPAddress.Parse(value.TrimEnd(new[] { '\r', '\n' }));
            }
        }

        public System.Net.IPAddress DnsServerIp
        {
            get { return dnsServerIp; }
            set { dnsServerIp = value; }
        }

        public System.Net.IPAddress GatewayIp
        {
            get { return gatewayIp; }
            set { gatewayIp = value; }
        }

        public System.Net.IPAddress Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }

        public string TelnetConfigPassword
        {
            get { return telnetPassword; }
            set { telnetPassword = value; }
        }

        [TUIData("DHCP device name", "DHCP device name")]
        public string DhcpDeviceName
        {
            get { return dhcpDeviceName; }
            set { dhcpDeviceName = value; }
        }

        /// <summary>
        /// Leaves every field null until its properties are set.
        /// </summary>
        public LantronixBasicData()
            : base()
        {
        }

        /// <summary>
        /// Builds the object from NetworkInformation for saving. The network mode becomes the
        /// decimal value of the NetworkConfig enum's byte, such as "1", which setNetworkMode later
        /// types into the menu. MAC address, password and DHCP name stay null.
        /// </summary>
        public LantronixBasicData(NetworkInformation parms)
        {
            networkMode = ((byte)parms.NetworkConfig).ToString();          
            ipAddress = parms.Ip;
            dnsServerIp = parms.DnsServerIp;
            gatewayIp = parms.GatewayIp;
            netmask = parms.Netmask;
        }

        /// <summary>
        /// Types the stored mode string followed by a newline; a null mode sends only the newline.
        /// </summary>
        private void setNetworkMode(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Network mode command: " + NetworkMode);
            lantron.sendString(NetworkMode + "\n");
        }

        private void setIpAddress(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            byte[] b = this.IpAddr.GetAddressBytes();
            Trace.WriteLine("***Ip Address command: " + b[0] + "." + b[1] + "." + b[2] + "." + b[3]);
            lantron.sendString(b[0] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[1] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[2] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[3] + "\n");
        }

        /// <summary>
        /// Yes/no answers go out as a single character with no newline, unlike numeric answers.
        /// </summary>
        private void setGatewayPrompt(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            if (this.GatewayIp != null)
            {
                Trace.WriteLine("***Set Gateway command: Y");
                lantron.sendString("Y");
            }
            else
            {
                lantron.sendString("N");
            }
        }

        /// <summary>
        /// Uses the same octet sequence as setIpAddress, so GatewayIp must be non-null when this
        /// runs.
        /// </summary>
        private void setGateway(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            byte[] b = this.GatewayIp.GetAddressBytes();
            Trace.WriteLine("***gatewayIp command: " + b[0] + "." + b[1] + "." + b[2] + "." + b[3]);
            lantron.sendString(b[0] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[1] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[2] + "\n");
            cmd.WaitForLine("(");

            lantron.sendString(b[3] + "\n");
        }

        private void setNetmask(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            int numberForZeroBits;

            // Accumulates the prefix length; each octet adds its number of leading one bits.
            int lantronNetmask = 0;
            if (Netmask != null)
            {
                byte[] ma = Netmask.GetAddressBytes();
                bool unknownNetmask = false;
                for (int i = 0; i < 4; i++)
                {
                    // Stops the loop on the octet after an unrecognized value, so lantronNetmask
                    // stays at 32.
                    if (unknownNetmask)
                        break;

                    switch (ma[i])
                    {
                        case (0):
                            continue;
                        // 255 adds all 8 bits, and the cases below add 7 down to 1 for octets 254
                        // down to 128.
                        case (255):
                            lantronNetmask += 8;
                            continue;
                        case (254):
                            lantronNetmask += 7;
                            continue;
                        case (252):
                            lantronNetmask += 6;
                            continue;
                        case (248):
                            lantronNetmask += 5;
                            continue;
                        case (240):
                            lantronNetmask += 4;
                            continue;
                        case (224):
                            lantronNetmask += 3;
                            continue;
                        case (192):
                            lantronNetmask += 2;
                            continue;
                        case (128):
                            lantronNetmask += 1;
                            continue;
                        // An octet with non-contiguous bits, such as 250, forces the prefix to 32,
                        // so the command sends 0.
                        default:
                            lantronNetmask = 32;
                            unknownNetmask = true;
                            continue;
                    }
                } //end for
            }
            else
            {
                // Without a netmask the prefix is 32 and the value sent is 0.
                lantronNetmask = 32;         // Failsafe value
            }

            // Issue the command through the stream.
            numberForZeroBits = 32 - lantronNetmask;
            Trace.WriteLine("***Netmask command: " + numberForZeroBits);
            // The subtraction turns prefix length into host bits: 24 becomes 8 and 32 becomes 0.
            lantron.sendString(numberForZeroBits.ToString() + "\n");
        }

        /// <summary>
        /// Answers Y and then enters the DNS address octet by octet, as setIpAddress does. When no
        /// server is stored it answers N alone.
        /// </summary>
        private void setDnsIp(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            if (this.DnsServerIp != null)
            {
                Trace.WriteLine("***Set DNS command: Y");
                lantron.sendString("Y");

                // The octets follow the Y immediately, with no wait between the answer and the
                // first octet.
                byte[] b = this.DnsServerIp.GetAddressBytes();
                Trace.WriteLine("***DNS command: " + b[0] + "." + b[1] + "." + b[2] + "." + b[3]);
                Trace.WriteLine("***Network mode command: " + b.ToString());
                lantron.sendString(b[0] + "\n");

                cmd.WaitForLine("(");

                lantron.sendString(b[1] + "\n");
                cmd.WaitForLine("(");

                lantron.sendString(b[2] + "\n");
                cmd.WaitForLine("(");

                lantron.sendString(b[3] + "\n");
            }
            else
            {
                Trace.WriteLine("***Set DNS Server IP command: N");
                lantron.sendString("N");
            }
        }

        /// <summary>
        /// Answers Y, waits for the new-password prompt, then sends exactly four characters. These
        /// are the first four of the password, padded with spaces when shorter, so "ab" goes out as
        /// "ab  " followed by a newline.
        /// </summary>
        private void setTelnetPassword(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            if (this.TelnetConfigPassword != null)
            {
                Trace.WriteLine("***Set telnet password: Y");
                lantron.sendString("Y");

                cmd.WaitForLine("Enter new Password");

                char[] secret = { ' ', ' ', ' ', ' ' };
                // Math.Min keeps CopyTo within the password's length, since CopyTo throws when
                // asked to copy past the end.
                this.TelnetConfigPassword.CopyTo(0, secret, 0, Math.Min(4, this.TelnetConfigPassword.Length));
                lantron.sendString(new string(secret) + "\n");
            }
            else
            {
                Trace.WriteLine("***Set telnet password: N");
                lantron.sendString("N");
            }
        }

        /// <summary>
        /// Always answers N, whatever DhcpDeviceName holds.
        /// </summary>
        private void setDhcpName(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            //Set DHCP Name should be no, since we're not using DHCP.
            Trace.WriteLine("***Set DHCP Name: N");
            lantron.sendString("N");
        }

        /// <summary>
        /// Also always answers N; its trace text repeats the DHCP name message.
        /// </summary>
        private void setDhcpFqdn(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Set DHCP Name: N");
            lantron.sendString("N");
        }

        /// <summary>
        /// The list keeps the order of the Add calls. Both telnet password wordings map to
        /// setTelnetPassword, so either prompt text gets the same answer.
        /// </summary>
        public override List<KeyValuePair<string, SaveDataDelegate>> GetSaveDelegates()
        {
            List<KeyValuePair<string, SaveDataDelegate>> delegates = new List<KeyValuePair<string, SaveDataDelegate>>();
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(networkModePrompt, new SaveDataDelegate(setNetworkMode)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(ipAddressPrompt, new SaveDataDelegate(setIpAddress)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(setGatewayAddressPrompt, new SaveDataDelegate(setGatewayPrompt)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(gatewayAddressPrompt, new SaveDataDelegate(setGateway)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(netmaskPrompt, new SaveDataDelegate(setNetmask)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(dnsServerPrompt, new SaveDataDelegate(setDnsIp)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(telnetPasswordPrompt, new SaveDataDelegate(setTelnetPassword)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(telnetWebManagerPasswordPrompt, new SaveDataDelegate(setTelnetPassword)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(dhcpNamePrompt, new SaveDataDelegate(setDhcpName)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(dhcpFqdnPrompt, new SaveDataDelegate(setDhcpFqdn)));
            return delegates;
        }

        public override string GetDataBlockIdentifier()
        {
            return "";
        }

        public override string GetDataBlockEndIdentifier()
        {
            return dataBlockEndIdentifier;
        }

        /// <summary>
        /// Copies the five parsed values into parms. Network mode, password and DHCP name are not
        /// copied, and null gateway, netmask or DNS values overwrite whatever parms held.
        /// </summary>
        public override void populateNetworkInterfaceParameters(NetworkInformation parms)
        {
            parms.Ip = this.ipAddress;
            parms.DnsServerIp = this.dnsServerIp;
            parms.GatewayIp = this.gatewayIp;
            parms.Netmask = this.netmask;
            parms.MacAddress = this.macAddress;
        }

        /// <summary>
        /// Multi-line dump that SetInitialized writes to the trace. The password shows only as ****
        /// when set, and null addresses other than the IP print as "null".
        /// </summary>
        public override string ToString()
        {
            string retString = " ";

            retString += "--------LantronixBasicData------\n";
            retString += "\tmacAddress = " + macAddress + "\n";
            retString += "\tnetworkMode = " + networkMode + "\n";
            retString += "\tipAddress = " + ipAddress.ToString() + "\n";
            retString += "\ttelnetPassword = " + (telnetPassword != null ? "****" : "") + "\n";
            retString += "\tdhcpDeviceName = " + dhcpDeviceName + "\n";

            retString += "\tparsedDns = ";
            if (dnsServerIp != null)
                retString += dnsServerIp.ToString() + "\n";
            else retString += "null\n";

            retString += "\tparsedGatewayIp = ";
            if (gatewayIp != null)
                retString += gatewayIp.ToString() + "\n";
            else
                retString += "null\n";

            retString += "\tparsedNetmask = ";
            if (netmask != null)
                retString += netmask.ToString() + "\n";
            else
                retString += "null\n";

            retString += "----End LantronixBasicData------\n\n";
            return retString;
        }
    }


    /// <summary>
    /// Expert settings. Values read from the menu are kept as plain strings, but the save handlers
    /// ignore them and send fixed values.
    /// </summary>
    class LantronixExpertData : LantronixData
    {
        private const string terminalIdentifier = "*** Expert";
        private const string dataBlockEndIdentifier = "*** E-mail";
        /// <summary>
        /// Read back only through the properties and ToString; none of these values reaches the
        /// save handlers or NetworkInformation.
        /// </summary>
        private string tcpKeepalive;
        private string arpCacheTimeout;
        private string cpuPerformance;
        private string monitorModeAtBootup;
        private string httpPortNumber;
        private string smtpPortNumber;
        private string mtuSize;
        private string alternateMac;
        private string ethernetConnectionType;

        [TUIData("TCP Keepalive", "TCP Keepalive")]
        public string TcpKeepalive
        {
            get { return tcpKeepalive; }
            set { tcpKeepalive = value; }
        }

        [TUIData("ARP cache timeout", "ARP cache timeout")]
        public string ArpCacheTimeout
        {
            get { return arpCacheTimeout; }
            set { arpCacheTimeout = value; }
        }

        [TUIData("CPU performance", "CPU performance")]
        public string CpuPerformance
        {
            get { return cpuPerformance; }
            set { cpuPerformance = value; }
        }

        [TUIData("Monitor Mode @ bootup", "Monitor Mode @ bootup")]
        public string MonitorModeAtBootup
        {
            get { return monitorModeAtBootup; }
            set { monitorModeAtBootup = value; }
        }

        [TUIData("HTTP Port Number", "HTTP Port Number")]
        public string HttpPortNumber
        {
            get { return httpPortNumber; }
            set { httpPortNumber = value; }
        }

        [TUIData("SMTP Port Number", "SMTP Port Number")]
        public string SmtpPortNumber
        {
            get { return smtpPortNumber; }
            set { smtpPortNumber = value; }
        }

        [TUIData("MTU Size", "MTU Size")]
        public string MtuSize
        {
            get { return mtuSize; }
            set { mtuSize = value; }
        }

        [TUIData("Alternate MAC", "Alternate MAC")]
        public string AlternateMac
        {
            get { return alternateMac; }
            set { alternateMac = value; }
        }

        [TUIData("Ethernet connection type", "Ethernet connection type")]
        public string EthernetConnectionType
        {
            get { return ethernetConnectionType; }
            set { ethernetConnectionType = value; }
        }

        #region ConfigPrompts

        private string tcpKeepAlivePrompt
        {
            get { return "TCP Keepalive"; }
        }

        private string arpCachePrompt
        {
            get { return "ARP Cache"; }
        }

        private string cpuPerformancePrompt
        {
            get { return "CPU performance"; }
        }

        private string disableMonitorPrompt
        {
            get { return "Disable Monitor"; }
        }

        private string httpPortPrompt
        {
            get { return "HTTP Port"; }
        }

        private string smtpPortPrompt
        {
            get { return "SMTP Port"; }
        }

        private string mtuSizePrompt
        {
            get { return "MTU Size"; }
        }

        private string enableAlternateMacPrompt
        {
            get { return "Enable alternate MAC"; }
        }

        /// <summary>
        /// Has a save handler but no matching property here.
        /// </summary>
        private string tcpRetransmissionPrompt
        {
            get { return "TCP Re-transmission Timeout"; }
        }

        private string ethernetConnectionPrompt
        {
            get { return "Ethernet connection"; }
        }

        #endregion

        /// <summary>
        /// Ten prompts, each answered by a handler that ignores cmd and parms and sends a constant.
        /// </summary>
        public override List<KeyValuePair<string, SaveDataDelegate>> GetSaveDelegates()
        {
            List<KeyValuePair<string, SaveDataDelegate>> delegates = new List<KeyValuePair<string, SaveDataDelegate>>();
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(tcpKeepAlivePrompt, new SaveDataDelegate(setTcpKeepAlive)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(arpCachePrompt, new SaveDataDelegate(setArpCache)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(cpuPerformancePrompt, new SaveDataDelegate(setCpuPerformance)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(disableMonitorPrompt, new SaveDataDelegate(setDisableMonitor)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(httpPortPrompt, new SaveDataDelegate(setHttpPort)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(smtpPortPrompt, new SaveDataDelegate(setSmtpPort)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(mtuSizePrompt, new SaveDataDelegate(setMtuSize)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(tcpRetransmissionPrompt, new SaveDataDelegate(setTcpRetransmissionTimeout)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(enableAlternateMacPrompt, new SaveDataDelegate(setEnableAlternateMac)));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(ethernetConnectionPrompt, new SaveDataDelegate(setEthernetConnection)));
            return delegates;
        }

        /// <summary>
        /// Numeric answers end with a newline, and the traced value matches the one sent.
        /// </summary>
        private void setTcpKeepAlive(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***TCP KeepAlive: 45");
            lantron.sendString("45\n");
        }

        private void setArpCache(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Arp Cache: 600");
            lantron.sendString("600\n");
        }

        private void setCpuPerformance(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***CPU Performance: 1");
            lantron.sendString("1\n");
        }

        private void setDisableMonitor(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Disable Monitor: N");
            // A yes/no answer, sent without a newline like the other single-character replies.
            lantron.sendString("N");
        }

        private void setHttpPort(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***HTTP Port: 80");
            lantron.sendString("80\n");
        }

        private void setSmtpPort(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***SMTP Port: 25");
            lantron.sendString("25\n");
        }

        private void setMtuSize(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***MTU Size: 1400");
            lantron.sendString("1400\n");
        }

        private void setEnableAlternateMac(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Enable Alternate Mac: N");
            lantron.sendString("N");
        }

        private void setEthernetConnection(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***Ethernet Connection: 0");
            lantron.sendString("0\n");
        }

        private void setTcpRetransmissionTimeout(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            Trace.WriteLine("***TCP Re-transmission Timeout: 500");
            lantron.sendString("500\n");
        }

        public override string GetDataBlockIdentifier()
        {
            return terminalIdentifier;
        }


        public override string GetDataBlockEndIdentifier()
        {
            return dataBlockEndIdentifier;
        }

        /// <summary>
        /// Empty: the expert block contributes nothing to NetworkInformation.
        /// </summary>
        public override void populateNetworkInterfaceParameters(NetworkInformation parms)
        {
        }

        /// <summary>
        /// Same layout as the basic dump but without the leading space; null fields print as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            string retString = "";

            retString += "--------LantronixExpertData------\n";
            retString += "\ttcpKeepalive = " + tcpKeepalive + "\n";
            retString += "\tarpCacheTimeout = " + arpCacheTimeout + "\n";
            retString += "\tcpuPerformance = " + cpuPerformance + "\n";
            retString += "\tmonitorModeAtBootup = " + monitorModeAtBootup + "\n";
            retString += "\thttpPortNumber = " + httpPortNumber + "\n";
            retString += "\tsmtpPortNumber = " + smtpPortNumber + "\n";
            retString += "\tmtuSize = " + mtuSize + "\n";
            retString += "\talternateMac = " + alternateMac + "\n";
            retString += "\tethernetConnectionType = " + ethernetConnectionType + "\n";

            retString += "----End LantronixExpertData------\n\n";
            return retString;
        }
    }
}
