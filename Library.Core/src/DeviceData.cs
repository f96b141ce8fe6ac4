/*
 * Holds one meter's model, serial number, software revision and raw received text, tells whether
 * two records name the same meter by model and serial number, and turns the model text into one of
 * the integer codes.
 */
using System;

namespace Library.Core
{
	/// <summary>
	/// Summary description for DeviceData.
	/// </summary>
	public class DeviceData
	{
		public const int NONE = 0;
		public const int XL = 1;
		public const int AB = 2;
		private const int NA = 10;

		private string receivedData;

		public string ReceivedData
		{
			get { return receivedData; }
			set { receivedData = value; }
		}

		public bool IsSameDevice(DeviceData meter)
		{
			if (meter == null)
			{
				return false;
			}
			// Software revision and received text are ignored, so a meter reporting a new revision
			// still counts as the same device.
			return meter.MeterModel == MeterModel && meter.SerialNo == SerialNo;
		}

		public string MeterModel { get { return meterModel; } set { meterModel = value; } }
		public string SerialNo { get { return serialNo; } set { serialNo = value; } }
		public string SoftwareRevision { get { return softwareRevision; } set { softwareRevision = value; } }

		private string meterModel = "";
		private string serialNo = "";
		private string softwareRevision = "";

		public int GetMeterModel()
		{
			string modelStr = this.MeterModel.Trim();
			if (String.IsNullOrEmpty(modelStr))
			{
				return NA;
			}

			string[] meterModel = modelStr.Split(' '); //split string to get DEVICE only
			if (meterModel.Length >= 1 && meterModel[0] != String.Empty)
			{
				modelStr = meterModel[0];
				// Only the first word is tested, and AB is checked before XL; e.g. "XL-2 AB" gives
				// first word "XL-2" and so XL.
				if (modelStr.IndexOf("AB") >= 0)
				{
					return AB;
				}
				if (modelStr.IndexOf("XL") >= 0)
				{
					return XL;
				}
				return NONE;
			}
			return NONE;
		}
	}
}
