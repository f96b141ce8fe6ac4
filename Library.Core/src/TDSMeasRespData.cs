using System;

namespace Library.Core
{
    public class TDSMeasRespData : IResponseData
    {
        //Measured response ids are common to all conductivity type sensors.
        public const int TDS_MEAS_RESPONSE_ID = 247;

        //Actual measured data.
        public TDSMeasData m_TdsMeasData;

        /// <summary>
        /// Token positions depend on the meter model and, for GMP343, on whether id is the measured
        /// id or a log id. Too few tokens, but at least one, throws IndexOutOfRangeException.
        /// </summary>
        public TDSMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_TdsMeasData = new TDSMeasData();
            // A log reply with nothing after its header, such as a short error or warning, sets
            // no field here; the log record flags it.
            if (tokens.Length == 0)
                return;
            if (GlobalData.MeterInfo.GetMeterModel() == MeterModel.GMP343)
            {
                //<samplevalue> <value> <unit> <temp__value> <temp_unit><unit>
                m_TdsMeasData.m_strSampleId = tokens[0].Trim();
                m_TdsMeasData.m_fTDSValue = tokens[1].Trim();
                m_TdsMeasData.m_strTDSUnit = tokens[2].Trim();
                // For GMP343, tokens[3] is skipped, so conductance starts at index 4.
                m_TdsMeasData.m_fConductanceValue = tokens[4].Trim();
                m_TdsMeasData.m_strConductanceUnit = tokens[5].Trim();
                //<temp__valuetemp_unit><unit>
                m_TdsMeasData.m_fTempValue = tokens[6].Trim();
                // The temperature unit is split over two tokens and joined back together.
                m_TdsMeasData.m_strTempUnit = tokens[7].Trim() + tokens[8].Trim();
                m_TdsMeasData.m_fTempCoeffValue = tokens[9].Trim();
                m_TdsMeasData.m_strTempCoeffUnit = tokens[10].Trim();
                m_TdsMeasData.m_fTempRefValue = tokens[11].Trim();
                m_TdsMeasData.m_strTempRefUnit = tokens[12].Trim();
                // The measured reply carries a channel at index 13, which shifts the cell constant
                // and std number one place to the right. Log replies have no channel.
                if (id == TDSMeasRespData.TDS_MEAS_RESPONSE_ID)
                {
                    //<cellconstant_valuecellconstant_unit><stdnum><channel>
                    m_TdsMeasData.m_strChannel = tokens[13].Trim();
                    m_TdsMeasData.m_fCellConstValue = tokens[14].Trim();
                    m_TdsMeasData.m_strCellConstUnit = tokens[15].Trim();
                    m_TdsMeasData.m_strStdNo = tokens[16].Trim();
                    m_TdsMeasData.m_LastIndex = 16;
                }
                else
                {
                    //<cellconstant_valuecellconstant_unit><stdnum><channel>
                    m_TdsMeasData.m_fCellConstValue = tokens[13].Trim();
                    m_TdsMeasData.m_strCellConstUnit = tokens[14].Trim();
                    m_TdsMeasData.m_strStdNo = tokens[15].Trim();
                    // m_LastIndex stays 16 even though the log layout reads only up to index 15.
                    m_TdsMeasData.m_LastIndex = 16;
                }
            }
            else
            {
                //DGP343 <samplevalue> <value> <unit> [<conductance_value> <conductance_unit>] [<temp__value> <temp_unit><unit>] [<temp_coefficient_value> <temp_coefficient_unit>] [<temp_reference_value> <temp_reference_unit>] [<cellconstant_value> <cellconstant_unit>] [<std_factor_value>] <channel> <stdnum>
                m_TdsMeasData.m_strSampleId = tokens[0].Trim();
                m_TdsMeasData.m_fTDSValue = tokens[1].Trim();
                m_TdsMeasData.m_strTDSUnit = tokens[2].Trim();
                m_TdsMeasData.m_fConductanceValue = tokens[3].Trim();
                m_TdsMeasData.m_strConductanceUnit = tokens[4].Trim();
                //<temp__valuetemp_unit><unit>
                m_TdsMeasData.m_fTempValue = tokens[5].Trim();
                m_TdsMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                m_TdsMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_TdsMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_TdsMeasData.m_fTempRefValue = tokens[10].Trim();
                m_TdsMeasData.m_strTempRefUnit = tokens[11].Trim();
                //<cellconstant_valuecellconstant_unit><stdnum><channel>
                m_TdsMeasData.m_fCellConstValue = tokens[12].Trim();
                m_TdsMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_TdsMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_TdsMeasData.m_strChannel = tokens[15].Trim();
                m_TdsMeasData.m_strStdNo = tokens[16].Trim();
                m_TdsMeasData.m_LastIndex = 16;
            }            
        }

        public int GetLastIndex()
        {
            return m_TdsMeasData.m_LastIndex;
        }
    }
}
