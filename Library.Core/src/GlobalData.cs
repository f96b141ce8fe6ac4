using System.IO;

namespace Library.Core
{
	/// <summary>
	/// Summary description for GlobalData.
	/// </summary>
	public static class GlobalData
	{
		public enum METER_MODEL
		{
			DW_6096_REV = DeviceData.NONE
		}

		private static DeviceData meterInfo;
		public static AppSession SessionData = new AppSession();

		public static string SystemDataFolder;

		public static string UserDBFile;
		public static string ErrorLogFolder;

		/// <summary>
		/// Defaults used until the program overrides them.
		/// </summary>
		public static string CommPortToUse = "COM1";
		public static string BaudRateToUse = "9600";
		public static int UpdateRateToUse = 3;
		public static int OnlineDataRateToUse = 3;
		public static string SampleInterval;

		public static string SecurityKey;

        /// <summary>
        /// This value controls whether data logging (field samples) can occur.
        /// </summary>
        /// <value>true</value>
        /// <value>false</value>
        public static bool EnableDataLogging = false;

		/// <summary>
		/// Gets or sets Meter Information.
		/// </summary>
		public static DeviceData MeterInfo
		{
			get
			{
				return meterInfo;
			}
			set
			{
				meterInfo = value;
				// Setting MeterInfo keeps SessionData.DeviceInfo in step: the meter's received
				// data, or empty when cleared.
				if (SessionData != null)
				{
					if (meterInfo != null)
					{
						SessionData.DeviceInfo = meterInfo.ReceivedData;
					}
					else
					{
						SessionData.DeviceInfo = string.Empty;
					}
				}
			}
		}

		// Path to System folder
		public static string UserDataFolder
		{
			get
			{
				// Throws if SystemDataFolder has not been set, since Path.Combine rejects null.
				string path = Path.Combine(GlobalData.SystemDataFolder, "Anonymous");

				// Each read creates the folder when absent, so callers can write into the returned
				// path at once.
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return path;
			}
		}


		// Path to Data Registry file
		public static string DataRegistryFile
		{
			get
			{
				// Reading this path also creates the user folder through UserDataFolder.
				return Path.Combine(UserDataFolder, "DataRegistry.xml");
			}
		}
	}
}
