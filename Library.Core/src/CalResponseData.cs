/*
 * Parses the tokens of a calibration reply into header strings and up to six calibration-point
 * records. The layout depends on the meter model that GlobalData reports. The constructor does all
 * the work: it takes the channel code, checks the token count, then reads tokens in the layout
 * fixed by the channel. Some fields sit at fixed positions and others are found by scanning for
 * unit tokens such as "pH", "%" and "mV/dec". A reply it cannot use sets errResponse and copies
 * the raw tokens into errorWarning instead. Every value is kept as the string received, except
 * where two tokens are joined.
 */
using System;

namespace Library.Core
{
    public class CalResponseData : IResponseData
    {
        /// <summary>
        /// Response identifier passed to the base constructor, which tags each object built here as
        /// a calibration reply.
        /// </summary>
        public const int GET_CAL_RESPONSE_ID = 266;

        /// <summary>
        /// Channel codes compared with the channel argument. The conductivity family holds the four
        /// highest codes, 11 to 14, and the AB length check relies on that by testing channel &gt;=
        /// CONDUCTIVITY. Any higher code would therefore also need 7 tokens.
        /// </summary>
        public const int NONE = (0);
        public const int PH1 = (1);
        public const int MV1  = (2);
        public const int ION1 = (3);
        public const int PH2 = (4);
        public const int MV2 = (5);
        public const int ION2 = (6);
        public const int DO  = (7);
        public const int BOD = (8);
        public const int OUR = (9);
        public const int SOUR = (10);
        public const int CONDUCTIVITY = (11);
        public const int RESISTIVITY = (12);
        public const int TDS  = (13);
        public const int SALINITY = (14);

        /// <summary>
        /// Channel code given to the constructor; it selects the layout the tokens are read in.
        /// </summary>
        public int m_channel;

        public String m_strCompany = "";
        public String m_strModel = "";
        public String m_strSerialNo = "";
        public String m_strUserId = "";
        public String m_strDate = "";
        public String m_strTime = "";

        public String m_strChannel  = "";
        public String m_strCalLogId ="";
        public String m_strBufferGroup="";
        /// <summary>
        /// Point count as sent by the meter. It is stored but bounds none of the parsing loops,
        /// which stop on the token count, on unit tokens or at the end of the six-entry array.
        /// </summary>
        public String m_iCount = "0";
        public String m_fOffset = "";
        public String m_strOffsetUnit = "";
        public String m_fAbsMv = "";
        public String m_strAbsMvUnit = "";
        public String m_fRelMv = "";
        public String m_strRelMvUnit = "";

        public String m_fCellConst = "";
        public String m_strCellConstUnit = "";



        /// <summary>
        /// Every loop here stops after six entries. Elements start as default structs, so any field
        /// that no branch assigns stays null rather than empty. Because CalData is a struct, each
        /// m_CalData[i].field assignment writes into the array element itself.
        /// </summary>
        public CalData[] m_CalData = new CalData[6];



