/*
 * Turns one TDS log line's tokens into a record. The header is 4 tokens (model, serial number,
 * date, time) on GMP343 meters or 7 tokens (company, model, serial number, revision, user id,
 * date, time) on other models, followed by the measured fields. The tokens after the header are
 * parsed first by the TDSMeasRespData constructor, and this body then fills the header or flags an
 * error.
 */
namespace Library.Core
{
    public class TDSLogResponseData : TDSMeasRespData
    {
        //Log Response ids.
        public const int CH4_TDS_LOG_RESPONSE_ID = 263;

        /// <summary>
        /// LogCommand passes id 263, which differs from TDS_MEAS_RESPONSE_ID, so on GMP343 the base
        /// reads the cell constant from index 13 and stores no channel.
        /// </summary>
        public TDSLogResponseData(string[] tokens, int id)
            //tokens last index is date & time. date & time are not to be passed
            //to measured response constructor.
            : base(Parser.SubArray(tokens, GlobalData.MeterInfo.GetMeterModel() == MeterModel.GMP343 ? 4 : 7, tokens.Length - 1), id)
        {
            if (GlobalData.MeterInfo.GetMeterModel() == MeterModel.GMP343)
            {
                //tokens.length will return size 2 or 3 because of error or warning.
                if (tokens.Length < 4)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                // GMP343 headers carry no company, revision or user id, so these fields are set to
                // empty strings.
                m_TdsMeasData.m_strCompany = "";
                m_TdsMeasData.m_strModel = tokens[0];
                m_TdsMeasData.m_strSerialNo = tokens[1];
                m_TdsMeasData.m_strRevision = "";
                m_TdsMeasData.m_strUserId = "";
                m_TdsMeasData.m_strDate = tokens[2];
                m_TdsMeasData.m_strTime = tokens[3];
            }
            else
            {
                if (tokens.Length < 7)
                {
                    errResponse = true;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        errorWarning = errorWarning + " " + tokens[i];
                    }
                    return;
                }

                m_TdsMeasData.m_strCompany = tokens[0];
                m_TdsMeasData.m_strModel = tokens[1];
                m_TdsMeasData.m_strSerialNo = tokens[2];
                m_TdsMeasData.m_strRevision = tokens[3];
                m_TdsMeasData.m_strUserId = tokens[4];
                m_TdsMeasData.m_strDate = tokens[5];
                m_TdsMeasData.m_strTime = tokens[6];
            }                        
        }
    }
}
