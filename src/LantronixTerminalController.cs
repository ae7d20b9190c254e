using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using NetworkConfigGUI.Lantronix;

namespace NetworkConfigGUI
{
    /// <summary>
    /// LantronixTerminalController is a class that handles all terminal data and command interfacing to the lantronix
    /// module. It uses a background thread to process data as it comes in and handle any commands that must be executed
    /// sequentially. While single commands might be able to be handled in a block with tmeouts, dealing with those for
    /// a sequential set of commands is more difficult. Instead, each task is handled as a command to this controller
    /// and are processed once all previous commands are completed and when an EventHandler informs the controller of such.
    /// </summary>
    class LantronixTerminalController : HoboTalkPacketRecipient
    {
        #region Queues
        // Terminal Data contains binary data from the module. This needs to be enqueued and handled as data workloads.
        // Using threads to capture data and process it asynchronously in a queue is the much faster, but more complex way
        // to approach this problem.
        private Queue<byte[]> terminalData;

        // This is a queue that contains all the current commands to execute in order.  These will either need to have a
        // timeout handler or, better yet, have the ability as an EventHandler to signal when they've compelted some data
        // input paradigm set by their inheritor.
        private Queue<LantronixCommand> commandsToIssue;

        // This is a reference to the task that is currently executing.  Because of the way a Lantronix Module responds to
        // commands, it'll never really be "current" on the module.  Instead "current" effectively means the task that is
        // about to start processing data as it is received on that thread.  Once that processing is complete and that
        // command handler declares itself complete, the thread controller will look for the next task that can run and
        // instantiate the thread when it is available.  It will block if it cannot address the next task at that time.
        private LantronixCommand currentCommand;

        private readonly object terminalDataLock = new object();
        private readonly object commandsToIssueLock = new object();
        private readonly object cmdLock = new object();

        #endregion

        #region Threads

        // This is a reference to the thread that is handling processing terminalData. If this thread stops, we'll stop being
        // able to capture data off the terminal i/o stream and store it for processing.  currentCommand will become locked
        // in a wait handle and it will block waiting for that command to complete before moving forward for the duration of
        // its timeout (or forever in the case of no timeout).
        private Thread dataWorkerThread;
        private EventWaitHandle dataWorkerThreadWaitHandle;
        private volatile bool dataWorkerSignalEnd;

        // This is a reference to the thread that is handling the queue of commands.  If this thread stops, no additional
        // commands will be executed approrpiately.  If data is read or a timeout occurs, currentCommand will become un-
        // blocked, but it won't call currentCommmand.EventHandler again to inform it to wake up and start servicing.  All of
        // these queues require mutex as well since we're using threads.  If we're reading data it will be put in
        // terminalData, only done on the dataWorker thread, but read on the commandWorker.
        private Thread commandWorkerThread;
        private EventWaitHandle commandWorkerThreadWaitHandle;
        private volatile bool commandWorkerSignalEnd;

        #endregion

        #region State References
        
        // This is a reference to the target device module that we're communicating with for any incoming/outgoing data
        private U30Device u30Device;

        // This is a reference to the HoboTalk interface that has an outstanding session openned on it. 
        private HoboTalk hoboTalk;

        // This is an indicator as to if we should automatically issue commands to keep the module in API mode.
        private bool keepAlive;

        #endregion

        #region Event Management

        public event EventHandler CommandComplete;

        #endregion

        #region Constructor
        /// <summary>
        /// Start any threads that we need
        /// </summary>
        public LantronixTerminalController(HoboTalk htObj, U30Device modelObj)
        {
            u30Device = modelObj;
            hoboTalk = htObj;

            terminalData = new Queue<byte[]>();
            commandsToIssue = new Queue<LantronixCommand>();
            currentCommand = null;

            //Create and start the command work only worker
            #region Command Management
            this.commandWorkerThreadWaitHandle = new AutoResetEvent(true);
            this.commandWorkerThread = new Thread(new ThreadStart(this.processCommandQueue));
            this.commandWorkerThread.IsBackground = true;
            this.commandWorkerThread.Start();
            #endregion

            //Create and start the data worker thread at the same time
            #region Data Collection
            this.dataWorkerThreadWaitHandle = new AutoResetEvent(true);
            this.dataWorkerThread = new Thread(new ThreadStart(this.processTerminalQueue));
            this.dataWorkerThread.IsBackground = true;
            this.dataWorkerThread.Start();
            #endregion
        }
        #endregion

        #region Thread Shutdown Control
        /// <summary>
        /// Flags are set before the handles are signalled, so a woken worker sees the flag and
        /// returns. A command that is running is not interrupted.
        /// </summary>
        public void Shutdown()
        {
            this.dataWorkerSignalEnd = true;
            this.commandWorkerSignalEnd = true;
            this.dataWorkerThreadWaitHandle.Set();
            this.commandWorkerThreadWaitHandle.Set();
        }
        #endregion
        