        public CalResponseData(int channel, String[] tokens)
            : base(GET_CAL_RESPONSE_ID)
        {
            m_channel = channel;
            // The AB model sends a four-token header (model, serial number, date, time) followed
            // by a per-channel layout. Every other model sends nine header tokens and a count,
            // then fixed-size groups.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // Replies too short to hold a header, or the record of their channel (pH 11 tokens,
                // mV 10, ION 5, conductivity family 7), are kept as error text. The fields keep
                // their defaults.
                if (tokens.Length <= 3
                    || ((m_channel == PH1 || m_channel == PH2) && tokens.Length < 11)
                    || ((m_channel == MV1 || m_channel == MV2) && tokens.Length < 10)
                    || ((m_channel == ION1 || m_channel == ION2) && tokens.Length < 5)
                    || (m_channel >= CONDUCTIVITY && tokens.Length < 7))
                {
                    // Each token is appended with a space before it, so a reply of "ERR","5" adds
                    // " ERR 5".
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                        errorWarning = errorWarning + " " + tokens[i];

                    return;
                }

                // The AB header has no company, channel, user or log id, so these are reset to
                // empty.
                m_strCompany = "";
                m_strModel = tokens[0];
                m_strSerialNo = tokens[1];
                m_strDate = tokens[2];
                m_strTime = tokens[3];

                m_strChannel = "";
                m_strUserId = "";
                m_strCalLogId = "";

                // pH layout: buffer group, offset and its unit at 4 to 6, and one temperature at 7
                // with its unit split over 8 and 9. The count is at 10, followed by readings
                // tagged "pH" and slope values tagged "%".
                if (m_channel == PH1 || m_channel == PH2 )
                {
                    m_strBufferGroup = tokens[4];
                    m_fOffset = tokens[5];
                    m_strOffsetUnit = tokens[6];

                    int i;
                    for (i = 0; i < m_CalData.Length; i++)
                    {
                        // The single temperature is copied into all six entries, including those
                        // that get no reading. The unit is tokens 8 and 9 joined with no
                        // separator.
                        m_CalData[i].m_fTemperature = tokens[7];
                        m_CalData[i].m_strTempUnit = tokens[8] + tokens[9];
                    }

                    m_iCount = tokens[10];
   
                    int j = 11;
                    // Reads (value, unit) pairs while the second token is exactly "pH"; the (j +
                    // 1) test makes sure both tokens exist. From index 11,
                    // "4.01","pH","7.00","pH","98.5","%" gives entries 0 and 1 the readings 4.01
                    // and 7.00, and j stops at 15 on the "%".
                    for (i = 0; i < m_CalData.Length && (j + 1) < tokens.Length; i++)
                    {
                        if (tokens[j + 1].CompareTo("pH") != 0)
                            break;
                        m_CalData[i].m_fReading = tokens[j++];
                        m_CalData[i].m_strUnit = tokens[j++];
                    }

                    // C# evaluates the two tokens[j++] operands left to right, so the value and
                    // its "%" are joined in order. Continuing the example, entry 0 gets cal factor
                    // "98.5%" and j ends at 17. This loop restarts i at 0, so slopes fill from
                    // entry 0 however many readings came before.
                    for (i = 0; i < m_CalData.Length && (j + 1) < tokens.Length; i++)
                    {
                        if (tokens[j + 1].CompareTo("%") != 0)
                            break;
                        m_CalData[i].m_fCalFactor = tokens[j++] + tokens[j++];
                    }
                }
                else if (m_channel == MV1 || m_channel == MV2)
                {
                    // The mV layout has no point list, so the count is fixed at one. Offset,
                    // absolute mV and relative mV are read as value-unit pairs at 4 to 9, all
                    // covered by the 10-token minimum.
                    m_iCount = "1";

                    m_fOffset = tokens[4];
                    m_strOffsetUnit = tokens[5];

                    m_fAbsMv = tokens[6];
                    m_strAbsMvUnit = tokens[7];

                    m_fRelMv = tokens[8];
                    m_strRelMvUnit = tokens[9];
                }
                else if (m_channel == ION1 || m_channel == ION2)
                {
                    m_iCount = tokens[4];


                    int i;
                    int j = 5;
                    // A token counts as a reading while the token after it is not "mV/dec", so the
                    // loop stops on the first slope value. From index 5,
                    // "100","1000","-58.2","mV/dec" gives readings 100 and 1000 and stops j at 7.
                    // The next loop then stores "-58.2" with unit "mV/dec" in entry 0.
                    for (i = 0; i < m_CalData.Length && (j + 1) < tokens.Length; i++)
                    {
                        if (tokens[j + 1].CompareTo("mV/dec") == 0)
                            break;
                        m_CalData[i].m_fReading = tokens[j++];
                    }

                    for (i = 0; i < m_CalData.Length && (j + 1) < tokens.Length; i++)
                    {
                        if (tokens[j + 1].CompareTo("mV/dec") != 0)
                            break;
                        m_CalData[i].m_fCalFactor = tokens[j++];
                        m_CalData[i].m_strSlopeUnit = tokens[j++];
                    } 
                }
                else if (m_channel == CONDUCTIVITY || m_channel == TDS || m_channel == SALINITY || m_channel == RESISTIVITY )
                {
                    // Cell constant and its unit are at 4 and 5 and the count at 6. Four-token
                    // groups (point number, value, unit, cal factor) follow from 7. The (j + 3)
                    // test reads a group only when all four tokens exist, so a trailing partial
                    // group is ignored.
                    m_fCellConst = tokens[4];
                    m_strCellConstUnit = tokens[5];
                    m_iCount = tokens[6];

                    int j = 7;
                    for (int i = 0; i < m_CalData.Length && (j + 3) < tokens.Length; i++)
                    {
                        m_CalData[i].m_strCalPointNo = tokens[j++];
                        m_CalData[i].m_fPointValue = tokens[j++];
                        m_CalData[i].m_strUnit = tokens[j++];
                        m_CalData[i].m_fCalFactor = tokens[j++];
                    }
                }
            }
            else
            {
                // A reply must carry more than the ten header and count tokens, so at least one
                // group token follows; otherwise it is kept as error text.
                if (tokens.Length <= 10)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                        errorWarning = errorWarning + " " + tokens[i];

                    return;
                }

