namespace Library.Core
{
    /// <summary>
    /// Ids that DeviceDataStruct and DeviceMode subscribe to and compare with; each is the id the
    /// matching response class publishes, so ObserversList hands the response to them.
    /// </summary>
    public enum Configuration
    {
        RETRIVE_SYSTEMDATA = SysResponseData.SYS_RESPONSE_ID,
        GET_PH_MEAS_CH_1 = pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID,
        GET_PH_MEAS_CH_2 = pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID,
        GET_MV_MEAS_CH_1 = mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID,
        GET_MV_MEAS_CH_2 = mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID,
        GET_ION_MEAS_CH_1 = IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID,
        GET_ION_MEAS_CH_2 = IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID,
        GET_DO_MEAS = DOMeasRespData.DO_MEAS_RESPONSE_ID,
        GET_BOD_MEAS = BODMeasRespData.BOD_MEAS_RESPONSE_ID,
        GET_OUR_MEAS = OURMeasRespData.OUR_MEAS_RESPONSE_ID,
        GET_SOUR_MEAS = SOURMeasRespData.SOUR_MEAS_RESPONSE_ID,
        GET_COND_MEAS = CondMeasRespData.COND_MEAS_RESPONSE_ID,
        GET_RESIST_MEAS = ResistMeasRespData.RESIST_MEAS_RESPONSE_ID,
        GET_TDS_MEAS = TDSMeasRespData.TDS_MEAS_RESPONSE_ID,
        GET_SAL_MEAS = SalMeasRespData.SAL_MEAS_RESPONSE_ID,

        GET_CHANNEL = ChannelResponseData.CHANNEL_RESPONSE_ID,
        GET_MODE = ModeResponseData.MODE_RESPONSE_ID,
        GET_DEVMODE = DeviceModeResponseData.GET_MODE_RESPONSE_ID,

        SET_CHANNEL = ChannelCommand.CHANNEL_COMMAND_ID,
        SET_MODE = ModeCommand.MODE_COMMAND_ID
    }

    /// <summary>
    /// Ids of the responses that are built from the sent arguments or the mode reply.
    /// </summary>
    public enum ResponseType
    {
        CHANNEL_RESPONSE = ChannelResponseData.CHANNEL_RESPONSE_ID,
        MODE_RESPONSE = ModeResponseData.MODE_RESPONSE_ID,
        GET_MODE_RESPONSE = DeviceModeResponseData.GET_MODE_RESPONSE_ID
    }

    /// <summary>
    /// Ids OnlineDataManager waits for after each step of the live loop: every id a step publishes
    /// (SETREMOTE, GETMODE, SETPRINTMODE, SYSTEM, each live reading, and SETCHNL / SETMODE while
    /// SetChannelModes switches the meter) is one member, so the wait ends when the reply comes.
    /// The error members take ids no response uses.
    /// </summary>
    public enum ResponseNames
    {
        RESP_SYS_MEAS_RATE = SysResponseData.SYS_RESPONSE_ID,
        RESP_CHANNEL_MEAS_PARAM = DeviceModeResponseData.GET_MODE_RESPONSE_ID,
        RESP_LOG_CONTROL = SetRespFormatResponseData.SET_RESP_FORMAT_RESPONSE_ID,
        RESP_CAL_MONITOR = SetRemoteModeResponseData.SET_REMOTE_MODE_RESPONSE_ID,

        RESP_METER_MEAS_DATA = pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID,
        RESP_METER_MEAS_DEVIATION = pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID,
        RESP_READ_LOG_VALUE = mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID,
        RESP_LOG_READING_TIME = mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID,
        RESP_ERROR_LOG_VALUE = IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID,
        RESP_ERROR_READING_TIME = IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID,
        RESP_ERROR_READ_LOG_VALUE = DOMeasRespData.DO_MEAS_RESPONSE_ID,
        RESP_CAL_READ_COUNT = BODMeasRespData.BOD_MEAS_RESPONSE_ID,
        RESP_CALCULATED_VALUE = OURMeasRespData.OUR_MEAS_RESPONSE_ID,
        RESP_CAL_READING_TIME = SOURMeasRespData.SOUR_MEAS_RESPONSE_ID,
        RESP_CAL_TABLE_VALUE = CondMeasRespData.COND_MEAS_RESPONSE_ID,
        RESP_CAL_TABLE_READING_TIME = ResistMeasRespData.RESIST_MEAS_RESPONSE_ID,
        RESP_CAL_TABLE_HIGHLOW_VALUE = TDSMeasRespData.TDS_MEAS_RESPONSE_ID,
        RESP_CAL_TABLE_HIGHLOW_READING_TIME = SalMeasRespData.SAL_MEAS_RESPONSE_ID,
        RESP_CAL_TABLE_ERROR_VALUE = ChannelResponseData.CHANNEL_RESPONSE_ID,
        RESP_CAL_TABLE_ERROR_READING_TIME = ModeResponseData.MODE_RESPONSE_ID,

        RESP_ERROR_GENERAL = -1,
        RESP_ERROR_SETITEM = -2
    }

    /// <summary>
    /// List index of each channel mode (channels 1-2, channel 3 and channel 4 count separately).
    /// </summary>
    public enum CCHANNEL_TEST_MODE
    {
        PH_OFFLINE = 1,
        MV_OFFLINE = 2,
        ION_OFFLINE = 3,
        DO_OFFLINE = 1,
        BOD_OFFLINE = 2,
        OUR_OFFLINE = 3,
        SOUR_OFFLINE = 4,
        COND_OFFLINE = 1,
        RESISTIVITY_OFFLINE = 2,
        SALINITY_OFFLINE = 3,
        TDS_OFFLINE = 4
    }

    public static class GlobalConstants
    {
        /// <summary>
        /// Milliseconds to wait for one reply from the meter.
        /// </summary>
        public const int QuickResponseTimeout = 1000;
    }

    public static class MeterModel
    {
        /// <summary>
        /// The model whose replies carry the short 4-token header (DeviceData.AB).
        /// </summary>
        public const int GMP343 = DeviceData.AB;
    }
}
