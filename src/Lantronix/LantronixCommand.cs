/*
 * Base for scripted exchanges with the device's text menu. A subclass's RunCommand sends strings
 * through the terminal controller and pulls replies with getNextLine or WaitForLine, while another
 * thread pushes each received line in through TerminalDataReceived. The two sides hand over one
 * line at a time through nextLineOfData, which is guarded by nextLineLock and signalled by an
 * AutoResetEvent. The complete and error flags tell callers when the run has ended.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;

namespace NetworkConfigGUI.Lantronix
{
    abstract class LantronixCommand
    {
        protected bool executing = false;
        protected bool complete = false;
        protected Exception error = null;
        protected LantronixTerminalController termController = null;
        /// <summary>
        /// Set by the reading side while it waits. The feeding side blocks until it is true, so a
        /// line that arrives while nobody is reading holds up its sender instead of being
        /// overwritten.
        /// </summary>
        private bool readyForData = false;
        private readonly object nextLineLock = new object();
        private string nextLineOfData = null;
        private bool issueEventOnCompletion = true;
        private EventWaitHandle waitingForDataHandle = new AutoResetEvent(false);

        // This explains the steps to be taken to collect information from or
        // send information to the LANTRONIX interface.
        public abstract void RunCommand();

        public bool IsCommandComplete()
        {
            return complete;
        }

        public bool IssueEventOnCompletion
        {
            get { return issueEventOnCompletion; }
            set { issueEventOnCompletion = value; }
        }

        public bool IsCommandExecuting()
        {
            return executing;
        }

        public Exception GetError()
        {
            return error;
        }

        // This command is used to send any text captured from the microcontroller
        // over to the command that is running at the time.
        public bool TerminalDataReceived(string dataLine)
        {
            // Polls every 10 ms. Once the command is complete, the line is refused and false is
            // returned.
            while (!readyForData && !complete)
            {
                Thread.Sleep(10);
            }

            if (complete) { return false; }

            lock (nextLineLock)
            {
                nextLineOfData = dataLine;
                readyForData = false;
            }

            waitingForDataHandle.Set();
            return true;
        }

        public void setComplete()
        {
            complete = true;
        }

        public void setComplete(Exception ex)
        {
            complete = true;
            error = ex;
        }

        /// <summary>
        /// Default of 10 seconds, may want to adjust this for different cases
        /// </summary>
        protected string getNextLine()
        {
            return getNextLine(10000);
        }

        protected string getNextLine(int millisecondsTimeout)
        {
            string rstring = null;

            while (true)
            {
                lock (nextLineLock)
                {
                    readyForData = true;
                }

                // The default is 10000 ms. If no line arrives within the timeout, a
                // TimeoutException is thrown, which ends the subclass's RunCommand unless it
                // catches it.
                bool lineIsAvailable = waitingForDataHandle.WaitOne(millisecondsTimeout);
                if (!lineIsAvailable)
                {
                    System.Diagnostics.Trace.WriteLine("Timed out while waiting for a line");
                    throw new TimeoutException("Timed out while waiting for data from U30 network controller. Quit the application, re-attach your logger and try again.");
                }

                lock (nextLineLock)
                {
                    rstring = nextLineOfData;
                    nextLineOfData = null;
                    readyForData = false;
                }

                // A null line is never returned; readyForData is raised again and the wait
                // repeats.
                if (rstring != null)
                    return rstring;

                lock (nextLineLock)
                {
                    readyForData = true;
                }
            }
        }

        public string WaitForLine(string data)
        {
            return WaitForLine(data, 10000);
        }

        public string WaitForLine(string data, int timeoutMilliseconds)
        {
            string msg;
            System.Diagnostics.Trace.WriteLine("Waiting for line: " + data + ", timeout value = " + timeoutMilliseconds);
            // Lines without the substring are discarded, and each getNextLine call restarts the
            // timeout. A steady stream of unrelated lines can therefore keep this waiting far
            // longer than one timeout.
            do
            {
                msg = this.getNextLine(timeoutMilliseconds);
            }
            while (msg.Contains(data) == false);
            return msg;
        }
    }
}
