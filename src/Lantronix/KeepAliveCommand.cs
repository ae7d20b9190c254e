/*
 * Pings the terminal at most once every 45 seconds: a run sends a newline and waits for the menu's
 * "Your choice" line only when the refresh time has passed, and otherwise just marks itself
 * complete.
 */
using System;

namespace NetworkConfigGUI.Lantronix
{
    class KeepAliveCommand : LantronixCommand
    {
        private const int REFRESH_TIME = 45;
        /// <summary>
        /// Static, so every instance shares one schedule; the first refresh is due 45 seconds after
        /// the type is first used.
        /// </summary>
        private static DateTime nextRefresh = DateTime.Now.AddSeconds(REFRESH_TIME);

        public KeepAliveCommand(LantronixTerminalController tc)
        {
            this.IssueEventOnCompletion = false;
            termController = tc;
        }

        public override void RunCommand()
        {
            executing = true;

            if (DateTime.Now >= nextRefresh)
            {
                System.Diagnostics.Trace.WriteLine("Keepalive - start");

                termController.sendString("\n");

                //wait for some output.
                WaitForLine("Your choice");

                nextRefresh = DateTime.Now.AddSeconds(REFRESH_TIME);

                System.Diagnostics.Trace.WriteLine("Keepalive - complete");
            }

            complete = true;
            executing = false;
        }
    }
}