        #region Terminal Data Management
        /// <summary>
        /// Take the data received and process it. Since data here is blocking we should enqueue it and
        /// process the queue on the processing thread.
        /// </summary>
        /// <param name="data">The bytes received from the module.</param>
        private void handleTerminalData(Byte[] data)
        {
            // Write the received data to the trace output
            Trace.Indent();
            Trace.WriteLine("Receiving:----------------------");
            Trace.WriteLine(System.Text.Encoding.ASCII.GetString(data));
            Trace.Unindent();
            Trace.WriteLine("End Receiving-------------------");

            // Only the enqueue is locked; the worker checks Count outside the lock and locks only
            // to dequeue.
            lock (this.terminalDataLock)
            {
                terminalData.Enqueue(data);
            }
            // AutoResetEvent keeps one signal, so several enqueues made while the worker is busy
            // wake it once; it then drains the queue without waiting, because it waits only when
            // Count is 0.
            this.dataWorkerThreadWaitHandle.Set();
        }

        /// <summary>
        /// This is the data processing thread. It will startup, process whatever queues exist and then wait for the appropriate data to come
        /// in that will requeue the data thread for execution.
        /// </summary>
        private void processTerminalQueue()
        {
            do
            {
                int lineNum = 0;
                Byte[] readBytes = null;

                //  Check to see if we should exit;
                if (this.dataWorkerSignalEnd)
                {
                    return;
                }

                //  If we don't have anythign to do, wait for the signal.
                if (this.terminalData.Count == 0)
                {
                    // continue re-checks the end flag first, so a Shutdown signal ends the loop
                    // instead of starting a dequeue.
                    this.dataWorkerThreadWaitHandle.WaitOne();
                    continue;
                }

                //  Set the management variables, reply and line
                #region Get Source Data
                try
                {
                    lock (this.terminalDataLock)
                    {
                        readBytes = this.terminalData.Dequeue();
                    }
                }
                catch (InvalidOperationException e)
                {
                    //  Unable to get next item off queue, but the queue isn't empty, somehow,
                    //  go back and wait to be signaled.
                    this.dataWorkerThreadWaitHandle.WaitOne();
                    continue;
                }
                #endregion

                //  Parse the bytes into lines
                #region Source Parse
                string[] lines = parseBytes(readBytes);
                #endregion

                #region Process Source Data
                #region  Command handling
                // Lines the current command does not take, after it completes or refuses a line,
                // fall through to defaultLineParser starting at lineNum.
                lineNum = 0;
                // Read once: the command worker sets currentCommand to null between commands.
                LantronixCommand command = this.currentCommand;
                if (command != null) 
                {
                    for (lineNum = 0; lineNum < lines.Length; lineNum++)
                    {
                        if(command.IsCommandComplete())
                        {
                            break;
                        }

                        try
                        {
                            // A false return stops feeding lines to the command; that line and the
                            // ones after it go to the default parser.
                            if (!command.TerminalDataReceived(lines[lineNum]))
                            {
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // A thrown exception marks the command complete with the error, and
                            // the loop then breaks on the next line's IsCommandComplete check.
                            command.setComplete(e);
                            if (this.CommandComplete != null)
                            {
                                this.CommandComplete(command, null);
                            }
                        }
                    }
                }
                #endregion

                #region default handling
                for (; lineNum < lines.Length; lineNum++)
                {
                    defaultLineParser(lines[lineNum]);
                }
                #endregion
                #endregion
            } while (this.dataWorkerSignalEnd == false);
        }

        private void defaultLineParser(string dataLine)
        {
        }


        private string[] parseBytes(Byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            string strData = System.Text.Encoding.ASCII.GetString(data);

            //Some lines come back as \n\r, which is not ok for splitting, mostly because lantronix claims every line (e.g. N\r\n) is ok, but
            //not every line is correct as per our tests. \r\n pairs are matched first, so the \n\r inside an empty line's
            //\r\n\r\n stays as it is.
            string oneCRLF = System.Text.RegularExpressions.Regex.Replace(strData, @"\r\n|\n\r", "\r\n");

            // With StringSplitOptions.None, empty lines are kept: data ending in "\r\n" gives a
            // trailing empty string that the command still receives.
            return oneCRLF.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        }

        #endregion

        #region Command Management

        public void IssueCommand(LantronixCommand cmd)
        {
            lock (this.cmdLock)
            {
                this.commandsToIssue.Enqueue(cmd);
            }
            this.commandWorkerThreadWaitHandle.Set();
            // Always do this. The thread will notice a new command to process, this data variable only
            // prevents us from issuing keepalive ones.
            this.keepAlive = true;
        }

        /// <summary>
        /// This thread processes the queue of commands that are to be issued to the target module. It runs until we're done 
        /// processing a queue or its ended due to something else. Once it has processed everything it can, it'll wait_handle
        /// on the queue thread to notify it that there's data to process. We've somehow found a command we can't process
        /// and block until we can.
        /// </summary>
        private void processCommandQueue()
        {
            do
            {
                //  Check to see if we should exit;
                if (this.commandWorkerSignalEnd)
                {
                    return;
                }

                //  If the current command is still executing, give it time before looking for the next one.
                if (
                        (this.currentCommand != null && this.currentCommand.IsCommandExecuting()))
                {
                    //There's a command ready but we want to run it slowly (this is for the end of a command sent)
                    Thread.Sleep(100);
                    continue;
                }

                //  Ok, lets get a new current command handler.  Enqueue anything that's floating around into the currentCommand
                #region Grab the next command to work on

                //This should be for the starting point and for when we start the process again.
                try
                {
                    // The same lock as IssueCommand, so a dequeue never overlaps an enqueue.
                    lock (this.cmdLock)
                    {
                        if (this.commandsToIssue.Count != 0)
                        {
                            this.currentCommand = this.commandsToIssue.Dequeue();
                        }
                        else if (this.keepAlive)
                        {
                            this.currentCommand = new KeepAliveCommand(this);
                        }
                    }
                    //If we don't have anything at all to do wait for commands to do something
                    if (this.currentCommand == null)
                    {
                        this.commandWorkerThreadWaitHandle.WaitOne();
                        continue;
                    }
                }
                catch (InvalidOperationException e)
                {
                    //  Unable to get next item off queue, but the queue isn't empty, somehow,
                    //  go back and wait to be signaled again.  We may be waiting on the data
                    //  worker thread.
                    this.commandWorkerThreadWaitHandle.WaitOne();
                    continue;
                }
                #endregion

                //Runcommand is now responsible for running the actual command (issuing the first send) to the target and doing
                //most of the work of any command. It will not block.
                try
                {
                    // RunCommand must not block for replies; those reach the command through the
                    // data worker while this thread polls IsCommandExecuting.
                    this.currentCommand.RunCommand();
                }
                catch(Exception e)
                {
                    currentCommand.setComplete(e);
                    if(this.CommandComplete != null)
                    {
                        this.CommandComplete(this.currentCommand, null);
                    }
                    this.currentCommand = null;
                    continue;
                }


                //We're going to need to have a completion event where the command can tell us it's done. Either from a timeout
                //or from having enough data to declare itself successful.
                if (this.currentCommand.IsCommandComplete())
                {
                    if (this.currentCommand.IssueEventOnCompletion && this.CommandComplete != null)
                    {
                        this.CommandComplete(currentCommand, null);
                    }
                }
                else
                {
                    Exception error = new Exception("Command did not complete successfully");
                    this.currentCommand.setComplete(error);
                    if (this.CommandComplete != null)
                    {
                        this.CommandComplete(this.currentCommand, null);
                    }
                }
                // With nothing queued, the next keep-alive check comes a second later, or at once
                // when IssueCommand or Shutdown signals, so this thread waits instead of spinning.
                if (this.currentCommand is KeepAliveCommand)
                {
                    this.commandWorkerThreadWaitHandle.WaitOne(1000);
                }
                // Clearing currentCommand lets the data worker send later lines to
                // defaultLineParser instead.
                this.currentCommand = null;
                continue;

            } while (this.commandWorkerSignalEnd == false);
        }


        #endregion

        #region Command Execution

        public void sendString(string data)
        {
            ASCIIEncoding asciiEncoder = new ASCIIEncoding();
            // Non-ASCII characters become '?' under ASCIIEncoding, so only ASCII text reaches the
            // module unchanged.
            byte[] asciiBytes = asciiEncoder.GetBytes(data);

            Trace.Indent();
            Trace.WriteLine("Sending:----------------------");
            Trace.WriteLine(data);
            Trace.WriteLine("End:--------------------------");
            Trace.Unindent();

            // Text goes to the module as the payload of Send_To_CGM_Module, so each string is
            // limited by HoboTalk's output report size.
            hoboTalk.SendCommand(HoboTalk.HT_Device.CGMManager, HoboTalk.HT_Commands.Send_To_CGM_Module, asciiBytes);
            // A 10 ms pause after each send spaces out commands sent back to back.
            Thread.Sleep(10);
        }

        #endregion

        #region HT Packet Management
        public bool HandleHTPacket(HoboTalkPacket packet)
        {
            //If the packet source doesn't equal CGM manager, we don't want this packet
            if (packet.SourceAddr != HoboTalk.HT_Device.CGMManager)
            {
                return false;
            }
            
            //Assume the packet is good and stuff it into the queue
            handleTerminalData(packet.Payload);

            return true;
        }

        public HoboTalk.HT_Device GetHTDeviceType()
        {
            return HoboTalk.HT_Device.CGMManager;
        }

        #endregion

    }
}
