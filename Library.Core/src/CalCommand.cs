/*
 * Builds the GETCAL request for a channel and measurement mode, and turns the meter's reply into
 * calibration data. GetCommandString(string[]) must run before ParseResponse, because it stores
 * the channel code that ParseResponse passes to CalResponseData. Each parsed reply is appended to
 * the inherited m_RespList, which the constructor creates.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
	public class CalCommand : ICalCommand
	{
		public const int GET_CAL_COMMAND_ID = 540;

		/// <summary>
		/// Channel code from CalResponseData, chosen by the last GetCommandString(arguments) call.
		/// It stays 0 until that call, and an unrecognised channel and mode pair leaves it
		/// unchanged.
		/// </summary>
		int m_nChannel;

		internal CalCommand()
			: base(GET_CAL_COMMAND_ID)
		{
			m_RespList = new List<IResponseData>();
		}

		public override string GetCommandString()
		{
			return "";
		}

		public override string GetCommandString(string[] arguments)
		{
			// arguments[0] must exist, so an empty array throws here. arguments[1] is read only
			// when arguments[0] is CH1, CH2, CH3 or CH4.
			if (arguments[0].CompareTo("CH1") == 0)
			{
				if (arguments[1].CompareTo("pH") == 0)
					m_nChannel = CalResponseData.PH1;
				else if (arguments[1].CompareTo("mV") == 0)
					m_nChannel = CalResponseData.MV1;
				else if (arguments[1].CompareTo("ION") == 0)
					m_nChannel = CalResponseData.ION1;
			}
			else if (arguments[0].CompareTo("CH2") == 0)
			{
				if (arguments[1].CompareTo("pH") == 0)
					m_nChannel = CalResponseData.PH2;
				else if (arguments[1].CompareTo("mV") == 0)
					m_nChannel = CalResponseData.MV2;
				else if (arguments[1].CompareTo("ION") == 0)
					m_nChannel = CalResponseData.ION2;
			}
			else if (arguments[0].CompareTo("CH3") == 0)
			{
				if (arguments[1].CompareTo("DO") == 0)
					m_nChannel = CalResponseData.DO;
				else if (arguments[1].CompareTo("BOD") == 0)
					m_nChannel = CalResponseData.BOD;
				else if (arguments[1].CompareTo("OUR") == 0)
					m_nChannel = CalResponseData.OUR;
				else if (arguments[1].CompareTo("SOUR") == 0)
					m_nChannel = CalResponseData.SOUR;
			}
			else if (arguments[0].CompareTo("CH4") == 0)
			{
				if (arguments[1].CompareTo("COND") == 0)
					m_nChannel = CalResponseData.CONDUCTIVITY;
				else if (arguments[1].CompareTo("RES") == 0)
					m_nChannel = CalResponseData.RESISTIVITY;
				else if (arguments[1].CompareTo("SAL") == 0)
					m_nChannel = CalResponseData.SALINITY;
				else if (arguments[1].CompareTo("TDS") == 0)
					m_nChannel = CalResponseData.TDS;
			}


			// Every argument is appended, not only the first two, so CH1 and pH give GETCAL CH1 pH
			// followed by a carriage return.
			String strCommand = "GETCAL";
			for (int i = 0; i < arguments.Length; i++)
			{
				strCommand += (" " + arguments[i]);
			}

			strCommand += '\r';
			return strCommand;
		}

		public override List<IResponseData> ParseResponse(string message)
		{
			// Leading spaces, line breaks and '>' prompt characters are stripped before the reply
			// is split on commas.
			message = message.TrimStart(new char[] { ' ', '\r', '\n', '>' });
			String[] response = Parser.ParseMessage(message);
			CalResponseData data = new CalResponseData(m_nChannel, response);
			// The list is never cleared, so repeated calls on one instance return every reply
			// parsed so far.
			m_RespList.Add(data);
			return m_RespList;
		}
	}
}
