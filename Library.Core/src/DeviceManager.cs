using System;

using System.IO;
using System.ComponentModel;

namespace Library.Core
{
	/// <summary>
	/// Summary description for DeviceManager.
	/// </summary>
	public class DeviceManager: ISubscriber
	{
		public event EventHandler MeterDetectedEvent;
		public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;

		private System.Timers.Timer deviceTimer = null;
		
		private DeviceData currentlyConnectedMeter = null;
		private DeviceData wasAConnectedMeter = null;

		/// <summary>
		/// -1 means no SYSTEM query is in flight; the first tick sends one.
		/// </summary>
		private int countTimeout = -1;

		private bool waitingForResponse = false;
		private bool forceStopped = false;

		private DeviceManager()
		{
			SubscribeFor(SysResponseData.SYS_RESPONSE_ID);
			deviceTimer = new System.Timers.Timer(1000);
			// The timer fires once and is restarted at the end of each handler, so ticks never
			// overlap.
			deviceTimer.AutoReset = false;
			deviceTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.DeviceTimer_Handler);
		}

		private void OnMeterDetectedEvent()
		{
			if (MeterDetectedEvent != null)
			{
				MeterDetectedEvent(this, EventArgs.Empty);
			}
		}

		private void OnMeterDisconnectedEvent()
		{
			if (MeterDisconnectedEvent != null)
			{
				ErrorEventArgs e = new ErrorEventArgs();
				e.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;

				MeterDisconnectedEvent(this, e);
			}
		}

		private void StartDeviceTimer(object sender, DoWorkEventArgs e)
		{
		}

		private void DeviceTimer_Handler(Object sender, System.Timers.ElapsedEventArgs arg)
		{
			if (!waitingForResponse)
			{
				if (countTimeout < 0)
				{
					// Process SYS information one time a second
					countTimeout = 1;
					// Set before sending so that a reply arriving through Callback clears it;
					// while it stays set, later ticks count down toward the timeout.
					waitingForResponse = true;
					try
					{
						if (DataManager.CurrentInstance.RetrieveSystemInformation(true) == false)
						{
							Console.WriteLine("Device Manager: Response timeout");
						}
					}
					catch (Exception ee)
					{
						// handle the error
						Console.WriteLine(ee.Message);
						if (ee.InnerException != null)
						{
							Console.WriteLine(ee.InnerException.ToString());
						}
						Console.WriteLine(ee.StackTrace);

						// After a send failure the counter sits at 0, so the next tick sends again
						// rather than waiting.
						countTimeout = 0; // No retry for sending again

						waitingForResponse = false;

						if (currentlyConnectedMeter != null)
						{
							currentlyConnectedMeter = null;

							wasAConnectedMeter = null;

							if (GlobalData.SessionData != null)
							{
								GlobalData.SessionData.DeviceInfo = string.Empty;
							}
							// Setting MeterInfo to null also clears SessionData.DeviceInfo, so the
							// line above is repeated work.
							GlobalData.MeterInfo = null;

							// This should be the disconnect case
							OnMeterDisconnectedEvent();
						}
					}
				}
				else
				{
					// Continue waiting for the current device
					countTimeout--;
				}
			}
			else
			{
				// waitingForResponse == true means the current device is not responding within
				// the series of cycles

				if (countTimeout == 0)
				{
					// Waiting for response and timeout expired
					countTimeout = 0;

					waitingForResponse = false;

					// wasAConnectedMeter is checked too, so a meter present before Start(false)
					// still raises a disconnect when it stops replying.
					if (currentlyConnectedMeter != null || wasAConnectedMeter != null)
					{
						currentlyConnectedMeter = null;

						wasAConnectedMeter = null;

						if (GlobalData.SessionData != null)
						{
							GlobalData.SessionData.DeviceInfo = string.Empty;
						}
						GlobalData.MeterInfo = null;

						// This should be the disconnect case
						OnMeterDisconnectedEvent();
					}
				}
				else
				{
					// Decrease count to wait timeout
					countTimeout--;
				}
			}

			// Stop sets the flag before it stops the timer, so a restart here that comes after that
			// stop is undone by the second check.
			if (!forceStopped)
			{
				deviceTimer.Start();
			}
			if (forceStopped)
			{
				deviceTimer.Stop();
			}
		}

		private static	DeviceManager singletonObject;
		public static DeviceManager CurrentInstance
		{
			get
			{
				// Lazy creation is not locked, so first access from two threads at once could
				// build two managers.
				if (singletonObject == null)
				{
					singletonObject = new DeviceManager();
				}
				return singletonObject;
			}
		}

		public void Start(bool immediate)
		{
			// Immediate start does nothing, so the timer runs only after a non-immediate call.
			if (immediate)
			{
			}
			else
			{
				// Last connected meter has been disconnected
				// Then next connected meter should trigger the device present event
				// even if connected meter is the same device like last meter
				wasAConnectedMeter = currentlyConnectedMeter;
				currentlyConnectedMeter = null;

				forceStopped = false;
				deviceTimer.Start();
			}
		}

		public void Stop()
		{
			forceStopped = true;
			deviceTimer.Stop();
		}

		//method to check if the device is connected or not
		public bool IsDeviceConnected()
		{
			bool status = false;
			
			//check null condition
			if ((null != GlobalData.SessionData) && (null != GlobalData.SessionData.DeviceInfo) && (GlobalData.SessionData.DeviceInfo != string.Empty))
			{
				//if the device is connected, change the status to true
				status = true;
			}

			//return status
			return status;
		}

		//callback of device manager will be trigger when detect SYS response.
		public override void Callback(int respId, IResponseData responseData)
		{
			// The cast throws if a non-SYS response is delivered; only SYS_RESPONSE_ID is
			// subscribed.
			SysResponseData resp = (SysResponseData)responseData;
			// Any reply, even from the same meter, ends the wait, so the next timeout countdown
			// starts fresh.
			waitingForResponse = false;

			if (resp != null)
			{
				DeviceData tmpDevice = new DeviceData();
				tmpDevice.MeterModel = resp.m_strModel;
				tmpDevice.SerialNo = resp.m_strSerialNo;
				tmpDevice.SoftwareRevision = resp.m_strRevisionNo;
				tmpDevice.ReceivedData = resp.m_sessionData;

				// Detection fires only for the first meter or a different model or serial, not on
				// every periodic reply.
				if (currentlyConnectedMeter == null ||
					!currentlyConnectedMeter.IsSameDevice(tmpDevice))
				{
					if (GlobalData.SessionData != null)
					{
						GlobalData.SessionData.DeviceInfo = tmpDevice.ReceivedData;
					}
					GlobalData.MeterInfo = tmpDevice;

					currentlyConnectedMeter = tmpDevice;

					// This should be the first detect case or a new device
					OnMeterDetectedEvent();
				}
			}
			else
			{
				if (this.currentlyConnectedMeter != null)
				{
					// This case can happen
					// The meter is disconnected (unplugged) and the timeout is expired
					//
					currentlyConnectedMeter = null;

					if (GlobalData.SessionData != null)
					{
						GlobalData.SessionData.DeviceInfo = string.Empty;
					}
					GlobalData.MeterInfo = null;

					// This should be the disconnect case
					OnMeterDisconnectedEvent();
				}
			}
		}
	}
}
