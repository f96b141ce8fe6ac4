/*
 * Runs one command-and-reply exchange at a time with a meter over an RS232 or USB channel. Each
 * public command method picks the channel named by usingCommProtocol, rebuilds it first if a
 * Recreate...CommChannel call flagged a change, records the command in deviceTransfer and sets
 * cmdInProgress. It then either sends and blocks on that command's AutoResetEvent, or sets
 * startTransferEvent so the background Worker sends and waits. The channel callbacks parse
 * incoming text through deviceTransfer.lastCommand and publish results to ObserversList. On the
 * ready signal they clear the transfer and set the matching event, which releases the waiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Library.Core
{
    public class DataManager: IDisposable
    {
        /// <summary>
        /// Raised with METER_DISCONNECTED whenever SendMessage throws. Synchronous sends raise it
        /// from the calling thread and queued ones from the Worker thread; either way the method or
        /// worker still waits for its completion event.
        /// </summary>
        public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;
        static private DataManager singletonInstance;

        
        /// <summary>
        /// Set only by the two public Recreate...CommChannel methods. Until one is called it holds
        /// the enum's default, RS232, so commands go out on the RS232 channel.
        /// </summary>
        private Protocol usingCommProtocol;
        private ICommunicationChannel communicationChannelRS232;
        private ICommunicationChannel communicationChannelUSB;
        /// <summary>
        /// The channel most recently made current (RS232 after construction). A rebuild closes it
        /// first, and the Worker sends every queued command on it.
        /// </summary>
        private ICommunicationChannel communicationChannel;
        private AutoResetEvent liveDataReceivedEvent;
        private AutoResetEvent offlineDataReceivedEvent;
        private AutoResetEvent calibrationDataReceivedEvent;
        /// <summary>
        /// Each completion event is set only by CommunicationChannel_ReadyForNextCommand, in the
        /// branch for the matching command interface. It is waited on by that command's method, or
        /// by the Worker through deviceTransfer.completeEvent.
        /// </summary>
        private AutoResetEvent sysInfoReceivedEvent;
        private AutoResetEvent channelSetEvent;
        private AutoResetEvent modeSetEvent;
        private AutoResetEvent measDataReceivedEvent;
        private AutoResetEvent getModeDataReceivedEvent;
        private AutoResetEvent setRespFormatDataReceivedEvent;
        private AutoResetEvent logDataReceivedEvent;
        private AutoResetEvent setRemoteModeReceivedEvent;
        /// <summary>
        /// The two Receiving events are set by CommunicationChannel_DataReceived on every chunk of
        /// a log or calibration reply. The Retrieve loops treat them as activity and keep waiting
        /// for the matching Received event.
        /// </summary>
        private AutoResetEvent logDataReceivingEvent;
        private AutoResetEvent calDataReceivingEvent;
        private AutoResetEvent calDataReceivedEvent;
        /// <summary>
        /// Wakes the Worker. It is set by a command method called with synchronous false after
        /// deviceTransfer has been filled, and by Worker.RequestStop.
        /// </summary>
        private AutoResetEvent startTransferEvent;
        /// <summary>
        /// Shared between caller threads, the channel callbacks and the Worker. lastCommand routes
        /// parsing and the ready branch, cmdInProgress blocks a second command, and completeEvent
        /// and timeout tell the Worker what to wait for.
        /// </summary>
        private DeviceTransfer deviceTransfer;

        /// <summary>
        /// Set by the public Recreate...CommChannel methods and cleared by the private rebuild,
        /// which runs at the start of the next command method. A settings change therefore only
        /// closes and replaces the channel when something is next sent.
        /// </summary>
        private bool m_RecreateRS232Communication;
        private bool m_RecreateUSBCommunication;

         /// <summary>
        /// This function gets singleton instance of the DataManager class
        /// </summary>
        public static DataManager CurrentInstance
        {
            get
            {
                if (singletonInstance == null)
                {
                    singletonInstance = new DataManager();
                    // The Worker sends the asynchronous calls; it reads the instance, so it starts
                    // once the instance is set.
                    Thread workerThread = new Thread(new Worker().DoWork);
                    workerThread.IsBackground = true;
                    workerThread.Start();
                }
                return singletonInstance;
            }
        }

        /// <summary>
        /// A reply that contains this text is not parsed, nor is an empty or whitespace-only reply.
        /// </summary>
        private string invalidCmdResponse = "Invalid Command";

        /// <summary>
        /// Builds both channels up front and wires each to the same two handlers, so replies are
        /// matched against the single deviceTransfer.lastCommand whichever link carries them. RS232
        /// starts as the current channel.
        /// </summary>
        private DataManager()
        {
            m_RecreateRS232Communication = false;
            m_RecreateUSBCommunication = false;

            communicationChannelRS232 = ChannelFactory.GetCommunicationChannel(Protocol.RS232);
            communicationChannel = communicationChannelRS232;

            // The '>' prompt is also one of the characters stripped from reply ends in
            // CommunicationChannel_DataReceived before deciding whether a chunk holds data.
            communicationChannelRS232.Prompt = ">";
                
            communicationChannelRS232.DataReceived += CommunicationChannel_DataReceived;
            communicationChannelRS232.ReadyForNextCommandEvent += CommunicationChannel_ReadyForNextCommand;
                
            communicationChannelUSB = ChannelFactory.GetCommunicationChannel(Protocol.USB);
            communicationChannelUSB.Prompt = ">";
                
            communicationChannelUSB.DataReceived += CommunicationChannel_DataReceived;
            communicationChannelUSB.ReadyForNextCommandEvent += CommunicationChannel_ReadyForNextCommand;

            liveDataReceivedEvent = new AutoResetEvent(false);
            offlineDataReceivedEvent = new AutoResetEvent(false);
            calibrationDataReceivedEvent = new AutoResetEvent(false);
            sysInfoReceivedEvent = new AutoResetEvent(false);
            channelSetEvent = new AutoResetEvent(false);
            modeSetEvent = new AutoResetEvent(false);
            measDataReceivedEvent = new AutoResetEvent(false);
            getModeDataReceivedEvent = new AutoResetEvent(false);
            setRespFormatDataReceivedEvent = new AutoResetEvent(false);
            setRemoteModeReceivedEvent = new AutoResetEvent(false);
            logDataReceivedEvent = new AutoResetEvent(false);
            logDataReceivingEvent = new AutoResetEvent(false);
            calDataReceivingEvent = new AutoResetEvent(false);
            calDataReceivedEvent = new AutoResetEvent(false);
            startTransferEvent = new AutoResetEvent(false);
            deviceTransfer = new DeviceTransfer();
            
        }

        /// <summary>
        /// Handles each chunk of incoming text for the command in flight. Log and calibration
        /// chunks first set their Receiving event, even when the chunk is empty, so the waiting
        /// Retrieve loop starts a fresh timeout window. The rest is parsed by lastCommand and
        /// published to ObserversList only if it has content and no error text. Completion is not
        /// signalled here but in CommunicationChannel_ReadyForNextCommand.
        /// </summary>
        private void CommunicationChannel_DataReceived(DataReceivedEventArgs e)
        {
            try
            {
                if (deviceTransfer.lastCommand != null)
                {
                    if (deviceTransfer.lastCommand is ILogCommand)
                    {
                        logDataReceivingEvent.Set();
                    }
                    if (deviceTransfer.lastCommand is ICalCommand)
                    {
                        calDataReceivingEvent.Set();
                    }
                    // The trimmed copy is only used for the test; ParseResponse gets the raw text.
                    // A chunk of CR, LF and ">" trims to an empty string and is dropped, while
                    // "12.5" followed by CR, LF and ">" trims to "12.5" and the untrimmed chunk is
                    // parsed.
                    string tempData = e.ReceivedData.TrimEnd(' ', '\r', '\n', '>').TrimStart(' ', '\r', '\n', '>');
                    if (tempData.Length > 0 && !tempData.Contains(invalidCmdResponse))
                    {
                        List<IResponseData> output = deviceTransfer.lastCommand.ParseResponse(e.ReceivedData);
                        ObserversList.Instance.Publish(output);
                        deviceTransfer.lastCommand.ClearAllResponses();
                    }
                }
                else
                {
                    // Text that arrives with no command recorded, for example after a timeout has
                    // cleared it, is logged and dropped.
                    Console.WriteLine("lastCommand is null");
                }
            }
            catch (Exception es)
            {
                Console.WriteLine(es.Message);
                if (es.InnerException != null)
                {
                    Console.WriteLine(es.InnerException.ToString());
                }
                Console.WriteLine(es.StackTrace);
                deviceTransfer.cmdInProgress = false;
                deviceTransfer.lastCommand = null;
            }
            
        }

        /// <summary>
        /// Finishes the command in flight when the channel reports it can take the next one. The
        /// first matching interface in the chain decides the branch, so a command type implementing
        /// several is handled as the earliest. Each branch clears cmdInProgress and lastCommand
        /// before setting its event, so the released caller can send again at once. A command
        /// matching no branch stays recorded until its waiter times out.
        /// </summary>
        private void CommunicationChannel_ReadyForNextCommand(Object sender, EventArgs e)
        {
            if (deviceTransfer.lastCommand != null)
            {
                try
                {
                    if (deviceTransfer.lastCommand is IMeasCommand)
                    {
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        measDataReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is IGetModeCommand)
                    {
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        getModeDataReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is ILogCommand)
                    {
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        logDataReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is ICalCommand)
                    {
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        calDataReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is ISetRemoteModeCommand)
                    {
                        // Set commands bring no data chunk, so their result is built here from an
                        // empty reply and published before the caller is released. The same holds
                        // for the response-format, channel and mode branches below.
                        List<IResponseData> output = deviceTransfer.lastCommand.ParseResponse("");
                        ObserversList.Instance.Publish(output);
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        setRemoteModeReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is ISetRespFormatCommand)
                    {
                        List<IResponseData> output = deviceTransfer.lastCommand.ParseResponse("");
                        ObserversList.Instance.Publish(output);
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        setRespFormatDataReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is ISysCommand)
                    {
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        sysInfoReceivedEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is IChannelCommand)
                    {
                        List<IResponseData> output = deviceTransfer.lastCommand.ParseResponse("");
                        ObserversList.Instance.Publish(output);
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        channelSetEvent.Set();
                    }
                    else if (deviceTransfer.lastCommand is IModeCommand)
                    {
                        List<IResponseData> output = deviceTransfer.lastCommand.ParseResponse("");
                        ObserversList.Instance.Publish(output);
                        deviceTransfer.cmdInProgress = false;
                        deviceTransfer.lastCommand = null;
                        modeSetEvent.Set();
                    }
                }

                catch (Exception es)
                {
                    Console.WriteLine(es.Message);
                    if (es.InnerException != null)
                    {
                        Console.WriteLine(es.InnerException.ToString());
                    }
                    Console.WriteLine(es.StackTrace);
                    deviceTransfer.cmdInProgress = false;
                    deviceTransfer.lastCommand = null;
                }
                
            }
            else
            {
                Console.WriteLine("lastCommand is null");
            }
        }
        #region Private Methods

        /// <summary>
        /// Closes whichever channel is current before taking the RS232 one. ChannelFactory hands out
        /// one instance per protocol, so it keeps the handlers the constructor gave it.
        /// </summary>
        private void RecreateRS232CommunicationChannel()
        {
            if (communicationChannel != null)
            {
                communicationChannel.CloseChannel();
            }

            communicationChannelRS232 = ChannelFactory.GetCommunicationChannel(Protocol.RS232);
            communicationChannelRS232.Prompt = ">";
            communicationChannel = communicationChannelRS232;

            // Only the RS232 flag is cleared; a pending USB rebuild stays flagged for the next USB
            // command.
            m_RecreateRS232Communication = false;

        }

        

        /// <summary>
        /// Mirror of RecreateRS232CommunicationChannel for the USB link. It closes the current
        /// channel, takes the USB instance with the '&gt;' prompt, makes it current and clears only
        /// the USB flag.
        /// </summary>
        private void RecreateUSBCommunicationChannel()
        {
            if (communicationChannel != null)
            {
                communicationChannel.CloseChannel();
            }

            communicationChannelUSB = ChannelFactory.GetCommunicationChannel(Protocol.USB);
            communicationChannelUSB.Prompt = ">";
            communicationChannel = communicationChannelUSB;

            m_RecreateUSBCommunication = false;

        }
        #endregion

        #region Worker
        /// <summary>
        /// Sends queued commands one at a time. It waits for startTransferEvent, sends
        /// deviceTransfer.lastCommand, then blocks on deviceTransfer.completeEvent for
        /// deviceTransfer.timeout before taking the next wake-up. The command method fills those
        /// fields before waking it.
        /// </summary>
        private class Worker
        {
            /// <summary>
            /// Volatile so the write in RequestStop, made on another thread, is seen by the loop
            /// test.
            /// </summary>
            volatile bool _shouldStop;
            
            public void DoWork()
            {
                
                DataManager dataManager = DataManager.CurrentInstance;
                while (!_shouldStop)
                {
                    // No timeout: the thread sleeps until a queued command or RequestStop sets the
                    // event. Because the event is auto-reset, two Set calls made before the wait
                    // collapse into one wake-up.
                    AutoResetEvent[] eventArray = new AutoResetEvent[] { dataManager.startTransferEvent };
                    WaitHandle.WaitAny(eventArray);
                    // Null after RequestStop, so the stop wake-up sends nothing and the loop ends.
                    // Kept here because lastCommand is cleared by RequestStop or a failed parse
                    // while the wait below runs.
                    ICommand command = dataManager.deviceTransfer.lastCommand;
                    if (command != null)
                    {
                        try
                        {
                            // Queued commands go out on communicationChannel, the one the command
                            // method's pending rebuild has just made current, rather than on the
                            // protocol-specific field used by synchronous sends.
                            dataManager.communicationChannel.SendMessage(command.GetCommandString());
                        }
                        catch(Exception)
                        {
                            // The failure is reported but the wait below still runs, so the worker
                            // stays busy until the completion event or the timeout.
                            ErrorEventArgs er = new ErrorEventArgs();
                            er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                            dataManager.MeterDisconnectedEvent(this, er);
                        }

                        AutoResetEvent[] serialEventArray = new AutoResetEvent[] { dataManager.deviceTransfer.completeEvent };

                        // Waits as long as the command method asked, e.g. QuickResponseTimeout for
                        // GETMODE or twice that for the system request. Success needs nothing here
                        // because the ready handler has already cleared the transfer.
                        if (WaitHandle.WaitAny(serialEventArray, dataManager.deviceTransfer.timeout, true) == WaitHandle.WaitTimeout)
                        {
                            Console.WriteLine("Time out waiting for " + command.GetCommandString());
                            // On timeout the transfer is cleared so later commands are not refused
                            // as busy. Late replies then hit the lastCommand-is-null branches of
                            // the handlers.
                            dataManager.deviceTransfer.lastCommand = null;
                            dataManager.deviceTransfer.cmdInProgress = false;
                            
                        }
                    }
                }

                Console.WriteLine("worker thread: terminating gracefully.");
            }

            /// <summary>
            /// Sets the stop flag before waking the loop so the woken pass sees it and exits. If
            /// the worker is inside its completion wait, it notices the flag only after that wait
            /// ends.
            /// </summary>
            public void RequestStop()
            {
                DataManager dataManager = DataManager.CurrentInstance;
                _shouldStop = true;
                dataManager.deviceTransfer.lastCommand = null;
                dataManager.startTransferEvent.Set();
                //Set waitHandle so that thread finishes
                
            }
        }
        #endregion

        public void Dispose()
        {
        }

        /// <summary>
        /// Always records RS232 as the protocol, even when nothing changed, so the next command
        /// uses the RS232 field. A rebuild is flagged only when the trimmed port or baud rate
        /// differs from the stored GlobalData value. The values are stored as passed, untrimmed,
        /// and the actual close and reopen waits for the next command method.
        /// </summary>
        public void RecreateRS232CommChannel(string comPort, string baudRate)
        {
            usingCommProtocol = Protocol.RS232;
            // CompareTo returns 0 for matching strings, so a stored "COM3" and a passed " COM3 "
            // count as unchanged and nothing is flagged.
            if (comPort.Trim().CompareTo(GlobalData.CommPortToUse) == 0
                && baudRate.Trim().CompareTo(GlobalData.BaudRateToUse) == 0)
            {
                return;
            }
            GlobalData.CommPortToUse = comPort;
            GlobalData.BaudRateToUse = baudRate;
            m_RecreateRS232Communication = true;
        }

        /// <summary>
        /// Compares against CommPortToUse, the same setting RS232 uses; switching protocol with
        /// the same port name still rebuilds, so the RS232 channel is closed and no longer used.
        /// </summary>
        public void RecreateUSBCommChannel(string usbPort)
        {
            usingCommProtocol = Protocol.USB;
            // Returns early only if the port matches and USB is already current. Otherwise the
            // port is stored untrimmed and the rebuild is flagged for the next command.
            if (usbPort.Trim().CompareTo(GlobalData.CommPortToUse) == 0 && communicationChannel == communicationChannelUSB)
            {
                return;
            }
            GlobalData.CommPortToUse = usbPort;
            m_RecreateUSBCommunication = true;
        }

        /// <summary>
        /// Template for the command methods below. Returns false without sending if a command is in
        /// flight or the protocol is unknown. With synchronous false it fills deviceTransfer, wakes
        /// the Worker and returns true at once, meaning only that the command was queued. Otherwise
        /// it sends on the calling thread and blocks up to QuickResponseTimeout for
        /// getModeDataReceivedEvent. True then means the ready handler finished the command and its
        /// parsed reply has been published to ObserversList.
        /// </summary>
        public bool GetDeviceCurrentMode(bool synchronous = true)
        {
            // No queueing: a second command while one is pending is refused, and the caller has to
            // retry.
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            // Any pending rebuild runs here, on the caller's thread, before the command is
            // recorded.
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            ICommand deviceModeCommand = CommandFactory.GetDeviceCurrModeCommand();
            // These must be set before the send or the Worker wake-up. The reply handlers route by
            // lastCommand, and the Worker reads completeEvent and timeout right after waking.
            deviceTransfer.lastCommand = deviceModeCommand;
            deviceTransfer.cmdInProgress = true;
            deviceTransfer.completeEvent = getModeDataReceivedEvent;
            deviceTransfer.timeout = GlobalConstants.QuickResponseTimeout;
            
            if (synchronous == false)
            {
                startTransferEvent.Set();    
                return true;
            }
            try
            {
                tempChannel.SendMessage(deviceModeCommand.GetCommandString());
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }
            AutoResetEvent[] serialEventArray = new AutoResetEvent[]{getModeDataReceivedEvent};

            // exitContext true leaves the synchronization domain, if any, for the wait and
            // reacquires it afterwards.
            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                // Clearing the transfer on timeout lets the next command start. A late ready
                // signal then finds lastCommand null and sets nothing.
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for GETMODE command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as GetDeviceCurrentMode, completed by setRemoteModeReceivedEvent. Its
        /// result is built by ParseResponse with an empty reply in the ready handler and published
        /// there.
        /// </summary>
        public bool SetDeviceRemoteMode(bool synchronous = true)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }
            ICommand setRemoteModeCommand = CommandFactory.GetDevRemoteModeCommand();
            deviceTransfer.lastCommand = setRemoteModeCommand;
            deviceTransfer.cmdInProgress = true;
            deviceTransfer.completeEvent = setRemoteModeReceivedEvent;
            deviceTransfer.timeout = GlobalConstants.QuickResponseTimeout;

            if (synchronous == false)
            {
                startTransferEvent.Set();    
                return true;
            }

            try
            {
                tempChannel.SendMessage(setRemoteModeCommand.GetCommandString());
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }
            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { setRemoteModeReceivedEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for SETREMOTE command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as GetDeviceCurrentMode for the response-format command. Its result, like
        /// the remote-mode one, is parsed from an empty reply when the device signals ready.
        /// </summary>
        public bool SetDeviceRespDataFormat(bool synchronous = true)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }
            ICommand setRespFormatCommand = CommandFactory.GetDevRespFormatCommand();
            deviceTransfer.lastCommand = setRespFormatCommand;
            deviceTransfer.cmdInProgress = true;
            deviceTransfer.completeEvent = setRespFormatDataReceivedEvent;
            deviceTransfer.timeout = GlobalConstants.QuickResponseTimeout;

            if (synchronous == false)
            {
                startTransferEvent.Set();
                return true;
            }

            try
            {
                tempChannel.SendMessage(setRespFormatCommand.GetCommandString());
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }
            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { setRespFormatDataReceivedEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for SETRESPFORMAT command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as GetDeviceCurrentMode. Measurement values are published from each data
        /// chunk as it arrives; measDataReceivedEvent only marks the end of the reply.
        /// </summary>
        public bool RetrieveMeasurementData(bool synchronous = true)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            ICommand getMeasCommand = CommandFactory.GetMeasCommand();
            deviceTransfer.lastCommand = getMeasCommand;
            deviceTransfer.cmdInProgress = true;
            deviceTransfer.completeEvent = measDataReceivedEvent;
            deviceTransfer.timeout = GlobalConstants.QuickResponseTimeout;
            
            if (synchronous == false)
            {
                startTransferEvent.Set();
                return true;
            }
            try
            {
                tempChannel.SendMessage(getMeasCommand.GetCommandString());
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }
            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { measDataReceivedEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for GETMEAS command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Synchronous only: deviceTransfer.completeEvent and timeout are not set, since the Worker
        /// is not involved. For channel 2 and parameter p the command gets the arguments "CH2" and
        /// p. Data chunks are parsed and published by the data handler while this method waits.
        /// </summary>
        public bool RetrieveCalData(int channel, string parameter)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            string[] args = new string[2];

            args[0] = "CH"+channel;
            args[1] = parameter;

            ICalCommand calCommand = (ICalCommand)CommandFactory.GetCalCommand();
            deviceTransfer.lastCommand = calCommand;
            deviceTransfer.cmdInProgress = true;

            // GetCommandString is built twice, once for the log line and once for the send.
            Console.WriteLine("Sending command:" + calCommand.GetCommandString(args));
            try
            {
                tempChannel.SendMessage(calCommand.GetCommandString(args));
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }

            // Each chunk sets calDataReceivingEvent and restarts the QuickResponseTimeout * 5
            // window, so a long reply can take longer in total as long as no gap between chunks
            // exceeds it. If both events are signalled, WaitAny returns index 0 first; the next
            // pass then picks up index 1 and ends the loop.
            while (true)
            {
                int i;
                AutoResetEvent[] serialEventArray = new AutoResetEvent[] { calDataReceivingEvent, calDataReceivedEvent };

                i = WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout *5, true);
                if (i == WaitHandle.WaitTimeout)
                {
                    deviceTransfer.lastCommand = null;
                    deviceTransfer.cmdInProgress = false;
                    Console.WriteLine("Time out waiting for GETCAL command");
                    return false;
                }
                else if (i == 1)
                {
                    break;
                }
                else if (i == 0)
                {
                    //keep on waiting for calDataReceivedEvent
                    continue;
                }
            }

            return true;
        }

        /// <summary>
        /// Same flow as RetrieveCalData for the log command, with logDataReceivingEvent keeping the
        /// wait alive and logDataReceivedEvent ending it. For channel 1 and parameter p the
        /// arguments are "CH1" and p.
        /// </summary>
        public bool RetrieveLogData(int channel, string parameter)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            string[] args = new string[2];
            
            args[0] = "CH" + channel;
            args[1] = parameter;

            ILogCommand logCommand = (ILogCommand)CommandFactory.GetLogCommand();
            deviceTransfer.lastCommand = logCommand;
            deviceTransfer.cmdInProgress = true;
           
            Console.WriteLine("Sending command:" + logCommand.GetCommandString(args));
            try
            {
                tempChannel.SendMessage(logCommand.GetCommandString(args));
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }
            while (true)
            {
                int i;
                AutoResetEvent[] serialEventArray = new AutoResetEvent[] { logDataReceivingEvent, logDataReceivedEvent };

                // The timeout applies to each gap between chunks, not to the whole log transfer.
                i = WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout *5, true);
                if (i == WaitHandle.WaitTimeout)
                {
                    deviceTransfer.lastCommand = null;
                    deviceTransfer.cmdInProgress = false;
                    Console.WriteLine("Time out waiting for GETLOG command");
                    return false;
                }
                else if (i == 1)
                {
                    break;
                }
                else if (i == 0)
                {
                    //keep on waiting logDataReceivedEvent
                    continue;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Same pattern as GetDeviceCurrentMode with sysInfoReceivedEvent, but the time limit is
        /// doubled in both paths: deviceTransfer.timeout for the Worker and the synchronous wait.
        /// </summary>
        public bool RetrieveSystemInformation(bool synchronous = true)
        {
            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            ICommand sysCommand = CommandFactory.GetSystemCommand();
            deviceTransfer.lastCommand = sysCommand;
            deviceTransfer.cmdInProgress = true;
            deviceTransfer.completeEvent = sysInfoReceivedEvent;
            deviceTransfer.timeout = GlobalConstants.QuickResponseTimeout * 2;
            
            if (synchronous == false)
            {
                startTransferEvent.Set();    
                return true;
            }

            try
            {
                tempChannel.SendMessage(sysCommand.GetCommandString());
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }

            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { sysInfoReceivedEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout * 2, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for SYSTEM command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Synchronous only. The arguments are the channel count followed by each channel as "CH"
        /// plus its number: {1, 3} gives "2", "CH1", "CH3", and an empty array gives just "0". A
        /// null array throws at channels.Length, after any pending channel rebuild has already run.
        /// </summary>
        public bool SetDisplayChannel(int[] channels)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }
            string[] args = new string[channels.Length + 1];
            args[0] = channels.Length + "";
            int i;

            for (i = 0; i < channels.Length; i++)
            {
                args[i + 1] = "CH" + channels[i];
            }

            IChannelCommand chnlCmd = (IChannelCommand)CommandFactory.GetSetChannelCommand();
            deviceTransfer.lastCommand = chnlCmd;
            deviceTransfer.cmdInProgress = true;

            try
            {
                tempChannel.SendMessage(chnlCmd.GetCommandString(args));
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }

            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { channelSetEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for SETCHNL command");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Synchronous only. The arguments are the parameter followed by the bare channel number,
        /// e.g. ("X", 2) gives "X", "2". The log and calibration commands instead put the channel
        /// first with a "CH" prefix. The mode result is parsed from an empty reply and published by
        /// the ready handler before modeSetEvent is set.
        /// </summary>
        public bool SetDisplayMode(string parameter, int channel)
        {
            if (deviceTransfer.cmdInProgress == true)
            {
                return false;
            }

            ICommunicationChannel tempChannel = null;
            if (usingCommProtocol == Protocol.RS232)
            {
                if (m_RecreateRS232Communication)
                {
                    RecreateRS232CommunicationChannel();
                }
                tempChannel = communicationChannelRS232;
            }
            else if (usingCommProtocol == Protocol.USB)
            {
                if (m_RecreateUSBCommunication)
                {
                    RecreateUSBCommunicationChannel();
                }
                tempChannel = communicationChannelUSB;
            }
            else
            {
                return false;
            }

            string[] args = new string[2];
            args[0] = parameter;
            args[1] = channel+"";
            IModeCommand modeCmd = (IModeCommand)CommandFactory.GetModeCommand();
            deviceTransfer.lastCommand = modeCmd;
            deviceTransfer.cmdInProgress = true;

            try
            {
                tempChannel.SendMessage(modeCmd.GetCommandString(args));
            }
            catch (Exception)
            {
                ErrorEventArgs er = new ErrorEventArgs();
                er.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                MeterDisconnectedEvent(this, er);
            }

            AutoResetEvent[] serialEventArray = new AutoResetEvent[] { modeSetEvent };

            if (WaitHandle.WaitAny(serialEventArray, GlobalConstants.QuickResponseTimeout, true) == WaitHandle.WaitTimeout)
            {
                deviceTransfer.lastCommand = null;
                deviceTransfer.cmdInProgress = false;
                Console.WriteLine("Time out waiting for SETMODE command");
                return false;
            }
            return true;
        }
    }
}
