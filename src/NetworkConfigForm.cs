using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.IO;

namespace NetworkConfigGUI
{
    /// <summary>
    /// Main form for the application. Will search for data logger device and then display network setup information.
    /// Accepts new network setup data and updates data logger with new info. 
    /// </summary>
    public partial class NetworkConfigForm : Form
    {
        /// <summary>
        /// Life cycle of the form. NoDeviceSearchNotInitiated starts on Shown, and
        /// SearchingForDevice lasts while FindDevice and the 5 second deviceSearchTimer run. A
        /// connect gives DeviceFoundDataNotInitialized, which becomes DeviceFoundDataInitialized
        /// once the model reports its data. DataSaveInProcess waits for the controller's
        /// CommandComplete, which leads to DataSaveComplete or DataSaveFailure. SecondDeviceFound,
        /// DeviceDisconnected, both save outcomes and InternalError all disable the controls and
        /// shut the controller down.
        /// </summary>
        private enum DeviceState
        {
            NoDeviceSearchNotInitiated,
            SearchingForDevice,
            DeviceNotFound,
            DeviceFoundDataNotInitialized,
            SecondDeviceFound,
            DeviceFoundDataInitialized,
            DataSaveInProcess,
            DeviceDisconnected,
            DataSaveComplete,
            DataSaveFailure,
            InternalError
        }

        /// <summary>
        /// Encryption type lists for each suite, built from the enum descriptions so that the text
        /// picked in encryptionTypeComboBox parses back to the same enum value in
        /// enterDataSaveInProgress. changeEncryptionBoxFields swaps these lists into the combo box.
        /// </summary>
        private string[] wpaEncryptionStrings = { EnumWithDescription.GetDescription(NetworkInformation.WPA_Encryption_Types.TKIP), 
                                                    EnumWithDescription.GetDescription(NetworkInformation.WPA_Encryption_Types.TKIP_WEP) }; 

        private string[] wpa2EncryptionStrings = { EnumWithDescription.GetDescription(NetworkInformation.WPA2_Encryption_Types.CCMP),
                                                     EnumWithDescription.GetDescription(NetworkInformation.WPA2_Encryption_Types.CCMP_TKIP), 
                                                    EnumWithDescription.GetDescription(NetworkInformation.WPA2_Encryption_Types.CCMP_WEP), 
                                                    EnumWithDescription.GetDescription(NetworkInformation.WPA2_Encryption_Types.TKIP), 
                                                     EnumWithDescription.GetDescription(NetworkInformation.WPA2_Encryption_Types.TKIP_WEP)}; 

        /// <summary>
        /// Order matters here: the hex sizing handlers give index 0 the 5 byte layout and any other
        /// index the 13 byte layout, and changeEncryptionBoxFields preselects index 1.
        /// </summary>
        private string[] wepEncryptionStrings = { EnumWithDescription.GetDescription(NetworkInformation.WEP_Encryption_Types.WEP64),
                                                    EnumWithDescription.GetDescription(NetworkInformation.WEP_Encryption_Types.WEP128) }; 

        /// <summary>
        /// Single entry shown when the suite is none; the save never parses it, since its None case
        /// sets no encryption type.
        /// </summary>
        private string[] noneEncryptionStrings = { "none" }; 

        /// <summary>
        /// Number of hex key bytes getHexEncryptionField reads from the boxes: 5, 13 or 32. It is
        /// changed by changeEncryptionBoxFields for WEP and by the key type and encryption type
        /// handlers. It is copied into HexEncryptionKeySize both on save and during validation.
        /// </summary>
        private int hexPairsToSave = 32; 

        /// <summary>
        /// Source of the device events and target of FindDevice, CollectCurrentData,
        /// SetNetworkConfig and Shutdown; the constructor always assigns it.
        /// </summary>
        DeviceWithNetworkInterfaceController deviceController;
       
        /// <summary>
        /// May be null until a device connects; enterDeviceFoundDataNotInitialized creates one
        /// then.
        /// </summary>
        DeviceWithNetworkInterfaceModel deviceModel;
        /// <summary>
        /// Settings read from the model once it is initialized; the save builds a fresh
        /// NetworkInformation rather than editing this one.
        /// </summary>
        NetworkInformation networkInfo;
        /// <summary>
        /// Text carried from onControllerCommandComplete into setState, which shows it only for
        /// DataSaveFailure.
        /// </summary>
        String errorMessage;

        /// <summary>
        /// Read by the timer, the dialog checks and onControllerCommandComplete to decide whether
        /// an event still applies.
        /// </summary>
        DeviceState deviceState = DeviceState.NoDeviceSearchNotInitiated;

        /// <summary>
        /// Created on first use by displayInstructionDialog and then reused for every later
        /// showing.
        /// </summary>
        ConnectionInstructions instructionsForm;      

        /// <summary>
        /// Uses the default controller and leaves the model to be created when a device connects.
        /// </summary>
        public NetworkConfigForm()
            :this(null, null)
        {
        }

        public NetworkConfigForm(DeviceWithNetworkInterfaceController controller, DeviceWithNetworkInterfaceModel model)
        {
            // Controls must exist before any handler wired below can run, since every handler
            // writes to them.
            InitializeComponent();

            deviceModel = model;

            if (null == controller)
            {
                // With no controller injected, the default controller is built around this form.
                deviceController = new U30Controller(this);
            }
            else
            {
                deviceController = controller;
            }

            // Wired once here. When one of these events arrives off the UI thread, the setters it
            // reaches re-invoke themselves through Invoke.
            deviceController.DeviceConnected += new EventHandler(onControllerDeviceConnected);
            deviceController.SecondDeviceConnected += new EventHandler(onControllerSecondDeviceConnected);
            deviceController.DeviceDisconnected += new EventHandler(onControllerDeviceDisconnected);
            deviceController.ErrorDetected += new ExceptionEventHandler(onErrorDetected);
            deviceController.CommandComplete += new ExceptionEventHandler(onControllerCommandComplete);
        }



