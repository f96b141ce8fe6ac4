/*
 * Builds the SETMODE command and its response. GetCommandString(arguments) joins the arguments
 * after SETMODE with spaces, adds a closing carriage return and keeps a copy of the arguments.
 * ParseResponse ignores the reply text and builds a ModeResponseData from that copy, so it must
 * follow a call with arguments.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public class ModeResponseData : IResponseData
    {
        public const int MODE_RESPONSE_ID = 234;

        /// <summary>
        /// Expects the mode name first and the channel number second. For example, [PH, 1] gives
        /// m_strParameter PH and m_nChannel 1. Only the number is trimmed, and a non-numeric one
        /// throws FormatException.
        /// </summary>
        public ModeResponseData(string[] tokens)
            : base((int)ResponseType.MODE_RESPONSE)
        {
            m_strParameter = tokens[0];
            m_nChannel = Convert.ToInt32(tokens[1].Trim());
        }

        public int m_nChannel;
        public string m_strParameter = "";
    }


    /// <summary>
    /// Interface class for mode command
    /// </summary>
    public abstract class IModeCommand : ICommand
    {
        public abstract string GetCommandString(string[] arguments);

        public IModeCommand(int id)
            : base(id)
        {
        }

    } // End of class

    public class ModeCommand : IModeCommand
    {
        public const int MODE_COMMAND_ID = 535;    // SETMODE <MODE> <n>

        internal ModeCommand()
            : base((int)Configuration.SET_MODE)
        {
            m_RespList = new List<IResponseData>();
        }

        /// <summary>
        /// This command has no additional input parameters
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString()
        {
            return ("");
        }

        public override string GetCommandString(string[] arguments)
        {
            // SETMODE <MODE> <n>, e.g. SETMODE PH 1
            string cmdstr = "SETMODE";
            for (int i = 0; i < arguments.Length; i++)
            {
                cmdstr = cmdstr + ' ' + arguments[i];
            }
            cmdstr = cmdstr + '\r';

            // Allocate space to tokens holder.
            tokens = new string[arguments.Length];
            // Copying keeps later edits to the caller's array out of the parsed response.
            arguments.CopyTo(tokens, 0);

            return (cmdstr);
        }

        public override List<IResponseData> ParseResponse(string message)
        {
            ModeResponseData resp = new ModeResponseData(tokens);

            // Server data response
            m_RespList.Add(resp);
            return (m_RespList);
        }

        #region "Private members"

        private string[] tokens;

        #endregion
    }
}
