/*
 * Polls a connected meter for live measurement data on a 200 ms tick and reports failures through
 * MeasErrorEvent. Ticks come from a native periodic timer whose callback calls SendNextCommandEx.
 * If that timer cannot be created, they come from a self-restarting System.Timers timer that
 * signals the worker thread to make the same call. SendNextCommandEx sets up the meter step by
 * step, then sends measurement or system-information requests on a countdown, after any display
 * commands queued by SetChannelModes. Each send sets waitingForResponse, which Callback clears on
 * a matching response, and ticks that still find it set count toward a timeout.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Library.Core
{
	public class OnlineDataManager : ISubscriber
	{
		#region OnlineData wraps MeasurementData
		/// <summary>
		/// Number of ticks a request may stay unanswered: 10 ticks of 200 ms give about 2 seconds.
		/// </summary>
		const int RESP_WAIT_COUNT = 10;
		/// <summary>
		/// Holds seconds that are added to the measurement countdown once, at the next polling
		/// step; SetUpdateRateAdjustment sets it and the polling step clears it on use.
		/// </summary>
		private OnlineUpdateAdjust measUpdateAdjust;
		#endregion

		#region Timer

		private static OnlineDataManager	singletonObject;

		/// <summary>
		/// Fallback tick source, started only when timeSetEvent returns no timer id. AutoReset is
		/// off and its handler restarts it, so it stops once the handler takes its error or stop
		/// branch.
		/// </summary>
		private Timer   onlineDataTimer;		// every 200 millisec occurs an event
		/// <summary>
		/// One-shot timers that run a single log or calibration read 50 ms after it is requested.
		/// </summary>
		private Timer   logDataTimer;			// enough to fetch the log data items
		private Timer   calDataTimer;			// enough to fetch the cal data items
		
		private bool    IsRunning = false;
		/// <summary>
		/// Set before each command is sent and cleared by Callback or by a failed send. While it is
		/// set, ticks send nothing and count toward RESP_WAIT_COUNT.
		/// </summary>
		private bool    waitingForResponse = false;
		/// <summary>
		/// Step of the setup and polling sequence: -1 is remote mode, 0 the current-mode query, 1
		/// the response format, and 2 measurement or system-information polling. After a
		/// measurement request the step returns to 0.
		/// </summary>
		private int     nextCmd = -1;
		private bool    switchMode = false;
		/// <summary>
		/// Next display command of a channel switch, 0 to 4, matching the entries of flags.
		/// </summary>
		private int     nextSwitchModeCmd = 0;
		private int     respWaitCount = 0;		// if it reaches RESP_WAIT_COUNT, it will be timeout
		/// <summary>
		/// While set, OnMeasErrorEvent raises nothing and the fallback timer stops restarting.
		/// </summary>
		private bool    forceStopped = false;

		/// <summary>
		/// flags[0] enables the display-channel command and flags[1] to flags[4] enable the
		/// display-mode command of each step; SetChannelModes fills them.
		/// </summary>
		private bool[]  flags = new bool[5];
		private int[]   setChannels = null;
		private string[]   setParameters = null;

		#endregion

		#region Interop

		/// <summary>
		/// With fuEvent TIME_PERIODIC, timeSetEvent calls lpTimeProc every uDelay ms on its own
		/// thread until timeKillEvent is called with the returned id.
		/// </summary>
		[DllImport(WINMM, SetLastError=true)]
		static extern uint timeSetEvent(uint uDelay, uint uResolution, 
						[MarshalAs(UnmanagedType.FunctionPtr)] MMTimerProc lpTimeProc, uint dwUser, int fuEvent);
		[DllImport(WINMM)]
		static extern uint timeKillEvent(uint uTimerID);

		private const string WINMM = "winmm.dll";
		private const string KERNEL32 = "kernel32.dll";
		[DllImport(KERNEL32)]
		private static extern bool QueryPerformanceCounter(out long PerformanceCount);
		[DllImport(KERNEL32)]
		private static extern bool QueryPerformanceFrequency(out long Frequency);

		private const int TIME_PERIODIC = 1;
		private const int TIME_CALLBACK_FUNCTION = 0x0000;
		private const int TIME_KILL_SYNCHRONOUS	= 0x0100;
		#endregion

		#region 

		/// <summary>
		/// Signals the worker waits on, in this order: a tick, a stop request and an error,
		/// matching the indexes that DoWork tests.
		/// </summary>
		private AutoResetEvent sendCommandEvent;
		private AutoResetEvent stopThreadEvent;
		private AutoResetEvent setErrorEvent;

		/// <summary>
		/// Tick length in ms. COUNTER_TIMEOUT is the update rate expressed in ticks; for example, a
		/// 3 s rate gives 3 * 1000 / 200 = 15.
		/// </summary>
		private int TIMER_MS = 200;
		private int COUNTER_TIMEOUT = 15;
		/// <summary>
		/// Counts down once per SendNextCommandEx call. A measurement request goes out when it
		/// reaches 0, and the following decrement to -1 reloads COUNTER_TIMEOUT.
		/// </summary>
		private int countTimeout = 15;
		/// <summary>
		/// Id of the native timer. A value of 0 means none is running, and StartReadingLiveData
		/// falls back to onlineDataTimer when timeSetEvent returns 0.
		/// </summary>
		private uint timerId = 0;

		/// <summary>
		/// Kept in a field so the delegate handed to native code stays referenced, and is not
		/// collected, while the timer can still call it.
		/// </summary>
		private MMTimerProc timerProcDelegate;
		private Thread	workerThread;
		/// <summary>
		/// One Worker object serves every thread created for it, so its flags outlive each thread.
		/// </summary>
		private Worker	workerObject = new Worker();
		class Worker
		{
			/// <summary>
			/// Reset to false after the loop ends, so the same Worker can run again on a new thread
			/// after a stop.
			/// </summary>
			private volatile bool _shouldStop;
			public volatile bool _IsRunning;
			public void DoWork()
			{
				OnlineDataManager onlineData = OnlineDataManager.CurrentInstance;
				while (!_shouldStop)
				{
					_IsRunning = true;
					int index;
					// WaitAny returns the array index of the event that woke it, so the order of
					// this array decides which action runs.
					index = WaitHandle.WaitAny(new AutoResetEvent[] { onlineData.sendCommandEvent, onlineData.stopThreadEvent, onlineData.setErrorEvent });
					if (index == 0)
						onlineData.SendNextCommandEx();
					else if (index == 1)
						_shouldStop = true;
					else if (index == 2)
						onlineData.OnlineMeasError();
				}

				// 루프가 종료 되면 worker 가 수행하는 일 정의;
				_shouldStop = false;
				_IsRunning = false;
				Console.WriteLine("worker thread: terminating gracefully.");
			} // end DoWork()
		} // end WorkerClass

		#endregion

		#region Errors
		private string m_parameter = "";
		private int m_channel = 0;
		private bool IsLogging = false;
		private int residueCount = 0;
		/// <summary>
		/// Set by a failed step and cleared only by StartReadingLiveData. On the fallback path it
		/// stops polling; on the native path it stops polling only together with
		/// DATA_NOT_AVAILABLE_ERROR.
		/// </summary>
		private bool error = false;

		/// <summary>
		/// Reset to NONE before each polling send. Only failures of the remote-mode, current-mode
		/// and system-information steps set DATA_NOT_AVAILABLE_ERROR.
		/// </summary>
		private ErrorEventArgs.ErrorCode measErrorCode = ErrorEventArgs.ErrorCode.NONE;
		public event EventHandler<ErrorEventArgs> MeasErrorEvent;

		private delegate void MMTimerProc(uint timerid, uint msg, IntPtr user, uint dw1, uint dw2);
		#endregion

		#region 생성자
		/// <summary>
		/// Calls SubscribeFor for each of the 20 non-error ids that Callback handles, then builds
		/// the timers and events and creates the worker thread without starting it.
		/// </summary>
		private OnlineDataManager()
		{
			#region subscribe online data
			// data array
			SubscribeFor((int)ResponseNames.RESP_METER_MEAS_DATA);
			SubscribeFor((int)ResponseNames.RESP_METER_MEAS_DEVIATION);
			SubscribeFor((int)ResponseNames.RESP_SYS_MEAS_RATE);
			// Log
			SubscribeFor((int)ResponseNames.RESP_LOG_CONTROL);
			SubscribeFor((int)ResponseNames.RESP_READ_LOG_VALUE);
			SubscribeFor((int)ResponseNames.RESP_LOG_READING_TIME);
			SubscribeFor((int)ResponseNames.RESP_ERROR_LOG_VALUE);
			SubscribeFor((int)ResponseNames.RESP_ERROR_READING_TIME);
			SubscribeFor((int)ResponseNames.RESP_ERROR_READ_LOG_VALUE);
			// Cal
			SubscribeFor((int)ResponseNames.RESP_CAL_MONITOR);
			SubscribeFor((int)ResponseNames.RESP_CAL_READ_COUNT);
			SubscribeFor((int)ResponseNames.RESP_CALCULATED_VALUE);
			SubscribeFor((int)ResponseNames.RESP_CAL_READING_TIME);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_VALUE);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_READING_TIME);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_HIGHLOW_VALUE);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_HIGHLOW_READING_TIME);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_ERROR_VALUE);
			SubscribeFor((int)ResponseNames.RESP_CAL_TABLE_ERROR_READING_TIME);
			// channel response
			SubscribeFor((int)ResponseNames.RESP_CHANNEL_MEAS_PARAM);
			#endregion

			measUpdateAdjust = new OnlineUpdateAdjust();

			// Converts the update rate in seconds to ticks; for example, 1 s gives 1 * 1000 / 200
			// = 5.
			COUNTER_TIMEOUT = GlobalData.UpdateRateToUse * 1000 / TIMER_MS;

			onlineDataTimer = new Timer(TIMER_MS);
            onlineDataTimer.AutoReset = false;
			onlineDataTimer.Elapsed += new ElapsedEventHandler(OnlineDataTimer_Handler);
			logDataTimer = new Timer(50);
			logDataTimer.AutoReset = false;
			logDataTimer.Elapsed += new ElapsedEventHandler(LogTimer_Handler);
			calDataTimer = new Timer(50);
			calDataTimer.AutoReset = false;
			calDataTimer.Elapsed += new ElapsedEventHandler(CalTimer_Handler);
			
			sendCommandEvent = new AutoResetEvent(false);
			stopThreadEvent = new AutoResetEvent(false);
			setErrorEvent = new AutoResetEvent(false);
			timerId = 0;
			timerProcDelegate = new MMTimerProc(TimerFunction);
			workerThread = new Thread(workerObject.DoWork);
		}
		
		public static OnlineDataManager CurrentInstance
		{
			get
			{
				if (singletonObject == null)
				{
					singletonObject = new OnlineDataManager();
				}
				return singletonObject;
			}
		}

		/// <summary>
		/// Runs the same teardown as the stop paths: it signals the worker to leave its loop and
		/// kills any native timer.
		/// </summary>
		~OnlineDataManager()
		{
			if (workerObject._IsRunning)
			{
				this.stopThreadEvent.Set();
			}

			this.onlineDataTimer.Stop();
			this.IsRunning = false;
			this.waitingForResponse = false;
			this.nextCmd = -1;
			this.switchMode = false;
			this.nextSwitchModeCmd = 0;
			this.forceStopped = true;
			if (timerId != 0)
				timeKillEvent(timerId);
			Thread.Sleep(50);
		}
		#endregion

		#region Functions
		/// <summary>
		/// Reloads COUNTER_TIMEOUT and restarts the countdown. If the native timer is running, it
		/// is killed and recreated with a new id; the fallback timer is left as it is.
		/// </summary>
		public void SetOnlineDataUpdateRate(int updateRate)
		{
			GlobalData.OnlineDataRateToUse = updateRate;
			TIMER_MS = 200;
			this.COUNTER_TIMEOUT = updateRate * 1000 / TIMER_MS;
			this.countTimeout = COUNTER_TIMEOUT;
			if(timerId != 0)
			{
				waitingForResponse = false;
				forceStopped = true;
				timeKillEvent(timerId);
			
				Thread.Sleep(50);

				MeasCommand.ResetMeasTime();
				measUpdateAdjust.SetSecsToAdjust(0);
				// For updateRate 3 this passes 200 * 15 / 1000 = 3, the same value the other
				// branch passes directly.
				MeasCommand.SetMeasRate(TIMER_MS * COUNTER_TIMEOUT / 1000);

				forceStopped = false;
				timerId = timeSetEvent((uint)TIMER_MS, 0, timerProcDelegate, 0, TIME_PERIODIC);
			}
			else
			{
				MeasCommand.ResetMeasTime();
				measUpdateAdjust.SetSecsToAdjust(0);
				MeasCommand.SetMeasRate(updateRate);
			}
		}

		bool setrespFormatCmd = true;
		/// <summary>
		/// Log and calibration reads share m_channel, m_parameter and IsLogging, so only one read
		/// of either kind can be pending. A call made while one is pending, or with no device
		/// connected, is ignored.
		/// </summary>
		public void StartReadingLogData(int channel, string parameter)
		{
			if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsLogging)
			{
				this.m_channel = channel;
				this.m_parameter = parameter;
				this.IsLogging = true;
				this.forceStopped = false;
				this.logDataTimer.Start();
			}
		}

		public void StartReadingCalData(int channel, string parameter)
		{
			if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsLogging)
			{
				this.m_channel = channel;
				this.m_parameter = parameter;
				this.IsLogging = true;
				this.forceStopped = false;
				this.calDataTimer.Start();
			}
		}

		bool appStart = true;
		/// <summary>
		/// Does nothing with no device connected or while already running. Otherwise it resets the
		/// error state and the countdown before choosing a tick source.
		/// </summary>
		public void StartReadingLiveData()
		{
			if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsRunning)
			{
				this.IsRunning = true;
				this.forceStopped = false;
				
				// This model starts at the current-mode query, skipping remote mode. Other models
				// send remote mode first on a first start, because nextCmd is -1 initially and
				// after each stop.
				if(GlobalData.MeterInfo.GetMeterModel() == (int)GlobalData.METER_MODEL.DW_6096_REV)
					nextCmd = 0;
				else
				{
					if(nextCmd != -1)
						nextCmd = 0;
				}
				setrespFormatCmd = true;
				residueCount = 0;
				countTimeout = COUNTER_TIMEOUT;
				onlineDataTimer.Enabled = false;
				onlineDataTimer.Interval = TIMER_MS;
				error = false;

				// EndReadingLiveData ends the worker, so a later start needs a new thread.
				if (workerThread.ThreadState == ThreadState.Stopped)
					workerThread = new Thread(workerObject.DoWork);
				// A thread that was never started is started; one suspended by StopReadingLiveData
				// is resumed.
				if (workerThread.ThreadState == ThreadState.Unstarted)
				{
					workerThread.Start();
					Thread.Sleep(200);
				}
				else if (workerThread.ThreadState == ThreadState.Suspended)
				{
					workerThread.Resume();
				}


				MeasCommand.ResetMeasTime();
				measUpdateAdjust.SetSecsToAdjust(0);
				// Tells the meter the rate, in seconds, that the countdown produces; for example,
				// COUNTER_TIMEOUT 15 gives 3.
				MeasCommand.SetMeasRate(TIMER_MS * COUNTER_TIMEOUT / 1000);

				if (timerId == 0)
				{
					timerId = timeSetEvent((uint)TIMER_MS, 0, timerProcDelegate, 0, TIME_PERIODIC);
				}

				// 혹시 HW 장애가 발생하면 thread timer로 데이터 갱신;
				if(timerId == 0)
				{
					onlineDataTimer.Start();
				}
			}
		}
		
		/// <summary>
		/// channels must hold at least four entries, and parameters one entry for each display-mode
		/// step that runs. Entry i sets flags[v] when its value v is between i + 1 and 4. For
		/// example, {1, 2, 3, 4} sets all five flags, so the switch takes five commands over at
		/// least five ticks.
		/// </summary>
		public void SetChannelModes(int[] channels, string[] parameters)
		{
			setChannels = channels;
			setParameters = parameters;

			flags[0] = flags[1] = flags[2] = flags[3] = flags[4] = false;
			flags[0] = true;

			if (setChannels[0] == 1)
				flags[1] = true;
			if (setChannels[0] == 2)
				flags[2] = true;
			if (setChannels[0] == 3)
				flags[3] = true;
			if (setChannels[0] == 4)
				flags[4] = true;
			
			if (setChannels[1] == 2)
				flags[2] = true;
			if (setChannels[1] == 3)
				flags[3] = true;
			if (setChannels[1] == 4)
				flags[4] = true;

			if (setChannels[2] == 3)
				flags[3] = true;
			if (setChannels[2] == 4)
				flags[4] = true;

			if (setChannels[3] == 4)
				flags[4] = true;

			// The switch starts at the next SendNextCommandEx call that finds no response pending.
			switchMode = true;
		}

		/// <summary>
		/// Pauses polling: it resets the sequence so the next start begins again from remote mode
		/// (except for the model handled in StartReadingLiveData), suspends a running worker and
		/// kills the native timer. Does nothing unless live reading is running.
		/// </summary>
		public void StopReadingLiveData()
		{
			if (IsRunning)
			{
				onlineDataTimer.Stop();
				IsRunning = false;
				waitingForResponse = false;
				nextCmd = -1;
				switchMode = false;
				nextSwitchModeCmd = 0;
				forceStopped = true;

				if (workerThread.ThreadState == ThreadState.Running)
				{
				    workerThread.Suspend();
				}

				if (timerId != 0)
					timeKillEvent(timerId);
				timerId = 0;
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Unlike StopReadingLiveData, this signals the worker to leave its loop and kills the
		/// native timer even when live reading is not running.
		/// </summary>
		public void EndReadingLiveData()
		{
			if (IsRunning)
			{
				onlineDataTimer.Stop();
				IsRunning = false;
				waitingForResponse = false;
				nextCmd = -1;
				switchMode = false;
				nextSwitchModeCmd = 0;
				forceStopped = true;
			}

			if (workerObject._IsRunning)
			{
				this.stopThreadEvent.Set();
			}

			if (timerId != 0)
				timeKillEvent(timerId);
			timerId = 0;
			Thread.Sleep(50);
		}
		#endregion

		/// <summary>
		/// Raises MeasErrorEvent with the last measErrorCode, which may be NONE when the failing
		/// step set no code; raises nothing after a stop.
		/// </summary>
		private void OnMeasErrorEvent()
		{
			if (!forceStopped && this.MeasErrorEvent != null)
			{
				ErrorEventArgs args = new ErrorEventArgs();
				args.Error = measErrorCode;
				this.MeasErrorEvent.Invoke(this, args);
			}
		}

		/// <summary>
		/// Kills the native timer and clears its id before reporting, so native ticks stop after an
		/// error.
		/// </summary>
		private void OnlineMeasError()
		{
			if (timerId != 0)
				timeKillEvent(timerId);
			timerId = 0;
			Thread.Sleep(50);

			OnMeasErrorEvent();
		}

		/// <summary>
		/// Runs on the native timer's thread every TIMER_MS. While a response is pending it only
		/// counts ticks, and after RESP_WAIT_COUNT ticks, about 2 s, it reports a timeout.
		/// </summary>
		static void TimerFunction(uint timerid, uint msg, IntPtr user, uint dw1, uint dw2)
		{
			OnlineDataManager onlineData = OnlineDataManager.CurrentInstance;
			if (onlineData.waitingForResponse)
			{
				onlineData.respWaitCount++;
				if (onlineData.respWaitCount == RESP_WAIT_COUNT)
				{
					onlineData.respWaitCount = 0;
					onlineData.OnlineMeasError();	// -- OnlineMeasTimeout				
				}
			}
			else
			{
				if (!onlineData.forceStopped && !onlineData.error)
				{
					onlineData.SendNextCommandEx();
				}
				else
				{
					// Only DATA_NOT_AVAILABLE_ERROR ends native polling. Any other error, or a
					// stop flag, still sends, so a failed format or measurement request is retried
					// from the current-mode query where nextCmd was left.
					if (onlineData.error && onlineData.measErrorCode == ErrorEventArgs.ErrorCode.DATA_NOT_AVAILABLE_ERROR)
						onlineData.OnlineMeasError();
					else
						onlineData.SendNextCommandEx();
				}
			}
		}

		/// <summary>
		/// Fallback tick, run on a thread-pool thread; the command itself is sent on the worker
		/// thread, which sendCommandEvent wakes.
		/// </summary>
		private void OnlineDataTimer_Handler(object sender, ElapsedEventArgs arg)
		{
			if (!forceStopped && !error)
			{
				// Waits are counted as on the native timer; a lost response then ends in an error.
				if (waitingForResponse && ++respWaitCount == RESP_WAIT_COUNT)
				{
					respWaitCount = 0;
					error = true;
				}
				// Disabling the timer before setting Interval and calling Start re-arms the
				// one-shot timer for one more TIMER_MS.
				onlineDataTimer.Enabled = false;
				onlineDataTimer.Interval = this.TIMER_MS;
				onlineDataTimer.Start();
				if(countTimeout == 0)
                {
                    Console.WriteLine(DateTime.Now.ToString("ss:fff"));
				}
				sendCommandEvent.Set();
			}
			else
			{
				if (error)
					OnMeasErrorEvent();
			}
		}

		/// <summary>
		/// With channel 0 or an empty parameter nothing is read, but IsLogging is still cleared so
		/// a new request is accepted.
		/// </summary>
		private void LogTimer_Handler(object sender, ElapsedEventArgs arg)
		{
			if (m_channel != 0 && !string.IsNullOrEmpty(m_parameter))
			{
				DataManager.CurrentInstance.RetrieveLogData(m_channel, m_parameter);
				m_channel = 0;
				m_parameter = "";
			}
			this.IsLogging = false;
		}

		private void CalTimer_Handler(object sender, ElapsedEventArgs arg)
		{
			if (m_channel != 0 && !string.IsNullOrEmpty(m_parameter))
			{
				DataManager.CurrentInstance.RetrieveCalData(m_channel, m_parameter);
				m_channel = 0;
				m_parameter = "";
			}
			this.IsLogging = false;
		}

		#region RunCommands
		/// <summary>
		/// Sends at most one display command per call, passing over steps whose flag is false
		/// within the same call. nextSwitchModeCmd advances even when a send fails, so a failed
		/// command is not repeated. After step 4, switchMode is cleared and polling resumes at the
		/// unchanged nextCmd.
		/// </summary>
		private bool RunSwitchModeCommands()
		{
			bool res = true;

			#region try guard

			// Set before sending, so a reply that arrives during the send is not overwritten
			// afterwards.
			waitingForResponse = true;
			try
			{
				if (nextSwitchModeCmd == 0)
				{
					if (!flags[0])
						nextSwitchModeCmd = 1;
					else
					{
						res = DataManager.CurrentInstance.SetDisplayChannel(setChannels);
						if (!res)
						{
							waitingForResponse = false;
							Console.WriteLine("Response timeout");
						}
						nextSwitchModeCmd++;
						return res;
					}
				}
				if (nextSwitchModeCmd == 1)
				{
					if (!flags[1])
						nextSwitchModeCmd++;
					else
					{
						res = DataManager.CurrentInstance.SetDisplayMode(setParameters[0], setChannels[0]);
						if (!res)
						{
							waitingForResponse = false;
							Console.WriteLine("Response timeout");
						}

						nextSwitchModeCmd++;
						return res;
					}
				}
				if (nextSwitchModeCmd == 2)
				{
					if (!flags[2])
						nextSwitchModeCmd++;
					else
					{
						res = DataManager.CurrentInstance.SetDisplayMode(setParameters[1], setChannels[1]);
						if (!res)
						{
							waitingForResponse = false;
							Console.WriteLine("Response timeout");
						}

						nextSwitchModeCmd++;
						return res;
					}
				}
				if (nextSwitchModeCmd == 3)
				{
					if (!flags[3])
						nextSwitchModeCmd++;
					else
					{
						res = DataManager.CurrentInstance.SetDisplayMode(setParameters[2], setChannels[2]);
						if (!res)
						{
							waitingForResponse = false;
							Console.WriteLine("Response timeout");
						}

						nextSwitchModeCmd++;
						return res;
					}
				}
				if (nextSwitchModeCmd == 4)
				{
					// Nothing is sent for channel 4 here, so nothing would end the wait.
					if (!flags[4])
						waitingForResponse = false;
					else
					{
						res = DataManager.CurrentInstance.SetDisplayMode(setParameters[3], setChannels[3]);
						if (!res)
						{
							waitingForResponse = false;
							Console.WriteLine("Response timeout");
						}
					}
					// Reached on every path through step 4, whether or not its command was sent.
					switchMode = false;
					nextSwitchModeCmd = 0;
					return res;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				if (ex.InnerException != null)
				{
					Console.WriteLine(ex.InnerException.ToString());
				}
				Console.WriteLine(ex.StackTrace);

				OnMeasErrorEvent();

				res = false;
			}
			#endregion
			return res;
		}
		
		/// <summary>
		/// On the fallback path this runs on every tick, even while a response is pending; it then
		/// sends nothing, but the countdown below still moves. The native path calls it only when
		/// no response is pending.
		/// </summary>
		private bool SendNextCommandEx()
		{
			bool res = true;
			#region try guard
			try
			{
				if(!waitingForResponse)
				{
                    // 명령 시작;
					// A switch asked for by SetChannelModes runs first, one command per tick.
					if (switchMode)
						res = RunSwitchModeCommands();
					else if(nextCmd == -1)
					{
						// Each send arms the wait and picks the next step before calling
						// DataManager, then undoes both if the call fails.
						waitingForResponse = true;	
						nextCmd = 0;
						respWaitCount = 0;
						measErrorCode = ErrorEventArgs.ErrorCode.NONE;

						if(!DataManager.CurrentInstance.SetDeviceRemoteMode(true))
						{
							measErrorCode = ErrorEventArgs.ErrorCode.DATA_NOT_AVAILABLE_ERROR;
							error = true;
							waitingForResponse = false;
							res = false;
							nextCmd = -1;
						}
                        // 다음 명령 수행;
					}
					else if (nextCmd == 0)
					{
						waitingForResponse = true;
						nextCmd = 1;
						respWaitCount = 0;
						measErrorCode = ErrorEventArgs.ErrorCode.NONE;

						if(!DataManager.CurrentInstance.GetDeviceCurrentMode(true))
						{
							// Every later failed step comes back here; a failure here, or of
							// SETREMOTE above, reports the meter lost, as a failed SYSTEM does.
							measErrorCode = ErrorEventArgs.ErrorCode.DATA_NOT_AVAILABLE_ERROR;
							error = true;
							waitingForResponse = false;
							res = false;
							nextCmd = 0;
						}
                        // 다음 명령 수행;
					}
					else if(nextCmd == 1)
					{
						waitingForResponse = true;
						nextCmd = 2;
						respWaitCount = 0;
						measErrorCode = ErrorEventArgs.ErrorCode.NONE;
                        
						// A format failure rewinds to the current-mode query without setting an
						// error code, so the native path retries instead of reporting.
						if(!DataManager.CurrentInstance.SetDeviceRespDataFormat(true))
						{
							error = true;
							waitingForResponse = false;
							res = false;
							nextCmd = 0;
						}
                        // 다음 명령 수행;
					}
					else if (nextCmd == 2)
					{
                        // 데이터 요청 주기 보정;
						countTimeout += measUpdateAdjust.GetSecsToAdjust() * 1000 / TIMER_MS;
						// The adjustment is used once, as secs * 1000 / TIMER_MS ticks (2 s adds
						// 10), and then cleared.
						measUpdateAdjust.SetSecsToAdjust(0);

						// appStart is true only until this step first runs, so the first
						// measurement goes out at once. Setting countTimeout to 0 makes the
						// decrement below reload the full period.
						if (countTimeout == 0 || appStart)
						{
							if (this.appStart)
							{
								this.countTimeout = 0;
							}
							this.appStart = false;
							waitingForResponse = true;
							// Returning to 0 repeats the current-mode query and format setup
							// before the next measurement.
							nextCmd = 0;
							respWaitCount = 0;
							measErrorCode = ErrorEventArgs.ErrorCode.NONE;

							if (!DataManager.CurrentInstance.RetrieveMeasurementData(true))
							{
								error = true;
								waitingForResponse = false;
								res = false;
								nextCmd = 0;
							}
						}
						// 1초마다 시스템 정보 데이터 요청;
						else if (countTimeout % (1000 / TIMER_MS) == 0)
						{
							// Sent when the countdown is a multiple of 1000 / TIMER_MS = 5, about
							// once a second. nextCmd stays 2, so the countdown goes on.
							waitingForResponse = true;
							respWaitCount = 0;
							measErrorCode = ErrorEventArgs.ErrorCode.NONE;

							if (!DataManager.CurrentInstance.RetrieveSystemInformation(true))
							{
								measErrorCode = ErrorEventArgs.ErrorCode.DATA_NOT_AVAILABLE_ERROR;
								error = true;
								waitingForResponse = false;
								res = false;
								nextCmd = 0;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				if (ex.InnerException != null)
				{
					Console.WriteLine(ex.InnerException.ToString());
				}
				Console.WriteLine(ex.StackTrace);
				OnMeasErrorEvent();

				res = false;
			}
			#endregion
			// 값이 0일 때 데이터 요청을 보냈기 때문에 다시 설정;
			countTimeout--;
			// Example with COUNTER_TIMEOUT 10: a measurement goes out at 0, the decrement gives -1
			// and the value reloads to 10, so one period spans 11 calls.
			if (countTimeout < 0)
			{
				countTimeout = COUNTER_TIMEOUT;
			}
            return res;
		}

		private bool SendNextCommand()
		{
			bool res = true;
			#region try guard
			try
			{
                // 명령 시작;
				if(nextCmd == -1)
				{
					waitingForResponse = true;	
					nextCmd = 0;
					respWaitCount = RESP_WAIT_COUNT;

					if(!DataManager.CurrentInstance.SetDeviceRemoteMode(true))
					{
						waitingForResponse = false;
						res = false;
						nextCmd = -1;
						Console.WriteLine("Response timeout");
					}
                    // 다음 명령 수행;
				}
				else if(nextCmd == 0)
				{
					waitingForResponse = true;
					nextCmd = 1;
					respWaitCount = RESP_WAIT_COUNT;

					if(!DataManager.CurrentInstance.GetDeviceCurrentMode(true))
					{
						waitingForResponse = false;
						res = false;
						nextCmd = 0;
						Console.WriteLine("Response timeout");
					}
                    // 다음 명령 수행;
				}
				else if(nextCmd == 1)
				{
					waitingForResponse = true;
					nextCmd = 2;
					respWaitCount = RESP_WAIT_COUNT;
                        
					if(!DataManager.CurrentInstance.SetDeviceRespDataFormat(true))
					{
						waitingForResponse = false;
						res = false;
						nextCmd = 0;
						Console.WriteLine("Response timeout");
					}
                    // 다음 명령 수행;
				}
				else if(nextCmd == 2)
				{
					if(countTimeout == 0)
					{
						waitingForResponse = true;
						nextCmd = 0;
						respWaitCount = RESP_WAIT_COUNT;

						Console.WriteLine(DateTime.Now.ToLongTimeString());
				
						if(!DataManager.CurrentInstance.RetrieveMeasurementData(true))
						{
							waitingForResponse = false;
							res = false;
							nextCmd = 0;
							Console.WriteLine("Response timeout");
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				if (ex.InnerException != null)
				{
					Console.WriteLine(ex.InnerException.ToString());
				}
				Console.WriteLine(ex.StackTrace);
				OnMeasErrorEvent();

				res = false;
			}
			#endregion
            return res;
		}
		#endregion

		#region Callback
		/// <summary>
		/// Any listed response, data or error, ends the wait so the next tick can send. The two
		/// error ids let a rejected command continue the sequence without waiting for the timeout.
		/// Other ids are ignored.
		/// </summary>
		public override void Callback(int respId, IResponseData responseData)
		{
			switch (respId)
			{
				case (int)ResponseNames.RESP_METER_MEAS_DATA:
				case (int)ResponseNames.RESP_CHANNEL_MEAS_PARAM:
				case (int)ResponseNames.RESP_METER_MEAS_DEVIATION:
				case (int)ResponseNames.RESP_SYS_MEAS_RATE:
				case (int)ResponseNames.RESP_LOG_CONTROL:
				case (int)ResponseNames.RESP_READ_LOG_VALUE:
				case (int)ResponseNames.RESP_ERROR_LOG_VALUE:
				case (int)ResponseNames.RESP_ERROR_READ_LOG_VALUE:
				case (int)ResponseNames.RESP_LOG_READING_TIME:
				case (int)ResponseNames.RESP_ERROR_READING_TIME:
				case (int)ResponseNames.RESP_CAL_MONITOR:
				case (int)ResponseNames.RESP_CAL_READ_COUNT:
				case (int)ResponseNames.RESP_CALCULATED_VALUE:
				case (int)ResponseNames.RESP_CAL_TABLE_VALUE:
				case (int)ResponseNames.RESP_CAL_TABLE_HIGHLOW_VALUE:
				case (int)ResponseNames.RESP_CAL_TABLE_ERROR_VALUE:
				case (int)ResponseNames.RESP_CAL_READING_TIME:
				case (int)ResponseNames.RESP_CAL_TABLE_READING_TIME:
				case (int)ResponseNames.RESP_CAL_TABLE_HIGHLOW_READING_TIME:
				case (int)ResponseNames.RESP_CAL_TABLE_ERROR_READING_TIME:
					waitingForResponse = false;
					break;
				case (int)ResponseNames.RESP_ERROR_GENERAL:
				case (int)ResponseNames.RESP_ERROR_SETITEM:
					waitingForResponse = false;
					break;

				default:
					break;
			}
		}
		#endregion
		
		#region Measurement Update

		/// <summary>
		/// secs is converted to ticks and added to the countdown at the next polling step; for
		/// example, 1 s adds 5 ticks.
		/// </summary>
		public void SetUpdateRateAdjustment(int secs)
		{
			measUpdateAdjust.SetSecsToAdjust(secs);
		}

		#endregion
	}
}
