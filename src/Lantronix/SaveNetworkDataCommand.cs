/*
 * Writes a NetworkInformation into the device by walking its setup menus in a fixed order: basic
 * settings (option 0), WLAN (option 4, only when WLAN is enabled), expert (option 5), channel 1,
 * channel 2, then option 9 to store. The basic, WLAN and expert steps read lines until one
 * contains "Change Setup", invoking each save delegate whose prompt fragment appears in the line.
 * The channel steps instead send fixed replies in lock-step with WaitForLine. The steps run back
 * to back with no checks between them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NetworkConfigGUI.Lantronix
{
    class SaveNetworkDataCommand : LantronixCommand
    {

        NetworkInformation parameters;
        LantronixWlanData wlanData;
        LantronixBasicData basicData;
        LantronixExpertData expertData;

        public SaveNetworkDataCommand(LantronixTerminalController tc, NetworkInformation parms)
        {
            parameters = parms;
            termController = tc;
            // wlanData exists only when WlanEnabled is set. RunCommand checks the same flag before
            // saveWlanSettings, so a null wlanData is never used.
            if (parms.WlanEnabled)
                wlanData = new LantronixWlanData(parms);
            basicData = new LantronixBasicData(parms);
            expertData = new LantronixExpertData();
        }

        public override void RunCommand()
        {
            Trace.WriteLine("SaveNetworkData: start");
                
            Trace.WriteLine("Running SaveNetworkDatacommand:");
            saveBasicServerSettings();
            if(parameters.WlanEnabled)
                saveWlanSettings();
            setExpertDefaults();
            setChannel1Defaults();
            setChannel2Defaults();
            commitSaveAndExit();

            Trace.WriteLine("SaveNetworkData: complete");
            complete = true;
        }

        private bool setExpertDefaults()
        {
            List<KeyValuePair<string, SaveDataDelegate>> delegates = expertData.GetSaveDelegates();

            Trace.WriteLine("***Expert Menu option: 5");
            termController.sendString("5\n");
            // Every delegate is tested on every line here, so one line can trigger several
            // delegates and a prompt seen twice is answered twice.
            for (string line = getNextLine(); line == null || !line.Contains("Change Setup"); line = getNextLine())
            {
                for (int i = 0; i < delegates.Count; ++i)
                {
                    KeyValuePair<string, SaveDataDelegate> prompt = delegates.ElementAt(i);
                    if (line.Contains(prompt.Key))
                    {
                        prompt.Value(this, termController, parameters);
                    }
                }
            }
            return true;
        }

        private bool setChannel1Defaults()
        {
            Trace.WriteLine("***Channel 1 option: 1");
            // Each reply is sent, then WaitForLine blocks until the next prompt appears. The
            // values are fixed defaults, not taken from parameters.
            termController.sendString("1\n"); WaitForLine("Baudrate");
            termController.sendString("115200\n"); WaitForLine("I/F Mode");
            termController.sendString("4C\n"); WaitForLine("Flow");
            termController.sendString("02\n"); WaitForLine("Port No");
            termController.sendString("10001\n"); WaitForLine("ConnectMode");
            termController.sendString("14\n"); WaitForLine("Modem Mode");
            // Y/N answers go out without a newline, unlike the numeric replies.
            termController.sendString("N"); WaitForLine("Show IP addr");
            termController.sendString("N");  WaitForLine("Auto increment source");
            termController.sendString("N"); WaitForLine("Remote IP");
            termController.sendString("0\n"); WaitForLine("(");
            termController.sendString("0\n"); WaitForLine("(");
            termController.sendString("0\n"); WaitForLine("(");
            termController.sendString("0\n"); WaitForLine("Remote Port");
            termController.sendString("0\n"); WaitForLine("DisConnMode");
            termController.sendString("00\n"); WaitForLine("FlushMode");
            termController.sendString("04\n"); WaitForLine("DisConnTime");
            // Two replies are sent back to back here, with no wait between them.
            termController.sendString("3\n");
            termController.sendString("0\n"); WaitForLine("SendChar 1");
            termController.sendString("0\n"); WaitForLine("SendChar 2");
            termController.sendString("0\n"); 
            return true;
        }

        private bool setChannel2Defaults()
        {
            Trace.WriteLine("***Channel 2 option: 2");
            termController.sendString("2\n"); WaitForLine("Baudrate");
            termController.sendString("0\n");
            return true;
        }

        private bool saveBasicServerSettings()
        {
            List<KeyValuePair<string, SaveDataDelegate>> delegates = basicData.GetSaveDelegates();
            int start = 0;

            Trace.WriteLine("***Main Menu option: 0");
            termController.sendString("0\n");

            for (string line = getNextLine(); line == null || !line.Contains("Change Setup"); line = getNextLine())
            {
                // start moves past the last matched entry, but there is no break. Later delegates
                // can still fire on the same line, and start ends up after the last of them.
                for (int i = start; i < delegates.Count; ++i)
                {
                    KeyValuePair<string, SaveDataDelegate> prompt = delegates.ElementAt(i);
                    if (line.Contains(prompt.Key))
                    {
                        prompt.Value(this, termController, parameters);
                        start = i+1;
                    }
                }
            }

            return true;
        }

        private bool saveWlanSettings()
        {
            // The basic-settings loop ended on "Change Setup"; this waits for the menu prompt
            // before choosing option 4.
            WaitForLine("Your choice");
            termController.sendString("4\n");
            List<KeyValuePair<string, SaveDataDelegate> > delegates = wlanData.GetSaveDelegates();
            int start = 0;

            for (string line = getNextLine(); line == null || !line.Contains("Change Setup"); line = getNextLine())
            {
                // The break limits each line to one delegate, and start only moves forward, so
                // each entry fires at most once, in list order. GetSaveDelegates repeats entries
                // for prompts that must be answered more than once.
                for (int i = start; i < delegates.Count; ++i)
                {
                    KeyValuePair<string, SaveDataDelegate> prompt = delegates.ElementAt(i);
                    if (line.Contains(prompt.Key))
                    {
                        prompt.Value(this, termController, parameters);
                        start = i+1;
                        break;
                    }
                }
            }
            
            return true;
        }

        private bool commitSaveAndExit()
        {
            Trace.WriteLine("Running save and exit:");
            termController.sendString("9\n");
            // Blocks until the device confirms the stored parameters.
            WaitForLine("Parameters stored");
            return true;
        }
    }
}
