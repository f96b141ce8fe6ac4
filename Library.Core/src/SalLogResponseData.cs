/*
 * Turns one salinity log line's tokens into a record. Each line starts with a header of 4 tokens
 * on GMP343 meters or 7 tokens on other models, followed by the measured fields. The tokens after
 * the header are parsed first by the SalMeasRespData constructor, and this body then fills the
 * header or marks the record as an error.
 */
namespace Library.Core
{
    public class SalLogResponseData : SalMeasRespData
    {
        //Log Response ids.
        public const int CH4_SAL_LOG_RESPONSE_ID = 264;

        /// <summary>
        /// LogCommand passes id 264, which is not SAL_MEAS_RESPONSE_ID, so on GMP343 the base sets
        /// m_LastIndex to 13.
        /// </summary>
        public SalLogResponseData(string[] tokens, int id)
            //tokens last index is date & time. date & time are not to be passed
            //to measured response code.
            : base(Parser.SubArray(tokens, GlobalData.MeterInfo.GetMeterModel() == MeterModel.GMP343 ? 4 : 7, tokens.Length - 1), id)
        {
            // A token count below the header size means an error or warning reply, and every token
            // is appended to errorWarning after a space; for example, tokens "A" and "B" add " A
            // B".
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

                m_SalMeasData.m_strCompany = "";
                m_SalMeasData.m_strModel = tokens[0];
                m_SalMeasData.m_strSerialNo = tokens[1];
                m_SalMeasData.m_strRevision = "";
                m_SalMeasData.m_strUserId = "";
                m_SalMeasData.m_strDate = tokens[2];
                m_SalMeasData.m_strTime = tokens[3];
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

                m_SalMeasData.m_strCompany = tokens[0];
                m_SalMeasData.m_strModel = tokens[1];
                m_SalMeasData.m_strSerialNo = tokens[2];
                m_SalMeasData.m_strRevision = tokens[3];
                m_SalMeasData.m_strUserId = tokens[4];
                m_SalMeasData.m_strDate = tokens[5];
                m_SalMeasData.m_strTime = tokens[6];
            }
        }
    }
}
