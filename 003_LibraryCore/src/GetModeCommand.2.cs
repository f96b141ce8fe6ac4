using System;
using System.Collections.Generic;

namespace Library.Core
{
	// Get Command - GETMODE
	public class GetModeCommand : IGetModeCommand
	{
		public const int GET_MODE_COMMAND_ID = 536;

		public override string GetCommandString()
		{
			// Query the current device mode
			return "GETMODE\r";
		}

		public override List<IResponseData> ParseResponse(string message)
		{
			// Leading and trailing line feeds are stripped before tokenizing, so a reply framed by
			// blank lines parses the same as a bare one.
			string tmp = message.TrimStart('\n');
			message = tmp.TrimEnd('\n');
			string[] tokens = Parser.ParseMessage(message);
			DeviceModeResponseData resp = new DeviceModeResponseData(tokens);

			// Results build up in the list held by the command, so a second parse on the same
			// instance returns both responses.
			m_RespList.Add(resp);

			return m_RespList;
		}

		//Constructor
		internal GetModeCommand()
			:base(GET_MODE_COMMAND_ID)
		{
			m_RespList = new List<IResponseData>();
		}
	}
}
