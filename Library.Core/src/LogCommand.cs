/*
 * Builds the GETLOG request for one channel and sensor parameter, and turns the meter's multi-line
 * reply into log response records. GetCommandString(string[]) stores the channel and parameter in
 * fields that ParseResponse later reads, so it must be called first on the same instance.
 * ParseResponse cuts the reply into lines, tokenizes each line with Parser.ParseMessage, and picks
 * the record type and response id from the stored channel and parameter. Records are appended to
 * the inherited m_RespList, which is itself the returned list and keeps growing across calls until
 * ClearAllResponses empties it.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// Retrieve logs from supported sensors. 
    /// NOTE: If a sensorType is not supported, the command throws an error.
    /// GETLOG [channel, 1-4] [sensorType] e.g. GETLOG CH1 pH.
    /// </summary>
    public class LogCommand : ILogCommand
    {
        //Array indexes for a response containing multiple responses.
        public int CH1 = 1;
        public int CH2 = 2;
        public int CH3 = 3;
        public int CH4 = 4;

        public const int LOG_COMMAND_ID = 538;

        public const int PH = 1;
        public const int MV = 2;
        public const int ION = 3;
        public const int DO = 4;
        public const int BOD = 5;
        public const int OUR = 6;
        public const int SOUR = 7;
        public const int CONDUCTIVITY = 8;
        public const int RESISTIVITY = 9;
        public const int TDS = 10;
        public const int SALINITY = 11;

        private string channel;
        private string parameter;

        /// <summary>
        /// Internal, so instances are made only inside this assembly; the list is created here
        /// because ParseResponse adds to it without a null check.
        /// </summary>
        internal LogCommand()
            : base(LOG_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        public override string GetCommandString()
        {
            //GETLOG CH1 pH
            return "";
        }

        /// <summary>
        /// Reads arguments[0] as the channel and arguments[1] as the parameter, so fewer than two
        /// elements throws IndexOutOfRangeException. Example: {"CH1", "pH"} gives "GETLOG CH1
        /// pH\r".
        /// </summary>
        public override string GetCommandString(string[] arguments)
        {
            //GETLOG CH1 pH
            channel = arguments[0];
            parameter = arguments[1];

            return "GETLOG" + " " + channel + " " + parameter + '\r';
        }

        public override List<IResponseData> ParseResponse(String message)
        {
            String line;
            int index = 0;
            int linebreakindex = 0;
            // Each pass consumes one line from the front of message until nothing is left; a
            // remainder of a single character fails the Length > 1 test and is dropped without
            // producing a record.
            while (message.Length > 1)
            {
                // Leading spaces, CR, LF and '>' are stripped before each line, so blank lines and
                // prompt characters between records are skipped; a reply made only of these
                // characters ends the loop.
                message = message.TrimStart(new char[] { ' ', '\r', '\n', '>' });
                if (message.Length == 0)
                    break;
                // index is always 0 here, so line is the text before the first '\n' and keeps any
                // trailing '\r'. Example: "a b\r\nc d\r\n" gives linebreakindex 4, line "a b\r"
                // and remaining message "c d\r\n"; the next pass takes "c d\r", and index 5 equals
                // the length, so message becomes empty.
                linebreakindex = message.IndexOf('\n', index);
                // With no newline, the whole remainder is the last line.
                if (linebreakindex == -1)
                {
                    linebreakindex = message.Length;
                }
                line = message.Substring(index, linebreakindex);
                if (linebreakindex != message.Length)
                {
                    index = linebreakindex + 1;
                }
                else
                {
                    index = linebreakindex;
                }
                if (index >= message.Length)
                {
                    message = "";
                }
                else
                {
                    message = message.Substring(index);
                }
                // Reset so that the next search and Substring start at the beginning of the
                // shortened message.
                index = 0;

                // Channel and parameter are compared with CompareTo, which is case-sensitive; a
                // line whose pair matches no branch is consumed without adding a record.
                if (channel.CompareTo("CH1") == 0)
                {
                    if (parameter.CompareTo("pH") == 0)
                    {
                        // Each record is built from the line's tokens with a channel-specific log
                        // response id, so CH1 and CH2 readings of the same parameter are told
                        // apart by id.
                        String[] tokens = Parser.ParseMessage(line);
                        pHLogResponseData respdataph = new pHLogResponseData(tokens, pHLogResponseData.CH1_pH_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataph);
                    }
                    else if (parameter.CompareTo("mV") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        mVLogResponseData respdatamv = new mVLogResponseData(tokens, mVLogResponseData.CH1_mV_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatamv);
                    }
                    else if (parameter.CompareTo("ION") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        IonLogResponseData respdataion = new IonLogResponseData(tokens, IonLogResponseData.CH1_ION_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataion);
                    }
                }

                else if (channel.CompareTo("CH2") == 0)
                {
                    if (parameter.CompareTo("pH") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        pHLogResponseData respdataph = new pHLogResponseData(tokens, pHLogResponseData.CH2_pH_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataph);
                    }
                    else if (parameter.CompareTo("mV") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        mVLogResponseData respdatamv = new mVLogResponseData(tokens, mVLogResponseData.CH2_mV_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatamv);
                    }
                    else if (parameter.CompareTo("ION") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        IonLogResponseData respdataion = new IonLogResponseData(tokens, IonLogResponseData.CH2_ION_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataion);
                    }
                }

                else if (channel.CompareTo("CH3") == 0)
                {
                    // Only CH3 accepts DO, BOD, OUR and SOUR; CH1 and CH2 accept pH, mV and ION.
                    if (parameter.CompareTo("DO") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        DOLogResponseData respdatado = new DOLogResponseData(tokens, DOLogResponseData.CH3_DO_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatado);
                    }
                    else if (parameter.CompareTo("BOD") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        BODLogResponseData respdatabod = new BODLogResponseData(tokens, BODLogResponseData.CH3_BOD_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatabod);
                    }
                    else if (parameter.CompareTo("OUR") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        OURLogResponseData respdataour = new OURLogResponseData(tokens, OURLogResponseData.CH3_OUR_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataour);
                    }
                    else if (parameter.CompareTo("SOUR") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        SOURLogResponseData respdatasour = new SOURLogResponseData(tokens, SOURLogResponseData.CH3_SOUR_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatasour);
                    }
                }

                else if (channel.CompareTo("CH4") == 0)
                {
                    // CH4 expects the short names COND, RES, SAL and TDS in the parameter
                    // argument.
                    if (parameter.CompareTo("COND") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        CondLogResponseData respdatacond = new CondLogResponseData(tokens, CondLogResponseData.CH4_COND_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatacond);
                    }
                    else if (parameter.CompareTo("RES") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        ResistLogResponseData respdataresist = new ResistLogResponseData(tokens, ResistLogResponseData.CH4_RESIST_LOG_RESPONSE_ID);
                        m_RespList.Add(respdataresist);
                    }
                    else if (parameter.CompareTo("SAL") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        SalLogResponseData respdatasal = new SalLogResponseData(tokens, SalLogResponseData.CH4_SAL_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatasal);
                    }
                    else if (parameter.CompareTo("TDS") == 0)
                    {
                        String[] tokens = Parser.ParseMessage(line);
                        TDSLogResponseData respdatatds = new TDSLogResponseData(tokens, TDSLogResponseData.CH4_TDS_LOG_RESPONSE_ID);
                        m_RespList.Add(respdatatds);
                    }
                }
            }
            // The same list instance is returned on every call and still holds records from
            // earlier calls.
            return m_RespList;
        }      
    }
}
