using System;
using System.Collections.Generic;

namespace Library.Core
{
	/// <summary>
	/// Set response data class. This class has SET_RESP_FORMAT_RESPONSE_ID.
	/// </summary>
	public class SetRespFormatResponseData : IResponseData
	{
		/// <summary>
		/// ID of SET response data. It is a fixed value.
		/// </summary>
		public const int SET_RESP_FORMAT_RESPONSE_ID = 250;

		/// <summary>
		/// Tokens are accepted but not stored; this response carries only its fixed ID.
		/// </summary>
		public SetRespFormatResponseData(System.String[] tokens) : base(SET_RESP_FORMAT_RESPONSE_ID) { }
	}

	// Set Response Format
	public abstract class ISetRespFormatCommand : ICommand
	{
		public ISetRespFormatCommand(int id) : base(id) { }
	}

	// Set Response Format - MSG/CSV
	public class SetRespFormatCommand : ISetRespFormatCommand
	{
		// Command for setting response format
		public const int SET_RESP_FORMAT_COMMAND_ID = 537;

		/// <summary>
		/// Never assigned here, so the response data is always built with a null token array and
		/// the reply text is ignored.
		/// </summary>
		string[] tokens;

		public override string GetCommandString()
		{
			return "SETPRINTMODE CSV\r";
		}

		/// <summary>
		/// The reply text is not read; any reply yields one SetRespFormatResponseData appended to
		/// the command's list.
		/// </summary>
		public override List<IResponseData> ParseResponse(string message)
		{
			SetRespFormatResponseData resp = new SetRespFormatResponseData(tokens);

			m_RespList.Add(resp);

			return m_RespList;
		}

		//Constructor
		internal SetRespFormatCommand()
			: base(SET_RESP_FORMAT_COMMAND_ID)
		{
			m_RespList = new List<IResponseData>();
		}
	}


    /// <summary>
    /// Set response data class. This class has SET_REMOTE_MODE_RESPONSE_ID.
    /// </summary>
    public class SetRemoteModeResponseData : IResponseData
    {
        /// <summary>
        /// ID of SET response data. It is a fixed value.
        /// </summary>
        public const int SET_REMOTE_MODE_RESPONSE_ID = 265;

        /// <summary>
        /// Tokens are accepted but not stored; this response carries only its fixed ID.
        /// </summary>
        public SetRemoteModeResponseData(System.String[] tokens) : base(SET_REMOTE_MODE_RESPONSE_ID) { }
    }

    // Set Remote Mode
    public abstract class ISetRemoteModeCommand : ICommand
    {
        public ISetRemoteModeCommand(int id) : base(id) { }
    }

    // Set Remote Mode
    public class SetRemoteModeCommand : ISetRemoteModeCommand
    {
        // Command for setting remote mode
        public const int SET_REMOTE_MODE_COMMAND_ID = 539;

        string[] tokens;

        public override string GetCommandString()
        {
            return "SETREMOTE ON\r";
        }

        /// <summary>
        /// As with the print mode command, the message is not read and the never-assigned tokens
        /// field passes null.
        /// </summary>
        public override List<IResponseData> ParseResponse(string message)
        {
            SetRemoteModeResponseData resp = new SetRemoteModeResponseData(tokens);

            // Appends to the same list on every call, so repeated parses accumulate entries.
            m_RespList.Add(resp);

            return m_RespList;
        }

        //Constructor
        internal SetRemoteModeCommand()
            : base(SET_REMOTE_MODE_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }
    }
}