        /// <summary>
        /// Fills parms.HexEncryptionKey from the hex boxes in three blocks chosen by
        /// parms.HexEncryptionKeySize. Boxes 1 to 5 are read when the size is at least 5, boxes 6
        /// to 13 when it is at least 13, and boxes 14 to 32 when it is above 13. Each box is one
        /// byte parsed as base 16, so "0a" gives 10 and "FF" gives 255. Empty boxes are skipped and
        /// leave their byte at 0. Example: size 5 reads bytes 0 to 4 and never touches 5 to 31.
        /// </summary>
        private bool getHexEncryptionField(NetworkInformation parms)
        {
            // Always 32 bytes long whatever the size; only the first HexEncryptionKeySize entries
            // can be written.
            parms.HexEncryptionKey = new byte[32];

            // A size below 5 reads no box at all and returns true.
            if(parms.HexEncryptionKeySize >= 5)
            {
                try
                {
                    if(hexTextBox1.Text.Length != 0)
                        parms.HexEncryptionKey[0] = Convert.ToByte(hexTextBox1.Text, 16);
                    if(hexTextBox2.Text.Length != 0)
                        parms.HexEncryptionKey[1] = Convert.ToByte(hexTextBox2.Text, 16);
                    if(hexTextBox3.Text.Length != 0)
                        parms.HexEncryptionKey[2] = Convert.ToByte(hexTextBox3.Text, 16);
                    if(hexTextBox4.Text.Length != 0)
                        parms.HexEncryptionKey[3] = Convert.ToByte(hexTextBox4.Text, 16);
                    if(hexTextBox5.Text.Length != 0)
                        parms.HexEncryptionKey[4] = Convert.ToByte(hexTextBox5.Text, 16);
                }
                catch(Exception e) when (e is ArgumentOutOfRangeException || e is FormatException)
                {
                    // A box that is not valid hex, such as "g", drops the whole key, and false
                    // tells the caller (for example isHexEncryptionKeyValid) that parsing failed.
                    parms.HexEncryptionKey = null;
                    return false;
                }
            }

            // The 13 byte block covers secondHexPanel (boxes 6 to 8) and thirdHexPanel (boxes 9 to
            // 13).
            if(parms.HexEncryptionKeySize >= 13)
            {
                try
                {
                    if(hexTextBox6.Text.Length != 0)
                        parms.HexEncryptionKey[5] = Convert.ToByte(hexTextBox6.Text, 16);
                    if(hexTextBox7.Text.Length != 0)
                        parms.HexEncryptionKey[6] = Convert.ToByte(hexTextBox7.Text, 16);
                    if(hexTextBox8.Text.Length != 0)
                        parms.HexEncryptionKey[7] = Convert.ToByte(hexTextBox8.Text, 16);
                    if(hexTextBox9.Text.Length != 0)
                        parms.HexEncryptionKey[8] = Convert.ToByte(hexTextBox9.Text, 16);
                    if(hexTextBox10.Text.Length != 0)
                        parms.HexEncryptionKey[9] = Convert.ToByte(hexTextBox10.Text, 16);
                    if(hexTextBox11.Text.Length != 0)
                        parms.HexEncryptionKey[10] = Convert.ToByte(hexTextBox11.Text, 16);
                    if(hexTextBox12.Text.Length != 0)
                        parms.HexEncryptionKey[11] = Convert.ToByte(hexTextBox12.Text, 16);
                    if(hexTextBox13.Text.Length != 0)
                        parms.HexEncryptionKey[12] = Convert.ToByte(hexTextBox13.Text, 16);
                }
                catch(Exception e) when (e is ArgumentOutOfRangeException || e is FormatException)
                {
                    parms.HexEncryptionKey = null;
                    return false;
                }
            }

            // With the sizes this form sets, only 32 reaches this block, which covers
            // fourthHexPanel (14 to 16) and fifthHexPanel (17 to 32).
            if(parms.HexEncryptionKeySize > 13)
            {
                try
                {
                    if(hexTextBox14.Text.Length != 0)
                        parms.HexEncryptionKey[13] = Convert.ToByte(hexTextBox14.Text, 16);
                    if(hexTextBox15.Text.Length != 0)
                        parms.HexEncryptionKey[14] = Convert.ToByte(hexTextBox15.Text, 16);
                    if(hexTextBox16.Text.Length != 0)
                        parms.HexEncryptionKey[15] = Convert.ToByte(hexTextBox16.Text, 16);
                    if(hexTextBox17.Text.Length != 0)
                        parms.HexEncryptionKey[16] = Convert.ToByte(hexTextBox17.Text, 16);
                    if(hexTextBox18.Text.Length != 0)
                        parms.HexEncryptionKey[17] = Convert.ToByte(hexTextBox18.Text, 16);
                    if(hexTextBox19.Text.Length != 0)
                        parms.HexEncryptionKey[18] = Convert.ToByte(hexTextBox19.Text, 16);
                    if(hexTextBox20.Text.Length != 0)
                        parms.HexEncryptionKey[19] = Convert.ToByte(hexTextBox20.Text, 16);
                    if(hexTextBox21.Text.Length != 0)
                        parms.HexEncryptionKey[20] = Convert.ToByte(hexTextBox21.Text, 16);
                    if(hexTextBox22.Text.Length != 0)
                        parms.HexEncryptionKey[21] = Convert.ToByte(hexTextBox22.Text, 16);
                    if(hexTextBox23.Text.Length != 0)
                        parms.HexEncryptionKey[22] = Convert.ToByte(hexTextBox23.Text, 16);
                    if(hexTextBox24.Text.Length != 0)
                        parms.HexEncryptionKey[23] = Convert.ToByte(hexTextBox24.Text, 16);
                    if(hexTextBox25.Text.Length != 0)
                        parms.HexEncryptionKey[24] = Convert.ToByte(hexTextBox25.Text, 16);
                    if(hexTextBox26.Text.Length != 0)
                        parms.HexEncryptionKey[25] = Convert.ToByte(hexTextBox26.Text, 16);
                    if(hexTextBox27.Text.Length != 0)
                        parms.HexEncryptionKey[26] = Convert.ToByte(hexTextBox27.Text, 16);
                    if(hexTextBox28.Text.Length != 0)
                        parms.HexEncryptionKey[27] = Convert.ToByte(hexTextBox28.Text, 16);
                    if(hexTextBox29.Text.Length != 0)
                        parms.HexEncryptionKey[28] = Convert.ToByte(hexTextBox29.Text, 16);
                    if(hexTextBox30.Text.Length != 0)
                        parms.HexEncryptionKey[29] = Convert.ToByte(hexTextBox30.Text, 16);
                    if(hexTextBox31.Text.Length != 0)
                        parms.HexEncryptionKey[30] = Convert.ToByte(hexTextBox31.Text, 16);
                    if(hexTextBox32.Text.Length != 0)
                        parms.HexEncryptionKey[31] = Convert.ToByte(hexTextBox32.Text, 16);
                }
                catch(Exception e) when (e is ArgumentOutOfRangeException || e is FormatException)
                {
                    parms.HexEncryptionKey = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Pushes one NetworkInformation into the controls. The WIFI group is enabled and filled
        /// only when the model reports wifi; otherwise it stays disabled as the designer left it.
        /// The order of the last three calls matters. setIpAddress picks the DHCP radio, whose
        /// CheckedChanged enables or disables netmaskPanel. setNetmask then reads
        /// netmaskPanel.Enabled to choose between 255 in each box and empty boxes when no mask is
        /// given.
        /// </summary>
        private void displayNetworkData(NetworkInformation parms)
        {
            setMacAddress(parms.MacAddress);

            if (deviceModel.WifiPresent())
            {
                enableWifiPanel();

                setNetworkName(parms.Ssid);
                // ToString gives the enum name, which setSecurityComboBox matches by prefix: WPA2
                // finds "WPA2/802.11i" and None finds "none". Selecting the item also raises
                // SelectedIndexChanged, which rebuilds the encryption list.
                setSecurityComboBox(parms.SecuritySuite.ToString());
                
                // Called directly as well, so the list and the WEP panels match the suite before
                // the stored encryption type is selected below.
                changeEncryptionBoxFields(parms.SecuritySuite);

                switch (parms.SecuritySuite)
                {
                    case NetworkInformation.Security_Suites.WPA2:
                        setEncryptionTypeComboBox(EnumWithDescription.GetDescription(parms.Wpa2EncryptionType)); 
                        break;
                    case NetworkInformation.Security_Suites.WPA:
                        setEncryptionTypeComboBox(EnumWithDescription.GetDescription(parms.WpaEncryptionType)); 
                        break;
                    case NetworkInformation.Security_Suites.WEP:
                        setEncryptionTypeComboBox(EnumWithDescription.GetDescription(parms.WepEncryptionType)); 
                        // The combo box holds "1" to "4" at indexes 0 to 3, so a stored key index
                        // of 3 selects index 2.
                        setEncryptionKeyIndexComboBox(parms.EncryptionKeyIndex - 1);
                        // Used directly as the combo index: 0 is open/none, 1 is shared.
                        setAuthenticationComboBox(parms.Authentication);
                        break;
                    case NetworkInformation.Security_Suites.None:
                        setEncryptionTypeComboBox(noneEncryptionStrings[0]); 
                        break;
                }
            }

            setIpAddress(parms.Ip);
            setNetmask(parms.Netmask);
            setGateway(parms.GatewayIp);

        }


        #region State Machine
        /// <summary>
        /// Records the new state, sets the status text and runs the matching enter method, in that
        /// order. An enter method that checks deviceState or calls setState again therefore sees
        /// the state just entered. Calls can nest: enterNoDeviceSearchNotInitiated moves on to
        /// SearchingForDevice from inside this call.
        /// </summary>
        private void setState(DeviceState newState)
        {
            switch (newState)
            {
                case DeviceState.NoDeviceSearchNotInitiated:
                    {
                        deviceState = newState;
                        setStatusLabel(" ");
                        enterNoDeviceSearchNotInitiated();
                    }
                    break;
                case DeviceState.SearchingForDevice:
                    {
                        deviceState = newState;
                        // No enter method here; whichever method moved to this state starts the
                        // search and the timer itself.
                        setStatusLabel("Searching for data logger device");
                    }
                    break;
                case DeviceState.DeviceNotFound:
                    {
                        deviceState = newState;
                        setStatusLabel("Data logger not found");
                        enterDeviceNotFound();
                    }
                    break;
                case DeviceState.DeviceFoundDataNotInitialized:
                    {
                        deviceState = newState;
                        setStatusLabel("Reading data from data logger");
                        enterDeviceFoundDataNotInitialized();
                    }
                    break;
                case DeviceState.SecondDeviceFound:
                    {
                        deviceState = newState;
                        setStatusLabel("Multiple loggers connected. Please disconnect all but one logger and restart this program");
                        enterSecondDeviceFound();
                    }
                    break;
                case DeviceState.DeviceFoundDataInitialized:
                    // Re-entering this state is ignored, so a repeated ModelInitialized does not
                    // redisplay the data over edits in progress.
                    if (deviceState != DeviceState.DeviceFoundDataInitialized)
                    {
                        deviceState = newState;
                        setStatusLabel(" ");
                        enterDeviceFoundDataInitialized();
                    }
                    break;
                case DeviceState.DataSaveInProcess:
                    {
                        deviceState = newState;
                        setStatusLabel("Saving configuration information");
                        enterDataSaveInProgress();
                    }
                    break;
                case DeviceState.DataSaveComplete:
                    {
                        deviceState = newState;
                        // The only state that changes the label colour; statusLabel starts Crimson
                        // from the designer, and nothing here sets it back.
                        setStatusLabel(Color.Green, "Networking configuration saved. Reset your logger for the changes to take affect");
                        enterDataSaveComplete();
                    }
                    break;
                case DeviceState.DataSaveFailure:
                    {
                        deviceState = newState;
                        // errorMessage must be assigned before this state is set;
                        // onControllerCommandComplete does that with the exception text.
                        setStatusLabel(errorMessage);
                        enterDataSaveFailure();
                    }
                    break;
                case DeviceState.InternalError:
                    {
                        deviceState = newState;
                        setStatusLabel("Error detected while communicating with the logger. Please power down your logger, reconnect it to USB and power it back up prior to restarting this program.");
                        enterInternalError();
                    }
                    break;
                case DeviceState.DeviceDisconnected:
                    {
                        deviceState = newState;
                        setStatusLabel("Data logger disconnected");
                        enterDeviceDisconnected();
                    }
                    break;
            }
        }

        private void enterNoDeviceSearchNotInitiated()
        {
            // Blocks until the instructions dialog closes. It closes in one of three ways: the
            // user's OK, Cancel (which exits the application), or
            // enterDeviceFoundDataNotInitialized clicking its start button.
            displayInstructionDialog(); 
            // The state is tested again here because the dialog may have been closed by a device
            // connection, not by the user. Cancel has already closed and disposed this window.
            if (deviceState == DeviceState.NoDeviceSearchNotInitiated && !this.IsDisposed)
            {
                // The state is set before FindDevice and the timer, because deviceSearchTimedOut
                // acts only in SearchingForDevice. A connect that arrives after this moves the
                // state on, and the later tick then does nothing.
                setState(DeviceState.SearchingForDevice);
                deviceController.FindDevice();
                // Starts the 5000 ms search timeout; deviceSearchTimedOut stops the timer on its
                // first tick.
                deviceSearchTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the instructions again and, unless a device connected meanwhile, returns to
        /// searching with a fresh 5 second timeout. FindDevice is not called again here.
        /// </summary>
        private void enterDeviceNotFound()
        {
            // Stopped while the modal dialog is open, because its message loop would otherwise
            // keep delivering ticks.
            deviceSearchTimer.Enabled = false;
            displayInstructionDialog();
            // A device that connects while the dialog is open changes the state, and searching
            // must not resume then.
            if (deviceState == DeviceState.DeviceNotFound)
            {
                setState(DeviceState.SearchingForDevice);
                deviceSearchTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on connect. It makes sure a model exists and closes the instructions dialog if it
        /// is still waiting. It then asks the controller to read the device into the model, and the
        /// result arrives through ModelInitialized.
        /// </summary>
        private void enterDeviceFoundDataNotInitialized()
        {
            if (null == deviceModel)
            {
                deviceModel = new U30Device();
            }

            // Clicking the dialog's start button lets the blocked ShowDialog in
            // enterNoDeviceSearchNotInitiated or enterDeviceNotFound return. Their state checks
            // then fail, because the state is already DeviceFoundDataNotInitialized, so no new
            // search starts.
            if (instructionsForm.Visible)
            {
                instructionsForm.startButton.PerformClick();
            }

            // Subscribed before CollectCurrentData, so a ModelInitialized raised during that call
            // still reaches onDataModelInitialized.
            deviceModel.ModelInitialized += new EventHandler(onDataModelInitialized);
            deviceController.CollectCurrentData(deviceModel);
            
        }

        /// <summary>
        /// Editing is locked and the controller shut down; the status text set by setState asks the
        /// user to restart with one logger.
        /// </summary>
        private void enterSecondDeviceFound()
        {
            disableControls();
            deviceController.Shutdown();
        }

        /// <summary>
        /// Reads the settings, shows them and enables editing last, so the validators that
        /// enableControls sets off see the displayed values.
        /// </summary>
        private void enterDeviceFoundDataInitialized()
        {
            networkInfo = deviceModel.GetNetworkInterfaceParams();
            displayNetworkData(networkInfo);
            enableControls();
        }

        /// <summary>
        /// Builds a new NetworkInformation from the controls and hands it to SetNetworkConfig. The
        /// outcome comes back through CommandComplete while the state is DataSaveInProcess.
        /// Controls are disabled first so nothing changes while the values are read and sent.
        /// </summary>
        private void enterDataSaveInProgress()
        {
            disableControls();

            NetworkInformation newNetworkInfo = new NetworkInformation();

            // The SSID is copied even when the device has no wifi.
            newNetworkInfo.Ssid = networkNameTextBox.Text;

            if (deviceModel.WifiPresent())
            {
                newNetworkInfo.WlanEnabled = true;

                // The combo text is a description; EnumWithDescription.Parse turns it back into
                // the enum, which is why the lists hold descriptions.
                newNetworkInfo.SecuritySuite = (NetworkInformation.Security_Suites)EnumWithDescription.Parse(typeof(NetworkInformation.Security_Suites), securitySuiteComboBox.Text); 

                switch (newNetworkInfo.SecuritySuite)
                {
                    case NetworkInformation.Security_Suites.WPA2:
                        newNetworkInfo.Wpa2EncryptionType = (NetworkInformation.WPA2_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WPA2_Encryption_Types), encryptionTypeComboBox.Text); 
                        break;
                    case NetworkInformation.Security_Suites.WPA:
                        newNetworkInfo.WpaEncryptionType = (NetworkInformation.WPA_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WPA_Encryption_Types), encryptionTypeComboBox.Text); 
                        break;
                    case NetworkInformation.Security_Suites.WEP:
                        newNetworkInfo.WepEncryptionType = (NetworkInformation.WEP_Encryption_Types)EnumWithDescription.Parse(typeof(NetworkInformation.WEP_Encryption_Types), encryptionTypeComboBox.Text); 
                        break;

                    case NetworkInformation.Security_Suites.None:
                        break;
                }

                // Taken from the sizing handlers' last choice, so it matches the hex boxes the
                // user saw: 5, 13 or 32.
                newNetworkInfo.HexEncryptionKeySize = hexPairsToSave;

                // A blank or whitespace-only entry is sent as null rather than as text; the form's
                // note says an empty key keeps the last saved one.
                if (String.IsNullOrWhiteSpace(encryptionKeyTextBox.Text))
                {
                    newNetworkInfo.PassphraseEncryptionKey = null;
                }
                else
                {
                    newNetworkInfo.PassphraseEncryptionKey = encryptionKeyTextBox.Text;
                }

                if (encryptionKeyTypeHexRadioButton.Checked)
                {
                    newNetworkInfo.EncryptionKeyType = NetworkInformation.Encryption_Key_Type.Hex;
                    // applyButton_Click already checked these boxes through isFormValid with the
                    // same size; a box that fails to parse leaves HexEncryptionKey null.
                    getHexEncryptionField(newNetworkInfo);
                }
                else
                {
                    newNetworkInfo.EncryptionKeyType = NetworkInformation.Encryption_Key_Type.Passphrase;
                }

                if (newNetworkInfo.SecuritySuite == NetworkInformation.Security_Suites.WEP)
                {
                    // Combo index 0 to 3 becomes key index 1 to 4; displayNetworkData subtracts
                    // the 1 again.
                    newNetworkInfo.EncryptionKeyIndex = encryptionKeyIndexComboBox.SelectedIndex + 1;
                    newNetworkInfo.Authentication = authenticationKeyComboBox.SelectedIndex;
                }

                // These radio settings have no controls on the form and are sent with the same
                // values on every save.
                newNetworkInfo.TopologyType = NetworkInformation.Topology_Types.Infrastructure;
                newNetworkInfo.TxDataRateType = NetworkInformation.TX_Data_Rate_Types.Fixed;

                newNetworkInfo.TxDataRate = NetworkInformation.TX_Data_Rates.Mbps_54;
                newNetworkInfo.MinTxDataRate = NetworkInformation.TX_Data_Rates.Mbps_1;
                newNetworkInfo.EnablePowerManagement = true;
                newNetworkInfo.EnableSoftApRoaming = false;
                newNetworkInfo.MaxFailedPackets = 6;
            }
            else
            {
                // Without wifi only WlanEnabled is set among the wireless fields; the rest keep
                // their NetworkInformation defaults.
                newNetworkInfo.WlanEnabled = false;
            }

            // Static addressing. Each octet box goes through byte.Parse, so an empty box or a
            // value such as 300 throws and takes the catch branch for that address.
            if (dhcpDisabledRadioButton.Checked)
            {
                try
                {
                    newNetworkInfo.Ip = new IPAddress(new byte[] { byte.Parse(ipAddr1TextBox.Text), byte.Parse(ipAddr2TextBox.Text), byte.Parse(ipAddr3TextBox.Text), byte.Parse(ipAddr4TextBox.Text) });
                }
                catch
                {
                    // The same address the DHCP branch sends. setIpAddress treats any address
                    // whose first two bytes are 0 as DHCP enabled, so this reads back as DHCP.
                    newNetworkInfo.Ip = new IPAddress(new byte[] { 0, 0, 5, 0 }); 
                }

                try
                {
                    newNetworkInfo.GatewayIp = new IPAddress(new byte[] { byte.Parse(gateway1TextBox.Text), byte.Parse(gateway2TextBox.Text), byte.Parse(gateway3TextBox.Text), byte.Parse(gateway4TextBox.Text) });
                }
                catch
                {
                    // An unparsable gateway is sent as null, as in the DHCP case.
                    newNetworkInfo.GatewayIp = null;
                }

                try
                {
                    newNetworkInfo.Netmask = new IPAddress(new byte[] { byte.Parse(netmask1TextBox.Text), byte.Parse(netmask2TextBox.Text), byte.Parse(netmask3TextBox.Text), byte.Parse(netmask4TextBox.Text) });
                }
                catch
                {
                    newNetworkInfo.Netmask = null;
                }
            }
            else
            {
                // With DHCP selected the octet boxes are ignored, and netmask and gateway are sent
                // as null.
                newNetworkInfo.Ip = new IPAddress(new byte[] { 0, 0, 5, 0 });
                newNetworkInfo.Netmask = null;
                newNetworkInfo.GatewayIp = null;
            }

            // Completion or failure arrives later through CommandComplete, handled by
            // onControllerCommandComplete.
            deviceController.SetNetworkConfig(newNetworkInfo);
        }

        private void enterDataSaveComplete()
        {
            // Editing stays locked and the controller is shut down, so Quit is the only working
            // button afterwards.
            disableControls();
            deviceController.Shutdown();
        }

        private void enterDataSaveFailure()
        {
            disableControls();
            deviceController.Shutdown();
        }

        private void enterInternalError()
        {
            disableControls();
            deviceController.Shutdown();
        }

        /// <summary>
        /// A disconnect ends the session the same way; no new search is started.
        /// </summary>
        private void enterDeviceDisconnected()
        {
            disableControls();
            deviceController.Shutdown();
        }


        #endregion

        #region Thread-safe control setting functions

        /// <summary>
        /// Delegate types the setters below use to call themselves again through Invoke when they
        /// run off the UI thread.
        /// </summary>
        delegate void noParameterDelegate();
        delegate void setStringDataDelegate(string s);
        delegate void setIntDataDelegate(int i);
        delegate void setIpAddrDelegate(IPAddress ip);
        delegate void setColorAndStringDataDelegate(Color color, string s);
        delegate void setEncryptionComboBoxDelegate(NetworkInformation.Security_Suites securitySuite);
        delegate void setBoolDelegate(bool b);


        /// <summary>
        /// Unlocks editing after data is shown. Invoke is synchronous, so a call from another
        /// thread returns only after the controls have changed. The WIFI group itself is not
        /// touched here; displayNetworkData enables it only for wifi devices.
        /// </summary>
        private void enableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new noParameterDelegate(enableControls));
            }
            else
            {
                networkNamePanel.Enabled = true;
                securitySuitePanel.Enabled = true; 
                encryptionKeyTypePanel.Enabled = true;
                encryptionKeyPassphrasePanel.Enabled = true;
                encryptionKeyHexPanel.Enabled = true;
                encryptionTypePanel.Enabled = true;
                dhcpPanel.Enabled = true;
                // The static address panels follow the DHCP radio. Changing their Enabled raises
                // EnabledChanged on the octet boxes inside, which reruns the IP, netmask and
                // gateway validators.
                if (dhcpEnabledRadioButton.Checked)
                {
                    ipControlsPanel.Enabled = false;
                    netmaskPanel.Enabled = false;
                    gatewayPanel.Enabled = false;
                }
                else
                {
                    ipControlsPanel.Enabled = true;
                    netmaskPanel.Enabled = true;
                    gatewayPanel.Enabled = true;
                }
                encryptionKeyIndexPanel.Enabled = true;
                authenticationKeyPanel.Enabled = true;
                // Set last, so Apply ends enabled whatever the validators triggered above decided;
                // applyButton_Click checks isFormValid again before saving.
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Locks every editing panel and Apply. The static address panels are disabled whatever the
        /// DHCP choice, and their validators then pass because they check only enabled panels.
        /// </summary>
        private void disableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new noParameterDelegate(disableControls));
            }
            else
            {
                networkNamePanel.Enabled = false;
                securitySuitePanel.Enabled = false; 
                encryptionKeyPassphrasePanel.Enabled = false;
                encryptionKeyTypePanel.Enabled = false;
                encryptionKeyHexPanel.Enabled = false;
                encryptionTypePanel.Enabled = false;
                dhcpPanel.Enabled = false;
                ipControlsPanel.Enabled = false;
                netmaskPanel.Enabled = false;
                gatewayPanel.Enabled = false;
                applyButton.Enabled = false;
                encryptionKeyIndexPanel.Enabled = false;
                authenticationKeyPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Called from displayNetworkData, and only when the model reports wifi.
        /// </summary>
        private void enableWifiPanel()
        {
            if (wifiGroupBox.InvokeRequired)
            {
                this.Invoke(new noParameterDelegate(enableWifiPanel));
            }
            else
            {
                wifiGroupBox.Enabled = true;
            }
        }

        private void disableWifiPanel()
        {
            if (wifiGroupBox.InvokeRequired)
            {
                this.Invoke(new noParameterDelegate(disableWifiPanel));
            }
            else
            {
                wifiGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the connection instructions modally on the UI thread. A form closed after
        /// ShowDialog is hidden rather than disposed, so enterDeviceNotFound can show this single
        /// instance again.
        /// </summary>
        private void displayInstructionDialog()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new noParameterDelegate(displayInstructionDialog));
            }
            else
            {
                if (instructionsForm == null)
                {
                    instructionsForm = new ConnectionInstructions();
                }
                // Cancel ends the application. Any other result returns to the caller, which
                // checks deviceState before it searches.
                if (DialogResult.Cancel == instructionsForm.ShowDialog())
                {
                    Application.Exit();
                }
            }
        }


        #region Display data in forms
        /// <summary>
        /// Every setter in this region follows one pattern: off the UI thread it re-invokes itself
        /// with the same argument through Invoke, otherwise it writes the control.
        /// </summary>
        private void setMacAddress(string s)
        {
            if (macAddressLabel.InvokeRequired)
            {
                this.Invoke(new setStringDataDelegate(setMacAddress), new object[] { s });
            }
            else
            {
                macAddressLabel.Text = s;
            }
        }
        private void setNetworkName(string s)
        {
            if (networkNameTextBox.InvokeRequired)
            {
                this.Invoke(new setStringDataDelegate(setNetworkName), new object[] { s });
            }
            else
            {
                networkNameTextBox.Text = s;
            }
        }

        private void setIpAddress(IPAddress ip)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setIpAddrDelegate(setIpAddress), new object[] { ip });
            }
            else
            {
                if (ip == null)
                {
                    // When the choice changes, dhcpDisabledRadioButton raises CheckedChanged, and
                    // its handler enables or disables the IP, netmask and gateway panels through
                    // setDhcp.
                    dhcpEnabledRadioButton.Checked = true;
                    ipAddr1TextBox.Clear();
                    ipAddr2TextBox.Clear();
                    ipAddr3TextBox.Clear();
                    ipAddr4TextBox.Clear();
                }
                else
                {
                    // For an IPv4 address GetAddressBytes returns four bytes in network order,
                    // which match the four boxes left to right.
                    byte[] ip_bytes = ip.GetAddressBytes();

                    if ((ip_bytes[0] == 0) && (ip_bytes[1] == 0))
                    {
                        ipAddr1TextBox.Clear();
                        ipAddr2TextBox.Clear();
                        ipAddr3TextBox.Clear();
                        ipAddr4TextBox.Clear();
                        dhcpEnabledRadioButton.Checked = true;
                    }
                    else
                    {
                        dhcpDisabledRadioButton.Checked = true;
                        ipAddr1TextBox.Text = ip_bytes[0].ToString();
                        ipAddr2TextBox.Text = ip_bytes[1].ToString();
                        ipAddr3TextBox.Text = ip_bytes[2].ToString();
                        ipAddr4TextBox.Text = ip_bytes[3].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// A missing mask fills 255 into every box when netmaskPanel is enabled, and clears the
        /// boxes when DHCP has disabled it. A mask that is present is written octet by octet.
        /// netmaskPanel.Enabled comes from the radio change that setIpAddress makes, which
        /// displayNetworkData runs first. Example: static address with no mask shows
        /// 255.255.255.255.
        /// </summary>
        private void setNetmask(IPAddress mask)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setIpAddrDelegate(setNetmask), new object[] { mask });
            }
            else
            {
                if (null == mask)
                {
                    if (netmaskPanel.Enabled)
                    {
                        netmask1TextBox.Text = "255";
                        netmask2TextBox.Text = "255";
                        netmask3TextBox.Text = "255";
                        netmask4TextBox.Text = "255";
                    }
                    else
                    {
                        netmask1TextBox.Clear();
                        netmask2TextBox.Clear();
                        netmask3TextBox.Clear();
                        netmask4TextBox.Clear();
                    }
                }
                else
                {
                    byte[] netmask = mask.GetAddressBytes();

                    netmask1TextBox.Text = netmask[0].ToString();
                    netmask2TextBox.Text = netmask[1].ToString();
                    netmask3TextBox.Text = netmask[2].ToString();
                    netmask4TextBox.Text = netmask[3].ToString();
                }
            }
        }

