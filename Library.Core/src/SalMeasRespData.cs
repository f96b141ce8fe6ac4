using System;

namespace Library.Core
{
    public class SalMeasRespData : IResponseData
    {
        //Measured response ids are common to all salinity type sensors..
        public const int SAL_MEAS_RESPONSE_ID = 248;

        //Actual measured data.
        public SalinityMeasData m_SalMeasData;

        /// <summary>
        /// Token layout depends on the meter model. Too few tokens, but at least one, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public SalMeasRespData(String[] tokens, int id)
            : base(id)
        {
            m_SalMeasData = new SalinityMeasData();
            // A log reply with nothing after its header, such as a short error or warning, sets
            // no field here; the log record flags it.
            if (tokens.Length == 0)
                return;
            if (GlobalData.MeterInfo.GetMeterModel() == MeterModel.GMP343)
            {
                //<samplevalue> <value> <unit> <temp__value> <temp_unit><unit><std# info>
                m_SalMeasData.m_strSampleId = tokens[0].Trim();
                m_SalMeasData.m_fSalinityValue = tokens[1].Trim();
                m_SalMeasData.m_strSalinityUnit = tokens[2].Trim();
                // For GMP343, conductance starts right after the unit at index 3, unlike in the
                // TDS layout.
                m_SalMeasData.m_fConductanceValue = tokens[3].Trim();
                m_SalMeasData.m_strConductanceUnit = tokens[4].Trim();
                //<temp__valuetemp_unit><unit>
                m_SalMeasData.m_fTempValue = tokens[5].Trim();
                m_SalMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                // The GMP343 layout has no temperature coefficient, so the reference temperature
                // follows straight after the temperature unit.
                m_SalMeasData.m_fTempRefValue = tokens[8].Trim();
                m_SalMeasData.m_strTempRefUnit = tokens[9].Trim();
                //<cellconstant_valuecellconstant_unit><stdnum><channel>
                m_SalMeasData.m_fCellConstValue = tokens[10].Trim();
                m_SalMeasData.m_strCellConstUnit = tokens[11].Trim();
                m_SalMeasData.m_strStdNo = tokens[12].Trim();
                // The same tokens are read for both ids; only the reported last index differs, 12
                // for measured and 13 for log.
                if (id == SalMeasRespData.SAL_MEAS_RESPONSE_ID)
                {
                    m_SalMeasData.m_LastIndex = 12;
                }
                else
                {
                    m_SalMeasData.m_LastIndex = 13;
                }                
            }
            else
            {
                //DGP343 <samplevalue> <value> <unit> [<conductance_value> <conductance_unit>] [<temp__value> <temp_unit><unit>] [<temp_coefficient_value> <temp_coefficient_unit>] [<temp_reference_value> <temp_reference_unit>] [<cellconstant_value> <cellconstant_unit>] [<std_factor_value>] <channel> <stdnum>
                m_SalMeasData.m_strSampleId = tokens[0].Trim();
                m_SalMeasData.m_fSalinityValue = tokens[1].Trim();
                m_SalMeasData.m_strSalinityUnit = tokens[2].Trim();
                m_SalMeasData.m_fConductanceValue = tokens[3].Trim();
                m_SalMeasData.m_strConductanceUnit = tokens[4].Trim();
                //<temp__valuetemp_unit><unit>
                m_SalMeasData.m_fTempValue = tokens[5].Trim();
                m_SalMeasData.m_strTempUnit = tokens[6].Trim() + tokens[7].Trim();
                // This layout adds the temperature coefficient, the std factor and the channel,
                // ending at index 16.
                m_SalMeasData.m_fTempCoeffValue = tokens[8].Trim();
                m_SalMeasData.m_strTempCoeffUnit = tokens[9].Trim();
                m_SalMeasData.m_fTempRefValue = tokens[10].Trim();
                m_SalMeasData.m_strTempRefUnit = tokens[11].Trim();
                //<cellconstant_valuecellconstant_unit><stdnum><channel>
                m_SalMeasData.m_fCellConstValue = tokens[12].Trim();
                m_SalMeasData.m_strCellConstUnit = tokens[13].Trim();
                m_SalMeasData.m_fStdFactorValue = tokens[14].Trim();
                m_SalMeasData.m_strChannel = tokens[15].Trim();
                m_SalMeasData.m_strStdNo = tokens[16].Trim();
                m_SalMeasData.m_LastIndex = 16;
            }            
        }

        public int GetLastIndex()
        {
            return m_SalMeasData.m_LastIndex;
        }
    }
}
