using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.Core
{
	/// <summary>
	/// Sys response data class. This class has SYS_RESPONSE_ID.
	/// </summary>
	public class SysResponseData: IResponseData
	{
		/// <summary>
		/// ID of SYS response data. It is a fixed value.
		/// </summary>
		public const int SYS_RESPONSE_ID = 232;

		public string m_strDeviceName = "";
		public string m_strModel = "";
		public string m_strSerialNo = "";
		public string m_strRevisionNo = "";
		public string m_strDate = "";
		public string m_strTime = "";

		public string m_sessionData = "";

		public SysResponseData(System.String[] tokens)
			: base(SYS_RESPONSE_ID)
		{
			// At least five tokens are required; fewer throws IndexOutOfRangeException from this
			// constructor.
			m_strDeviceName = tokens[0];
			try
			{
				// With no space, IndexOf gives -1, so the whole token is the model, and the second
				// Substring throws; the catch keeps the whole token as the device name too.
				int index = m_strDeviceName.IndexOf(' ');
				// The model starts after the space, e.g. "AB-3+ GAMMA" gives name "AB-3+" and
				// model "GAMMA".
				m_strModel = m_strDeviceName.Substring(index + 1);
				m_strDeviceName = m_strDeviceName.Substring(0, index);
			}
			catch (Exception)
			{
				m_strDeviceName = tokens[0];
			}
			m_strSerialNo = tokens[1];
			m_strRevisionNo = tokens[2];
			m_strDate = tokens[3];
			m_strTime = tokens[4];

			// The session string joins the raw tokens without separators and uses the unsplit
			// first token.
			m_sessionData = tokens[0]
							+ tokens[1]
							+ tokens[2]
							+ tokens[3]
							+ tokens[4];
		}
	}

	// SYStem command
	public abstract class ISysCommand : ICommand
	{
		public ISysCommand(int id) : base(id) { }
	}

	// SYStem command class. It is derived from ISysCommand abstract class.
	public class SysCommand : ISysCommand
	{
		public const int SYS_COMMAND_ID = 532;

		public override string GetCommandString()
		{
			return "SYSTEM\r";
		}

		public override List<IResponseData> ParseResponse(string message)
		{
			/* Sample response
			AB-3+ GAMMA
			17S9110001
			A2-05-16
			09-37-11
			 */

			string[] tokens = Parser.ParseMessage(message);

			SysResponseData resp = new SysResponseData(tokens);

			m_RespList.Add(resp);

			return m_RespList;
		}

		// Constructor
		internal SysCommand()
			: base(SYS_COMMAND_ID)
		{
			m_RespList = new List<IResponseData>();
		}
	}
}
