/* U30Device.cs
 * Class for representing the data in a U30Hobo USB Network Interface
 */
using System;
using NetworkConfigGUI.Lantronix;

namespace NetworkConfigGUI
{
    /// <summary>
    /// Model of a U30 built from three Lantronix data sections, which are created in the
    /// constructor. It counts as present only after the controller calls SetInitialized once the
    /// main menu has been parsed.
    /// </summary>
    class U30Device : DeviceWithNetworkInterfaceModel
    {
        public event EventHandler ModelInitialized;

        public event EventHandler ModelChanged;

        LantronixBasicData basicData;
        LantronixWlanData wlanData;
        LantronixExpertData expertData;

        private Boolean initialized;

        /// <summary>
        /// True only when the WLAN section exists and reports itself initialized.
        /// </summary>
        public Boolean WifiPresent()
        {
            if (this.wlanData != null)
            {
                if (wlanData.IsInitialized())
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }//WifiPresent

        /// <summary>
        /// Returns null until SetInitialized has succeeded. The WLAN section fills the object first
        /// and the basic section second, so any field both of them set ends with the basic
        /// section's value.
        /// </summary>
        public NetworkInformation GetNetworkInterfaceParams()
        {
            if (!IsPresent())
            {
                return null;
            }

            NetworkInformation ni = new NetworkInformation();

            wlanData.populateNetworkInterfaceParameters(ni);
            basicData.populateNetworkInterfaceParameters(ni);

            return ni;
        }//GetNetworkInterfaceParams

        public Boolean IsPresent()
        {
            return initialized;
        }

        /// <summary>
        /// Requires the basic section to be initialized, and throws otherwise. Every successful
        /// call raises ModelInitialized again.
        /// </summary>
        public void SetInitialized()
        {
            if (basicData.IsInitialized())
            {
                initialized = true;
                if (ModelInitialized != null)
                {
                    ModelInitialized(this, null);
                }
            }
            else
            {
                throw new NetworkDeviceUnableToInitialize();
            }
        }//SetInitialized

        /// <summary>
        /// Each section's DataChanged is forwarded as ModelChanged. DataInitialized is subscribed
        /// but ignored.
        /// </summary>
        public U30Device() : base()
        {
                wlanData = new LantronixWlanData();
                expertData = new LantronixExpertData();
                basicData = new LantronixBasicData();

                basicData.DataInitialized += new EventHandler(onInitialized);
                wlanData.DataInitialized += new EventHandler(onInitialized);
                expertData.DataInitialized += new EventHandler(onInitialized);

                basicData.DataChanged += new EventHandler(onChanged);
                wlanData.DataChanged += new EventHandler(onChanged);
                expertData.DataChanged += new EventHandler(onChanged);
        }//U30Device

        public LantronixWlanData WlanData
        {
            get { return wlanData; }
        }

        public LantronixExpertData ExpertData
        {
            get { return expertData; }
        }

        public LantronixBasicData BasicData
        {
            get { return basicData; }
        }

        /// <summary>
        /// Readiness comes only from SetInitialized, not from a section's own DataInitialized.
        /// </summary>
        private void onInitialized(Object sender, EventArgs e)
        {

        }//onInitialized

        /// <summary>
        /// Raised with the model as sender rather than the section that changed, and with null
        /// arguments.
        /// </summary>
        private void onChanged(Object sender, EventArgs e)
        {
            if (this.ModelChanged != null)
            {
                ModelChanged(this, null);
            }
        }//onChanged
    }

}
