namespace NetworkConfigGUI
{
    partial class NetworkConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkConfigForm));
            this.label1 = new System.Windows.Forms.Label();
            this.networkNameTextBox = new System.Windows.Forms.TextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.testButton = new System.Windows.Forms.Button();
            this.quitButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.securitySuiteLabel = new System.Windows.Forms.Label();
            this.securitySuiteComboBox = new System.Windows.Forms.ComboBox();
            this.encryptionKeyTextBox = new System.Windows.Forms.TextBox();
            this.encryptionKeyLabel = new System.Windows.Forms.Label();
            this.encryptionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.encryptionTypeLabel = new System.Windows.Forms.Label();
            this.ipAddr1TextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ipAddr2TextBox = new System.Windows.Forms.TextBox();
            this.ipAddr3TextBox = new System.Windows.Forms.TextBox();
            this.ipAddr4TextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.ipControlsPanel = new System.Windows.Forms.Panel();
            this.dhcpLabel = new System.Windows.Forms.Label();
            this.deviceSearchTimer = new System.Windows.Forms.Timer(this.components);
            this.networkNamePanel = new System.Windows.Forms.Panel();
            this.securitySuitePanel = new System.Windows.Forms.Panel();
            this.encryptionTypePanel = new System.Windows.Forms.Panel();
            this.encryptionKeyPassphrasePanel = new System.Windows.Forms.Panel();
            this.dhcpPanel = new System.Windows.Forms.Panel();
            this.dhcpDisabledRadioButton = new System.Windows.Forms.RadioButton();
            this.dhcpEnabledRadioButton = new System.Windows.Forms.RadioButton();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.netmaskPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.netmask1TextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.netmask2TextBox = new System.Windows.Forms.TextBox();
            this.netmask4TextBox = new System.Windows.Forms.TextBox();
            this.netmask3TextBox = new System.Windows.Forms.TextBox();
            this.wifiGroupBox = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.authenticationKeyPanel = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.authenticationKeyComboBox = new System.Windows.Forms.ComboBox();
            this.encryptionKeyIndexPanel = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.encryptionKeyIndexComboBox = new System.Windows.Forms.ComboBox();
            this.encryptionKeyHexPanel = new System.Windows.Forms.Panel();
            this.fifthHexPanel = new System.Windows.Forms.Panel();
            this.hexTextBox32 = new System.Windows.Forms.TextBox();
            this.hexTextBox31 = new System.Windows.Forms.TextBox();
            this.hexTextBox30 = new System.Windows.Forms.TextBox();
            this.hexTextBox29 = new System.Windows.Forms.TextBox();
            this.hexTextBox28 = new System.Windows.Forms.TextBox();
            this.hexTextBox27 = new System.Windows.Forms.TextBox();
            this.hexTextBox26 = new System.Windows.Forms.TextBox();
            this.hexTextBox25 = new System.Windows.Forms.TextBox();
            this.hexTextBox24 = new System.Windows.Forms.TextBox();
            this.hexTextBox23 = new System.Windows.Forms.TextBox();
            this.hexTextBox22 = new System.Windows.Forms.TextBox();
            this.hexTextBox21 = new System.Windows.Forms.TextBox();
            this.hexTextBox20 = new System.Windows.Forms.TextBox();
            this.hexTextBox19 = new System.Windows.Forms.TextBox();
            this.hexTextBox18 = new System.Windows.Forms.TextBox();
            this.hexTextBox17 = new System.Windows.Forms.TextBox();
            this.fourthHexPanel = new System.Windows.Forms.Panel();
            this.hexTextBox14 = new System.Windows.Forms.TextBox();
            this.hexTextBox15 = new System.Windows.Forms.TextBox();
            this.hexTextBox16 = new System.Windows.Forms.TextBox();
            this.thirdHexPanel = new System.Windows.Forms.Panel();
            this.hexTextBox9 = new System.Windows.Forms.TextBox();
            this.hexTextBox10 = new System.Windows.Forms.TextBox();
            this.hexTextBox11 = new System.Windows.Forms.TextBox();
            this.hexTextBox12 = new System.Windows.Forms.TextBox();
            this.hexTextBox13 = new System.Windows.Forms.TextBox();
            this.secondHexPanel = new System.Windows.Forms.Panel();
            this.hexTextBox6 = new System.Windows.Forms.TextBox();
            this.hexTextBox7 = new System.Windows.Forms.TextBox();
            this.hexTextBox8 = new System.Windows.Forms.TextBox();
            this.firstHexPanel = new System.Windows.Forms.Panel();
            this.hexTextBox1 = new System.Windows.Forms.TextBox();
            this.hexTextBox2 = new System.Windows.Forms.TextBox();
            this.hexTextBox3 = new System.Windows.Forms.TextBox();
            this.hexTextBox4 = new System.Windows.Forms.TextBox();
            this.hexTextBox5 = new System.Windows.Forms.TextBox();
            this.encryptionKeyHexPanelLabel = new System.Windows.Forms.Label();
            this.encryptionKeyTypePanel = new System.Windows.Forms.Panel();
            this.encryptionKeyTypeHexRadioButton = new System.Windows.Forms.RadioButton();
            this.encryptionKeyTypePassphraseRadioButton = new System.Windows.Forms.RadioButton();
            this.encryptionKeyTypeLabel = new System.Windows.Forms.Label();
            this.basicNetworkingGroupBox = new System.Windows.Forms.GroupBox();
            this.gatewayPanel = new System.Windows.Forms.Panel();
            this.gatewayLabel = new System.Windows.Forms.Label();
            this.gateway1TextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gateway2TextBox = new System.Windows.Forms.TextBox();
            this.gateway4TextBox = new System.Windows.Forms.TextBox();
            this.gateway3TextBox = new System.Windows.Forms.TextBox();
            this.deviceInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.macAddressLabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ipAddressErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.netmaskErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.gatewayErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.encryptionKeyErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.ipControlsPanel.SuspendLayout();
            this.networkNamePanel.SuspendLayout();
            this.securitySuitePanel.SuspendLayout();
            this.encryptionTypePanel.SuspendLayout();
            this.encryptionKeyPassphrasePanel.SuspendLayout();
            this.dhcpPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.netmaskPanel.SuspendLayout();
            this.wifiGroupBox.SuspendLayout();
            this.authenticationKeyPanel.SuspendLayout();
            this.encryptionKeyIndexPanel.SuspendLayout();
            this.encryptionKeyHexPanel.SuspendLayout();
            this.fifthHexPanel.SuspendLayout();
            this.fourthHexPanel.SuspendLayout();
            this.thirdHexPanel.SuspendLayout();
            this.secondHexPanel.SuspendLayout();
            this.firstHexPanel.SuspendLayout();
            this.encryptionKeyTypePanel.SuspendLayout();
            this.basicNetworkingGroupBox.SuspendLayout();
            this.gatewayPanel.SuspendLayout();
            this.deviceInfoGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.netmaskErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gatewayErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionKeyErrorProvider)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Network name (SSID)";
            // 
            // networkNameTextBox
            // 
            this.networkNameTextBox.Location = new System.Drawing.Point(120, 11);
            this.networkNameTextBox.Name = "networkNameTextBox";
            this.networkNameTextBox.Size = new System.Drawing.Size(179, 20);
            this.networkNameTextBox.TabIndex = 0;
            // 
            // applyButton
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(3, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 0;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // testButton
            // 
            this.testButton.Location = new System.Drawing.Point(127, 3);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(75, 23);
            this.testButton.TabIndex = 3;
            this.testButton.TabStop = false;
            this.testButton.Text = "Test Wifi";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Visible = false;
            this.testButton.Click += new System.EventHandler(this.testWifiButton_Click);
            // 
            // quitButton
            // 
            this.quitButton.Location = new System.Drawing.Point(244, 3);
            this.quitButton.Name = "quitButton";
            this.quitButton.Size = new System.Drawing.Size(75, 23);
            this.quitButton.TabIndex = 1;
            this.quitButton.Text = "Quit";
            this.quitButton.UseVisualStyleBackColor = true;
            this.quitButton.Click += new System.EventHandler(this.quitButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.ForeColor = System.Drawing.Color.Crimson;
            this.statusLabel.Location = new System.Drawing.Point(0, 4);
            this.statusLabel.MaximumSize = new System.Drawing.Size(320, 40);
            this.statusLabel.MinimumSize = new System.Drawing.Size(320, 40);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(320, 40);
            this.statusLabel.TabIndex = 5;
            this.statusLabel.Text = "Status Label";
            // 
            // securitySuiteLabel
            // 
            this.securitySuiteLabel.AutoSize = true;
            this.securitySuiteLabel.Location = new System.Drawing.Point(0, 10);
            this.securitySuiteLabel.Name = "securitySuiteLabel";
            this.securitySuiteLabel.Size = new System.Drawing.Size(72, 13);
            this.securitySuiteLabel.TabIndex = 6;
            this.securitySuiteLabel.Text = "Security Suite";
            // 
            // securitySuiteComboBox
            // 
            this.securitySuiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.securitySuiteComboBox.FormattingEnabled = true;
            this.securitySuiteComboBox.Items.AddRange(new object[] {
            "none",
            "WEP",
            "WPA",
            "WPA2/802.11i"});
            this.securitySuiteComboBox.Location = new System.Drawing.Point(120, 7);
            this.securitySuiteComboBox.Name = "securitySuiteComboBox";
            this.securitySuiteComboBox.Size = new System.Drawing.Size(179, 21);
            this.securitySuiteComboBox.TabIndex = 0;
            this.securitySuiteComboBox.SelectedIndexChanged += new System.EventHandler(this.securitySuiteComboBox_SelectedIndexChanged);
            // 
            // encryptionKeyTextBox
            // 
            this.encryptionKeyTextBox.Location = new System.Drawing.Point(119, 6);
            this.encryptionKeyTextBox.Name = "encryptionKeyTextBox";
            this.encryptionKeyTextBox.Size = new System.Drawing.Size(180, 20);
            this.encryptionKeyTextBox.TabIndex = 0;
            // 
            // encryptionKeyLabel
            // 
            this.encryptionKeyLabel.AutoSize = true;
            this.encryptionKeyLabel.Location = new System.Drawing.Point(0, 9);
            this.encryptionKeyLabel.Name = "encryptionKeyLabel";
            this.encryptionKeyLabel.Size = new System.Drawing.Size(78, 13);
            this.encryptionKeyLabel.TabIndex = 9;
            this.encryptionKeyLabel.Text = "Encryption Key";
            // 
            // encryptionTypeComboBox
            // 
            this.encryptionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encryptionTypeComboBox.FormattingEnabled = true;
            this.encryptionTypeComboBox.Items.AddRange(new object[] {
            "CCMP",
            "CCMP+TKIP",
            "CCMP+WEP",
            "TKIP",
            "TKIP+WEP"});
            this.encryptionTypeComboBox.Location = new System.Drawing.Point(120, 7);
            this.encryptionTypeComboBox.Name = "encryptionTypeComboBox";
            this.encryptionTypeComboBox.Size = new System.Drawing.Size(179, 21);
            this.encryptionTypeComboBox.TabIndex = 0;
            this.encryptionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.encryptionTypeComboBox_SelectedIndexChanged);
            // 
            // encryptionTypeLabel
            // 
            this.encryptionTypeLabel.AutoSize = true;
            this.encryptionTypeLabel.Location = new System.Drawing.Point(0, 10);
            this.encryptionTypeLabel.Name = "encryptionTypeLabel";
            this.encryptionTypeLabel.Size = new System.Drawing.Size(84, 13);
            this.encryptionTypeLabel.TabIndex = 11;
            this.encryptionTypeLabel.Text = "Encryption Type";
            // 
            // ipAddr1TextBox
            // 
            this.ipAddr1TextBox.Location = new System.Drawing.Point(119, 8);
            this.ipAddr1TextBox.Name = "ipAddr1TextBox";
            this.ipAddr1TextBox.Size = new System.Drawing.Size(29, 20);
            this.ipAddr1TextBox.TabIndex = 0;
            this.ipAddr1TextBox.EnabledChanged += new System.EventHandler(this.ipAddrTextBox_EnabledChanged);
            this.ipAddr1TextBox.TextChanged += new System.EventHandler(this.ipAddrTextBox_TextChanged);
            this.ipAddr1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.ipAddr1TextBox.Leave += new System.EventHandler(this.ipAddrTextBox_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = ".";
            // 
            // ipAddr2TextBox
            // 
            this.ipAddr2TextBox.Location = new System.Drawing.Point(170, 8);
            this.ipAddr2TextBox.Name = "ipAddr2TextBox";
            this.ipAddr2TextBox.Size = new System.Drawing.Size(29, 20);
            this.ipAddr2TextBox.TabIndex = 1;
            this.ipAddr2TextBox.EnabledChanged += new System.EventHandler(this.ipAddrTextBox_EnabledChanged);
            this.ipAddr2TextBox.TextChanged += new System.EventHandler(this.ipAddrTextBox_TextChanged);
            this.ipAddr2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.ipAddr2TextBox.Leave += new System.EventHandler(this.ipAddrTextBox_Leave);
            // 
            // ipAddr3TextBox
            // 
            this.ipAddr3TextBox.Location = new System.Drawing.Point(219, 8);
            this.ipAddr3TextBox.Name = "ipAddr3TextBox";
            this.ipAddr3TextBox.Size = new System.Drawing.Size(29, 20);
            this.ipAddr3TextBox.TabIndex = 2;
            this.ipAddr3TextBox.EnabledChanged += new System.EventHandler(this.ipAddrTextBox_EnabledChanged);
            this.ipAddr3TextBox.TextChanged += new System.EventHandler(this.ipAddrTextBox_TextChanged);
            this.ipAddr3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.ipAddr3TextBox.Leave += new System.EventHandler(this.ipAddrTextBox_Leave);
            // 
            // ipAddr4TextBox
            // 
            this.ipAddr4TextBox.Location = new System.Drawing.Point(270, 8);
            this.ipAddr4TextBox.Name = "ipAddr4TextBox";
            this.ipAddr4TextBox.Size = new System.Drawing.Size(29, 20);
            this.ipAddr4TextBox.TabIndex = 3;
            this.ipAddr4TextBox.EnabledChanged += new System.EventHandler(this.ipAddrTextBox_EnabledChanged);
            this.ipAddr4TextBox.TextChanged += new System.EventHandler(this.ipAddrTextBox_TextChanged);
            this.ipAddr4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.ipAddr4TextBox.Leave += new System.EventHandler(this.ipAddrTextBox_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(203, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = ".";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(254, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = ".";
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Location = new System.Drawing.Point(0, 11);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(58, 13);
            this.ipAddressLabel.TabIndex = 19;
            this.ipAddressLabel.Text = "IP Address";
            // 
            // ipControlsPanel
            // 
            this.ipControlsPanel.Controls.Add(this.ipAddressLabel);
            this.ipControlsPanel.Controls.Add(this.ipAddr1TextBox);
            this.ipControlsPanel.Controls.Add(this.label4);
            this.ipControlsPanel.Controls.Add(this.label2);
            this.ipControlsPanel.Controls.Add(this.label3);
            this.ipControlsPanel.Controls.Add(this.ipAddr2TextBox);
            this.ipControlsPanel.Controls.Add(this.ipAddr4TextBox);
            this.ipControlsPanel.Controls.Add(this.ipAddr3TextBox);
            this.ipControlsPanel.Enabled = false;
            this.ipControlsPanel.Location = new System.Drawing.Point(3, 49);
            this.ipControlsPanel.Name = "ipControlsPanel";
            this.ipControlsPanel.Size = new System.Drawing.Size(331, 33);
            this.ipControlsPanel.TabIndex = 1;
            // 
            // dhcpLabel
            // 
            this.dhcpLabel.AutoSize = true;
            this.dhcpLabel.Location = new System.Drawing.Point(0, 9);
            this.dhcpLabel.Name = "dhcpLabel";
            this.dhcpLabel.Size = new System.Drawing.Size(37, 13);
            this.dhcpLabel.TabIndex = 22;
            this.dhcpLabel.Text = "DHCP";
            // 
            // deviceSearchTimer
            // 
            this.deviceSearchTimer.Interval = 5000;
            this.deviceSearchTimer.Tick += new System.EventHandler(this.deviceSearchTimedOut);
            // 
            // networkNamePanel
            // 
            this.networkNamePanel.Controls.Add(this.label1);
            this.networkNamePanel.Controls.Add(this.networkNameTextBox);
            this.networkNamePanel.Enabled = false;
            this.networkNamePanel.Location = new System.Drawing.Point(3, 18);
            this.networkNamePanel.Name = "networkNamePanel";
            this.networkNamePanel.Size = new System.Drawing.Size(331, 36);
            this.networkNamePanel.TabIndex = 0;
            // 
            // securitySuitePanel
            // 
            this.securitySuitePanel.Controls.Add(this.securitySuiteLabel);
            this.securitySuitePanel.Controls.Add(this.securitySuiteComboBox);
            this.securitySuitePanel.Enabled = false;
            this.securitySuitePanel.Location = new System.Drawing.Point(3, 55);
            this.securitySuitePanel.Name = "securitySuitePanel";
            this.securitySuitePanel.Size = new System.Drawing.Size(331, 33);
            this.securitySuitePanel.TabIndex = 1;
            // 
            // encryptionTypePanel
            // 
            this.encryptionTypePanel.Controls.Add(this.encryptionTypeLabel);
            this.encryptionTypePanel.Controls.Add(this.encryptionTypeComboBox);
            this.encryptionTypePanel.Enabled = false;
            this.encryptionTypePanel.Location = new System.Drawing.Point(3, 89);
            this.encryptionTypePanel.Name = "encryptionTypePanel";
            this.encryptionTypePanel.Size = new System.Drawing.Size(331, 33);
            this.encryptionTypePanel.TabIndex = 2;
            // 
            // encryptionKeyPassphrasePanel
            // 
            this.encryptionKeyPassphrasePanel.Controls.Add(this.encryptionKeyLabel);
            this.encryptionKeyPassphrasePanel.Controls.Add(this.encryptionKeyTextBox);
            this.encryptionKeyPassphrasePanel.Enabled = false;
            this.encryptionKeyPassphrasePanel.Location = new System.Drawing.Point(3, 201);
            this.encryptionKeyPassphrasePanel.Name = "encryptionKeyPassphrasePanel";
            this.encryptionKeyPassphrasePanel.Size = new System.Drawing.Size(331, 33);
            this.encryptionKeyPassphrasePanel.TabIndex = 4;
            // 
            // dhcpPanel
            // 
            this.dhcpPanel.Controls.Add(this.dhcpDisabledRadioButton);
            this.dhcpPanel.Controls.Add(this.dhcpEnabledRadioButton);
            this.dhcpPanel.Controls.Add(this.dhcpLabel);
            this.dhcpPanel.Enabled = false;
            this.dhcpPanel.Location = new System.Drawing.Point(3, 19);
            this.dhcpPanel.Name = "dhcpPanel";
            this.dhcpPanel.Size = new System.Drawing.Size(331, 33);
            this.dhcpPanel.TabIndex = 0;
            // 
            // dhcpDisabledRadioButton
            // 
            this.dhcpDisabledRadioButton.AutoSize = true;
            this.dhcpDisabledRadioButton.Location = new System.Drawing.Point(233, 7);
            this.dhcpDisabledRadioButton.Name = "dhcpDisabledRadioButton";
            this.dhcpDisabledRadioButton.Size = new System.Drawing.Size(66, 17);
            this.dhcpDisabledRadioButton.TabIndex = 1;
            this.dhcpDisabledRadioButton.TabStop = true;
            this.dhcpDisabledRadioButton.Text = "Disabled";
            this.dhcpDisabledRadioButton.UseVisualStyleBackColor = true;
            this.dhcpDisabledRadioButton.CheckedChanged += new System.EventHandler(this.dhcpDisabledRadioButton_CheckedChanged);
            // 
            // dhcpEnabledRadioButton
            // 
            this.dhcpEnabledRadioButton.AutoSize = true;
            this.dhcpEnabledRadioButton.Checked = true;
            this.dhcpEnabledRadioButton.Location = new System.Drawing.Point(119, 7);
            this.dhcpEnabledRadioButton.Name = "dhcpEnabledRadioButton";
            this.dhcpEnabledRadioButton.Size = new System.Drawing.Size(64, 17);
            this.dhcpEnabledRadioButton.TabIndex = 0;
            this.dhcpEnabledRadioButton.TabStop = true;
            this.dhcpEnabledRadioButton.Text = "Enabled";
            this.dhcpEnabledRadioButton.UseVisualStyleBackColor = true;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Controls.Add(this.testButton);
            this.buttonPanel.Controls.Add(this.quitButton);
            this.buttonPanel.Location = new System.Drawing.Point(12, 737);
            this.buttonPanel.MaximumSize = new System.Drawing.Size(349, 33);
            this.buttonPanel.MinimumSize = new System.Drawing.Size(349, 33);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(349, 33);
            this.buttonPanel.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.statusLabel);
            this.panel1.Location = new System.Drawing.Point(12, 663);
            this.panel1.MaximumSize = new System.Drawing.Size(349, 68);
            this.panel1.MinimumSize = new System.Drawing.Size(349, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(349, 68);
            this.panel1.TabIndex = 29;
            // 
            // netmaskPanel
            // 
            this.netmaskPanel.Controls.Add(this.label5);
            this.netmaskPanel.Controls.Add(this.netmask1TextBox);
            this.netmaskPanel.Controls.Add(this.label6);
            this.netmaskPanel.Controls.Add(this.label7);
            this.netmaskPanel.Controls.Add(this.label8);
            this.netmaskPanel.Controls.Add(this.netmask2TextBox);
            this.netmaskPanel.Controls.Add(this.netmask4TextBox);
            this.netmaskPanel.Controls.Add(this.netmask3TextBox);
            this.netmaskPanel.Enabled = false;
            this.netmaskPanel.Location = new System.Drawing.Point(3, 83);
            this.netmaskPanel.Name = "netmaskPanel";
            this.netmaskPanel.Size = new System.Drawing.Size(331, 34);
            this.netmaskPanel.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Netmask";
            // 
            // netmask1TextBox
            // 
            this.netmask1TextBox.Location = new System.Drawing.Point(119, 8);
            this.netmask1TextBox.Name = "netmask1TextBox";
            this.netmask1TextBox.Size = new System.Drawing.Size(29, 20);
            this.netmask1TextBox.TabIndex = 0;
            this.netmask1TextBox.EnabledChanged += new System.EventHandler(this.netmaskTextBox_EnabledChanged);
            this.netmask1TextBox.TextChanged += new System.EventHandler(this.netmaskAddrTextBox_Changed);
            this.netmask1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.netmask1TextBox.Leave += new System.EventHandler(this.netmaskAddrTextBox_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(254, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = ".";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(154, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = ".";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(203, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = ".";
            // 
            // netmask2TextBox
            // 
            this.netmask2TextBox.Location = new System.Drawing.Point(170, 8);
            this.netmask2TextBox.Name = "netmask2TextBox";
            this.netmask2TextBox.Size = new System.Drawing.Size(29, 20);
            this.netmask2TextBox.TabIndex = 1;
            this.netmask2TextBox.EnabledChanged += new System.EventHandler(this.netmaskTextBox_EnabledChanged);
            this.netmask2TextBox.TextChanged += new System.EventHandler(this.netmaskAddrTextBox_Changed);
            this.netmask2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.netmask2TextBox.Leave += new System.EventHandler(this.netmaskAddrTextBox_Leave);
            // 
            // netmask4TextBox
            // 
            this.netmask4TextBox.Location = new System.Drawing.Point(270, 8);
            this.netmask4TextBox.Name = "netmask4TextBox";
            this.netmask4TextBox.Size = new System.Drawing.Size(29, 20);
            this.netmask4TextBox.TabIndex = 3;
            this.netmask4TextBox.EnabledChanged += new System.EventHandler(this.netmaskTextBox_EnabledChanged);
            this.netmask4TextBox.TextChanged += new System.EventHandler(this.netmaskAddrTextBox_Changed);
            this.netmask4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.netmask4TextBox.Leave += new System.EventHandler(this.netmaskAddrTextBox_Leave);
            // 
            // netmask3TextBox
            // 
            this.netmask3TextBox.Location = new System.Drawing.Point(219, 8);
            this.netmask3TextBox.Name = "netmask3TextBox";
            this.netmask3TextBox.Size = new System.Drawing.Size(29, 20);
            this.netmask3TextBox.TabIndex = 2;
            this.netmask3TextBox.EnabledChanged += new System.EventHandler(this.netmaskTextBox_EnabledChanged);
            this.netmask3TextBox.TextChanged += new System.EventHandler(this.netmaskAddrTextBox_Changed);
            this.netmask3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.netmask3TextBox.Leave += new System.EventHandler(this.netmaskAddrTextBox_Leave);
            // 
            // wifiGroupBox
            // 
            this.wifiGroupBox.Controls.Add(this.label13);
            this.wifiGroupBox.Controls.Add(this.encryptionKeyPassphrasePanel);
            this.wifiGroupBox.Controls.Add(this.authenticationKeyPanel);
            this.wifiGroupBox.Controls.Add(this.encryptionKeyIndexPanel);
            this.wifiGroupBox.Controls.Add(this.encryptionKeyHexPanel);
            this.wifiGroupBox.Controls.Add(this.encryptionKeyTypePanel);
            this.wifiGroupBox.Controls.Add(this.networkNamePanel);
            this.wifiGroupBox.Controls.Add(this.securitySuitePanel);
            this.wifiGroupBox.Controls.Add(this.encryptionTypePanel);
            this.wifiGroupBox.Enabled = false;
            this.wifiGroupBox.Location = new System.Drawing.Point(3, 236);
            this.wifiGroupBox.Name = "wifiGroupBox";
            this.wifiGroupBox.Size = new System.Drawing.Size(341, 398);
            this.wifiGroupBox.TabIndex = 1;
            this.wifiGroupBox.TabStop = false;
            this.wifiGroupBox.Text = "WIFI";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 172);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(334, 26);
            this.label13.TabIndex = 8;
            this.label13.Text = "Leave Encryption Key empty to re-use the last saved key.\r\nThe current key will not" +
    " be displayed for security.";
            // 
            // authenticationKeyPanel
            // 
            this.authenticationKeyPanel.Controls.Add(this.label15);
            this.authenticationKeyPanel.Controls.Add(this.authenticationKeyComboBox);
            this.authenticationKeyPanel.Location = new System.Drawing.Point(3, 359);
            this.authenticationKeyPanel.Name = "authenticationKeyPanel";
            this.authenticationKeyPanel.Size = new System.Drawing.Size(331, 33);
            this.authenticationKeyPanel.TabIndex = 7;
            this.authenticationKeyPanel.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(0, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "Authentication Key";
            // 
            // authenticationKeyComboBox
            // 
            this.authenticationKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.authenticationKeyComboBox.FormattingEnabled = true;
            this.authenticationKeyComboBox.Items.AddRange(new object[] {
            "open/none",
            "shared"});
            this.authenticationKeyComboBox.Location = new System.Drawing.Point(120, 7);
            this.authenticationKeyComboBox.Name = "authenticationKeyComboBox";
            this.authenticationKeyComboBox.Size = new System.Drawing.Size(179, 21);
            this.authenticationKeyComboBox.TabIndex = 0;
            // 
            // encryptionKeyIndexPanel
            // 
            this.encryptionKeyIndexPanel.Controls.Add(this.label14);
            this.encryptionKeyIndexPanel.Controls.Add(this.encryptionKeyIndexComboBox);
            this.encryptionKeyIndexPanel.Location = new System.Drawing.Point(3, 320);
            this.encryptionKeyIndexPanel.Name = "encryptionKeyIndexPanel";
            this.encryptionKeyIndexPanel.Size = new System.Drawing.Size(331, 33);
            this.encryptionKeyIndexPanel.TabIndex = 6;
            this.encryptionKeyIndexPanel.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(0, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "Encryption Key Index";
            // 
            // encryptionKeyIndexComboBox
            // 
            this.encryptionKeyIndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encryptionKeyIndexComboBox.FormattingEnabled = true;
            this.encryptionKeyIndexComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.encryptionKeyIndexComboBox.Location = new System.Drawing.Point(120, 7);
            this.encryptionKeyIndexComboBox.Name = "encryptionKeyIndexComboBox";
            this.encryptionKeyIndexComboBox.Size = new System.Drawing.Size(179, 21);
            this.encryptionKeyIndexComboBox.TabIndex = 0;
            // 
            // encryptionKeyHexPanel
            // 
            this.encryptionKeyHexPanel.Controls.Add(this.fifthHexPanel);
            this.encryptionKeyHexPanel.Controls.Add(this.fourthHexPanel);
            this.encryptionKeyHexPanel.Controls.Add(this.thirdHexPanel);
            this.encryptionKeyHexPanel.Controls.Add(this.secondHexPanel);
            this.encryptionKeyHexPanel.Controls.Add(this.firstHexPanel);
            this.encryptionKeyHexPanel.Controls.Add(this.encryptionKeyHexPanelLabel);
            this.encryptionKeyHexPanel.Location = new System.Drawing.Point(3, 201);
            this.encryptionKeyHexPanel.Name = "encryptionKeyHexPanel";
            this.encryptionKeyHexPanel.Size = new System.Drawing.Size(331, 113);
            this.encryptionKeyHexPanel.TabIndex = 5;
            this.encryptionKeyHexPanel.Visible = false;
            this.encryptionKeyHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // fifthHexPanel
            // 
            this.fifthHexPanel.Controls.Add(this.hexTextBox32);
            this.fifthHexPanel.Controls.Add(this.hexTextBox31);
            this.fifthHexPanel.Controls.Add(this.hexTextBox30);
            this.fifthHexPanel.Controls.Add(this.hexTextBox29);
            this.fifthHexPanel.Controls.Add(this.hexTextBox28);
            this.fifthHexPanel.Controls.Add(this.hexTextBox27);
            this.fifthHexPanel.Controls.Add(this.hexTextBox26);
            this.fifthHexPanel.Controls.Add(this.hexTextBox25);
            this.fifthHexPanel.Controls.Add(this.hexTextBox24);
            this.fifthHexPanel.Controls.Add(this.hexTextBox23);
            this.fifthHexPanel.Controls.Add(this.hexTextBox22);
            this.fifthHexPanel.Controls.Add(this.hexTextBox21);
            this.fifthHexPanel.Controls.Add(this.hexTextBox20);
            this.fifthHexPanel.Controls.Add(this.hexTextBox19);
            this.fifthHexPanel.Controls.Add(this.hexTextBox18);
            this.fifthHexPanel.Controls.Add(this.hexTextBox17);
            this.fifthHexPanel.Location = new System.Drawing.Point(118, 58);
            this.fifthHexPanel.Name = "fifthHexPanel";
            this.fifthHexPanel.Size = new System.Drawing.Size(210, 48);
            this.fifthHexPanel.TabIndex = 4;
            this.fifthHexPanel.EnabledChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            this.fifthHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // hexTextBox32
            // 
            this.hexTextBox32.Location = new System.Drawing.Point(184, 26);
            this.hexTextBox32.Name = "hexTextBox32";
            this.hexTextBox32.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox32.TabIndex = 15;
            this.hexTextBox32.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox32.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox31
            // 
            this.hexTextBox31.Location = new System.Drawing.Point(158, 26);
            this.hexTextBox31.Name = "hexTextBox31";
            this.hexTextBox31.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox31.TabIndex = 14;
            this.hexTextBox31.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox31.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox30
            // 
            this.hexTextBox30.Location = new System.Drawing.Point(132, 26);
            this.hexTextBox30.Name = "hexTextBox30";
            this.hexTextBox30.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox30.TabIndex = 13;
            this.hexTextBox30.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox30.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox29
            // 
            this.hexTextBox29.Location = new System.Drawing.Point(106, 26);
            this.hexTextBox29.Name = "hexTextBox29";
            this.hexTextBox29.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox29.TabIndex = 12;
            this.hexTextBox29.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox29.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox28
            // 
            this.hexTextBox28.Location = new System.Drawing.Point(80, 26);
            this.hexTextBox28.Name = "hexTextBox28";
            this.hexTextBox28.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox28.TabIndex = 11;
            this.hexTextBox28.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox28.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox27
            // 
            this.hexTextBox27.Location = new System.Drawing.Point(54, 26);
            this.hexTextBox27.Name = "hexTextBox27";
            this.hexTextBox27.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox27.TabIndex = 10;
            this.hexTextBox27.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox27.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox26
            // 
            this.hexTextBox26.Location = new System.Drawing.Point(28, 26);
            this.hexTextBox26.Name = "hexTextBox26";
            this.hexTextBox26.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox26.TabIndex = 9;
            this.hexTextBox26.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox26.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox25
            // 
            this.hexTextBox25.Location = new System.Drawing.Point(2, 26);
            this.hexTextBox25.Name = "hexTextBox25";
            this.hexTextBox25.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox25.TabIndex = 8;
            this.hexTextBox25.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox25.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox24
            // 
            this.hexTextBox24.Location = new System.Drawing.Point(184, 0);
            this.hexTextBox24.Name = "hexTextBox24";
            this.hexTextBox24.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox24.TabIndex = 7;
            this.hexTextBox24.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox24.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox23
            // 
            this.hexTextBox23.Location = new System.Drawing.Point(158, 0);
            this.hexTextBox23.Name = "hexTextBox23";
            this.hexTextBox23.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox23.TabIndex = 6;
            this.hexTextBox23.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox23.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox22
            // 
            this.hexTextBox22.Location = new System.Drawing.Point(132, 0);
            this.hexTextBox22.Name = "hexTextBox22";
            this.hexTextBox22.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox22.TabIndex = 5;
            this.hexTextBox22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox22.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox21
            // 
            this.hexTextBox21.Location = new System.Drawing.Point(106, 0);
            this.hexTextBox21.Name = "hexTextBox21";
            this.hexTextBox21.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox21.TabIndex = 4;
            this.hexTextBox21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox21.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox20
            // 
            this.hexTextBox20.Location = new System.Drawing.Point(80, 0);
            this.hexTextBox20.Name = "hexTextBox20";
            this.hexTextBox20.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox20.TabIndex = 3;
            this.hexTextBox20.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox20.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox19
            // 
            this.hexTextBox19.Location = new System.Drawing.Point(54, 0);
            this.hexTextBox19.Name = "hexTextBox19";
            this.hexTextBox19.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox19.TabIndex = 2;
            this.hexTextBox19.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox19.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox18
            // 
            this.hexTextBox18.Location = new System.Drawing.Point(28, 0);
            this.hexTextBox18.Name = "hexTextBox18";
            this.hexTextBox18.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox18.TabIndex = 1;
            this.hexTextBox18.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox18.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox17
            // 
            this.hexTextBox17.Location = new System.Drawing.Point(2, 0);
            this.hexTextBox17.Name = "hexTextBox17";
            this.hexTextBox17.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox17.TabIndex = 0;
            this.hexTextBox17.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox17.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // fourthHexPanel
            // 
            this.fourthHexPanel.Controls.Add(this.hexTextBox14);
            this.fourthHexPanel.Controls.Add(this.hexTextBox15);
            this.fourthHexPanel.Controls.Add(this.hexTextBox16);
            this.fourthHexPanel.Location = new System.Drawing.Point(250, 29);
            this.fourthHexPanel.Name = "fourthHexPanel";
            this.fourthHexPanel.Size = new System.Drawing.Size(78, 26);
            this.fourthHexPanel.TabIndex = 3;
            this.fourthHexPanel.EnabledChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            this.fourthHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // hexTextBox14
            // 
            this.hexTextBox14.Location = new System.Drawing.Point(0, 3);
            this.hexTextBox14.Name = "hexTextBox14";
            this.hexTextBox14.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox14.TabIndex = 0;
            this.hexTextBox14.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox14.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox15
            // 
            this.hexTextBox15.Location = new System.Drawing.Point(26, 3);
            this.hexTextBox15.Name = "hexTextBox15";
            this.hexTextBox15.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox15.TabIndex = 1;
            this.hexTextBox15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox15.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox16
            // 
            this.hexTextBox16.Location = new System.Drawing.Point(52, 3);
            this.hexTextBox16.Name = "hexTextBox16";
            this.hexTextBox16.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox16.TabIndex = 2;
            this.hexTextBox16.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox16.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // thirdHexPanel
            // 
            this.thirdHexPanel.Controls.Add(this.hexTextBox9);
            this.thirdHexPanel.Controls.Add(this.hexTextBox10);
            this.thirdHexPanel.Controls.Add(this.hexTextBox11);
            this.thirdHexPanel.Controls.Add(this.hexTextBox12);
            this.thirdHexPanel.Controls.Add(this.hexTextBox13);
            this.thirdHexPanel.Location = new System.Drawing.Point(118, 29);
            this.thirdHexPanel.Name = "thirdHexPanel";
            this.thirdHexPanel.Size = new System.Drawing.Size(128, 26);
            this.thirdHexPanel.TabIndex = 2;
            this.thirdHexPanel.EnabledChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            this.thirdHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // hexTextBox9
            // 
            this.hexTextBox9.Location = new System.Drawing.Point(2, 3);
            this.hexTextBox9.Name = "hexTextBox9";
            this.hexTextBox9.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox9.TabIndex = 0;
            this.hexTextBox9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox9.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox10
            // 
            this.hexTextBox10.Location = new System.Drawing.Point(28, 3);
            this.hexTextBox10.Name = "hexTextBox10";
            this.hexTextBox10.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox10.TabIndex = 1;
            this.hexTextBox10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox10.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox11
            // 
            this.hexTextBox11.Location = new System.Drawing.Point(54, 3);
            this.hexTextBox11.Name = "hexTextBox11";
            this.hexTextBox11.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox11.TabIndex = 2;
            this.hexTextBox11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox11.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox12
            // 
            this.hexTextBox12.Location = new System.Drawing.Point(80, 3);
            this.hexTextBox12.Name = "hexTextBox12";
            this.hexTextBox12.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox12.TabIndex = 3;
            this.hexTextBox12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox12.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox13
            // 
            this.hexTextBox13.Location = new System.Drawing.Point(106, 3);
            this.hexTextBox13.Name = "hexTextBox13";
            this.hexTextBox13.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox13.TabIndex = 4;
            this.hexTextBox13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox13.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // secondHexPanel
            // 
            this.secondHexPanel.Controls.Add(this.hexTextBox6);
            this.secondHexPanel.Controls.Add(this.hexTextBox7);
            this.secondHexPanel.Controls.Add(this.hexTextBox8);
            this.secondHexPanel.Location = new System.Drawing.Point(250, 3);
            this.secondHexPanel.Name = "secondHexPanel";
            this.secondHexPanel.Size = new System.Drawing.Size(78, 26);
            this.secondHexPanel.TabIndex = 1;
            this.secondHexPanel.EnabledChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            this.secondHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // hexTextBox6
            // 
            this.hexTextBox6.Location = new System.Drawing.Point(0, 3);
            this.hexTextBox6.Name = "hexTextBox6";
            this.hexTextBox6.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox6.TabIndex = 0;
            this.hexTextBox6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox6.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox7
            // 
            this.hexTextBox7.Location = new System.Drawing.Point(26, 3);
            this.hexTextBox7.Name = "hexTextBox7";
            this.hexTextBox7.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox7.TabIndex = 1;
            this.hexTextBox7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox7.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox8
            // 
            this.hexTextBox8.Location = new System.Drawing.Point(52, 3);
            this.hexTextBox8.Name = "hexTextBox8";
            this.hexTextBox8.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox8.TabIndex = 2;
            this.hexTextBox8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox8.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // firstHexPanel
            // 
            this.firstHexPanel.Controls.Add(this.hexTextBox1);
            this.firstHexPanel.Controls.Add(this.hexTextBox2);
            this.firstHexPanel.Controls.Add(this.hexTextBox3);
            this.firstHexPanel.Controls.Add(this.hexTextBox4);
            this.firstHexPanel.Controls.Add(this.hexTextBox5);
            this.firstHexPanel.Location = new System.Drawing.Point(118, 3);
            this.firstHexPanel.Name = "firstHexPanel";
            this.firstHexPanel.Size = new System.Drawing.Size(128, 26);
            this.firstHexPanel.TabIndex = 0;
            this.firstHexPanel.EnabledChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            this.firstHexPanel.VisibleChanged += new System.EventHandler(this.hexKeyEncryption_EnabledChanged);
            // 
            // hexTextBox1
            // 
            this.hexTextBox1.Location = new System.Drawing.Point(2, 3);
            this.hexTextBox1.Name = "hexTextBox1";
            this.hexTextBox1.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox1.TabIndex = 0;
            this.hexTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox1.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox2
            // 
            this.hexTextBox2.Location = new System.Drawing.Point(28, 3);
            this.hexTextBox2.Name = "hexTextBox2";
            this.hexTextBox2.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox2.TabIndex = 1;
            this.hexTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox2.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox3
            // 
            this.hexTextBox3.Location = new System.Drawing.Point(54, 3);
            this.hexTextBox3.Name = "hexTextBox3";
            this.hexTextBox3.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox3.TabIndex = 2;
            this.hexTextBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox3.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox4
            // 
            this.hexTextBox4.Location = new System.Drawing.Point(80, 3);
            this.hexTextBox4.Name = "hexTextBox4";
            this.hexTextBox4.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox4.TabIndex = 3;
            this.hexTextBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox4.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // hexTextBox5
            // 
            this.hexTextBox5.Location = new System.Drawing.Point(106, 3);
            this.hexTextBox5.Name = "hexTextBox5";
            this.hexTextBox5.Size = new System.Drawing.Size(20, 20);
            this.hexTextBox5.TabIndex = 4;
            this.hexTextBox5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexTwoCharacterTextBox_KeyPress);
            this.hexTextBox5.Leave += new System.EventHandler(this.hexKeyEncryptionTextBox_Leave);
            // 
            // encryptionKeyHexPanelLabel
            // 
            this.encryptionKeyHexPanelLabel.AutoSize = true;
            this.encryptionKeyHexPanelLabel.Location = new System.Drawing.Point(0, 6);
            this.encryptionKeyHexPanelLabel.Name = "encryptionKeyHexPanelLabel";
            this.encryptionKeyHexPanelLabel.Size = new System.Drawing.Size(78, 13);
            this.encryptionKeyHexPanelLabel.TabIndex = 10;
            this.encryptionKeyHexPanelLabel.Text = "Encryption Key";
            // 
            // encryptionKeyTypePanel
            // 
            this.encryptionKeyTypePanel.Controls.Add(this.encryptionKeyTypeHexRadioButton);
            this.encryptionKeyTypePanel.Controls.Add(this.encryptionKeyTypePassphraseRadioButton);
            this.encryptionKeyTypePanel.Controls.Add(this.encryptionKeyTypeLabel);
            this.encryptionKeyTypePanel.Enabled = false;
            this.encryptionKeyTypePanel.Location = new System.Drawing.Point(3, 123);
            this.encryptionKeyTypePanel.Name = "encryptionKeyTypePanel";
            this.encryptionKeyTypePanel.Size = new System.Drawing.Size(331, 33);
            this.encryptionKeyTypePanel.TabIndex = 3;
            // 
            // encryptionKeyTypeHexRadioButton
            // 
            this.encryptionKeyTypeHexRadioButton.AutoSize = true;
            this.encryptionKeyTypeHexRadioButton.Location = new System.Drawing.Point(233, 7);
            this.encryptionKeyTypeHexRadioButton.Name = "encryptionKeyTypeHexRadioButton";
            this.encryptionKeyTypeHexRadioButton.Size = new System.Drawing.Size(44, 17);
            this.encryptionKeyTypeHexRadioButton.TabIndex = 1;
            this.encryptionKeyTypeHexRadioButton.TabStop = true;
            this.encryptionKeyTypeHexRadioButton.Text = "Hex";
            this.encryptionKeyTypeHexRadioButton.UseVisualStyleBackColor = true;
            // 
            // encryptionKeyTypePassphraseRadioButton
            // 
            this.encryptionKeyTypePassphraseRadioButton.AutoSize = true;
            this.encryptionKeyTypePassphraseRadioButton.Checked = true;
            this.encryptionKeyTypePassphraseRadioButton.Location = new System.Drawing.Point(119, 7);
            this.encryptionKeyTypePassphraseRadioButton.Name = "encryptionKeyTypePassphraseRadioButton";
            this.encryptionKeyTypePassphraseRadioButton.Size = new System.Drawing.Size(80, 17);
            this.encryptionKeyTypePassphraseRadioButton.TabIndex = 0;
            this.encryptionKeyTypePassphraseRadioButton.TabStop = true;
            this.encryptionKeyTypePassphraseRadioButton.Text = "Passphrase";
            this.encryptionKeyTypePassphraseRadioButton.UseVisualStyleBackColor = true;
            this.encryptionKeyTypePassphraseRadioButton.CheckedChanged += new System.EventHandler(this.encryptionKeyTypePassphraseRadioButton_CheckedChanged);
            // 
            // encryptionKeyTypeLabel
            // 
            this.encryptionKeyTypeLabel.AutoSize = true;
            this.encryptionKeyTypeLabel.Location = new System.Drawing.Point(0, 9);
            this.encryptionKeyTypeLabel.Name = "encryptionKeyTypeLabel";
            this.encryptionKeyTypeLabel.Size = new System.Drawing.Size(105, 13);
            this.encryptionKeyTypeLabel.TabIndex = 22;
            this.encryptionKeyTypeLabel.Text = "Encryption Key Type";
            // 
            // basicNetworkingGroupBox
            // 
            this.basicNetworkingGroupBox.Controls.Add(this.gatewayPanel);
            this.basicNetworkingGroupBox.Controls.Add(this.dhcpPanel);
            this.basicNetworkingGroupBox.Controls.Add(this.ipControlsPanel);
            this.basicNetworkingGroupBox.Controls.Add(this.netmaskPanel);
            this.basicNetworkingGroupBox.Location = new System.Drawing.Point(3, 62);
            this.basicNetworkingGroupBox.Name = "basicNetworkingGroupBox";
            this.basicNetworkingGroupBox.Size = new System.Drawing.Size(341, 168);
            this.basicNetworkingGroupBox.TabIndex = 0;
            this.basicNetworkingGroupBox.TabStop = false;
            this.basicNetworkingGroupBox.Text = "Basic Networking";
            // 
            // gatewayPanel
            // 
            this.gatewayPanel.Controls.Add(this.gatewayLabel);
            this.gatewayPanel.Controls.Add(this.gateway1TextBox);
            this.gatewayPanel.Controls.Add(this.label10);
            this.gatewayPanel.Controls.Add(this.label11);
            this.gatewayPanel.Controls.Add(this.label12);
            this.gatewayPanel.Controls.Add(this.gateway2TextBox);
            this.gatewayPanel.Controls.Add(this.gateway4TextBox);
            this.gatewayPanel.Controls.Add(this.gateway3TextBox);
            this.gatewayPanel.Enabled = false;
            this.gatewayPanel.Location = new System.Drawing.Point(3, 117);
            this.gatewayPanel.Name = "gatewayPanel";
            this.gatewayPanel.Size = new System.Drawing.Size(331, 34);
            this.gatewayPanel.TabIndex = 3;
            // 
            // gatewayLabel
            // 
            this.gatewayLabel.AutoSize = true;
            this.gatewayLabel.Location = new System.Drawing.Point(0, 11);
            this.gatewayLabel.Name = "gatewayLabel";
            this.gatewayLabel.Size = new System.Drawing.Size(49, 13);
            this.gatewayLabel.TabIndex = 19;
            this.gatewayLabel.Text = "Gateway";
            // 
            // gateway1TextBox
            // 
            this.gateway1TextBox.Location = new System.Drawing.Point(119, 8);
            this.gateway1TextBox.Name = "gateway1TextBox";
            this.gateway1TextBox.Size = new System.Drawing.Size(29, 20);
            this.gateway1TextBox.TabIndex = 0;
            this.gateway1TextBox.EnabledChanged += new System.EventHandler(this.gatewayTextBox_EnabledChanged);
            this.gateway1TextBox.TextChanged += new System.EventHandler(this.gatewayTextBox_TextChanged);
            this.gateway1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.gateway1TextBox.Leave += new System.EventHandler(this.gatewayTextBox_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(254, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(10, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = ".";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(154, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(10, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = ".";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(203, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(10, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = ".";
            // 
            // gateway2TextBox
            // 
            this.gateway2TextBox.Location = new System.Drawing.Point(170, 8);
            this.gateway2TextBox.Name = "gateway2TextBox";
            this.gateway2TextBox.Size = new System.Drawing.Size(29, 20);
            this.gateway2TextBox.TabIndex = 1;
            this.gateway2TextBox.EnabledChanged += new System.EventHandler(this.gatewayTextBox_EnabledChanged);
            this.gateway2TextBox.TextChanged += new System.EventHandler(this.gatewayTextBox_TextChanged);
            this.gateway2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.gateway2TextBox.Leave += new System.EventHandler(this.gatewayTextBox_Leave);
            // 
            // gateway4TextBox
            // 
            this.gateway4TextBox.Location = new System.Drawing.Point(270, 8);
            this.gateway4TextBox.Name = "gateway4TextBox";
            this.gateway4TextBox.Size = new System.Drawing.Size(29, 20);
            this.gateway4TextBox.TabIndex = 3;
            this.gateway4TextBox.EnabledChanged += new System.EventHandler(this.gatewayTextBox_EnabledChanged);
            this.gateway4TextBox.TextChanged += new System.EventHandler(this.gatewayTextBox_TextChanged);
            this.gateway4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.gateway4TextBox.Leave += new System.EventHandler(this.gatewayTextBox_Leave);
            // 
            // gateway3TextBox
            // 
            this.gateway3TextBox.Location = new System.Drawing.Point(219, 8);
            this.gateway3TextBox.Name = "gateway3TextBox";
            this.gateway3TextBox.Size = new System.Drawing.Size(29, 20);
            this.gateway3TextBox.TabIndex = 2;
            this.gateway3TextBox.EnabledChanged += new System.EventHandler(this.gatewayTextBox_EnabledChanged);
            this.gateway3TextBox.TextChanged += new System.EventHandler(this.gatewayTextBox_TextChanged);
            this.gateway3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressTextBox_KeyPress);
            this.gateway3TextBox.Leave += new System.EventHandler(this.gatewayTextBox_Leave);
            // 
            // deviceInfoGroupBox
            // 
            this.deviceInfoGroupBox.Controls.Add(this.panel2);
            this.deviceInfoGroupBox.Location = new System.Drawing.Point(3, 3);
            this.deviceInfoGroupBox.Name = "deviceInfoGroupBox";
            this.deviceInfoGroupBox.Size = new System.Drawing.Size(341, 53);
            this.deviceInfoGroupBox.TabIndex = 32;
            this.deviceInfoGroupBox.TabStop = false;
            this.deviceInfoGroupBox.Text = "Device Information";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.macAddressLabel);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Location = new System.Drawing.Point(3, 11);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(331, 36);
            this.panel2.TabIndex = 24;
            // 
            // macAddressLabel
            // 
            this.macAddressLabel.AutoSize = true;
            this.macAddressLabel.Location = new System.Drawing.Point(117, 14);
            this.macAddressLabel.Name = "macAddressLabel";
            this.macAddressLabel.Size = new System.Drawing.Size(0, 13);
            this.macAddressLabel.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(0, 14);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "MAC Address";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(92, 637);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(162, 13);
            this.label9.TabIndex = 33;
            this.label9.Text = "All fields are case sensitive";
            // 
            // ipAddressErrorProvider
            // 
            this.ipAddressErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ipAddressErrorProvider.ContainerControl = this;
            // 
            // netmaskErrorProvider
            // 
            this.netmaskErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.netmaskErrorProvider.ContainerControl = this;
            // 
            // gatewayErrorProvider
            // 
            this.gatewayErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.gatewayErrorProvider.ContainerControl = this;
            // 
            // encryptionKeyErrorProvider
            // 
            this.encryptionKeyErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.encryptionKeyErrorProvider.ContainerControl = this;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoScroll = true;
            this.panel3.AutoScrollMinSize = new System.Drawing.Size(349, 0);
            this.panel3.Controls.Add(this.deviceInfoGroupBox);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.wifiGroupBox);
            this.panel3.Controls.Add(this.basicNetworkingGroupBox);
            this.panel3.Location = new System.Drawing.Point(12, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(349, 656);
            this.panel3.TabIndex = 34;
            // 
            // NetworkConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 782);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(390, 820);
            this.MinimumSize = new System.Drawing.Size(390, 38);
            this.Name = "NetworkConfigForm";
            this.Text = "Network Configuration";
            this.Shown += new System.EventHandler(this.configFormBecomesShown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NetworkConfigForm_KeyPress);
            this.ipControlsPanel.ResumeLayout(false);
            this.ipControlsPanel.PerformLayout();
            this.networkNamePanel.ResumeLayout(false);
            this.networkNamePanel.PerformLayout();
            this.securitySuitePanel.ResumeLayout(false);
            this.securitySuitePanel.PerformLayout();
            this.encryptionTypePanel.ResumeLayout(false);
            this.encryptionTypePanel.PerformLayout();
            this.encryptionKeyPassphrasePanel.ResumeLayout(false);
            this.encryptionKeyPassphrasePanel.PerformLayout();
            this.dhcpPanel.ResumeLayout(false);
            this.dhcpPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.netmaskPanel.ResumeLayout(false);
            this.netmaskPanel.PerformLayout();
            this.wifiGroupBox.ResumeLayout(false);
            this.wifiGroupBox.PerformLayout();
            this.authenticationKeyPanel.ResumeLayout(false);
            this.authenticationKeyPanel.PerformLayout();
            this.encryptionKeyIndexPanel.ResumeLayout(false);
            this.encryptionKeyIndexPanel.PerformLayout();
            this.encryptionKeyHexPanel.ResumeLayout(false);
            this.encryptionKeyHexPanel.PerformLayout();
            this.fifthHexPanel.ResumeLayout(false);
            this.fifthHexPanel.PerformLayout();
            this.fourthHexPanel.ResumeLayout(false);
            this.fourthHexPanel.PerformLayout();
            this.thirdHexPanel.ResumeLayout(false);
            this.thirdHexPanel.PerformLayout();
            this.secondHexPanel.ResumeLayout(false);
            this.secondHexPanel.PerformLayout();
            this.firstHexPanel.ResumeLayout(false);
            this.firstHexPanel.PerformLayout();
            this.encryptionKeyTypePanel.ResumeLayout(false);
            this.encryptionKeyTypePanel.PerformLayout();
            this.basicNetworkingGroupBox.ResumeLayout(false);
            this.gatewayPanel.ResumeLayout(false);
            this.gatewayPanel.PerformLayout();
            this.deviceInfoGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.netmaskErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gatewayErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encryptionKeyErrorProvider)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

#endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox networkNameTextBox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.Button quitButton;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label securitySuiteLabel;
        private System.Windows.Forms.ComboBox securitySuiteComboBox;
        private System.Windows.Forms.TextBox encryptionKeyTextBox;
        private System.Windows.Forms.Label encryptionKeyLabel;
        private System.Windows.Forms.ComboBox encryptionTypeComboBox;
        private System.Windows.Forms.Label encryptionTypeLabel;
        private System.Windows.Forms.TextBox ipAddr1TextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ipAddr2TextBox;
        private System.Windows.Forms.TextBox ipAddr3TextBox;
        private System.Windows.Forms.TextBox ipAddr4TextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label ipAddressLabel;
        private System.Windows.Forms.Panel ipControlsPanel;
        private System.Windows.Forms.Label dhcpLabel;
        private System.Windows.Forms.Timer deviceSearchTimer;
        private System.Windows.Forms.Panel networkNamePanel;
        private System.Windows.Forms.Panel securitySuitePanel;
        private System.Windows.Forms.Panel encryptionTypePanel;
        private System.Windows.Forms.Panel encryptionKeyPassphrasePanel;
        private System.Windows.Forms.Panel dhcpPanel;
        private System.Windows.Forms.RadioButton dhcpDisabledRadioButton;
        private System.Windows.Forms.RadioButton dhcpEnabledRadioButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel netmaskPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox netmask1TextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox netmask2TextBox;
        private System.Windows.Forms.TextBox netmask4TextBox;
        private System.Windows.Forms.TextBox netmask3TextBox;
        private System.Windows.Forms.GroupBox basicNetworkingGroupBox;
        private System.Windows.Forms.GroupBox wifiGroupBox;
        private System.Windows.Forms.Panel gatewayPanel;
        private System.Windows.Forms.Label gatewayLabel;
        private System.Windows.Forms.TextBox gateway1TextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox gateway2TextBox;
        private System.Windows.Forms.TextBox gateway4TextBox;
        private System.Windows.Forms.TextBox gateway3TextBox;
        private System.Windows.Forms.GroupBox deviceInfoGroupBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label macAddressLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel encryptionKeyTypePanel;
        private System.Windows.Forms.RadioButton encryptionKeyTypeHexRadioButton;
        private System.Windows.Forms.RadioButton encryptionKeyTypePassphraseRadioButton;
        private System.Windows.Forms.Label encryptionKeyTypeLabel;
        private System.Windows.Forms.Panel encryptionKeyHexPanel;
        private System.Windows.Forms.TextBox hexTextBox1;
        private System.Windows.Forms.TextBox hexTextBox8;
        private System.Windows.Forms.TextBox hexTextBox7;
        private System.Windows.Forms.TextBox hexTextBox6;
        private System.Windows.Forms.TextBox hexTextBox5;
        private System.Windows.Forms.TextBox hexTextBox4;
        private System.Windows.Forms.TextBox hexTextBox3;
        private System.Windows.Forms.TextBox hexTextBox2;
        private System.Windows.Forms.Label encryptionKeyHexPanelLabel;
        private System.Windows.Forms.Panel encryptionKeyIndexPanel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox encryptionKeyIndexComboBox;
        private System.Windows.Forms.Panel authenticationKeyPanel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox authenticationKeyComboBox;
        private System.Windows.Forms.Panel firstHexPanel;
        private System.Windows.Forms.Panel secondHexPanel;
        private System.Windows.Forms.Panel fifthHexPanel;
        private System.Windows.Forms.TextBox hexTextBox32;
        private System.Windows.Forms.TextBox hexTextBox31;
        private System.Windows.Forms.TextBox hexTextBox30;
        private System.Windows.Forms.TextBox hexTextBox29;
        private System.Windows.Forms.TextBox hexTextBox28;
        private System.Windows.Forms.TextBox hexTextBox27;
        private System.Windows.Forms.TextBox hexTextBox26;
        private System.Windows.Forms.TextBox hexTextBox25;
        private System.Windows.Forms.TextBox hexTextBox24;
        private System.Windows.Forms.TextBox hexTextBox23;
        private System.Windows.Forms.TextBox hexTextBox22;
        private System.Windows.Forms.TextBox hexTextBox21;
        private System.Windows.Forms.TextBox hexTextBox20;
        private System.Windows.Forms.TextBox hexTextBox19;
        private System.Windows.Forms.TextBox hexTextBox18;
        private System.Windows.Forms.TextBox hexTextBox17;
        private System.Windows.Forms.Panel fourthHexPanel;
        private System.Windows.Forms.TextBox hexTextBox14;
        private System.Windows.Forms.TextBox hexTextBox15;
        private System.Windows.Forms.TextBox hexTextBox16;
        private System.Windows.Forms.Panel thirdHexPanel;
        private System.Windows.Forms.TextBox hexTextBox9;
        private System.Windows.Forms.TextBox hexTextBox10;
        private System.Windows.Forms.TextBox hexTextBox11;
        private System.Windows.Forms.TextBox hexTextBox12;
        private System.Windows.Forms.TextBox hexTextBox13;
        private System.Windows.Forms.ErrorProvider ipAddressErrorProvider;
        private System.Windows.Forms.ErrorProvider netmaskErrorProvider;
        private System.Windows.Forms.ErrorProvider gatewayErrorProvider;
        private System.Windows.Forms.ErrorProvider encryptionKeyErrorProvider;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel3;

    }
}
