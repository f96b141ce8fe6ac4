/*
 * Holds the header fields shared by meter reports: company, device model, user, serial number,
 * software revision, date, time and AM/PM marker, all as strings. Each property reads and writes
 * its own field with no checks. Fields start as empty strings, so an unset value reads as an empty
 * string rather than null.
 */
using System;

namespace Library.Core
{
	public class CommonData
	{
		#region Private

		private String companyName = String.Empty;
		private String deviceModel = String.Empty;
		private String userId = String.Empty;
		private String meterSerialNo = String.Empty;
		private String swRevision = String.Empty;
		private String dateString = String.Empty;
		private String timeString = String.Empty;
		private String ampm = String.Empty;

		#endregion

		#region Public
		public String Company
		{
			set { companyName = value; }
			get { return companyName; }
		}

		public String DeviceModel
		{
			set { deviceModel = value; }
			get { return deviceModel; }
		}

		public String UserId
		{
			set { userId = value; }
			get { return userId; }
		}

		public String MeterSerialNo
		{
			set { meterSerialNo = value; }
			get { return meterSerialNo; }
		}

		public String SwRevision
		{
			set { swRevision = value; }
			get { return swRevision; }
		}

		public String DateString
		{
			set { dateString = value; }
			get { return dateString; }
		}

		public String TimeString
		{
			set { timeString = value; }
			get { return timeString; }
		}

		public String AmPm
		{
			set { ampm = value; }
			get { return ampm; }
		}

		#endregion
	}
}
