using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// Codes the report page compares and subscribes with, always cast to int.
    /// </summary>
    public static class JCGlobals
    {
        /// <summary>
        /// Meter models as DeviceData.GetMeterModel() returns them.
        /// </summary>
        public enum MeterModel
        {
            Siuxon_860 = 1, // XL
            Siuxon_870 = 2  // AB
        }

        /// <summary>
        /// The ids the calibration and log responses publish, so a subscription by these values
        /// receives them.
        /// </summary>
        public enum LibResponse
        {
            LOG_CAL_DATA_RESPONSE = CalResponseData.GET_CAL_RESPONSE_ID,

            pH1_LOG_DATA_RESPONSE = pHLogResponseData.CH1_pH_LOG_RESPONSE_ID,
            pH2_LOG_DATA_RESPONSE = pHLogResponseData.CH2_pH_LOG_RESPONSE_ID,
            mV1_LOG_DATA_RESPONSE = mVLogResponseData.CH1_mV_LOG_RESPONSE_ID,
            mV2_LOG_DATA_RESPONSE = mVLogResponseData.CH2_mV_LOG_RESPONSE_ID,
            ION1_LOG_DATA_RESPONSE = IonLogResponseData.CH1_ION_LOG_RESPONSE_ID,
            ION2_LOG_DATA_RESPONSE = IonLogResponseData.CH2_ION_LOG_RESPONSE_ID,

            DO_LOG_DATA_RESPONSE = DOLogResponseData.CH3_DO_LOG_RESPONSE_ID,
            BOD_LOG_DATA_RESPONSE = BODLogResponseData.CH3_BOD_LOG_RESPONSE_ID,
            OUR_LOG_DATA_RESPONSE = OURLogResponseData.CH3_OUR_LOG_RESPONSE_ID,
            SOUR_LOG_DATA_RESPONSE = SOURLogResponseData.CH3_SOUR_LOG_RESPONSE_ID,

            COND_LOG_DATA_RESPONSE = CondLogResponseData.CH4_COND_LOG_RESPONSE_ID,
            RES_LOG_DATA_RESPONSE = ResistLogResponseData.CH4_RESIST_LOG_RESPONSE_ID,
            TDS_LOG_DATA_RESPONSE = TDSLogResponseData.CH4_TDS_LOG_RESPONSE_ID,
            SAL_LOG_DATA_RESPONSE = SalLogResponseData.CH4_SAL_LOG_RESPONSE_ID
        }

        public enum MeterChannel
        {
            CHANNEL_1 = 1,
            CHANNEL_2 = 2,
            CHANNEL_3 = 3,
            CHANNEL_4 = 4
        }
    }
}
