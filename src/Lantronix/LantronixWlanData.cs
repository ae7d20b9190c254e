/*
 * Holds one device's WLAN menu settings as strings and moves them between the terminal and
 * NetworkInformation in both directions. For reading, ParseMainMenuInfoCommand makes this block
 * current between the "*** WLAN" and "Change Setup" markers, and
 * populateNetworkInterfaceParameters then turns the captured menu text into enum and numeric
 * fields. For writing, the NetworkInformation constructor fills the properties with numeric codes,
 * and GetSaveDelegates pairs prompt fragments with set* methods that SaveNetworkDataCommand calls
 * as each matching prompt line appears. The two directions store different text in the same
 * properties, so populate expects menu wording while the set* methods send codes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace NetworkConfigGUI.Lantronix
{
    class LantronixWlanData : LantronixData
    {
        /// <summary>
        /// Start marker: ParseMainMenuInfoCommand makes this block current when a line contains
        /// this text.
        /// </summary>
        const string terminalIdentifier = "*** WLAN";
        /// <summary>
        /// End marker. The same "Change Setup" text also ends ParseMainMenuInfoCommand's read loop
        /// and each menu loop in SaveNetworkDataCommand.
        /// </summary>
        const string dataBlockEndIdentifier = "Change Setup";

        /// <summary>
        /// Prompt fragments are matched with Contains against each device line during saving, so
        /// each only needs to be a substring that picks out one prompt.
        /// </summary>
        private string topologyPrompt { get { return "Topology"; } }
        private string networkNamePrompt { get { return "Network name"; } }
        private string securitySuitePrompt { get { return "Security suite"; } }
        private string authenticationPrompt { get { return "Authentication"; } }
        private string changeKeyPrompt { get { return "Change Key"; } }
        private string displayKeyPrompt { get { return "Display key"; } }
        /// <summary>
        /// "Display current key" does not contain "Display key" as a substring, so the two prompts
        /// need separate fragments.
        /// </summary>
        private string displayCurrentKeyPrompt { get { return "Display current key"; } }
        private string keyTypePrompt { get { return "Key type"; } }
        private string encryptionKeyPrompt { get { return "Enter Key"; } }
        private string encryptionTypePrompt { get { return "Encryption"; } }
        /// <summary>
        /// Both data-rate prompts start with "TX Data rate: 0="; the characters after it ("fixed"
        /// versus "1") keep each fragment matching only its own prompt.
        /// </summary>
        private string txDataRateTypePrompt { get { return "TX Data rate: 0=fixed"; } }
	    private string txKeyIndexPrompt { get { return "TX Key index"; } }
        private string txDataRatePrompt { get { return "TX Data rate: 0=1"; } }
        private string minTxDataRatePrompt { get { return "Minimum TX Data"; } }
        private string enablePowerManagementPrompt { get { return "Enable power"; } }
        private string enableSoftApRoamingPrompt { get { return "Enable Soft"; } }
        private string maxFailedPacketsPrompt { get { return "Max failed packets"; } }

        #region data setup

        /// <summary>
        /// Values arrive in two forms. populateNetworkInterfaceParameters expects menu wording (it
        /// checks for "open" and "auto fallback"), while the NetworkInformation constructor stores
        /// numeric codes such as "2".
        /// </summary>
        private string topologyType;

        [TUIData("Topology", "Topology")]
        public string Topology
        {
            get { return topologyType; }
            set { topologyType = value; }
        }

        private string networkName;

        [TUIData("Network name", "Network name")]
        public string NetworkName
        {
            get { return networkName; }
            set { networkName = value; }
        }

        private string country;

        [TUIData("Country", "Country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        private string securitySuite;

        [TUIData("Security suite", "Security suite")]
        public string SecuritySuite
        {
            get { return securitySuite; }
            set { securitySuite = value; }
        }

        private string authentication;

        [TUIData("Authentication", "Authentication")]
        public string Authentication
        {
            get { return authentication; }
            set { authentication = value; }
        }

        private string encryption;

        [TUIData("Encryption", "Encryption")]
        public string Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        private string encryptionKeyIndex;

        [TUIData("TX Key index", "TX Key index")]
        public string EncryptionKeyIndex
        {
            get { return encryptionKeyIndex; }
            set { encryptionKeyIndex = value; }
        }

        /// <summary>
        /// EncryptionKey, EncryptionKeyType and TxDataRateType carry no TUIData attribute, unlike
        /// the neighbouring properties.
        /// </summary>
        private string encryptionKey;
        
        public string EncryptionKey
        {
            get { return encryptionKey; }
            set { encryptionKey = value; }
        }

        private string encryptionKeyType;

        public string EncryptionKeyType
        {
            get { return encryptionKeyType; }
            set { encryptionKeyType = value; }
        }

        private string txDataRateType;

        public string TxDataRateType
        {
            get { return txDataRateType; }
            set { txDataRateType = value; }
        }

        private string minTXDataRate;

        [TUIData("Minimum TX Data rate", "Minimum TX Data rate")]
        public string MinTXDataRate
        {
            get { return minTXDataRate; }
            set { minTXDataRate = value; }
        }

        private string txDataRate;

        [TUIData("TX Data rate", "TX Data rate")]
        public string TXDataRate
        {
            get { return txDataRate; }
            set { txDataRate = value; }
        }

        private string powerManagement;
        
        [TUIData("Power management", "Power management")]
        public string PowerManagement
        {
            get { return powerManagement; }
            set { powerManagement = value; }
        }

        private string softAPRoaming;

        [TUIData("Soft AP Roaming", "Soft AP Roaming")]
        public string SoftAPRoaming
        {
            get { return softAPRoaming; }
            set { softAPRoaming = value; }
        }

        private string wlanMaxFailedPackets;

        [TUIData("WLAN Max failed packets", "WLAN Max failed packets")]
        public string WlanMaxFailedPackets
        {
            get { return wlanMaxFailedPackets; }
            set { wlanMaxFailedPackets = value; }
        }
        #endregion

        #region Set data delegates
        /// <summary>
        /// Each set* method answers one prompt by sending a stored value. The signature is fixed by
        /// SaveDataDelegate, and most of these methods ignore cmd and parms. Value replies end with
        /// a newline; Y/N replies do not.
        /// </summary>
        void setTopology(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Topology command: " + Topology);
            lantron.sendString(Topology + "\n");
        }

        void setNetworkName(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Network name: " + NetworkName);
            lantron.sendString(NetworkName + "\n");
        }

        void setSecuritySuite(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Security suite: " + SecuritySuite);
            lantron.sendString(SecuritySuite + "\n");
        }

        void setAuthentication(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Authentication: " + Authentication);
            lantron.sendString(Authentication + "\n");
        }

        void setEncryption(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Encryption: " + Encryption);
            lantron.sendString(Encryption + "\n");
        }

        /// <summary>
        /// Answers Y to the change-key question only when a key of the selected type exists: a
        /// non-null EncryptionKey for Passphrase, or a non-null HexEncryptionKey for Hex. Because
        /// &amp;&amp; binds tighter than ||, each type is paired with its own key. Any other key
        /// type answers N.
        /// </summary>
        void setEncryptionKeyQuestion(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            if( parms.EncryptionKeyType == NetworkInformation.Encryption_Key_Type.Passphrase && EncryptionKey != null ||
                parms.EncryptionKeyType == NetworkInformation.Encryption_Key_Type.Hex && parms.HexEncryptionKey != null )
                lantron.sendString("Y");
            else
                lantron.sendString("N");
        }

        /// <summary>
        /// Passphrase keys are sent as text with a newline and masked in the trace. Any other type
        /// sends the first HexEncryptionKeySize bytes of HexEncryptionKey as two uppercase hex
        /// digits each, with no separator or newline; for example, bytes 0x0A, 0xFF give "0AFF".
        /// </summary>
        void setEncryptionKey(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            if (parms.EncryptionKeyType == NetworkInformation.Encryption_Key_Type.Passphrase)
            {
                System.Diagnostics.Trace.WriteLine("***encryptionkey: ********");
                lantron.sendString(EncryptionKey + "\n");
            }
            else 
            {
                for (int i = 0; i < parms.HexEncryptionKeySize; i++)
                {
                    lantron.sendString(parms.HexEncryptionKey[i].ToString("X2"));
                }
            }
        }

        /// <summary>
        /// Sends the numeric code the NetworkInformation constructor stored, e.g. "1" for enum
        /// value 1.
        /// </summary>
        void setEncryptionKeyType(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            lantron.sendString(EncryptionKeyType + "\n");
        }

        /// <summary>
        /// Used for both display prompts, and always answers N.
        /// </summary>
        void setDisplayEncryptionKeyPrompt(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Display Encryption Key: N");
            lantron.sendString("N");
        }

        /// <summary>
        /// Takes the index from parms rather than from the EncryptionKeyIndex string property.
        /// </summary>
        void setEncryptionKeyIndex(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***EncryptionKeyIndex: " + parms.EncryptionKeyIndex.ToString());
            lantron.sendString(parms.EncryptionKeyIndex.ToString() + "\n");
        }

        void setTxDataRateType(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***TX Data rate: " + TxDataRateType);
            lantron.sendString(TxDataRateType + "\n");
        }

        void setTxDataRate(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***TX Data rate: " + TXDataRate);
            lantron.sendString(TXDataRate + "\n");
        }

        void setMinTxDataRate(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Minimum TX Data rate: " + MinTXDataRate);
            lantron.sendString(MinTXDataRate + "\n");
        }

        /// <summary>
        /// PowerManagement holds "Y" or "N" from the constructor and is sent without a newline;
        /// setEnableSoftApRoaming works the same way.
        /// </summary>
        void setPowerManagement(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Enable power management: " + PowerManagement);
            lantron.sendString(PowerManagement);
        }

        void setEnableSoftApRoaming(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Enable Soft AP Roaming: " + SoftAPRoaming);
            lantron.sendString(SoftAPRoaming);
        }

        void setMaxFailedPackets(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms)
        {
            System.Diagnostics.Trace.WriteLine("***Max failed packets: " + WlanMaxFailedPackets);
            lantron.sendString(WlanMaxFailedPackets + "\n");
        }
        #endregion

        /// <summary>
        /// Order matters. saveWlanSettings walks this list forward and never goes back, so entries
        /// must follow the order in which the device asks its prompts. Prompts that are answered
        /// twice appear twice.
        /// </summary>
        public override List<KeyValuePair<string, SaveDataDelegate>> GetSaveDelegates()
        {
            List<KeyValuePair<string, SaveDataDelegate>> delegates = new List<KeyValuePair<string, SaveDataDelegate>>();
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(topologyPrompt, setTopology));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(networkNamePrompt, setNetworkName));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(securitySuitePrompt, setSecuritySuite));
            // SecuritySuite must be non-null here. When its text contains "none", the
            // authentication, encryption and key prompts are left out of the list.
            if (!SecuritySuite.Contains("none"))
            {
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(authenticationPrompt, setAuthentication));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(encryptionTypePrompt, setEncryption));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(changeKeyPrompt, setEncryptionKeyQuestion));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(displayKeyPrompt, setDisplayEncryptionKeyPrompt));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(displayCurrentKeyPrompt, setDisplayEncryptionKeyPrompt));
                // Second change-key entry, placed after the display entries so the question can be
                // answered again later in the sequence.
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(changeKeyPrompt, setEncryptionKeyQuestion));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(keyTypePrompt, setEncryptionKeyType));
                delegates.Add(new KeyValuePair<string, SaveDataDelegate>(encryptionKeyPrompt, setEncryptionKey));
            }
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(txKeyIndexPrompt, setEncryptionKeyIndex));
            // Encryption is listed again after the key index, so an encryption prompt that follows
            // it can still match once the walk has moved past the earlier entry.
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(encryptionTypePrompt, setEncryption));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(txDataRateTypePrompt, setTxDataRateType));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(txDataRatePrompt, setTxDataRate));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(minTxDataRatePrompt, setMinTxDataRate));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(enablePowerManagementPrompt, setPowerManagement));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(enableSoftApRoamingPrompt, setEnableSoftApRoaming));
            delegates.Add(new KeyValuePair<string, SaveDataDelegate>(maxFailedPacketsPrompt, setMaxFailedPackets));
            
            return delegates;
        }

        public override string GetDataBlockIdentifier() { return terminalIdentifier; }
        public override string GetDataBlockEndIdentifier() { return dataBlockEndIdentifier; }

        /// <summary>
        /// Converts the captured menu text into NetworkInformation. Missing values fall back:
        /// topology to Infrastructure, suite to None, max failed packets to 0, and data rates
        /// through getWlanDataRate. A null Authentication or EncryptionKeyIndex leaves the existing
        /// parms value untouched.
        /// </summary>
        public override void populateNetworkInterfaceParameters(NetworkInformation parms)
        {
            // When the block reports it is not initialized, only WlanEnabled is cleared and every
            // other parms field is left as it was.
            if(!IsInitialized())
            {
                parms.WlanEnabled = false;
                return;
            }

            parms.WlanEnabled = true;

            if (Topology != null)
                parms.TopologyType = (NetworkInformation.Topology_Types)EnumWithDescription.Parse(typeof(NetworkInformation.Topology_Types), Topology);
            else
                parms.TopologyType = NetworkInformation.Topology_Types.Infrastructure;

            parms.Ssid = NetworkName;

            if (SecuritySuite != null)
                parms.SecuritySuite = (NetworkInformation.Security_Suites)EnumWithDescription.Parse(typeof(NetworkInformation.Security_Suites), SecuritySuite);
            else
                parms.SecuritySuite = NetworkInformation.Security_Suites.None;

            // Only WEP, WPA and WPA2 read Encryption, each into its own enum; any other suite
            // leaves all three encryption fields unchanged. For those three suites, Encryption
            // must be parseable.
            switch (parms.SecuritySuite)
            {
                case NetworkInformation.Security_Suites.WEP:
                    parms.WepEncryptionType = (NetworkInformation.WEP_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WEP_Encryption_Types), Encryption);
                    break;
                case NetworkInformation.Security_Suites.WPA:
                    parms.WpaEncryptionType = (NetworkInformation.WPA_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WPA_Encryption_Types), Encryption);
                    break;
                case NetworkInformation.Security_Suites.WPA2:
                    parms.Wpa2EncryptionType = (NetworkInformation.WPA2_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WPA2_Encryption_Types), Encryption);
                    break;
            }

            // Any text containing "open" maps to 0 and every other non-null value maps to 1; the
            // test is case-sensitive.
            if (Authentication != null)
            {
                if (Authentication.Contains("open"))
                    parms.Authentication = 0;
                else
                    parms.Authentication = 1;
            }

            // Convert.ToInt32 throws FormatException if the captured index is not a plain integer.
            if (EncryptionKeyIndex != null)
                parms.EncryptionKeyIndex = Convert.ToInt32( EncryptionKeyIndex );

            // The rate type is read from the TX data rate text, not from a separate field.
            parms.TxDataRateType = getWlanDataRateType();
                
            parms.TxDataRate = getWlanDataRate(TXDataRate);
            parms.MinTxDataRate = getWlanDataRate(MinTXDataRate);

            parms.EnablePowerManagement = getBoolFromEnabledDisabledString(PowerManagement);
            parms.EnableSoftApRoaming = getBoolFromEnabledDisabledString(SoftAPRoaming);

            if (WlanMaxFailedPackets != null)
                parms.MaxFailedPackets = Convert.ToInt32(WlanMaxFailedPackets);
            else
                parms.MaxFailedPackets = 0;
        }

        public LantronixWlanData() { 
            
        }

        /// <summary>
        /// Builds the save-side values from NetworkInformation: enums are cast to byte and stored
        /// as decimal strings, booleans become "Y" or "N", and integers use their default ToString.
        /// These are the strings the set* delegates send.
        /// </summary>
        public LantronixWlanData(NetworkInformation parms)
        {
            // Example: a TopologyType whose underlying value is 1 becomes the string "1".
            Topology = ((byte)parms.TopologyType).ToString();
            NetworkName = parms.Ssid;
            SecuritySuite = ((byte)parms.SecuritySuite).ToString();
            // Only WPA2, WPA and WEP set Encryption and EncryptionKey, all three taking the
            // passphrase key. Any other suite leaves both null, which also makes
            // setEncryptionKeyQuestion answer N for passphrase keys.
            switch (parms.SecuritySuite)
            {
                case NetworkInformation.Security_Suites.WPA2:
                    Encryption = ((byte)parms.Wpa2EncryptionType).ToString();
                    EncryptionKey = parms.PassphraseEncryptionKey;
                    break;
                case NetworkInformation.Security_Suites.WPA:
                    Encryption = ((byte)parms.WpaEncryptionType).ToString();
                    EncryptionKey = parms.PassphraseEncryptionKey;
                    break;
                case NetworkInformation.Security_Suites.WEP:
                    Encryption = ((byte)parms.WepEncryptionType).ToString();
                    EncryptionKey = parms.PassphraseEncryptionKey;
                    break;
            }
            // The key type is stored here, but setEncryptionKeyQuestion and setEncryptionKey
            // branch on parms.EncryptionKeyType directly.
            EncryptionKeyType = ((byte)parms.EncryptionKeyType).ToString();
            Authentication = parms.Authentication.ToString();
            EncryptionKeyIndex = parms.EncryptionKeyIndex.ToString();
            TXDataRate = ((byte)parms.TxDataRate).ToString();
            TxDataRateType = ((byte)parms.TxDataRateType).ToString();
            MinTXDataRate = ((byte)parms.MinTxDataRate).ToString();
            if (parms.EnablePowerManagement)
                PowerManagement = "Y";
            else
                PowerManagement = "N";

            if (parms.EnableSoftApRoaming)
                SoftAPRoaming = "Y";
            else
                SoftAPRoaming = "N";
            WlanMaxFailedPackets = parms.MaxFailedPackets.ToString();
        }

        /// <summary>
        /// Builds a newline-separated summary. EncryptionKeyType, EncryptionKeyIndex and
        /// TxDataRateType are not included, and EncryptionKey is written as stored.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            result = result + "Topology: " + Topology + "\n";
            result = result + "Network name: " + NetworkName + "\n";
            result = result + "Country: " + Country + "\n";
            result = result + "Security suite: " + SecuritySuite + "\n";
            result = result + "Authentication: " + Authentication + "\n";
            result = result + "Encryption: " + Encryption + "\n";
            result = result + "EncryptionKey: " + EncryptionKey + "\n";
            result = result + "TX Data rate: " + TXDataRate + "\n";
            result = result + "Minimum TX Data rate: " + MinTXDataRate + "\n";
            result = result + "Power management: " + PowerManagement + "\n";
            result = result + "Soft AP Roaming: " + SoftAPRoaming + "\n";
            result = result + "WLAN Max failed packets: " + WlanMaxFailedPackets + "\n";

            return result;
        }

        /// <summary>
        /// Returns Fixed unless the TX data rate text contains "auto fallback"; a null rate also
        /// gives Fixed.
        /// </summary>
        NetworkInformation.TX_Data_Rate_Types getWlanDataRateType()
        {
            if (TXDataRate == null)
                return NetworkInformation.TX_Data_Rate_Types.Fixed;

            if (TXDataRate.Contains("auto fallback"))
                return NetworkInformation.TX_Data_Rate_Types.AutoFallback;

            return NetworkInformation.TX_Data_Rate_Types.Fixed;
        }

        /// <summary>
        /// Pulls the leading number out of rate text and parses it; a null speed gives Mbps_1.
        /// </summary>
        NetworkInformation.TX_Data_Rates getWlanDataRate(string speed)
        {
            if (speed == null)
                return NetworkInformation.TX_Data_Rates.Mbps_1;
            // Every part of the pattern is optional, so Regex.Match succeeds at index 0. The
            // number must therefore open the text, optionally after whitespace, which stays in the
            // match. For example, "5.5 Mbps" yields "5.5", while text starting with a letter
            // yields an empty match.
            Match speedValue = Regex.Match(speed, @"(\s)*([0-9])*(\.){0,1}([0-9])*");
            return (NetworkInformation.TX_Data_Rates)EnumWithDescription.Parse(typeof(NetworkInformation.TX_Data_Rates), speedValue.Value);
        }
    }
}
