/*
 * Turns a meter reply, already split into string tokens, into typed measurement records. Each
 * measurement class copies tokens by position into its data object, choosing positions by reply id
 * and by the meter model read from GlobalData.MeterInfo, where DeviceData.AB uses its own layout.
 * Each log class cuts off the log header and passes the rest to its measurement parent. A base
 * constructor runs before the derived body, so a log record's measurement fields are filled first
 * and its header is checked afterwards; a short header sets the shared error flag and text. Values
 * stay as trimmed strings, except the AB mV offset, which is recomputed from two numbers.
 */
using System;
using System.Globalization;

namespace Library.Core
{
    /// <summary>
    /// This is the base class for recived response.
    /// </summary>
    public abstract class IResponseData
    {
        /// <summary>
        /// Response packet id.
        /// </summary>
        private Int32 responseId;
        /// <summary>
        /// Error warning text built from the packet tokens.
        /// </summary>
        protected String errorWarning;
        /// <summary>
        /// Error flag. if TRUE there is an error in packet.
        /// </summary>
        protected Boolean errResponse;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IResponseData(Int32 id)
        {
            // Every record starts with no error and an empty warning. In the shown code only the
            // log constructors change these two fields, when their header is shorter than
            // required.
            responseId = id;
            errResponse = false;
            errorWarning = "";
        }

        /// <summary>
        /// Returns packet id.
        /// </summary>
        /// <returns>Integer. response ID</returns>
        public Int32 GetId()
        {
            // For log records this is the log id the caller passed, such as 251, not the
            // measurement id, because the log constructors forward their own id to the base.
            return responseId;
        }
    }

    /// <summary>
    /// This class indentify pH measurement  data packet (pH)
    /// </summary>
    public class pHMeasRespData : IResponseData
    {
        /// <summary>
        /// Measurement ids for the two channels. In the AB layout only these two ids carry offset
        /// value and unit, so the log ids 251 and 252 that pHLogResponseData forwards take the
        /// shorter branch below.
        /// </summary>
        public const int CH1_pH_MEAS_RESPONSE_ID = 235;
        public const int CH2_pH_MEAS_RESPONSE_ID = 236;

        /// <summary>
        /// Public and filled in place: first by this constructor, then for log records by the
        /// derived constructor, which adds the header fields to the same object.
        /// </summary>
        public pHMeasData m_pHMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public pHMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field is never null even when no tokens
            // arrived.
            m_pHMeasData = new pHMeasData();
            // A log reply with nothing after its header, such as a short error or warning, sets
            // no field here; the log record flags it.
            if (tokens.Length == 0)
                return;

