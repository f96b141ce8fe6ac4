/*
 * Handles the GETMODE exchange: GetModeCommand sends GETMODE followed by a carriage return and
 * turns the reply into a DeviceModeResponseData. ParseResponse strips newlines from both ends,
 * splits the text with Parser.ParseMessage and passes the tokens to the constructor. The
 * constructor reads them as channel name and mode name pairs and stores a mode code for each
 * channel. Each parsed result is appended to the list created in the GetModeCommand constructor,
 * and the same list is returned each time.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public class DeviceModeResponseData : IResponseData
    {
        public const int GET_MODE_RESPONSE_ID = 249;

        /// <summary>
        /// Reads tokens two at a time as a channel name followed by its mode name. For example,
        /// [CH1, mV, CH3, BOD] gives CH1 = MV and CH3 = BOD and leaves CH2 and CH4 at NONE. A pair
        /// whose first token is not CH1 to CH4 is skipped, and a later pair for the same channel
        /// overrides an earlier one.
        /// </summary>
        public DeviceModeResponseData(string[] tokens)
            : base((int)ResponseType.GET_MODE_RESPONSE)

        {
            CH1 = CH2 = CH3 = CH4 = NONE;

            // An odd token count whose last token is a channel name makes tokens[i + 1] run past
            // the end and throw IndexOutOfRangeException.
            for (int i = 0; i < tokens.Length; i += 2)
            {
                string token = tokens[i].Trim();

                if (token.CompareTo("CH1") == 0)
                {
                    // CH1 PH
                    token = tokens[i + 1].Trim();

                    // Both spellings are accepted for channels 1 and 2, and ISE is read as ION.
                    // Matching is case-sensitive, and any other value sets the channel back to
                    // NONE.
                    if ((token.CompareTo("pH") == 0) ||
                        (token.CompareTo("PH") == 0))
                    {
                        CH1 = PH;
                    }
                    else if ((token.CompareTo("mV") == 0) ||
                        (token.CompareTo("MV") == 0))
                    {
                        CH1 = MV;
                    }
                    else if ((token.CompareTo("ION") == 0) ||
                        (token.CompareTo("ISE") == 0))
                    {
                        CH1 = ION;
                    }
                    else
                    {
                        CH1 = NONE;
                    }
                }
                else if (token.CompareTo("CH2") == 0)
                {
                    // CH2 PH
                    token = tokens[i + 1].Trim();

                    if ((token.CompareTo("pH") == 0) ||
                        (token.CompareTo("PH") == 0))
                    {
                        CH2 = PH;
                    }
                    else if ((token.CompareTo("mV") == 0) ||
                        (token.CompareTo("MV") == 0))
                    {
                        CH2 = MV;
                    }
                    else if ((token.CompareTo("ION") == 0) ||
                        (token.CompareTo("ISE") == 0))
                    {
                        CH2 = ION;
                    }
                    else
                    {
                        CH2 = NONE;
                    }
                }
                else if (token.CompareTo("CH3") == 0)
                {
                    // CH3 DO
                    token = tokens[i + 1].Trim();

                    if ((token.CompareTo("DO") == 0))
                    {
                        CH3 = DO;
                    }
                    else if ((token.CompareTo("BOD") == 0))
                    {
                        CH3 = BOD;
                    }
                    else if ((token.CompareTo("OUR") == 0))
                    {
                        CH3 = OUR;
                    }
                    else if ((token.CompareTo("SOUR") == 0))
                    {
                        CH3 = SOUR;
                    }
                    else
                    {
                        CH3 = NONE;
                    }
                }
                else if (token.CompareTo("CH4") == 0)
                {
                    // CH4 COND
                    token = tokens[i + 1].Trim();

                    // Channel 4 uses the short names RES and SAL; a value that matches none of
                    // them sets NONE.
                    if ((token.CompareTo("COND") == 0))
                    {
                        CH4 = CONDUCTIVITY;
                    }
                    else if ((token.CompareTo("RES") == 0))
                    {
                        CH4 = RESISTIVITY;
                    }
                    else if ((token.CompareTo("SAL") == 0))
                    {
                        CH4 = SALINITY;
                    }
                    else if ((token.CompareTo("TDS") == 0))
                    {
                        CH4 = TDS;
                    }
                    else
                    {
                        CH4 = NONE;
                    }
                }
            }
        }


        /// <summary>
        /// These are the same codes and values as DeviceMode's constants, which copies CH1 to CH4
        /// from this object without translation.
        /// </summary>
        public const int NONE = 0x00;
        public const int PH = 0x01;
        public const int MV = 0x02;
        public const int ION = 0x03;
        public const int DO = 0x04;
        public const int BOD = 0x05;
        public const int OUR = 0x06;
        public const int SOUR = 0x07;
        public const int CONDUCTIVITY = 0x08;
        public const int RESISTIVITY = 0x09;
        public const int TDS = 0x0A;
        public const int SALINITY = 0x0B;

        public int CH1, CH2, CH3, CH4;
    }

    public abstract class IGetModeCommand : ICommand
    {
        public IGetModeCommand(int id)
            : base(id)
        {
        }
    }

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
			// Only newline characters are trimmed, so a trailing carriage return stays in the text
			// passed to Parser.ParseMessage.
			message = message.TrimStart('\n').TrimEnd('\n');
			string[] tokens = Parser.ParseMessage(message);
			DeviceModeResponseData resp = new DeviceModeResponseData(tokens);

			// The list is not cleared in this class, so results from earlier calls stay in it
			// ahead of this one.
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
