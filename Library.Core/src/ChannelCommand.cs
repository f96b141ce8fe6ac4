using System;
using System.Collections.Generic;

namespace Library.Core
{
     /// <summary>
     /// The channel list comes from the arguments that were sent, not from the device's reply text.
     /// </summary>
     public class ChannelResponseData : IResponseData
    {
        public const int CHANNEL_RESPONSE_ID = 233;

        public ChannelResponseData(string[] tokens)
            : base((int)ResponseType.CHANNEL_RESPONSE)
        {
            // tokens[0] must be the count. Each following token drops its first two characters, so
            // "CH1" gives 1. A non-numeric count, or fewer tokens than the count needs, throws.
            m_noChannel = Convert.ToInt32(tokens[0].Trim());
            m_nChannels = new int[m_noChannel];

            // Extract individual channel numbers.
            for (int i = 0; i < m_noChannel; i++)
            {
                m_nChannels[i] = Convert.ToInt32(tokens[1 + i].Substring(2).Trim());
            }
        }

        public int m_noChannel;
        public int[] m_nChannels;
    }


    /// <summary>
    /// Interface class for channel command
    /// </summary>
    public abstract class IChannelCommand : ICommand
    {
        public abstract string GetCommandString(string[] arguments);

        public IChannelCommand(int id)
            : base(id)
        {
        }

    } // End of class

    public class ChannelCommand : IChannelCommand
    {
        /// <summary>
        /// This constant is never used as the command id; the base takes Configuration.SET_CHANNEL.
        /// </summary>
        public const int CHANNEL_COMMAND_ID = 534;    // SETCHNL 2 CH1 CH3

        internal ChannelCommand()
            : base((int)Configuration.SET_CHANNEL)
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

        /// <summary>
        /// Get the command string.
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(string[] arguments)
        {
            // SETCHNL <count> CHa CHb ..., e.g. SETCHNL 2 CH1 CH3
            string cmdstr = "SETCHNL";
            // Each argument is appended after a single space, and the command ends with a carriage
            // return. With no arguments the result is "SETCHNL\r".
            for (int i = 0; i < arguments.Length; i++)
            {
                cmdstr = cmdstr + ' ' + arguments[i];
            }
            cmdstr = cmdstr + '\r';

            // Allocate space to tokens holder.
            tokens = new string[arguments.Length];
            arguments.CopyTo(tokens, 0);

            return (cmdstr);
        }

        /// <summary>
        /// Implementation of parse.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public override List<IResponseData> ParseResponse(string message)
        {
            // The reply message is ignored. Every call appends to the same list, so earlier
            // responses keep accumulating in it.
            ChannelResponseData resp = new ChannelResponseData(tokens);

            // Server data response
            m_RespList.Add(resp);
            return (m_RespList);
        }

        #region "Private members"

        private string[] tokens;

        #endregion
    }
}