                m_strCompany = tokens[0];
                m_strSerialNo = tokens[1];
                m_strModel = tokens[2];
                m_strDate = tokens[3];
                m_strTime = tokens[4];

                m_strChannel = tokens[5];
                m_strUserId = tokens[6];
                m_strCalLogId = tokens[7];
                m_strBufferGroup = tokens[8];

                // Groups start at index 10, and their size depends on the channel: 8 tokens for pH
                // and ION, 6 for the conductivity family, and 7 for DO.
                m_iCount = tokens[9];
                int j = 10;
                // There is no check against the six-entry array or the group size. An incomplete
                // last group, or more than six groups, throws out of the constructor. A channel
                // code with no case (mV, BOD, OUR, SOUR) has no point layout and keeps only the
                // header.
                for (int i = 0; j < tokens.Length; i++)
                {
                    switch (m_channel)
                    {
                        case PH1:
                        case ION1:
                        case PH2:
                        case ION2:
                            {
                                m_CalData[i].m_strSlopeNo = tokens[j++];
                                m_CalData[i].m_fCalFactor = tokens[j++];
                                m_CalData[i].m_strSlopeUnit = tokens[j++];
                                m_CalData[i].m_strCalPointNo = tokens[j++];
                                m_CalData[i].m_fPointValue = tokens[j++];
                                m_CalData[i].m_fReading = tokens[j++];
                                m_CalData[i].m_fTemperature = tokens[j++];
                                m_CalData[i].m_strTempUnit = tokens[j++];
                                break;
                            }
                        case CONDUCTIVITY:
                        case RESISTIVITY:
                        case TDS:
                        case SALINITY:
                            {
                                m_CalData[i].m_strCalPointNo = tokens[j++];
                                m_CalData[i].m_fPointValue = tokens[j++];
                                m_CalData[i].m_strUnit = tokens[j++];
                                m_CalData[i].m_fCalFactor = tokens[j++];
                                m_CalData[i].m_fTemperature = tokens[j++];
                                m_CalData[i].m_strTempUnit = tokens[j++];
                                break;
                            }
                        case DO:
                            {
                                m_CalData[i].m_strCalPointNo = tokens[j++];
                                m_CalData[i].m_fPointValue = tokens[j++];
                                m_CalData[i].m_strUnit = tokens[j++];

                                // The flag decides how the next token is stored: a nonzero flag
                                // makes it a reading, zero makes it a cal factor. A flag that is
                                // not an integer makes Convert.ToInt32 throw FormatException,
                                // which leaves the constructor.
                                m_CalData[i].m_bIsZeroDone = tokens[j++];
                                if (Convert.ToInt32(m_CalData[i].m_bIsZeroDone) != 0)
                                {
                                    m_CalData[i].m_fReading = tokens[j++];
                                }
                                else
                                {
                                    m_CalData[i].m_fCalFactor = tokens[j++];
                                }

                                m_CalData[i].m_fTemperature = tokens[j++];
                                m_CalData[i].m_strTempUnit = tokens[j++];

                                break;
                            }
                        default:
                            j = tokens.Length;
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// One calibration point. Which fields a reply fills depends on the model and channel
        /// branch above, and all of them are kept as the strings received.
        /// </summary>
        public struct CalData
        {
            public String m_strCalPointNo;
            public String m_fPointValue;
            public String m_fReading;
            public String m_fTemperature;
            public String m_strTempUnit;
            public String m_strUnit;
            public String m_fCalFactor;
            public String m_bIsZeroDone;
            public String m_strSlopeNo;
            public String m_strSlopeUnit;

            internal CalData(int i)
            {
                m_strCalPointNo = "";
                m_fPointValue = "";
                m_fReading = "";
                m_fTemperature = "";
                m_strTempUnit = "";
                m_strUnit = "";
                m_fCalFactor = "";
                m_bIsZeroDone = "";
                m_strSlopeNo = "";
                m_strSlopeUnit = "";
            }
        }

    }
}
