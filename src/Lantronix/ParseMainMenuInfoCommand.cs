/*
 * Reads the device's main-menu dump line by line and routes each line to the data block it belongs
 * to. Parsing starts in the model's BasicData. A line containing a block's start identifier
 * switches to the expert or WLAN block, and a line containing the current block's end identifier
 * marks that block initialized and leaves no block current. Reading stops at the first line
 * containing "Change Setup".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NetworkConfigGUI.Lantronix
{
    class ParseMainMenuInfoCommand : LantronixCommand
    {
        List<LantronixData> dataBlocks = new List<LantronixData>();
        LantronixData currentParsedDataBlock;
        U30Device u30ModelObj;

        public ParseMainMenuInfoCommand(LantronixTerminalController tc, U30Device modelObj)
        {
            termController = tc;

            u30ModelObj = modelObj;
            // Only the expert and WLAN blocks are looked up by start identifier; BasicData is only
            // current when RunCommand begins.
            dataBlocks.Add(u30ModelObj.ExpertData);
            dataBlocks.Add(u30ModelObj.WlanData);
        }

        public override void RunCommand()
        {
            string line = null;
            bool helpSent = false;

            executing = true;

            Trace.WriteLine("ParseMainMenu: start");

            currentParsedDataBlock = u30ModelObj.BasicData;
            while (true)
            {
                try
                {
                    line = getNextLine();
                }
                catch (TimeoutException e)
                {
                    // Only one timeout is tolerated per run: the first sends a newline, the second
                    // is rethrown, and helpSent is never reset.
                    if (helpSent)
                        throw e;
                    helpSent = true;
                    termController.sendString("\n");
                    continue;
                }

                if (currentParsedDataBlock != null)
                {
                    Parser parser = new Parser(line, currentParsedDataBlock);
                    if (parser.Parse())
                        continue;
                    // Reached only when the parser did not consume the line. The end check runs
                    // before the start check, so one line can close one block and open another.
                    if (line.Contains(currentParsedDataBlock.GetDataBlockEndIdentifier()))
                    {
                        currentParsedDataBlock.SetInitialized();
                        currentParsedDataBlock = null;
                    }
                }

                foreach (LantronixData dataBlock in dataBlocks)
                {
                    if (line.Contains(dataBlock.GetDataBlockIdentifier()))
                    {
                        currentParsedDataBlock = dataBlock;
                    }
                }

                if (line.Contains("Change Setup"))
                    break;
            }

            complete = true;
            executing = false;

            Trace.WriteLine("ParseMainMenu: complete");
        }
    }
}