            // The model is read from global state each time a record is parsed. The AB layout
            // splits slope into two tokens and has no channel, so the positions after index 7
            // differ from the other layout.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // A non-empty array must hold at least 11 tokens, or 13 for ids 235 and 236; fewer
                // makes an index access throw IndexOutOfRangeException.
                m_pHMeasData.m_strSampleId = tokens[0].Trim();
                m_pHMeasData.m_fpHValue = tokens[1].Trim();
                m_pHMeasData.m_strpHUnit = tokens[2].Trim();
                m_pHMeasData.m_fmVValue = tokens[3].Trim();
                m_pHMeasData.m_strmVUnit = tokens[4].Trim();
                m_pHMeasData.m_fTempValue = tokens[5].Trim();
                // The temperature unit comes as two tokens, each trimmed and then joined with no
                // separator, so " deg" and "C " give "degC".
                m_pHMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                // AB slope also spans two tokens, joined the same way.
                m_pHMeasData.m_strSlope = tokens[8].Trim() + tokens[9].Trim();
                if (id == CH1_pH_MEAS_RESPONSE_ID || id == CH2_pH_MEAS_RESPONSE_ID)
                {
                    m_pHMeasData.m_fOffsetValue = tokens[10].Trim();
                    m_pHMeasData.m_strOffsetUnit = tokens[11].Trim();
                    m_pHMeasData.m_strStdNo = tokens[12].Trim();
                    // m_LastIndex is what GetLastIndex hands to callers; here it is 12, the
                    // position of the standard number.
                    m_pHMeasData.m_LastIndex = 12;
                }
                else
                {
                    // Log ids and any other id that is not 235 or 236 land here. There are no
                    // offset tokens, so the standard number is at index 10, while m_LastIndex is
                    // set to 11.
                    m_pHMeasData.m_strStdNo = tokens[10].Trim();
                    m_pHMeasData.m_LastIndex = 11;
                }
            }
            else
            {
                // Other models use one 13-token layout (indices 0 to 12) for every id: one slope
                // token, then offset, offset unit, channel and standard number.
                m_pHMeasData.m_strSampleId = tokens[0].Trim();
                m_pHMeasData.m_fpHValue = tokens[1].Trim();
                m_pHMeasData.m_strpHUnit = tokens[2].Trim();
                m_pHMeasData.m_fmVValue = tokens[3].Trim();
                m_pHMeasData.m_strmVUnit = tokens[4].Trim();
                m_pHMeasData.m_fTempValue = tokens[5].Trim();
                m_pHMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_pHMeasData.m_strSlope = tokens[8].Trim();
                m_pHMeasData.m_fOffsetValue = tokens[9].Trim();
                m_pHMeasData.m_strOffsetUnit = tokens[10].Trim();
                m_pHMeasData.m_strChannel = tokens[11].Trim();
                m_pHMeasData.m_strStdNo = tokens[12].Trim();
                m_pHMeasData.m_LastIndex = 12;
            }
        }

        /// <summary>
        /// Returns the value the constructor stored. When the tokens were empty the constructor
        /// never sets it, so it is whatever a new pHMeasData holds.
        /// </summary>
        public int GetLastIndex()
        {
            return m_pHMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify pH log data packet (pH)
    /// </summary>
    public class pHLogResponseData : pHMeasRespData
    {
        /// <summary>
        /// Log ids for the two channels. They are forwarded to the base as the record id.
        /// </summary>
        public const int CH1_pH_LOG_RESPONSE_ID = 251;
        public const int CH2_pH_LOG_RESPONSE_ID = 252;

        /// <summary>
        /// Constructor
        /// </summary>
        public pHLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7, tokens.Length - 1), id)
        {
            // By now the base constructor has parsed the tokens from index 4 (AB) or 7 onward, as
            // sliced by Parser.SubArray up to tokens.Length - 1. This body reads the header in
            // front of them. The slice start and the header size checked here come from the same
            // model test.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // An AB header is 4 tokens. A shorter reply is kept as warning text instead of
                // being parsed.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    // Each token is appended after a space, so tokens "E" and "12" give " E 12",
                    // with a leading space.
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                // AB headers carry no company, revision or user, so those are set to empty
                // strings. Header tokens are stored untrimmed, unlike the measurement fields.
                m_pHMeasData.m_strCompany = "";
                m_pHMeasData.m_strModel = tokens[0];
                m_pHMeasData.m_strSerialNo = tokens[1];
                m_pHMeasData.m_strRevision = "";
                m_pHMeasData.m_strUserId = "";
                m_pHMeasData.m_strDate = tokens[2];
                m_pHMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Other models prefix 7 header tokens in this order: company, model, serial
                // number, revision, user, date and time.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                m_pHMeasData.m_strCompany = tokens[0];
                m_pHMeasData.m_strModel = tokens[1];
                m_pHMeasData.m_strSerialNo = tokens[2];
                m_pHMeasData.m_strRevision = tokens[3];
                m_pHMeasData.m_strUserId = tokens[4];
                m_pHMeasData.m_strDate = tokens[5];
                m_pHMeasData.m_strTime = tokens[6];
            }
        }
    }

    /// <summary>
    /// This class indentify pH measurement  data packet (mV)
    /// </summary>
    public class mVMeasRespData : IResponseData
    {
        /// <summary>
        /// mV measurement ids for the two channels. The log class forwards 253 or 254 instead, and
        /// in this class the layout does not depend on the id.
        /// </summary>
        public const int CH1_mV_MEAS_RESPONSE_ID = 237;
        public const int CH2_mV_MEAS_RESPONSE_ID = 238;

        public mVMeasData m_mVMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public mVMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field exists even for an empty or error
            // reply.
            m_mVMeasData = new mVMeasData();
            if (tokens.Length == 0)
                return;

            // The AB mV layout reads 8 tokens (indices 0 to 7) for any id and sets m_LastIndex to
            // 8.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                m_mVMeasData.m_strSampleId = tokens[0].Trim();
                m_mVMeasData.m_fmVValue = tokens[1].Trim();
                m_mVMeasData.m_strmVUnit = tokens[2].Trim();

                // Token 3 is stored first and then replaced by the mV value minus that token. A
                // token containing "---" is kept unchanged and skips the arithmetic.
                m_mVMeasData.m_fOffsetValue = tokens[3].Trim();
                if (m_mVMeasData.m_fOffsetValue.IndexOf("---")<0)
                {
		            try
    		        {
			            double mVValue =Convert.ToDouble(m_mVMeasData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
			            double artMV = Convert.ToDouble(m_mVMeasData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
			            // With mV 125.4 and token 100.0 the stored offset is "25.4", formatted to
			            // one decimal. The meter's text always uses a decimal point, whatever the
			            // culture of the program.
			            double offmV = mVValue - artMV;
			            m_mVMeasData.m_fOffsetValue = String.Format(CultureInfo.InvariantCulture, "{0:f1}",offmV);
		    	    }
		        	catch (FormatException ex)
 			        {
				        // If either string is not a number, the offset becomes "---", the same
				        // marker that the check above leaves alone.
				        m_mVMeasData.m_fOffsetValue = "---";
		    	    }
                }
                // The offset unit and the later fields are read whether the offset was recomputed,
                // replaced by "---" or kept as sent.
                m_mVMeasData.m_strOffsetUnit = tokens[4].Trim();
                m_mVMeasData.m_fTempValue = tokens[5].Trim();
                m_mVMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();

                m_mVMeasData.m_LastIndex = 8;
            }
            else
            {
                // Other models read at least 9 tokens, with the channel at index 8.
                m_mVMeasData.m_strSampleId = tokens[0].Trim();
                m_mVMeasData.m_fmVValue = tokens[1].Trim();
                m_mVMeasData.m_strmVUnit = tokens[2].Trim();
                m_mVMeasData.m_fOffsetValue = tokens[3].Trim();
                m_mVMeasData.m_strOffsetUnit = tokens[4].Trim();
                m_mVMeasData.m_fTempValue = tokens[5].Trim();
                m_mVMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_mVMeasData.m_strChannel = tokens[8].Trim();
                // The reported index depends on whether anything follows the channel. With 10 or
                // more tokens it is 9; with exactly 9 it is 8.
                if (tokens.Length > 9)
                {
                    m_mVMeasData.m_LastIndex = 9;
                }
                else
                {
                    m_mVMeasData.m_LastIndex = 8;
                }
            }
        }

        /// <summary>
        /// Returns the index the constructor stored. It is unset when the tokens were empty.
        /// </summary>
        public int GetLastIndex()
        {
            return m_mVMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify pH log data packet (mV)
    /// </summary>
    public class mVLogResponseData : mVMeasRespData
    {
        /// <summary>
        /// mV log ids, forwarded to the base as the record id, so the AB offset recomputation above
        /// also runs for log records.
        /// </summary>
        public const int CH1_mV_LOG_RESPONSE_ID = 253;
        public const int CH2_mV_LOG_RESPONSE_ID = 254;

        /// <summary>
        /// Constructor
        /// </summary>
        public mVLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7, tokens.Length - 1), id)
        {
            // Same order as the pH log: the measurement part after the 4 or 7 header tokens has
            // already gone through the mV parser, and the header is filled in here.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // A reply shorter than an AB header sets the error flag and keeps its tokens, each
                // joined after a space, as the warning text.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                // AB headers carry no company, revision or user, so those are set to empty
                // strings.
                m_mVMeasData.m_strCompany = "";
                m_mVMeasData.m_strModel = tokens[0];
                m_mVMeasData.m_strSerialNo = tokens[1];
                m_mVMeasData.m_strRevision = "";
                m_mVMeasData.m_strUserId = "";
                m_mVMeasData.m_strDate = tokens[2];
                m_mVMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Other models require the full 7-token header before reading any header field.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                m_mVMeasData.m_strCompany = tokens[0];
                m_mVMeasData.m_strModel = tokens[1];
                m_mVMeasData.m_strSerialNo = tokens[2];
                m_mVMeasData.m_strRevision = tokens[3];
                m_mVMeasData.m_strUserId = tokens[4];
                m_mVMeasData.m_strDate = tokens[5];
                m_mVMeasData.m_strTime = tokens[6];
            }
        }
    }

    /// <summary>
    /// This class indentify Ion measurement  data packet (Ion)
    /// </summary>
    public class IonMeasRespData : IResponseData
    {
        /// <summary>
        /// Ion measurement ids. The layout chosen below does not depend on the id, only on the
        /// model.
        /// </summary>
        public const int CH1_ION_MEAS_RESPONSE_ID = 239;
        public const int CH2_ION_MEAS_RESPONSE_ID = 240;

        public IonMeasData m_IonMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public IonMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field is never null.
            m_IonMeasData = new IonMeasData();
            if (tokens.Length == 0)
                return;

            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // The AB ion layout needs 11 tokens: slope in two tokens, no channel, and the
                // standard number at index 10.
                m_IonMeasData.m_strSampleId = tokens[0].Trim();
                m_IonMeasData.m_fIonValue = tokens[1].Trim();
                m_IonMeasData.m_strIonUnit = tokens[2].Trim();
                m_IonMeasData.m_fmVValue = tokens[3].Trim();
                m_IonMeasData.m_strmVUnit = tokens[4].Trim();
                m_IonMeasData.m_fTempValue = tokens[5].Trim();
                m_IonMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_IonMeasData.m_strSlope = tokens[8].Trim() + tokens[9].Trim();
                m_IonMeasData.m_strStdNo = tokens[10].Trim();
                m_IonMeasData.m_LastIndex = 10;
            }
            else
            {
                // Other models use one slope token followed by the channel, so the standard number
                // is still at index 10 and m_LastIndex is 10 in both layouts.
                m_IonMeasData.m_strSampleId = tokens[0].Trim();
                m_IonMeasData.m_fIonValue = tokens[1].Trim();
                m_IonMeasData.m_strIonUnit = tokens[2].Trim();
                m_IonMeasData.m_fmVValue = tokens[3].Trim();
                m_IonMeasData.m_strmVUnit = tokens[4].Trim();
                m_IonMeasData.m_fTempValue = tokens[5].Trim();
                m_IonMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_IonMeasData.m_strSlope = tokens[8].Trim();
                m_IonMeasData.m_strChannel = tokens[9].Trim();
                m_IonMeasData.m_strStdNo = tokens[10].Trim();
                m_IonMeasData.m_LastIndex = 10;
            }
        }

        /// <summary>
        /// Returns the index the constructor stored, 10 for any non-empty reply.
        /// </summary>
        public int GetLastIndex()
        {
            return m_IonMeasData.m_LastIndex;
        }

    }

    /// <summary>
    /// This class indentify Ion log data packet (Ion)
    /// </summary>
    public class IonLogResponseData : IonMeasRespData
    {
        /// <summary>
        /// Ion log ids, forwarded to the base as the record id.
        /// </summary>
        public const int CH1_ION_LOG_RESPONSE_ID = 255;
        public const int CH2_ION_LOG_RESPONSE_ID = 256;

        /// <summary>
        /// Constructor
        /// </summary>
        public IonLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7, tokens.Length - 1), id)
        {
            // The ion fields were parsed from the sliced tokens before this body runs; here the
            // header is checked and copied.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // A reply shorter than the 4-token AB header becomes warning text instead of
                // parsed data.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                m_IonMeasData.m_strCompany = "";
                m_IonMeasData.m_strModel = tokens[0];
                m_IonMeasData.m_strSerialNo = tokens[1];
                m_IonMeasData.m_strRevision = "";
                m_IonMeasData.m_strUserId = "";
                m_IonMeasData.m_strDate = tokens[2];
                m_IonMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Other models need all 7 header tokens.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }
                m_IonMeasData.m_strCompany = tokens[0];
                m_IonMeasData.m_strModel = tokens[1];
                m_IonMeasData.m_strSerialNo = tokens[2];
                m_IonMeasData.m_strRevision = tokens[3];
                m_IonMeasData.m_strUserId = tokens[4];
                m_IonMeasData.m_strDate = tokens[5];
                m_IonMeasData.m_strTime = tokens[6];
            }
        }
    }

    /// <summary>
    /// This class indentify DO measurement  data packet (DO)
    /// </summary>
    public class DOMeasRespData : IResponseData
    {
        /// <summary>
        /// Only one DO measurement id, and no model branch below.
        /// </summary>
        public const int DO_MEAS_RESPONSE_ID = 241;

        public DOMeasData m_DOMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public DOMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field is never null.
            m_DOMeasData = new DOMeasData();
            if (tokens.Length == 0)
                return;

            // The DO layout is the same for every model: 14 tokens (indices 0 to 13), ending with
            // channel and standard number. A shorter non-empty array throws
            // IndexOutOfRangeException.
            m_DOMeasData.m_strSampleId = tokens[0].Trim();
            m_DOMeasData.m_fConcentrationValue = tokens[1].Trim();
            m_DOMeasData.m_strConcentrationUnit = tokens[2].Trim();
            m_DOMeasData.m_fCurrentValue = tokens[3].Trim();
            m_DOMeasData.m_strCurrentUnit = tokens[4].Trim();
            m_DOMeasData.m_fTempValue = tokens[5].Trim();
            m_DOMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
            m_DOMeasData.m_fPressureValue = tokens[8].Trim();
            m_DOMeasData.m_strPressureUnit = tokens[9].Trim();
            m_DOMeasData.m_fSalinityValue = tokens[10].Trim();
            m_DOMeasData.m_strSalinityUnit = tokens[11].Trim();
            m_DOMeasData.m_strChannel = tokens[12].Trim();
            m_DOMeasData.m_strStdNo = tokens[13].Trim();
            m_DOMeasData.m_LastIndex = 13;
        }

        /// <summary>
        /// Returns 13 for any non-empty reply.
        /// </summary>
        public int GetLastIndex()
        {
            return m_DOMeasData.m_LastIndex;
        }

    }

    /// <summary>
    /// This class indentify DO log data packet (DO)
    /// </summary>
    public class DOLogResponseData : DOMeasRespData
    {
        /// <summary>
        /// One DO log id. The header is always 7 tokens, with no AB case, so the slice below always
        /// starts at index 7.
        /// </summary>
        public const int CH3_DO_LOG_RESPONSE_ID = 257;

        /// <summary>
        /// Constructor
        /// </summary>
        public DOLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, 7, tokens.Length - 1), id)
        {
            // The 7-token header is checked only after the base has parsed the slice. A short
            // reply is kept as warning text, each token after a space.
            if (tokens.Length < 7)
            {
                errResponse = true;
                for (int i = 0; i < tokens.Length; i++)
                {
                    errorWarning = errorWarning + " " + tokens[i];
                }
                return;
            }
            m_DOMeasData.m_strCompany = tokens[0];
            m_DOMeasData.m_strModel = tokens[1];
            m_DOMeasData.m_strSerialNo = tokens[2];
            m_DOMeasData.m_strRevision = tokens[3];
            m_DOMeasData.m_strUserId = tokens[4];
            m_DOMeasData.m_strDate = tokens[5];
            m_DOMeasData.m_strTime = tokens[6];
        }
    }

    /// <summary>
    /// This class indentify BOD measurement  data packet (BOD)
    /// </summary>
    public class BODMeasRespData : IResponseData
    {
        /// <summary>
        /// Single BOD measurement id. The layout is the same as DO and does not depend on the
        /// model.
        /// </summary>
        public const int BOD_MEAS_RESPONSE_ID = 242;

        public BODMeasData m_BODMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public BODMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_BODMeasData = new BODMeasData();
            if (tokens.Length == 0)
                return;

            // Needs 14 tokens (indices 0 to 13); the temperature unit is joined from tokens 6 and
            // 7.
            m_BODMeasData.m_strSampleId = tokens[0].Trim();
            m_BODMeasData.m_fConcentrationValue = tokens[1].Trim();
            m_BODMeasData.m_strConcentrationUnit = tokens[2].Trim();
            m_BODMeasData.m_fCurrentValue = tokens[3].Trim();
            m_BODMeasData.m_strCurrentUnit = tokens[4].Trim();
            m_BODMeasData.m_fTempValue = tokens[5].Trim();
            m_BODMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
            m_BODMeasData.m_fPressureValue = tokens[8].Trim();
            m_BODMeasData.m_strPressureUnit = tokens[9].Trim();
            m_BODMeasData.m_fSalinityValue = tokens[10].Trim();
            m_BODMeasData.m_strSalinityUnit = tokens[11].Trim();
            m_BODMeasData.m_strChannel = tokens[12].Trim();
            m_BODMeasData.m_strStdNo = tokens[13].Trim();
            m_BODMeasData.m_LastIndex = 13;
        }

        /// <summary>
        /// Returns 13 for any non-empty reply.
        /// </summary>
        public int GetLastIndex()
        {
            return m_BODMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify BOD log data packet (BOD)
    /// </summary>
    public class BODLogResponseData : BODMeasRespData
    {
        /// <summary>
        /// BOD log id. The slice for the base always starts after a 7-token header.
        /// </summary>
        public const int CH3_BOD_LOG_RESPONSE_ID = 258;

        /// <summary>
        /// Constructor
        /// </summary>
        public BODLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, 7, tokens.Length - 1), id)
        {
            // A short header sets the error flag and text and leaves the header fields unset.
            if (tokens.Length < 7)
            {
                errResponse = true;
                for (int i = 0; i < tokens.Length; i++)
                {
                    errorWarning = errorWarning + " " + tokens[i];
                }
                return;
            }
            m_BODMeasData.m_strCompany = tokens[0];
            m_BODMeasData.m_strModel = tokens[1];
            m_BODMeasData.m_strSerialNo = tokens[2];
            m_BODMeasData.m_strRevision = tokens[3];
            m_BODMeasData.m_strUserId = tokens[4];
            m_BODMeasData.m_strDate = tokens[5];
            m_BODMeasData.m_strTime = tokens[6];
        }
    }

    /// <summary>
    /// This class indentify OUR measurement  data packet (OUR)
    /// </summary>
    public class OURMeasRespData : IResponseData
    {
        /// <summary>
        /// Single OUR measurement id, with the same 14-token layout as DO and BOD.
        /// </summary>
        public const int OUR_MEAS_RESPONSE_ID = 243;

        public OURMeasData m_OURMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public OURMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_OURMeasData = new OURMeasData();
            if (tokens.Length == 0)
                return;

            // Every model uses these positions; channel at 12 and standard number at 13.
            m_OURMeasData.m_strSampleId = tokens[0].Trim();
            m_OURMeasData.m_fConcentrationValue = tokens[1].Trim();
            m_OURMeasData.m_strConcentrationUnit = tokens[2].Trim();
            m_OURMeasData.m_fCurrentValue = tokens[3].Trim();
            m_OURMeasData.m_strCurrentUnit = tokens[4].Trim();
            m_OURMeasData.m_fTempValue = tokens[5].Trim();
            m_OURMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
            m_OURMeasData.m_fPressureValue = tokens[8].Trim();
            m_OURMeasData.m_strPressureUnit = tokens[9].Trim();
            m_OURMeasData.m_fSalinityValue = tokens[10].Trim();
            m_OURMeasData.m_strSalinityUnit = tokens[11].Trim();
            m_OURMeasData.m_strChannel = tokens[12].Trim();
            m_OURMeasData.m_strStdNo = tokens[13].Trim();
            m_OURMeasData.m_LastIndex = 13;
        }

        /// <summary>
        /// Returns 13 for any non-empty reply.
        /// </summary>
        public int GetLastIndex()
        {
            return m_OURMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify OUR log data packet (OUR)
    /// </summary>
    public class OURLogResponseData : OURMeasRespData
    {
        /// <summary>
        /// OUR log id, with the same fixed 7-token header as the other oxygen-type logs.
        /// </summary>
        public const int CH3_OUR_LOG_RESPONSE_ID = 259;

        /// <summary>
        /// Constructor
        /// </summary>
        public OURLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, 7, tokens.Length - 1), id)
        {
            // The header is checked only after the base constructor has parsed the tokens from
            // index 7 onward.
            if (tokens.Length < 7)
            {
                errResponse = true;
                for (int i = 0; i < tokens.Length; i++)
                {
                    errorWarning = errorWarning + " " + tokens[i];
                }
                return;
            }
            m_OURMeasData.m_strCompany = tokens[0];
            m_OURMeasData.m_strModel = tokens[1];
            m_OURMeasData.m_strSerialNo = tokens[2];
            m_OURMeasData.m_strRevision = tokens[3];
            m_OURMeasData.m_strUserId = tokens[4];
            m_OURMeasData.m_strDate = tokens[5];
            m_OURMeasData.m_strTime = tokens[6];
        }
    }

    /// <summary>
    /// This class indentify SOUR measurement  data packet (SOUR)
    /// </summary>
    public class SOURMeasRespData : IResponseData
    {
        /// <summary>
        /// Single SOUR measurement id, with the same 14-token layout as DO.
        /// </summary>
        public const int SOUR_MEAS_RESPONSE_ID = 244;

        public SOURMeasData m_SOURMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public SOURMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_SOURMeasData = new SOURMeasData();
            if (tokens.Length == 0)
                return;

            // Positions do not depend on the model; channel at 12 and standard number at 13.
            m_SOURMeasData.m_strSampleId = tokens[0].Trim();
            m_SOURMeasData.m_fConcentrationValue = tokens[1].Trim();
            m_SOURMeasData.m_strConcentrationUnit = tokens[2].Trim();
            m_SOURMeasData.m_fCurrentValue = tokens[3].Trim();
            m_SOURMeasData.m_strCurrentUnit = tokens[4].Trim();
            m_SOURMeasData.m_fTempValue = tokens[5].Trim();
            m_SOURMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
            m_SOURMeasData.m_fPressureValue = tokens[8].Trim();
            m_SOURMeasData.m_strPressureUnit = tokens[9].Trim();
            m_SOURMeasData.m_fSalinityValue = tokens[10].Trim();
            m_SOURMeasData.m_strSalinityUnit = tokens[11].Trim();
            m_SOURMeasData.m_strChannel = tokens[12].Trim();
            m_SOURMeasData.m_strStdNo = tokens[13].Trim();
            m_SOURMeasData.m_LastIndex = 13;
        }

        /// <summary>
        /// Returns 13 for any non-empty reply.
        /// </summary>
        public int GetLastIndex()
        {
            return m_SOURMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify SOUR log data packet (SOUR)
    /// </summary>
    public class SOURLogResponseData : SOURMeasRespData
    {
        /// <summary>
        /// SOUR log id. The header is always 7 tokens.
        /// </summary>
        public const int CH3_SOUR_LOG_RESPONSE_ID = 260;

        /// <summary>
        /// Constructor
        /// </summary>
        public SOURLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, 7, tokens.Length - 1), id)
        {
            // A short header is kept as space-joined warning text, and the header fields stay
            // unset.
            if (tokens.Length < 7)
            {
                errResponse = true;
                for (int i = 0; i < tokens.Length; i++)
                {
                    errorWarning = errorWarning + " " + tokens[i];
                }
                return;
            }
            m_SOURMeasData.m_strCompany = tokens[0];
            m_SOURMeasData.m_strModel = tokens[1];
            m_SOURMeasData.m_strSerialNo = tokens[2];
            m_SOURMeasData.m_strRevision = tokens[3];
            m_SOURMeasData.m_strUserId = tokens[4];
            m_SOURMeasData.m_strDate = tokens[5];
            m_SOURMeasData.m_strTime = tokens[6];
        }
    }

    /// <summary>
    /// This class indentify conductivity measurement  data packet (conductivity)
    /// </summary>
    public class CondMeasRespData : IResponseData
    {
        /// <summary>
        /// Conductivity measurement id. In the AB layout it only changes the index reported, not
        /// the positions read.
        /// </summary>
        public const int COND_MEAS_RESPONSE_ID = 245;

        public CondMeasData m_CondMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public CondMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field is never null.
            m_CondMeasData = new CondMeasData();
            if (tokens.Length == 0)
                return;

            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // The AB layout needs 15 tokens (indices 0 to 14): value pairs for conductivity,
                // conductance, temperature, temperature coefficient, reference temperature and
                // cell constant, then the standard number.
                m_CondMeasData.m_strSampleId = tokens[0].Trim();
                m_CondMeasData.m_fConductivityValue = tokens[1].Trim();
                m_CondMeasData.m_strConductivityUnit = tokens[2].Trim();
                m_CondMeasData.m_fConductanceValue = tokens[3].Trim();
                m_CondMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_CondMeasData.m_fTempValue = tokens[5].Trim();
                m_CondMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_CondMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_CondMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_CondMeasData.m_fTempRefValue = tokens[10].Trim();
                m_CondMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_CondMeasData.m_fCellConstValue = tokens[12].Trim();
                m_CondMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_CondMeasData.m_strStdNo = tokens[14].Trim();
                // Id 245 reports 14, the last index read. Any other id, such as log id 261,
                // reports 15.
                if (id == COND_MEAS_RESPONSE_ID)
                {
                    m_CondMeasData.m_LastIndex = 14;
                }
                else
                {
                    m_CondMeasData.m_LastIndex = 15;
                }
            }
            else
            {
                // Other models need 17 tokens: after the cell constant come the standard factor at
                // 14, the channel at 15 and the standard number at 16.
                m_CondMeasData.m_strSampleId = tokens[0].Trim();
                m_CondMeasData.m_fConductivityValue = tokens[1].Trim();
                m_CondMeasData.m_strConductivityUnit = tokens[2].Trim();
                m_CondMeasData.m_fConductanceValue = tokens[3].Trim();
                m_CondMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_CondMeasData.m_fTempValue = tokens[5].Trim();
                m_CondMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_CondMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_CondMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_CondMeasData.m_fTempRefValue = tokens[10].Trim();
                m_CondMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_CondMeasData.m_fCellConstValue = tokens[12].Trim();
                m_CondMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_CondMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_CondMeasData.m_strChannel = tokens[15].Trim();
                m_CondMeasData.m_strStdNo = tokens[16].Trim();
                m_CondMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 14, 15 or 16 depending on model and id, as set above.
        /// </summary>
        public int GetLastIndex()
        {
            return m_CondMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify conductivity log data packet (conductivity)
    /// </summary>
    public class CondLogResponseData : CondMeasRespData
    {
        /// <summary>
        /// Conductivity log id, forwarded as the record id, so the AB branch above reports 15.
        /// </summary>
        public const int CH4_COND_LOG_RESPONSE_ID = 261;

        /// <summary>
        /// Constructor
        /// </summary>
        public CondLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7, tokens.Length - 1), id)
        {
            // The conductivity fields are already parsed from the slice; this body checks and
            // copies the header.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // A reply shorter than the 4-token AB header becomes warning text.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                m_CondMeasData.m_strCompany = "";
                m_CondMeasData.m_strModel = tokens[0];
                m_CondMeasData.m_strSerialNo = tokens[1];
                m_CondMeasData.m_strRevision = "";
                m_CondMeasData.m_strUserId = "";
                m_CondMeasData.m_strDate = tokens[2];
                m_CondMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Other models need all 7 header tokens.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                m_CondMeasData.m_strCompany = tokens[0];
                m_CondMeasData.m_strModel = tokens[1];
                m_CondMeasData.m_strSerialNo = tokens[2];
                m_CondMeasData.m_strRevision = tokens[3];
                m_CondMeasData.m_strUserId = tokens[4];
                m_CondMeasData.m_strDate = tokens[5];
                m_CondMeasData.m_strTime = tokens[6];
            }
        }
    }

    /// <summary>
    /// This class indentify resistivity measurement  data packet (resistivity)
    /// </summary>
    public class ResistMeasRespData : IResponseData
    {
        /// <summary>
        /// Resistivity measurement id. In the AB layout it decides whether a channel token is
        /// present.
        /// </summary>
        public const int RESIST_MEAS_RESPONSE_ID = 246;

        public ResistMeasData m_ResistMeasData;

        /// <summary>
        /// Constructor
        /// </summary>
        public ResistMeasRespData(String[] tokens, int id)
            : base(id)
        {
            // Created before the empty check, so the field is never null.
            m_ResistMeasData = new ResistMeasData();
            if (tokens.Length == 0)
                return;

            // Both AB branches share indices 0 to 11; they differ only after the reference
            // temperature.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                m_ResistMeasData.m_strSampleId = tokens[0].Trim();
                m_ResistMeasData.m_fResistivityValue = tokens[1].Trim();
                m_ResistMeasData.m_strResistivityUnit = tokens[2].Trim();
                m_ResistMeasData.m_fConductanceValue = tokens[3].Trim();
                m_ResistMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_ResistMeasData.m_fTempValue = tokens[5].Trim();
                m_ResistMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_ResistMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_ResistMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_ResistMeasData.m_fTempRefValue = tokens[10].Trim();
                m_ResistMeasData.m_strTempRefUnit = tokens[11].Trim();
                // Only id 246 has a channel at index 12, which moves the cell constant and
                // standard number up by one and needs 16 tokens.
                if (id == RESIST_MEAS_RESPONSE_ID)
                {
                    m_ResistMeasData.m_strChannel = tokens[12].Trim();
                    m_ResistMeasData.m_fCellConstValue = tokens[13].Trim();
                    m_ResistMeasData.m_strCellConstUnit = tokens[14].Trim();
                    m_ResistMeasData.m_strStdNo = tokens[15].Trim();
                    m_ResistMeasData.m_LastIndex = 15;
                }
                else
                {
                    // Other ids, such as log id 262, have no channel: 15 tokens with the standard
                    // number at 14. m_LastIndex is still 15, as in the branch above.
                    m_ResistMeasData.m_fCellConstValue = tokens[12].Trim();
                    m_ResistMeasData.m_strCellConstUnit = tokens[13].Trim();
                    m_ResistMeasData.m_strStdNo = tokens[14].Trim();
                    m_ResistMeasData.m_LastIndex = 15;
                }
            }
            else
            {
                // Other models use the same 17-token positions as conductivity, with resistivity
                // in place of conductivity.
                m_ResistMeasData.m_strSampleId = tokens[0].Trim();
                m_ResistMeasData.m_fResistivityValue = tokens[1].Trim();
                m_ResistMeasData.m_strResistivityUnit = tokens[2].Trim();
                m_ResistMeasData.m_fConductanceValue = tokens[3].Trim();
                m_ResistMeasData.m_strConductanceUnit = tokens[4].Trim();
                m_ResistMeasData.m_fTempValue = tokens[5].Trim();
                m_ResistMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_ResistMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_ResistMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_ResistMeasData.m_fTempRefValue = tokens[10].Trim();
                m_ResistMeasData.m_strTempRefUnit = tokens[11].Trim();
                m_ResistMeasData.m_fCellConstValue = tokens[12].Trim();
                m_ResistMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_ResistMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_ResistMeasData.m_strChannel = tokens[15].Trim();
                m_ResistMeasData.m_strStdNo = tokens[16].Trim();
                m_ResistMeasData.m_LastIndex = 16;
            }
        }

        /// <summary>
        /// Returns 15 or 16 depending on model, as set above.
        /// </summary>
        public int GetLastIndex()
        {
            return m_ResistMeasData.m_LastIndex;
        }
    }

    /// <summary>
    /// This class indentify resistivity log data packet (resistivity)
    /// </summary>
    public class ResistLogResponseData : ResistMeasRespData
    {
        /// <summary>
        /// Resistivity log id. It sends the AB parse into the branch without a channel token.
        /// </summary>
        public const int CH4_RESIST_LOG_RESPONSE_ID = 262;

        /// <summary>
        /// Constructor
        /// </summary>
        public ResistLogResponseData(String[] tokens, int id)
            : base(Parser.SubArray(tokens, (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? 4 : 7, tokens.Length - 1), id)
        {
            // The resistivity fields are already parsed from the tokens after the header; here the
            // header is checked and copied.
            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
            {
                // A reply shorter than the 4-token AB header is kept as space-joined warning text.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                // AB headers carry no company, revision or user, so those are set to empty
                // strings.
                m_ResistMeasData.m_strCompany = "";
                m_ResistMeasData.m_strModel = tokens[0];
                m_ResistMeasData.m_strSerialNo = tokens[1];
                m_ResistMeasData.m_strRevision = "";
                m_ResistMeasData.m_strUserId = "";
                m_ResistMeasData.m_strDate = tokens[2];
                m_ResistMeasData.m_strTime = tokens[3];
            }
            else
            {
                // Other models need the full 7-token header.
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                m_ResistMeasData.m_strCompany = tokens[0];
                m_ResistMeasData.m_strModel = tokens[1];
                m_ResistMeasData.m_strSerialNo = tokens[2];
                m_ResistMeasData.m_strRevision = tokens[3];
                m_ResistMeasData.m_strUserId = tokens[4];
                m_ResistMeasData.m_strDate = tokens[5];
                m_ResistMeasData.m_strTime = tokens[6];
            }
        }
    }
}