        /// <summary>
        /// Null clears the boxes; while static addressing is on, isGatewayValid then keeps Apply
        /// off until a gateway is entered.
        /// </summary>
        private void setGateway(IPAddress gw)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setIpAddrDelegate(setGateway), new object[] { gw });
            }
            else
            {
                if (gw == null)
                {
                    gateway1TextBox.Clear();
                    gateway2TextBox.Clear();
                    gateway3TextBox.Clear();
                    gateway4TextBox.Clear();
                }
                else
                {
                    byte[] ip_bytes = gw.GetAddressBytes();
                    gateway1TextBox.Text = ip_bytes[0].ToString();
                    gateway2TextBox.Text = ip_bytes[1].ToString();
                    gateway3TextBox.Text = ip_bytes[2].ToString();
                    gateway4TextBox.Text = ip_bytes[3].ToString();
                }
            }
        }

        /// <summary>
        /// Two-argument form, used only for the green success message; the one-argument form keeps
        /// the current colour.
        /// </summary>
        private void setStatusLabel(Color color, string s)
        {
            if (statusLabel.InvokeRequired)
            {
                this.Invoke(new setColorAndStringDataDelegate(setStatusLabel), new object[] { color, s });
            }
            else
            {
                statusLabel.ForeColor = color;
                statusLabel.Text = s;
            }
        }

        private void setStatusLabel(string s)
        {
            if (statusLabel.InvokeRequired)
            {
                this.Invoke(new setStringDataDelegate(setStatusLabel), new object[] { s });
            }
            else
            {
                statusLabel.Text = s;
            }
        }

        /// <summary>
        /// FindString matches the start of the item text without regard to case and returns the
        /// first hit in list order, or -1 when nothing matches. Setting -1 clears the selection.
        /// "WPA" finds the WPA item rather than "WPA2/802.11i" because WPA comes first in the list.
        /// </summary>
        private void setSecurityComboBox(string s)
        {
            if (securitySuiteComboBox.InvokeRequired)
            {
                this.Invoke(new setStringDataDelegate(setSecurityComboBox), new object[] { s });
            }
            else
            {
                int i = securitySuiteComboBox.FindString(s);

                securitySuiteComboBox.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Rebuilds the encryption type list for a suite and resets the WEP-only panels. The list
        /// is cleared and the index and authentication panels hidden first. Only WEP shows them
        /// again, with key index "1" and shared authentication preselected, the first three hex
        /// panels shown and hexPairsToSave set to 13. For other suites, sizing is left to the
        /// encryption type handler, which the selection at the end triggers when hex is the key
        /// type.
        /// </summary>
        private void changeEncryptionBoxFields(NetworkInformation.Security_Suites securitySuite)
        {
            if (encryptionTypeComboBox.InvokeRequired)
            {
                this.Invoke(new setEncryptionComboBoxDelegate(changeEncryptionBoxFields), new object[] { securitySuite });
            }
            else
            {
                string stringToSelect = ""; 
                
                encryptionTypeComboBox.Items.Clear();
                encryptionKeyIndexPanel.Visible = false;
                authenticationKeyPanel.Visible = false;

                switch (securitySuite)
                {
                    case NetworkInformation.Security_Suites.WPA2:
                        encryptionTypeComboBox.Items.AddRange(wpa2EncryptionStrings);
                        stringToSelect = wpa2EncryptionStrings[0];
                        break;

                    case NetworkInformation.Security_Suites.WPA:
                        encryptionTypeComboBox.Items.AddRange(wpaEncryptionStrings);
                        stringToSelect = wpaEncryptionStrings[0];
                        break;

                    case NetworkInformation.Security_Suites.WEP:
                        encryptionTypeComboBox.Items.AddRange(wepEncryptionStrings);
                        // Index 1 of the WEP list is preselected, which matches the 13 byte hex
                        // layout set just below.
                        stringToSelect = wepEncryptionStrings[1];

                        encryptionKeyIndexPanel.Visible = true;
                        authenticationKeyPanel.Visible = true;
                        encryptionKeyIndexComboBox.SelectedIndex = 0;
                        authenticationKeyComboBox.SelectedIndex = 1;

                        firstHexPanel.Visible = true;
                        secondHexPanel.Visible = true;
                        thirdHexPanel.Visible = true;
                        fourthHexPanel.Visible = false;
                        fifthHexPanel.Visible = false;
                        hexPairsToSave = 13;
                        break;

                    case NetworkInformation.Security_Suites.None:
                        encryptionTypeComboBox.Items.AddRange(noneEncryptionStrings);
                        stringToSelect = noneEncryptionStrings[0];
                        break;
                }

                setEncryptionTypeComboBox(stringToSelect);
                
            }
        }

        /// <summary>
        /// Selects by prefix like setSecurityComboBox. Setting SelectedIndex raises
        /// encryptionTypeComboBox_SelectedIndexChanged, which resizes the hex panels when the hex
        /// key type is chosen.
        /// </summary>
        private void setEncryptionTypeComboBox(string s)
        {
            if (encryptionTypeComboBox.InvokeRequired)
            {
                this.Invoke(new setStringDataDelegate(setEncryptionTypeComboBox), new object[] { s });
            }
            else
            {
                int i = encryptionTypeComboBox.FindString(s);
               
                encryptionTypeComboBox.SelectedIndex = i;
            }
        }

        /// <summary>
        /// The four items allow SelectedIndex -1 to 3; displayNetworkData passes the stored index
        /// minus one.
        /// </summary>
        private void setEncryptionKeyIndexComboBox(int i)
        {
            if (encryptionKeyIndexComboBox.InvokeRequired)
            {
                this.Invoke(new setIntDataDelegate(setEncryptionKeyIndexComboBox), new object[] { i });
            }
            else
            {
                encryptionKeyIndexComboBox.SelectedIndex = i;
            }
        }

        private void setAuthenticationComboBox(int i)
        {
            if (authenticationKeyComboBox.InvokeRequired)
            {
                this.Invoke(new setIntDataDelegate(setAuthenticationComboBox), new object[] { i });
            }
            else
            {
                authenticationKeyComboBox.SelectedIndex = i;
            }
        }

        /// <summary>
        /// True locks the static address panels and false unlocks them; each change reruns the
        /// matching validators through EnabledChanged on the boxes inside.
        /// </summary>
        private void setDhcp(bool dhcp)
        {
            if (dhcpPanel.InvokeRequired)
            {
                this.Invoke(new setBoolDelegate(setDhcp), new object[] { dhcp });
            }
            else
            {
                if (dhcp)
                {
                    ipControlsPanel.Enabled = false;
                    netmaskPanel.Enabled = false;
                    gatewayPanel.Enabled = false;
                }
                else
                {
                    ipControlsPanel.Enabled = true;
                    netmaskPanel.Enabled = true;
                    gatewayPanel.Enabled =true ;
                }
            }
        }

        /// <summary>
        /// Enabled and Visible always move together here.
        /// </summary>
        private void setTestButtonVisibility(bool visibility)
        {
            if (testButton.InvokeRequired)
            {
                this.Invoke(new setBoolDelegate(setTestButtonVisibility), new object[] { visibility });
            }
            else
            {
                testButton.Enabled = visibility;
                testButton.Visible = visibility;
            }
        }

        /// <summary>
        /// The passphrase and hex panels share one position in the WIFI group, so exactly one is
        /// shown. Showing or hiding the hex panel raises its VisibleChanged, which reruns the hex
        /// key validator.
        /// </summary>
        private void setEncryptionKeyTypeToHex(bool hex)
        {
            if (encryptionKeyPassphrasePanel.InvokeRequired)
            {
                this.Invoke(new setBoolDelegate(setEncryptionKeyTypeToHex), new object[] { hex });
            }
            else
            {
                if (hex)
                {
                    encryptionKeyPassphrasePanel.Visible = false;
                    encryptionKeyHexPanel.Visible = true;
                }
                else
                {
                    encryptionKeyPassphrasePanel.Visible = true;
                    encryptionKeyHexPanel.Visible = false;
                }
            }
        }

        #endregion Display data in forms

        #endregion Thread-safe control setting functions


        #region Form/Control events

        /// <summary>
        /// The state machine starts on Shown, so the form is already on screen before the modal
        /// instructions dialog appears.
        /// </summary>
        private void configFormBecomesShown(object sender, EventArgs e)
        {
            setState(DeviceState.NoDeviceSearchNotInitiated);
        }

        //Event that's only valid while in state DeviceFoundDataNotInitialized and gets triggered when DataModel initialization complete
        private void onDataModelInitialized(object sender, EventArgs e)
        {
            // Only the current model moves the state on; events from any other sender are ignored.
            if (sender == deviceModel)
            {
                setState(DeviceState.DeviceFoundDataInitialized);
            }
        }

        /// <summary>
        /// Every window message is offered to the controller before normal processing; the null
        /// check covers any message that arrives while deviceController is still unset.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (null != deviceController)
            {
                deviceController.ParseMessages(ref m);
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The base call comes first so Handle is valid when the controller registers it; this also
        /// runs again whenever the handle is recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            deviceController.RegisterHandle(Handle);
        }

        /// <summary>
        /// Shutdown errors are swallowed so that Application.Exit always runs.
        /// </summary>
        private void quitButton_Click(object sender, EventArgs e)
        {
            try
            {
                deviceController.Shutdown();
            }
            catch
            {
            }
            Application.Exit();

        }

        /// <summary>
        /// Validation runs again at click time; a failure turns Apply off instead of saving.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (!isFormValid())
            {
                applyButton.Enabled = false;
            }
            else
            {
                applyButton.Enabled = true;
                setState(DeviceState.DataSaveInProcess);
            }
        }

        /// <summary>
        /// Acts as a one-shot: the timer is stopped on its first tick. The move to DeviceNotFound
        /// happens only if no device has changed the state during the 5 seconds.
        /// </summary>
        private void deviceSearchTimedOut(object sender, EventArgs e)
        {
            ((Timer)sender).Enabled = false;
            if (deviceState == DeviceState.SearchingForDevice)
            {
                setState(DeviceState.DeviceNotFound);
            }
        }

        /// <summary>
        /// Each controller event maps straight to a state, and setState marshals its control
        /// updates to the UI thread.
        /// </summary>
        public void onControllerDeviceConnected(object sender, EventArgs e)
        {
            setState(DeviceState.DeviceFoundDataNotInitialized);
        }

        public void onControllerSecondDeviceConnected(object sender, EventArgs e)
        {
            setState(DeviceState.SecondDeviceFound);
        }

        public void onControllerDeviceDisconnected(object sender, EventArgs e)
        {
            setState(DeviceState.DeviceDisconnected);
        }

        /// <summary>
        /// A command completion is expected only during a save. There, no error gives
        /// DataSaveComplete, and an error gives DataSaveFailure with the exception text. In any
        /// other state it is treated as an internal error, and outside the two reading states it is
        /// also traced.
        /// </summary>
        public void onControllerCommandComplete(object sender, Exception error)
        {
            if (deviceState == DeviceState.DataSaveInProcess)
            {
                if (error != null)
                {
                    errorMessage = error.Message;
                    setState(DeviceState.DataSaveFailure);
                }
                else
                {
                    setState(DeviceState.DataSaveComplete);
                }
            }
            else if (deviceState == DeviceState.DeviceFoundDataNotInitialized ||
                deviceState == DeviceState.DeviceFoundDataInitialized)
            {
                errorMessage = "Unexpected response received from device. Please disconnect all but one logger and restart this program.";
                setState(DeviceState.InternalError);
            }
            else
            {
                Trace.WriteLine("onControllerCommandComplete: Received command complete message with no save in progress");
                Trace.WriteLine("onControllerCommandComplete: error = " + (error != null ? error.Message : "none"));
                errorMessage = "Unexpected response received from device. Please disconnect all but one logger and restart this program.";
                setState(DeviceState.InternalError);
            }
        }

        /// <summary>
        /// The exception is not inspected; any reported error ends the session in InternalError.
        /// </summary>
        public void onErrorDetected(object sender, System.Exception e)
        {
            setState(DeviceState.InternalError);
        }


        /// <summary>
        /// Runs on every selection change, including the one setSecurityComboBox makes while data
        /// is displayed; the description text is parsed back to the suite.
        /// </summary>
        private void securitySuiteComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            NetworkInformation.Security_Suites securitySuite = (NetworkInformation.Security_Suites)EnumWithDescription.Parse(typeof(NetworkInformation.Security_Suites), securitySuiteComboBox.Text); 

            changeEncryptionBoxFields(securitySuite);
        }

        /// <summary>
        /// Wired only to the Disabled radio, but it fires on both changes because checking either
        /// radio in dhcpPanel clears the other; it reads the Enabled radio to decide.
        /// </summary>
        private void dhcpDisabledRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (dhcpEnabledRadioButton.Checked)
            {
                setDhcp(true);
            }
            else
            {
                setDhcp(false);
            }
        }

        /// <summary>
        /// Wired to the Passphrase radio, so it fires on both key type changes. Choosing Hex shows
        /// the hex panel and sizes it for the suite. WEP with the first encryption type uses 5
        /// bytes (first panel), other WEP types use 13 (first three panels), and WPA and WPA2 use
        /// 32 (all five). Choosing Passphrase hides all five sub-panels, which also turns off hex
        /// validation because isHexEncryptionKeyValid checks firstHexPanel.Visible.
        /// </summary>
        private void encryptionKeyTypePassphraseRadioButton_CheckedChanged(object sender, EventArgs e)
        {

            if (encryptionKeyTypeHexRadioButton.Checked)
            {
                setEncryptionKeyTypeToHex(true);

                NetworkInformation.Security_Suites securitySuite = (NetworkInformation.Security_Suites)EnumWithDescription.Parse(typeof(NetworkInformation.Security_Suites), securitySuiteComboBox.Text); 

                switch (securitySuite)
                {
                    case NetworkInformation.Security_Suites.WEP:
                        if (encryptionTypeComboBox.SelectedIndex == 0)
                        {
                            //Hex WEP 64 bit key
                            firstHexPanel.Visible = true;
                            secondHexPanel.Visible = false;
                            thirdHexPanel.Visible = false;
                            fourthHexPanel.Visible = false;
                            fifthHexPanel.Visible = false;
                            hexPairsToSave = 5;
                        }
                        else
                        {
                            //Hex WEP 128 bit key
                            firstHexPanel.Visible = true;
                            secondHexPanel.Visible = true;
                            thirdHexPanel.Visible = true;
                            fourthHexPanel.Visible = false;
                            fifthHexPanel.Visible = false;
                            hexPairsToSave = 13;
                        }
                        break;

                    case NetworkInformation.Security_Suites.WPA:
                        //Hex WPA encryption key
                        firstHexPanel.Visible = true;
                        secondHexPanel.Visible = true;
                        thirdHexPanel.Visible = true;
                        fourthHexPanel.Visible = true;
                        fifthHexPanel.Visible = true;
                        hexPairsToSave = 32;
                        break;

                    case NetworkInformation.Security_Suites.WPA2:
                        //Hex WPA2 encryption key
                        firstHexPanel.Visible = true;
                        secondHexPanel.Visible = true;
                        thirdHexPanel.Visible = true;
                        fourthHexPanel.Visible = true;
                        fifthHexPanel.Visible = true;
                        hexPairsToSave = 32;
                        break;
                    case NetworkInformation.Security_Suites.None:
                        // A suite of none leaves the panels and hexPairsToSave as they were.
                        break;
                }

            }
            else
            {
                setEncryptionKeyTypeToHex(false);

                firstHexPanel.Visible = false;
                secondHexPanel.Visible = false;
                thirdHexPanel.Visible = false;
                fourthHexPanel.Visible = false;
                fifthHexPanel.Visible = false;
            }
        }

        /// <summary>
        /// Allows at most two characters, hex digits only; backspace is always allowed. Each
        /// box therefore holds one byte, for example "FF" parses to 255.
        /// </summary>
        private void hexTwoCharacterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //allow backspace
            if (e.KeyChar != '\b')
            {
                //allow 2 hex characters total
                if (((TextBox)sender).Text.Length == 2)
                {
                    // Handled stops the box from inserting the key. Both checks always run, so a
                    // third character is blocked here even when the check below accepts it as hex.
                    e.Handled = true;
                }
            }


            //allow backspace
            if (e.KeyChar != '\b')
            {
                //allow 0-9
                if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
                {

                }
                //allow A-F
                else if ((e.KeyChar >= 'A') && (e.KeyChar <= 'F'))
                {
                }
                //allow a-f
                else if ((e.KeyChar >= 'a') && (e.KeyChar <= 'f'))
                {
                }
                else
                {
                    // Anything that is neither a hex digit nor backspace is dropped, so typed text
                    // stays hex.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Key filter shared by every IP, netmask and gateway octet box. A '.' jumps to the next
        /// box; otherwise only digits are accepted, at most three, and only while the digits so far
        /// followed by the new one stay at or below 255. Example: with "25" in the box, '5' gives
        /// 255 and is kept, while '6' gives 256 and is dropped. An empty box fails TryParse, so any
        /// first digit passes.
        /// </summary>
        private void ipAddressTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            string textBoxText = ((TextBox)sender).Text;

            //auto-tab after '.'
            if (e.KeyChar == '.')
            {
                // SendKeys queues a Tab so focus moves to the next octet box in tab order, and
                // Handled keeps the dot out of the text.
                SendKeys.Send("{TAB}");
                e.Handled = true;
            }
            else
            {
                //allow backspace
                if (e.KeyChar != '\b')
                {
                    //only accept 3 digit entries
                    if (textBoxText.Length == 3)
                        e.Handled = true;
                }

                //allow backspace; pasted text that is not a number is left to the form's validation
                int ipAddrFieldVal;
                if ((e.KeyChar != '\b') && Int32.TryParse(textBoxText, out ipAddrFieldVal))
                {
                    //convert new value to int
                    ipAddrFieldVal = (ipAddrFieldVal * 10) + (int)char.GetNumericValue(e.KeyChar);

                    // accept only up to 255
                    if (ipAddrFieldVal > 255)
                        e.Handled = true;
                }

                //allow backspace
                if (e.KeyChar != '\b')
                {
                    //allow only 0-9
                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                        e.Handled = true;
                }

            }
        }

        /// <summary>
        /// Resizes the hex key boxes when the encryption type changes and hex is the key type, with
        /// the same rules as the key type handler. For WEP, wepEncryptionStrings puts WEP64 at
        /// index 0.
        /// </summary>
        private void encryptionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (encryptionKeyTypeHexRadioButton.Checked)
            {
                NetworkInformation.Security_Suites securitySuite = (NetworkInformation.Security_Suites)EnumWithDescription.Parse(typeof(NetworkInformation.Security_Suites), securitySuiteComboBox.Text); 

                switch (securitySuite)
                {
                    case NetworkInformation.Security_Suites.WEP:
                        if (((ComboBox)sender).SelectedIndex == 0)
                        {
                            //Hex WEP 64 bit key
                            firstHexPanel.Visible = true;
                            secondHexPanel.Visible = false;
                            thirdHexPanel.Visible = false;
                            fourthHexPanel.Visible = false;
                            fifthHexPanel.Visible = false;
                            hexPairsToSave = 5;
                        }
                        else
                        {
                            //Hex WEP 128 bit key
                            firstHexPanel.Visible = true;
                            secondHexPanel.Visible = true;
                            thirdHexPanel.Visible = true;
                            fourthHexPanel.Visible = false;
                            fifthHexPanel.Visible = false;
                            hexPairsToSave = 13;
                        }
                        break;

                    case NetworkInformation.Security_Suites.WPA:
                        //Hex WPA encryption key
                        firstHexPanel.Visible = true;
                        secondHexPanel.Visible = true;
                        thirdHexPanel.Visible = true;
                        fourthHexPanel.Visible = true;
                        fifthHexPanel.Visible = true;
                        hexPairsToSave = 32;
                        break;

                    case NetworkInformation.Security_Suites.WPA2:
                        //Hex WPA2 encryption key
                        firstHexPanel.Visible = true;
                        secondHexPanel.Visible = true;
                        thirdHexPanel.Visible = true;
                        fourthHexPanel.Visible = true;
                        fifthHexPanel.Visible = true;
                        hexPairsToSave = 32;
                        break;
                }
            }
        }

        /// <summary>
        /// Leave, TextChanged and EnabledChanged of the four IP boxes all run the same check below.
        /// </summary>
        private void ipAddrTextBox_Leave(object sender, EventArgs e)
        {
            ipAddrTextBox_EnabledChanged(sender, e);
        }

        /// <summary>
        /// Shows or clears the IP error next to the fourth box and turns Apply off on failure. On
        /// success Apply comes on only if the whole form is valid, so clearing one error never
        /// overrides another field's error. Clear removes only this provider's errors, which is why
        /// each field group has its own provider.
        /// </summary>
        private void ipAddrTextBox_EnabledChanged(object sender, EventArgs e)
        {

            if (!isIpAddrValid())
            {
                ipAddressErrorProvider.SetError(ipAddr4TextBox, "IP Address must have all four digits set when DHCP is disabled");
                applyButton.Enabled = false;
            }
            else
            {
                ipAddressErrorProvider.Clear();

                if (isFormValid())
                {
                    applyButton.Enabled = true;
                }
            }

        }

        private void ipAddrTextBox_TextChanged(object sender, EventArgs e)
        {
            ipAddrTextBox_EnabledChanged(sender, e);
        }

        private bool isIpAddrValid()
        {
            if (ipControlsPanel.Enabled)
            {
                if (String.IsNullOrWhiteSpace(ipAddr1TextBox.Text) ||
                    String.IsNullOrWhiteSpace(ipAddr2TextBox.Text) ||
                    String.IsNullOrWhiteSpace(ipAddr3TextBox.Text) ||
                    String.IsNullOrWhiteSpace(ipAddr4TextBox.Text)
                    )
                    return false;

                IPAddress ip;

                string ipAddrStr = ipAddr1TextBox.Text + "." +
                                    ipAddr2TextBox.Text + "." +
                                    ipAddr3TextBox.Text + "." +
                                    ipAddr4TextBox.Text;

                if (!IPAddress.TryParse(ipAddrStr, out ip))
                    return false;

                return true;
            }

            return true;
        }


        /// <summary>
        /// Same pattern as the IP validators, using the gateway boxes and gatewayErrorProvider.
        /// </summary>
        private void gatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            gatewayTextBox_EnabledChanged(sender, e);
        }

        private void gatewayTextBox_Leave(object sender, EventArgs e)
        {
            gatewayTextBox_EnabledChanged(sender, e);
        }
        private void gatewayTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!isGatewayValid())
            {
                gatewayErrorProvider.SetError(gateway4TextBox, "IP Address must have all four digits set when DHCP is disabled");
                applyButton.Enabled = false;
            }
            else
            {
                gatewayErrorProvider.Clear();

                if (isFormValid())
                {
                    applyButton.Enabled = true;
                }
            }
        }

        private bool isGatewayValid()
        {
            if (gatewayPanel.Enabled)
            {
                if (String.IsNullOrWhiteSpace(gateway1TextBox.Text) ||
                    String.IsNullOrWhiteSpace(gateway2TextBox.Text) ||
                    String.IsNullOrWhiteSpace(gateway3TextBox.Text) ||
                    String.IsNullOrWhiteSpace(gateway4TextBox.Text)
                    )
                    return false;

                IPAddress gw;

                string gwStr = gateway1TextBox.Text + "." +
                                    gateway2TextBox.Text + "." +
                                    gateway3TextBox.Text + "." +
                                    gateway4TextBox.Text;

                if (!IPAddress.TryParse(gwStr, out gw))
                    return false;

                return true;
            }

            return true;
        }

        private void netmaskAddrTextBox_Changed(object sender, EventArgs e)
        {
            netmaskTextBox_EnabledChanged(sender, e);
        }

        private void netmaskAddrTextBox_Leave(object sender, EventArgs e)
        {
            netmaskTextBox_EnabledChanged(sender, e);
        }
        /// <summary>
        /// Netmask counterpart; unlike the IP and gateway checks, isNetmaskValid only requires all
        /// four boxes to be filled.
        /// </summary>
        private void netmaskTextBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!isNetmaskValid())
            {
                netmaskErrorProvider.SetError(netmask4TextBox, "Netmask must have all four digits set when DHCP is disabled");
                applyButton.Enabled = false;
            }
            else
            {
                netmaskErrorProvider.Clear();

                if (isFormValid())
                {
                    applyButton.Enabled = true;
                }
            }
        }

        private void hexKeyEncryptionTextBox_Leave(object sender, EventArgs e)
        {
            hexKeyEncryption_EnabledChanged(sender, e);
        }
        /// <summary>
        /// Runs on Leave of each hex box and on EnabledChanged or VisibleChanged of the hex panels,
        /// so the check follows both typing and layout changes; the error icon sits beside the hex
        /// panel label.
        /// </summary>
        private void hexKeyEncryption_EnabledChanged(object sender, EventArgs e)
        {
            if (!isHexEncryptionKeyValid())
            {
                encryptionKeyErrorProvider.SetError(encryptionKeyHexPanelLabel, "Hex key must have all digits set");
                applyButton.Enabled = false;
            }
            else
            {
                encryptionKeyErrorProvider.Clear();

                if (isFormValid())
                {
                    applyButton.Enabled = true;
                }
            }
        }

        private bool isNetmaskValid()
        {
            if (netmaskPanel.Enabled)
            {
                if (String.IsNullOrWhiteSpace(netmask1TextBox.Text) ||
                    String.IsNullOrWhiteSpace(netmask2TextBox.Text) ||
                    String.IsNullOrWhiteSpace(netmask3TextBox.Text) ||
                    String.IsNullOrWhiteSpace(netmask4TextBox.Text)
                    )
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Validates against a throwaway NetworkInformation, which leaves networkInfo alone.
        /// firstHexPanel.Visible is false whenever the hex panel or that sub-panel is hidden, so
        /// passphrase keys skip this check. getHexEncryptionField skips empty boxes, so they do not
        /// fail it.
        /// </summary>
        private bool isHexEncryptionKeyValid()
        {
            if (firstHexPanel.Visible)
            {
                NetworkInformation validator = new NetworkInformation();
                validator.HexEncryptionKeySize = hexPairsToSave;

                if (!getHexEncryptionField(validator))
                    return false;

                return true;
            }

            return true;
        }

        /// <summary>
        /// All four checks must pass. Each one looks only at fields that are enabled or visible, so
        /// DHCP and passphrase setups skip theirs.
        /// </summary>
        private bool isFormValid()
        {
            if (isIpAddrValid() && isGatewayValid() && isNetmaskValid() && isHexEncryptionKeyValid())
                return true;

            return false;
        }

        /// <summary>
        /// Ctrl+Shift+D adds a trace listener that writes to NetworkConfigDebug.txt in the working
        /// directory. The listener keeps the file open, so a later press leaves it in place.
        /// </summary>
        private void NetworkConfigForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ModifierKeys reads the current modifier state; both Shift and Control must be held,
            // and Alt is not checked. KeyPreview is on, so this sees keys typed into any control.
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
            {
                // Logged for every Ctrl+Shift key; it reaches the file only once the debug
                // listener exists.
                Trace.WriteLine("keypressed: " + ((int)e.KeyChar).ToString());

                // Ctrl+Shift+D gives the control character 4, not 'D'
                if (e.KeyChar == (char)4)
                {
                    e.Handled = true;
                    if (Trace.Listeners["NetworkConfigDebug"] == null)
                    {
                        // File.CreateText replaces any existing file of that name, and the name
                        // given to the listener is the key the lookup above searches for.
                        TextWriterTraceListener listen = new TextWriterTraceListener(File.CreateText("NetworkConfigDebug.txt"), "NetworkConfigDebug");
                        Trace.Listeners.Add(listen);
                    }
                }
            }
        }
        #endregion Form/Control events


        /// <summary>
        /// testButton starts hidden from the designer; setTestButtonVisibility is what shows and
        /// enables it.
        /// </summary>
        private void testWifiButton_Click(object sender, EventArgs e)
        {
            deviceController.TestNetworkConfig();
        }
    }
}
