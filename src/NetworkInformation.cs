/**
 * NetworkInformation.cs
 * An object containing all the information that comes from a Wifi device's embedded
 * webserver.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;


namespace NetworkConfigGUI
{
    /// <summary>
    /// Plain holder for one device's network settings, with public fields and no checks of its own.
    /// U30Device.GetNetworkInterfaceParams fills it from the Lantronix data sections, and
    /// U30Controller.SetNetworkConfig passes it to a SaveNetworkDataCommand.
    /// </summary>
    public class NetworkInformation
    {
        /*
         * Settings Required for One Use GUI 
         * 
         * Wlan - Toggle to put on/off
         * Mac Address of WLAN module
         * 
         * Configuration (dropdown)
         * Topology Type (dropdown)
         * SSID (text box)
         * 
         * IP Address
         * NetMask
         * DNS Server IP Address
         * Gateway IP Address
         */
        public Boolean WlanEnabled;

        /// <summary>
        /// This is the only field with an explicit default. Every other field starts at its type's
        /// default: false, 0, or null.
        /// </summary>
        public NetworkInformation.NetworkConfiguration NetworkConfig = NetworkConfiguration.WirelessOnly;

        /// <summary>
        /// Members are numbered by declaration order: WiredOnly = 0, WirelessOnly = 1, Bridging =
        /// 2. The Description attribute holds the display text.
        /// </summary>
        public enum NetworkConfiguration : byte
        {
            [Description("Wired Only")] WiredOnly,
            [Description("Wireless Only")] WirelessOnly,
            [Description("Bridging")]  Bridging

        }//NetworkConfiguration

        public NetworkInformation.Topology_Types TopologyType;

        public string Ssid;

        /// <summary>
        /// A new object starts at None (0), because None is the first member.
        /// </summary>
        public NetworkInformation.Security_Suites SecuritySuite;
        
        public enum Security_Suites : byte
        {
            None,
            WEP,
            WPA,
            [Description("WPA2/802.11i")]
            WPA2
        }//SecuritySuites

        public enum Encryption_Key_Type : byte
        {
            Hex,
            Passphrase
        }

        public enum Topology_Types : byte
        {
            [Description("Infrastructure")]
            Infrastructure,
            [Description("Ad-HOC")]
            AdHoc
        }

        /// <summary>
        /// Only one of the two key forms is meant to apply at a time, as chosen by
        /// EncryptionKeyType. HexEncryptionKeySize is kept as its own field and is not computed
        /// from HexEncryptionKey's length here.
        /// </summary>
        public string PassphraseEncryptionKey;
        public byte[] HexEncryptionKey;
        public int HexEncryptionKeySize;

        public WPA2_Encryption_Types Wpa2EncryptionType;
        public enum WPA2_Encryption_Types : byte
        {
            CCMP,
            [Description("CCMP+TKIP")]
            CCMP_TKIP,
            [Description("CCMP+WEP")]
            CCMP_WEP,
            TKIP,
            [Description ("TKIP+WEP")]
            TKIP_WEP
        }//WPA2_Encryption_Types

        public WPA_Encryption_Types WpaEncryptionType;
        public enum WPA_Encryption_Types : byte
        {
            TKIP,
            [Description("TKIP+WEP")]
            TKIP_WEP
        }//WPA_Encryption_Types

        public WEP_Encryption_Types WepEncryptionType; 
        public enum WEP_Encryption_Types : byte
        {
            /// <summary>
            /// Numbering starts at 1, so a new object's WepEncryptionType holds 0, which has no
            /// named member, until it is assigned.
            /// </summary>
            WEP64 = 1,
            WEP128 = 2
        }//WEP_Encryption_Types

        public Encryption_Key_Type EncryptionKeyType;

        public int EncryptionKeyIndex;

        public int Authentication;

        public TX_Data_Rate_Types TxDataRateType;
        /// <summary>
        /// The explicit values 0 and 1 tie each member to a fixed number, so the numbers stay the
        /// same if members are reordered.
        /// </summary>
        public enum TX_Data_Rate_Types : byte
        {
            /*
             * Warning
             * Value is generated from XML Description!
             */
            [Description("fixed")]
            Fixed = 0,
            [Description ("auto fallback")]
            AutoFallback = 1
        }

        public TX_Data_Rates TxDataRate;
        public TX_Data_Rates MinTxDataRate;

        /// <summary>
        /// Members take 0 to 7 in declaration order, for example Mbps_1 = 0 and Mbps_54 = 7. Each
        /// Description gives the rate as text, so Mbps_5_5 shows as "5.5".
        /// </summary>
        public enum TX_Data_Rates : byte
        {
            [Description ("1")]
            Mbps_1,
            [Description ("2")]
            Mbps_2,
            [Description("5.5")]
            Mbps_5_5,
            [Description ("11")]
            Mbps_11,
            [Description ("18")]
            Mbps_18,
            [Description ("24")]
            Mbps_24,
            [Description ("36")]
            Mbps_36,
            [Description ("54")]
            Mbps_54
            
        }//TX_Data_Rates

        public Boolean EnablePowerManagement;
        public Boolean EnableSoftApRoaming;
        public int MaxFailedPackets;

        /// <summary>
        /// All four addresses are null until they are set.
        /// </summary>
        public IPAddress Ip;
        public IPAddress Netmask;
        public IPAddress DnsServerIp;
        public IPAddress GatewayIp;

        public string MacAddress;

        /// <summary>
        /// The constructor does nothing beyond the field initializers above.
        /// </summary>
        public NetworkInformation()
        {
            
        }
    }//NetworkInformation
}
