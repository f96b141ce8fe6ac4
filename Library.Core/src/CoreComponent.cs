/*
 * Switches a connected device between live measurement, driven by OnlineDataManager, and
 * detection, driven by DeviceManager.Start, so that at most one of them runs. IsRunningMeas
 * records whether live reading was started here. The two force-stop flags, set by
 * DisableMeasurement or DisposeMeasurement, make both switch calls do nothing until
 * EnableMeasurement clears them and returns to detection.
 */
using System;

namespace Library.Core
{
	public class CoreComponent
	{
		private static CoreComponent singletonInstance;

		bool IsRunningMeas = false;
		bool forceStoppedMeasurement = false;
		bool forceStoppedDetection = false;
		public static CoreComponent Instance
		{
			get
			{
				if (singletonInstance == null)
				{
					singletonInstance = new CoreComponent();
				}

				return singletonInstance;
			}
		}

		/// <summary>
		/// Reading each Instance property creates that singleton now, so their constructors run
		/// before any switch call.
		/// </summary>
		private CoreComponent()
		{
			DeviceDataStruct deviceStruct = DeviceDataStruct.Instance;
			DeviceMode deviceMode = DeviceMode.Instance;
			DeviceManager deviceMngr = DeviceManager.CurrentInstance;
			OnlineDataManager onlineMngr = OnlineDataManager.CurrentInstance;
		}

		public void Initialize()
		{			
		}

		public void SwitchToMeasurement()
		{
			if (forceStoppedMeasurement)
				return;

			// With no device connected, or with measurement already running, the call does
			// nothing.
			if (DeviceManager.CurrentInstance.IsDeviceConnected() && !IsRunningMeas)
			{
				IsRunningMeas = true;
				DeviceManager.CurrentInstance.Stop();
				OnlineDataManager.CurrentInstance.StartReadingLiveData();
			}
		}

		public void SwitchToDetection()
		{
			if (forceStoppedDetection)
				return;

			if (IsRunningMeas)
			{
				OnlineDataManager.CurrentInstance.StopReadingLiveData();
				IsRunningMeas = false;
			}

			DeviceManager.CurrentInstance.Start(false);
		}

		public void DisableMeasurement()
		{
			forceStoppedMeasurement = true;
			forceStoppedDetection = true;
			if (IsRunningMeas)
			{
				OnlineDataManager.CurrentInstance.StopReadingLiveData();
				IsRunningMeas = false;
			}

			DeviceManager.CurrentInstance.Stop();
		}

		/// <summary>
		/// Unlike DisableMeasurement, this ends live reading even when IsRunningMeas is false, and
		/// EndReadingLiveData also signals the worker thread to leave its loop.
		/// </summary>
		public void DisposeMeasurement()
		{
			forceStoppedMeasurement = true;
			forceStoppedDetection = true;
			OnlineDataManager.CurrentInstance.EndReadingLiveData();
			IsRunningMeas = false;
			DeviceManager.CurrentInstance.Stop();
		}

		public void EnableMeasurement()
		{
			forceStoppedMeasurement = false;
			forceStoppedDetection = false;
			this.SwitchToDetection();
		}

		/// <summary>
		/// Returns false and invokes errorHandler with METER_DISCONNECTED when Open throws, so
		/// errorHandler must be non-null in that case.
		/// </summary>
		public bool OpenCommunicationChannel(Protocol protocol, ref EventHandler<ErrorEventArgs> errorHandler)
		{
			bool res = true;
			ICommunicationChannel channel = ChannelFactory.GetCommunicationChannel(protocol);

			try
			{
				channel.Open();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				if (ex.InnerException != null)
				{
					Console.WriteLine(ex.InnerException.ToString());
				}
				Console.WriteLine(ex.StackTrace);
				res = false;
				ErrorEventArgs args = new ErrorEventArgs();
				args.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
				errorHandler.Invoke(this, args);
			}

			return res;
		}
	}
}
