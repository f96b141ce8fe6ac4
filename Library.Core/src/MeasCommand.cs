/*
 * Sends the GETMEAS request and turns the meter's reply into up to one response object per
 * channel. ParseResponse tokenizes the reply and reads the shared header. The remaining tokens are
 * then handed from channel to channel in the order CH1 to CH4, and the modes in
 * DeviceMode.Instance pick each channel's parser. Before that, the header's date and time are
 * rewritten onto a time grid kept in static fields. The first sample sets the grid's start, and
 * each later sample advances it by the measurement rate and passes the gap from the meter's own
 * clock to OnlineDataManager. That state is shared by all instances and lasts until ResetMeasTime
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.Core
{
    public class MeasCommand : IMeasCommand
    {
        /// <summary>
        /// Start of the time grid, shared by all instances. The value 1-1-1 00:00:00 is a sentinel
        /// meaning no sample has been seen yet. The date routines test for it field by field and
        /// replace it with the first parsed timestamp.
        /// </summary>
        private static DateTime startMeasTime = new DateTime(1, 1, 1, 0, 0, 0);
        /// <summary>
        /// Timestamp of the latest sample as the meter sent it, used to measure how far the grid
        /// has drifted from the meter clock.
        /// </summary>
        private static DateTime thisDataTime = new DateTime(1, 1, 1, 0, 0, 0);
        /// <summary>
        /// Seconds the grid advances per sample. It is a double, so a rate such as 1.5 moves the
        /// grid by fractional seconds through AddSeconds.
        /// </summary>
        private static double measRate = 3;


        /// <summary>
        /// Identifier passed to the base constructor.
        /// </summary>
        public const int MEAS_COMMAND_ID = 533;

        /// <summary>
        /// Request text, terminated by a carriage return.
        /// </summary>
        public override string GetCommandString()
        {
            return "GETMEAS\r";
        }

        /// <summary>
        /// Each instance starts with an empty response list, which ParseResponse appends to.
        /// </summary>
        internal MeasCommand() : base(MEAS_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        /// <summary>
        /// Returns the instance's own list, which TokenizeMeasData appends to. Nothing here clears
        /// it, so a second call on the same instance adds to the entries from the first.
        /// </summary>
        public override List<IResponseData> ParseResponse(string message)
        {
            String[] tokens = Parser.ParseMessage(message);
            TokenizeMeasData(tokens);
            return m_RespList;
        }

        /// <summary>
        /// Builds the same empty list as the parameterless constructor.
        /// </summary>
        internal MeasCommand(int mode) : base(MEAS_COMMAND_ID)
        {
            m_RespList = new List<IResponseData>();
        }

        /// <summary>
        /// Channels are consumed in a fixed order, CH1 to CH4. Each parser reports the last token
        /// index it used, and the tokens after it are passed on to the next channel. When a
        /// channel's mode is 0, its tokens pass through unchanged. A mode value with no matching
        /// case, or a channel that leaves no tokens, leaves the next array null and ends parsing
        /// there.
        /// </summary>
        private void TokenizeMeasData(String[] tokens)
        {
            // Header size: 7 tokens (company, model, serial number, revision, user id, date, time)
            // for most models, and 4 (model, serial number, date, time) for AB.
            int headerCount = 7;
            String[] channelTokens = null;
            String[] channelTokens2 = null;
            String[] channelTokens3 = null;
            String[] channelTokens4 = null;

            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                headerCount = 4;
            }

            // A reply with no tokens past the header adds nothing to the list and leaves the time
            // grid untouched.
            if (headerCount >= tokens.Length)
                return;

            // One header object is built and passed to SetHeader for every channel's data, so all
            // channels of a reply carry the same adjusted date and time.
            BaseMeasData headerData = new BaseMeasData();

            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                headerData.m_strCompany = "";
                // The AB header has no company, revision or user id, so those stay empty.
                headerData.m_strModel = tokens[0].Trim();
                headerData.m_strSerialNo = tokens[1].Trim();
                headerData.m_strRevision = "";
                headerData.m_strUserId = "";
                headerData.m_strDate = tokens[2].Trim();
                headerData.m_strTime = tokens[3].Trim();

                // The B: and A: lines print the timestamp before and after it is moved onto the
                // grid.
                Console.WriteLine("B:" + headerData.m_strDate + " " + headerData.m_strTime);
                // Passing by ref lets the routine replace the header's date and time with the grid
                // time. On unparseable input it returns early and leaves them as received.
                AdjustDateTimeAB(ref headerData.m_strDate, ref headerData.m_strTime);
                Console.WriteLine("A:" + headerData.m_strDate + " " + headerData.m_strTime);
            }
            else
            {
                headerData.m_strCompany = tokens[0].Trim();
                headerData.m_strModel = tokens[1].Trim();
                headerData.m_strSerialNo = tokens[2].Trim();
                headerData.m_strRevision = tokens[3].Trim();
                headerData.m_strUserId = tokens[4].Trim();
                headerData.m_strDate = tokens[5].Trim();
                headerData.m_strTime = tokens[6].Trim();
                Console.WriteLine("B:" + headerData.m_strDate + " " + headerData.m_strTime);
                // Non-AB dates use a day, month name, year layout, which AdjustDateTime reads.
                AdjustDateTime(ref headerData.m_strDate, ref headerData.m_strTime);
                Console.WriteLine("A:" + headerData.m_strDate + " " + headerData.m_strTime);
            }

            //copy all the content to the new string array
            channelTokens = new string[tokens.Length - headerCount];
            // Drops the header tokens so channel parsers index from 0. With 12 tokens and a
            // 7-token header, channelTokens holds the last 5.
            Array.Copy(tokens, headerCount, channelTokens, 0, tokens.Length - headerCount);

            // CH1 accepts the pH, mV and ION modes with the CH1 response ids. CH2 repeats the same
            // cases with CH2 ids, so consumers can tell the two channels apart.
            switch (DeviceMode.Instance.CH1) 
            {
                case DeviceMode.PH:
                    {
                        pHMeasRespData pHData = new pHMeasRespData(channelTokens, pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID);
                        pHData.m_pHMeasData.SetHeader(headerData);
                        m_RespList.Add(pHData);

                        //Copying tokens, if any are leftover
                        if (channelTokens.Length - (pHData.GetLastIndex() + 1) > 0)
                        {
                            // GetLastIndex() + 1 is the number of tokens the parser used. With 12
                            // channel tokens and a last index of 4, tokens 5 to 11 (seven of them)
                            // become channelTokens2.
                            channelTokens2 = new string[channelTokens.Length - (pHData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens,          //sourceArray 
                                pHData.GetLastIndex()+1,//sourceIndex
                                channelTokens2,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens.Length - (pHData.GetLastIndex() + 1) );
                        }
                        break;
                    }

                case DeviceMode.MV:
                    {
                        mVMeasRespData mVData = new mVMeasRespData(channelTokens, mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID);
                        mVData.m_mVMeasData.SetHeader(headerData);
                        m_RespList.Add(mVData);

                        //Copying tokens, if any are leftover
                        if (channelTokens.Length - (mVData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens2 = new string[channelTokens.Length - (mVData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens,          //sourceArray 
                                mVData.GetLastIndex()+1,//sourceIndex
                                channelTokens2,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens.Length - (mVData.GetLastIndex() + 1));
                        }

                        break;
                    }

                case DeviceMode.ION:
                    {
                        IonMeasRespData ionData = new IonMeasRespData(channelTokens, IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID);
                        ionData.m_IonMeasData.SetHeader(headerData);
                        m_RespList.Add(ionData);

                        // see if another channel mode data is available
                        if (channelTokens.Length - (ionData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens2 = new string[channelTokens.Length - (ionData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens,          //sourceArray 
                                ionData.GetLastIndex()+1,//sourceIndex
                                channelTokens2,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens.Length - (ionData.GetLastIndex() + 1));
                        }

                        break;
                    }
                case DeviceMode.NONE:
                    {
                        // With CH1 off, none of its tokens are consumed; all are copied, so CH2
                        // starts at the same place.
                        channelTokens2 = new String[channelTokens.Length];
                        channelTokens.CopyTo(channelTokens2, 0);

                        break;
                    }
            }

            // Parse for tokens that correspond to CH2
            if ( null == channelTokens2 )
                return;

            switch (DeviceMode.Instance.CH2)
            {
                case DeviceMode.PH:
                    {
                        pHMeasRespData pHData = new pHMeasRespData(channelTokens2, pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID);
                        pHData.m_pHMeasData.SetHeader(headerData);
                        m_RespList.Add(pHData);

                        //Copying tokens, if any are leftover
                        if (channelTokens2.Length - (pHData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens3 = new string[channelTokens2.Length - (pHData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens2,          //sourceArray 
                                pHData.GetLastIndex()+1,//sourceIndex
                                channelTokens3,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens2.Length - (pHData.GetLastIndex()+1));
                        }

                        break;
                    }

                case DeviceMode.MV:
                    {
                        mVMeasRespData mVData = new mVMeasRespData(channelTokens2, mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID);
                        mVData.m_mVMeasData.SetHeader(headerData);
                        m_RespList.Add(mVData);

                        // see if another channel mode data is available
                        if (channelTokens2.Length - (mVData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens3 = new string[channelTokens2.Length - (mVData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens2,          //sourceArray 
                                mVData.GetLastIndex()+1,//sourceIndex
                                channelTokens3,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens2.Length - (mVData.GetLastIndex()+1));
                        }

                        break;
                    }

                case DeviceMode.ION:
                    {
                        IonMeasRespData ionData = new IonMeasRespData(channelTokens2, IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID);
                        ionData.m_IonMeasData.SetHeader(headerData);
                        m_RespList.Add(ionData);

                        // see if another channel mode data is available
                        if (channelTokens2.Length - (ionData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens3 = new string[channelTokens2.Length - (ionData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens2,          //sourceArray 
                                ionData.GetLastIndex()+1,//sourceIndex
                                channelTokens3,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens2.Length - (ionData.GetLastIndex() + 1));
                        }

                        break;
                    }

                case DeviceMode.NONE:
                    {
                        channelTokens3 = new String[channelTokens2.Length];
                        channelTokens2.CopyTo(channelTokens3, 0);

                        break;
                    }
            }

            // Parse for tokens that correspond to CH3
            if ( null == channelTokens3 )
                return;

            // CH3 accepts the DO, BOD, OUR and SOUR modes, each with a single response id. Its
            // leftover tokens are handed on to CH4 in the same way.
            switch (DeviceMode.Instance.CH3)
            {
                case DeviceMode.DO:
                    {
                        DOMeasRespData doData = new DOMeasRespData(channelTokens3, DOMeasRespData.DO_MEAS_RESPONSE_ID);
                        doData.m_DOMeasData.SetHeader(headerData);
                        m_RespList.Add(doData);

                        // see if another channel mode data is available
                        if (channelTokens3.Length - (doData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens4 = new string[channelTokens3.Length - (doData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens3,          //sourceArray 
                                doData.GetLastIndex()+1,//sourceIndex
                                channelTokens4,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens3.Length - (doData.GetLastIndex() + 1));               
                        }
                        break;
                    }

                case DeviceMode.BOD:
                    {
                        BODMeasRespData bodData = new BODMeasRespData(channelTokens3, BODMeasRespData.BOD_MEAS_RESPONSE_ID);
                        bodData.m_BODMeasData.SetHeader(headerData);
                        m_RespList.Add(bodData);

                        // see if another channel mode data is available
                        if (channelTokens3.Length - (bodData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens4 = new string[channelTokens3.Length - (bodData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens3,          //sourceArray 
                                bodData.GetLastIndex()+1,//sourceIndex
                                channelTokens4,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens3.Length - (bodData.GetLastIndex() + 1));     
                        }
                        break;
                    }

                case DeviceMode.OUR:
                    {
                        OURMeasRespData ourData = new OURMeasRespData(channelTokens3, OURMeasRespData.OUR_MEAS_RESPONSE_ID);
                        ourData.m_OURMeasData.SetHeader(headerData);
                        m_RespList.Add(ourData);

                        // see if another channel mode data is available
                        if (channelTokens3.Length - (ourData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens4 = new string[channelTokens3.Length - (ourData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens3,          //sourceArray 
                                ourData.GetLastIndex()+1,//sourceIndex
                                channelTokens4,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens3.Length - (ourData.GetLastIndex() + 1));          
                        }
                        break;
                    }

                case DeviceMode.SOUR:
                    {
                        SOURMeasRespData sourData = new SOURMeasRespData(channelTokens3, SOURMeasRespData.SOUR_MEAS_RESPONSE_ID);
                        sourData.m_SOURMeasData.SetHeader(headerData);
                        m_RespList.Add(sourData);

                        // see if another channel mode data is available
                        if (channelTokens3.Length - (sourData.GetLastIndex() + 1) > 0)
                        {
                            channelTokens4 = new string[channelTokens3.Length - (sourData.GetLastIndex() + 1)];

                            Array.Copy(
                                channelTokens3,          //sourceArray 
                                sourData.GetLastIndex()+1,//sourceIndex
                                channelTokens4,         //destinationArray
                                0,                      // destinationIndex
                                channelTokens3.Length - (sourData.GetLastIndex() + 1));
                        } 
                        break;
                    }

                case DeviceMode.NONE:
                    {
                        channelTokens4 = new String[channelTokens3.Length];
                        channelTokens3.CopyTo(channelTokens4, 0);

                        break;
                    }
            }

            // Parse for tokens that correspond to CH4
            if ( null == channelTokens4 )
                return;

            // CH4 is the last channel: it accepts the conductivity, resistivity, TDS and salinity
            // modes. No leftover is computed here, so any tokens after its data are ignored.
            switch (DeviceMode.Instance.CH4)
            {
                case DeviceMode.CONDUCTIVITY:
                    {
                        CondMeasRespData condData = new CondMeasRespData(channelTokens4, CondMeasRespData.COND_MEAS_RESPONSE_ID);
                        condData.m_CondMeasData.SetHeader(headerData);
                        m_RespList.Add(condData);
                        break;
                    }

                case DeviceMode.RESISTIVITY:
                    {
                        ResistMeasRespData resistData = new ResistMeasRespData(channelTokens4, ResistMeasRespData.RESIST_MEAS_RESPONSE_ID);
                        resistData.m_ResistMeasData.SetHeader(headerData);
                        m_RespList.Add(resistData);
                        break;
                    }

                case DeviceMode.TDS:
                    {
                        TDSMeasRespData tdsData = new TDSMeasRespData(channelTokens4, TDSMeasRespData.TDS_MEAS_RESPONSE_ID);
                        tdsData.m_TdsMeasData.SetHeader(headerData);
                        m_RespList.Add(tdsData);
                        break;
                    }

                case DeviceMode.SALINITY:
                    {
                        SalMeasRespData salData = new SalMeasRespData(channelTokens4, SalMeasRespData.SAL_MEAS_RESPONSE_ID);
                        salData.m_SalMeasData.SetHeader(headerData);
                        m_RespList.Add(salData);
                        break;
                    }
                case DeviceMode.NONE:
                    {
                        // With CH4 off, nothing more is added.
                        break;
                    }
            }
        }

        /// <summary>
        /// Restores the sentinel. The next parsed sample then starts a new grid instead of
        /// continuing the old one, and no drift is reported for it.
        /// </summary>
        public static void ResetMeasTime()
        {
            startMeasTime = new DateTime(1, 1,1, 0, 0, 0);
        }

        /// <summary>
        /// Sets the step the grid advances for each later sample; it does not move the grid's
        /// current position.
        /// </summary>
        public static void SetMeasRate(double rate)
        {
            measRate = rate;
        }

        /// <summary>
        /// Reads a date such as "05-Mar-24" and a time such as "01:02:03 PM" and replaces both with
        /// the grid time in the same layout. The first sample after a reset becomes the grid start.
        /// Each later sample moves the grid on by measRate seconds and reports its gap from the
        /// meter clock. On a parse failure it returns early, leaving the date, time and grid as
        /// they were. AdjustDateTimeAB also calls it for AB dates written with a month name.
        /// </summary>
        private void AdjustDateTime(ref string date, ref string time)
        {
            // Parse the date string
            int day;
            int month = 1;
            int year = 2000;
            int hour = 0, minute = 0, second = 0;

            string dateStr = date;
            string timeStr = time;
            bool hasAmPm = false;
            string monthStr = "";
            string[] dateTokens;
            string[] timeTokens;

            try
            {
                dateStr = dateStr.Trim(new char[] { ' ', '\r', '\n' });
                dateTokens = dateStr.Split(new char[] { '-' });
                // Fewer than three dash-separated parts is not a recognized date, so the strings
                // are left unchanged.
                if (dateTokens.Length >= 3)
                {
                    // Get the value of the day in the date
                    day = System.Convert.ToInt32(dateTokens[0].Trim());
                    // monthStr keeps the token as sent, so on the first sample the rewritten date
                    // keeps the meter's spelling, for example "MAR". Later samples use the names
                    // from the switch below. Month matching ignores case, and any other name
                    // returns with no changes.
                    monthStr = dateTokens[1];
                    if (dateTokens[1].ToLower().CompareTo("jan") == 0)
                        month = 1;
                    else if (dateTokens[1].ToLower().CompareTo("feb") == 0)
                        month = 2;
                    else if (dateTokens[1].ToLower().CompareTo("mar") == 0)
                        month = 3;
                    else if (dateTokens[1].ToLower().CompareTo("apr") == 0)
                        month = 4;
                    else if (dateTokens[1].ToLower().CompareTo("may") == 0)
                        month = 5;
                    else if (dateTokens[1].ToLower().CompareTo("jun") == 0)
                        month = 6;
                    else if (dateTokens[1].ToLower().CompareTo("jul") == 0)
                        month = 7;
                    else if (dateTokens[1].ToLower().CompareTo("aug") == 0)
                        month = 8;
                    else if (dateTokens[1].ToLower().CompareTo("sep") == 0)
                        month = 9;
                    else if (dateTokens[1].ToLower().CompareTo("oct") == 0)
                        month = 10;
                    else if (dateTokens[1].ToLower().CompareTo("nov") == 0)
                        month = 11;
                    else if (dateTokens[1].ToLower().CompareTo("dec") == 0)
                        month = 12;
                    else 
                        return;

                    // The year token is added to 2000, so "24" gives 2024.
                    year += System.Convert.ToInt32(dateTokens[2].Trim());
                }
                else
                    return;

                // Parse the time string
                timeStr = timeStr.TrimEnd(new char[] { ',', ' ', '\r' });
                // Trailing commas, spaces and carriage returns are trimmed first. Splitting on ':'
                // and space turns "01:02:03 PM" into four tokens, the fourth being the AM/PM
                // marker.
                timeTokens = timeStr.Split(new char[] { ':', ' ' });
                if (timeTokens.Length >= 3)
                {
                    // Get the value of the time.
                    hour = System.Convert.ToInt32(timeTokens[0].Trim());
                    minute = System.Convert.ToInt32(timeTokens[1].Trim());
                    second = System.Convert.ToInt32(timeTokens[2].Trim());

                    // hasAmPm records that the meter uses 12-hour time, so the rewritten time is
                    // written back in the same style.
                    if (timeTokens.Length > 3)
                    {
                        hasAmPm = true;
                        // 12 PM stays at 12, and 12 AM is mapped to 0.
                        if ( timeTokens[3].ToUpper().Contains("PM") && hour < 12 )
                        {
                            hour += 12;
                        }
                        else if ( timeTokens[3].ToUpper().Contains("AM") && hour == 12 )
                        {
                            hour = 0;
                        }
                    }
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                // A FormatException or OverflowException from any Convert.ToInt32 lands here and
                // leaves the strings and the grid unchanged.
                return;
            }

            // This constructor sits outside the try, so a day that does not exist in its month,
            // such as 31-Apr, throws ArgumentOutOfRangeException to the caller.
            thisDataTime = new DateTime(year, month, day, hour, minute, second);

            // True only before the first sample or after ResetMeasTime.
            if (startMeasTime.Year == 1 && startMeasTime.Month == 1 &&
                startMeasTime.Day == 1 && startMeasTime.Hour == 0 &&
                startMeasTime.Minute == 0 && startMeasTime.Second == 0)
            {
                // The first sample sets the grid start to its own time and does not call
                // SetUpdateRateAdjustment. The strings are only reformatted, for example with the
                // day padded to two digits.
                startMeasTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                // Later samples advance the grid by measRate. With the grid at 10:00:00 and a rate
                // of 3, the grid moves to 10:00:03, and a meter time of 10:00:05 gives a
                // difference of -2 seconds.
                startMeasTime = startMeasTime.AddSeconds(measRate);
                TimeSpan timeDiff = startMeasTime.Subtract(thisDataTime);

                // The whole difference in seconds is reported, so a drift of 1 minute 5 seconds is
                // reported as 65.
                int driftSeconds = (int)timeDiff.TotalSeconds;
                // The (int) cast truncates toward zero, so a difference of -2.7 seconds is
                // reported as -2.
                OnlineDataManager.CurrentInstance.SetUpdateRateAdjustment(driftSeconds);
                Console.WriteLine("Adjustment: " + driftSeconds);
                // The month name comes from the grid, so a grid that crosses into a new month is
                // written with the new name.
                switch (startMeasTime.Month)
                {
                    case 1: monthStr = "Jan"; break;
                    case 2: monthStr = "Feb"; break;
                    case 3: monthStr = "Mar"; break;
                    case 4: monthStr = "Apr"; break;
                    case 5: monthStr = "May"; break;
                    case 6: monthStr = "Jun"; break;
                    case 7: monthStr = "Jul"; break;
                    case 8: monthStr = "Aug"; break;
                    case 9: monthStr = "Sep"; break;
                    case 10: monthStr = "Oct"; break;
                    case 11: monthStr = "Nov"; break;
                    case 12: monthStr = "Dec"; break;
                    default: return;
                }

                timeStr = time.TrimEnd(new char[] { ',', ' ', '\r' });
                timeTokens = timeStr.Split(new char[] { ':', ' ' });
                if (timeTokens.Length > 3)
                {
                    hasAmPm = true;
                }
            }

            // Date and time are both taken from the grid, so output timestamps step by measRate
            // whatever the meter clock says.
            date = startMeasTime.Day.ToString("D2") + "-" + monthStr + "-" + (startMeasTime.Year - 2000).ToString("D2");
            if (hasAmPm)
            {
                // Hour 0 is written as "12 AM", and hour 12 as "12 PM".
                if (startMeasTime.Hour >= 12)
                {
                    // (h + 11) % 12 + 1 maps 0–23 onto 1–12; hour 15 gives (26 % 12) + 1 = 3,
                    // written "03 PM".
                    time = ((startMeasTime.Hour + 11) % 12 + 1).ToString("D2") + ":" +
                        startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2") + " PM";
                }
                else
                {
                    time = ((startMeasTime.Hour + 11) % 12 + 1).ToString("D2") + ":" +
                       startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2") + " AM";
                }
            }
            else
            {
                // Without an AM/PM marker the time is written on the 24-hour clock with two-digit
                // fields.
                time = startMeasTime.Hour.ToString("D2") + ":" +
                   startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2");
            }
        }

        /// <summary>
        /// Variant for numeric month-day-year dates such as "03-05-24". It moves the same grid as
        /// AdjustDateTime and writes the grid time back as month-day-year. Dates whose middle part
        /// is a month name go to AdjustDateTime with the strings untouched, so both formats share
        /// one grid.
        /// </summary>
        private void AdjustDateTimeAB(ref string date, ref string time)
        {
            // Parse the date string
            int day;
            int month = 1;
            int year = 2000;
            int hour = 0, minute = 0, second = 0;

            string dateStr = date;
            string timeStr = time;
            bool hasAmPm = false;
            string[] dateTokens;
            string[] timeTokens;

            try
            {
                dateStr = dateStr.Trim(new char[] { ' ', '\r', '\n' });
                dateTokens = dateStr.Split(new char[] { '-' });
                if (dateTokens.Length >= 3)
                {
                    // Every day number from 1 to 31 contains a digit from 1 to 9. A middle part
                    // without such a digit is therefore taken as a month name, as in "05-Mar-24",
                    // and handed to the other routine.
                    if (dateTokens[1].IndexOfAny(new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' }) == -1)
                    {
                        AdjustDateTime(ref date, ref time);
                        return;
                    }

                    // Get the value of the month and the day in the date
                    month = System.Convert.ToInt32(dateTokens[0].Trim());
                    // Here the first part is the month and the second the day, the reverse of
                    // AdjustDateTime. The year is added to 2000 in the same way.
                    day = System.Convert.ToInt32(dateTokens[1].Trim());
                    year += System.Convert.ToInt32(dateTokens[2].Trim());
                }
                else
                    return;

                // Parse the time string
                timeStr = timeStr.TrimEnd(new char[] { ',', ' ', '\r' });
                timeTokens = timeStr.Split(new char[] { ':', ' ' });
                if (timeTokens.Length >= 3)
                {
                    // Get the value of the time.
                    hour = System.Convert.ToInt32(timeTokens[0].Trim());
                    minute = System.Convert.ToInt32(timeTokens[1].Trim());
                    second = System.Convert.ToInt32(timeTokens[2].Trim());

                    if (timeTokens.Length > 3)
                    {
                        hasAmPm = true;
                        // A PM hour below 12 gains 12, and 12 AM becomes hour 0, so 12 PM stays
                        // 12.
                        if ( timeTokens[3].ToUpper().Contains("PM") && hour < 12 )
                        {
                            hour += 12;
                        }
                        else if ( timeTokens[3].ToUpper().Contains("AM") && hour == 12 )
                        {
                            hour = 0;
                        }
                    }
                }
                else
                    return;

                // Here the constructor is inside the try, so an impossible date such as 02-30-24
                // is caught and leaves the strings and the grid unchanged.
                thisDataTime = new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception ex)
            {
                return;
            }

            if (startMeasTime.Year == 1 && startMeasTime.Month == 1 &&
                startMeasTime.Day == 1 && startMeasTime.Hour == 0 &&
                startMeasTime.Minute == 0 && startMeasTime.Second == 0)
            {
                // First sample after a reset: the grid starts at this time, and the strings are
                // only reformatted.
                startMeasTime = new DateTime(year, month, day, hour, minute, second);
            }
            else
            {
                // The grid advances by measRate, and the difference from the meter time, truncated
                // to whole seconds, is reported.
                startMeasTime = startMeasTime.AddSeconds(measRate);
                OnlineDataManager.CurrentInstance.SetUpdateRateAdjustment((int)startMeasTime.Subtract(thisDataTime).TotalSeconds);

                dateStr = date.Trim(new char[] { ' ', '\r', '\n' });
                dateTokens = dateStr.Split(new char[] { '-' });
                if (dateTokens.Length >= 3)
                {
                    if (dateTokens[1].IndexOfAny(new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' }) == -1)
                    {
                        AdjustDateTime(ref date, ref time);
                        return;
                    }
                }
                else
                    return;
            

                // The time is split again only to learn whether the meter used 12-hour time.
                timeStr = time.TrimEnd(new char[] { ',', ' ', '\r' });
                timeTokens = timeStr.Split(new char[] { ':', ' ' });
                if (timeTokens.Length > 3)
                {
                    hasAmPm = true;
                }
            }

            // The rewritten date is month-day-two-digit-year, so a grid date of 5 March 2024 gives
            // "03-05-24".
            date = startMeasTime.Month.ToString("D2") + "-" + startMeasTime.Day.ToString("D2") + "-" + (startMeasTime.Year - 2000).ToString("D2");
            if (hasAmPm)
            {
                if (startMeasTime.Hour >= 12)
                {
                    // Same 12-hour mapping as in AdjustDateTime: hour 0 gives 12 AM, and hour 13
                    // gives 01 PM.
                    time = ((startMeasTime.Hour + 11) % 12 + 1).ToString("D2") + ":" +
                        startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2") + " PM";
                }
                else
                {
                    time = ((startMeasTime.Hour + 11) % 12 + 1).ToString("D2") + ":" +
                       startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2") + " AM";
                }
            }
            else
            {
                time = startMeasTime.Hour.ToString("D2") + ":" + 
                    startMeasTime.Minute.ToString("D2") + ":" + startMeasTime.Second.ToString("D2");
            }
        }

    }
}
