/*
 * Keeps the most recent device replies in five records: one for system information and one for
 * each of channels 1 to 4. The constructor registers for 15 response ids, and each of those ids
 * has exactly one branch in Callback. When a reply arrives, Callback casts the payload to the type
 * that id carries, copies its fields into the record chosen by the id, and calls MakeValid on that
 * record. Callers then read the public records directly. The subscriptions are made while the
 * object is built, so replies that arrive before an instance exists are not stored anywhere.
 */
namespace Library.Core
{
    /// <summary>
    /// Holds the latest system information and one reading record per channel, filled only from
    /// subscribed responses. Channels 1 and 2 take pH, mV and ion readings, channel 3 takes the
    /// dissolved-oxygen family and channel 4 the conductivity family.
    /// </summary>
    public class DeviceDataStruct : ISubscriber
    {
        #region "Singleton"

        /// <summary>
        /// Stays null until the first read of Instance. Because the constructor is what subscribes,
        /// the singleton receives nothing before that first read.
        /// </summary>
        private static DeviceDataStruct singletonObject;

        /// <summary>
        /// The constructor is public, so a caller can build a second instance that subscribes
        /// alongside the singleton and keeps its own separate copy of the data.
        /// </summary>
        public DeviceDataStruct()
        { 
            // Subcribe to notifications
            SubscribeFor((int)Configuration.RETRIVE_SYSTEMDATA);

            // Channels 1 and 2 each need their own response ids per mode because each id writes
            // into a fixed channel record.
            SubscribeFor((int)Configuration.GET_PH_MEAS_CH_1);
            // Each channel 2 id mirrors a channel 1 id. A new mode needs both a SubscribeFor call
            // here and a matching branch in Callback, because Callback silently ignores any id
            // that has no branch.
            SubscribeFor((int)Configuration.GET_PH_MEAS_CH_2);
            SubscribeFor((int)Configuration.GET_MV_MEAS_CH_1);
            SubscribeFor((int)Configuration.GET_MV_MEAS_CH_2);
            SubscribeFor((int)Configuration.GET_ION_MEAS_CH_1);
            SubscribeFor((int)Configuration.GET_ION_MEAS_CH_2);

            // Channel 3 responses carry no channel number in their id, so every one of these lands
            // in the channel 3 record.
            SubscribeFor((int)Configuration.GET_DO_MEAS);
            // BOD, OUR and SOUR each get their own id even though they all go to the same record,
            // because Callback picks the payload type by id.
            SubscribeFor((int)Configuration.GET_BOD_MEAS);
            SubscribeFor((int)Configuration.GET_OUR_MEAS);
            SubscribeFor((int)Configuration.GET_SOUR_MEAS);

            // Every one of these ids writes into the channel 4 record.
            SubscribeFor((int)Configuration.GET_COND_MEAS);
            // Resistivity, TDS and salinity join conductivity as separate ids, and each has its
            // own payload type in Callback.
            SubscribeFor((int)Configuration.GET_RESIST_MEAS);
            SubscribeFor((int)Configuration.GET_TDS_MEAS);
            SubscribeFor((int)Configuration.GET_SAL_MEAS);
        }

        /// <summary>
        /// Lazy creation with no lock: two threads reaching the first access together can each
        /// build an instance, and each one subscribes for responses.
        /// </summary>
        public static DeviceDataStruct Instance
        {
            get
            {
                // The null check is the only guard, so once the field is set every later read
                // returns that same object.
                if (singletonObject == null)
                {
                    // Building the object here registers its subscriptions as a side effect, so
                    // the first read of Instance is also the moment it starts to collect replies.
                    singletonObject = new DeviceDataStruct();
                }

                return singletonObject;
            }
        }
       #endregion

        /// <summary>
        /// Copies each reply into the record of the channel fixed by the response id, then marks
        /// that record valid. The cast in each branch assumes the id and payload type always agree;
        /// a mismatch throws InvalidCastException. An unknown id changes nothing.
        /// </summary>
        public override void Callback(int respId, IResponseData responseData)
        {
            // The chain is an else-if sequence, so one reply updates at most one record. An id
            // with no branch falls through every test and leaves all five records as they were.
            if (respId == (int)Configuration.RETRIVE_SYSTEMDATA)
            {
                // Device name, model, serial number, date and time are all strings and are stored
                // as received, with no parsing or checking of format.
                SysResponseData resp = (SysResponseData)responseData;

                // The system record is marked valid only after every field is copied, so a reader
                // that checks validity never sees a half-filled first update.
                m_systemData.m_strDeviceName = resp.m_strDeviceName;
                m_systemData.m_strModel = resp.m_strModel;
                m_systemData.m_strSerialNo = resp.m_strSerialNo;
                m_systemData.m_strDate = resp.m_strDate;
                m_systemData.m_strTime = resp.m_strTime;

                m_systemData.MakeValid();
            }
            else if (respId == (int)Configuration.GET_PH_MEAS_CH_1)
            {
                // The readings sit inside the nested m_pHMeasData object. If that object were
                // null, the first copy below would throw NullReferenceException before any field
                // of the record changed.
                pHMeasRespData resp = (pHMeasRespData)responseData;

                // A pH reply overwrites pH, mV, temperature, offset, standard number, channel and
                // sample id together.
                m_channel_1_Data.m_fpHValue = resp.m_pHMeasData.m_fpHValue;
                // Every value is paired with its unit string. Both are copied together so that a
                // reader never pairs a new number with an old unit from another mode.
                m_channel_1_Data.m_strpHUnit = resp.m_pHMeasData.m_strpHUnit;
                m_channel_1_Data.m_fmVValue = resp.m_pHMeasData.m_fmVValue;
                m_channel_1_Data.m_strmVUnit = resp.m_pHMeasData.m_strmVUnit;
                m_channel_1_Data.m_fTempValue = resp.m_pHMeasData.m_fTempValue;
                m_channel_1_Data.m_strTempUnit = resp.m_pHMeasData.m_strTempUnit;
                m_channel_1_Data.m_fOffsetValue = resp.m_pHMeasData.m_fOffsetValue;
                m_channel_1_Data.m_strOffsetUnit = resp.m_pHMeasData.m_strOffsetUnit;
                m_channel_1_Data.m_strStdNo = resp.m_pHMeasData.m_strStdNo;
                // The record is chosen by respId, not by this string. So m_strChannel shows
                // whatever channel text the device sent, even if that text differs from the record
                // it lands in.
                m_channel_1_Data.m_strChannel = resp.m_pHMeasData.m_strChannel;
                m_channel_1_Data.m_strSampleId = resp.m_pHMeasData.m_strSampleId;

                // A record stays valid through every later mode change. A valid flag therefore
                // means at least one reply has arrived, not that every field came from the same
                // reply.
                m_channel_1_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_MV_MEAS_CH_1)
            {
                // For example, a pH reply with pH 7.00 and mV -10 followed by an mV reply with mV
                // 25 leaves the record holding pH 7.00 together with mV 25 and the mV reply's
                // temperature.
                mVMeasRespData resp = (mVMeasRespData)responseData;

                // An mV reply leaves the pH, ion and standard-number fields untouched, so values
                // from an earlier pH or ion reply stay in the record and it still reads as valid.
                m_channel_1_Data.m_strSampleId = resp.m_mVMeasData.m_strSampleId;
                // The offset is refreshed here just as in the pH branch, so after an mV reply the
                // offset belongs to that reply while the pH value is older.
                m_channel_1_Data.m_fmVValue = resp.m_mVMeasData.m_fmVValue;
                m_channel_1_Data.m_strmVUnit = resp.m_mVMeasData.m_strmVUnit;
                m_channel_1_Data.m_fOffsetValue = resp.m_mVMeasData.m_fOffsetValue;
                m_channel_1_Data.m_strOffsetUnit = resp.m_mVMeasData.m_strOffsetUnit;
                m_channel_1_Data.m_fTempValue = resp.m_mVMeasData.m_fTempValue;
                m_channel_1_Data.m_strTempUnit = resp.m_mVMeasData.m_strTempUnit;
                m_channel_1_Data.m_strChannel = resp.m_mVMeasData.m_strChannel;

                m_channel_1_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_ION_MEAS_CH_1)
            {
                // The cast requires the ion payload type. The same id carrying a pH payload would
                // throw InvalidCastException here.
                IonMeasRespData resp = (IonMeasRespData)responseData;

                // An ion reply leaves pH and offset fields as they were from any earlier reply.
                m_channel_1_Data.m_strSampleId = resp.m_IonMeasData.m_strSampleId;
                // Only this branch writes m_fIonValue into channel 1. After a pH or mV reply, the
                // ion value still holds the last ion reply, or its initial value if none has
                // arrived.
                m_channel_1_Data.m_fIonValue = resp.m_IonMeasData.m_fIonValue;
                m_channel_1_Data.m_strIonUnit = resp.m_IonMeasData.m_strIonUnit;
                m_channel_1_Data.m_fmVValue = resp.m_IonMeasData.m_fmVValue;
                m_channel_1_Data.m_strmVUnit = resp.m_IonMeasData.m_strmVUnit;
                m_channel_1_Data.m_fTempValue = resp.m_IonMeasData.m_fTempValue;
                m_channel_1_Data.m_strTempUnit = resp.m_IonMeasData.m_strTempUnit;
                m_channel_1_Data.m_strChannel = resp.m_IonMeasData.m_strChannel;
                // The ion reply replaces the standard number. After a pH reply and then an ion
                // reply, m_strStdNo belongs to the ion reply while the pH value is older.
                m_channel_1_Data.m_strStdNo = resp.m_IonMeasData.m_strStdNo;           

                 m_channel_1_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_PH_MEAS_CH_2)
            {
                // The channel 2 branches copy the same fields, field for field, as the channel 1
                // branches. A change to one copy list has to be repeated in the other, or the two
                // channels will refresh different fields for the same mode.
                pHMeasRespData resp = (pHMeasRespData)responseData;

                m_channel_2_Data.m_fpHValue = resp.m_pHMeasData.m_fpHValue;
                m_channel_2_Data.m_strpHUnit = resp.m_pHMeasData.m_strpHUnit;
                m_channel_2_Data.m_fmVValue = resp.m_pHMeasData.m_fmVValue;
                m_channel_2_Data.m_strmVUnit = resp.m_pHMeasData.m_strmVUnit;
                m_channel_2_Data.m_fTempValue = resp.m_pHMeasData.m_fTempValue;
                m_channel_2_Data.m_strTempUnit = resp.m_pHMeasData.m_strTempUnit;
                m_channel_2_Data.m_fOffsetValue = resp.m_pHMeasData.m_fOffsetValue;
                m_channel_2_Data.m_strOffsetUnit = resp.m_pHMeasData.m_strOffsetUnit;
                m_channel_2_Data.m_strStdNo = resp.m_pHMeasData.m_strStdNo;
                m_channel_2_Data.m_strChannel = resp.m_pHMeasData.m_strChannel;
                m_channel_2_Data.m_strSampleId = resp.m_pHMeasData.m_strSampleId;

                m_channel_2_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_MV_MEAS_CH_2)
            {
                // The mV payload for channel 2 has the same layout as for channel 1. The pH and
                // ion fields of this record are left as they were.
                mVMeasRespData resp = (mVMeasRespData)responseData;

                m_channel_2_Data.m_strSampleId = resp.m_mVMeasData.m_strSampleId;
                m_channel_2_Data.m_fmVValue = resp.m_mVMeasData.m_fmVValue;
                m_channel_2_Data.m_strmVUnit = resp.m_mVMeasData.m_strmVUnit;
                m_channel_2_Data.m_fOffsetValue = resp.m_mVMeasData.m_fOffsetValue;
                m_channel_2_Data.m_strOffsetUnit = resp.m_mVMeasData.m_strOffsetUnit;
                m_channel_2_Data.m_fTempValue = resp.m_mVMeasData.m_fTempValue;
                m_channel_2_Data.m_strTempUnit = resp.m_mVMeasData.m_strTempUnit;
                m_channel_2_Data.m_strChannel = resp.m_mVMeasData.m_strChannel;

                m_channel_2_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_ION_MEAS_CH_2)
            {
                // The ion reply for channel 2 writes the ion value and standard number and leaves
                // the pH value and offset from earlier replies.
                IonMeasRespData resp = (IonMeasRespData)responseData;

                m_channel_2_Data.m_strSampleId = resp.m_IonMeasData.m_strSampleId;
                m_channel_2_Data.m_fIonValue = resp.m_IonMeasData.m_fIonValue;
                m_channel_2_Data.m_strIonUnit = resp.m_IonMeasData.m_strIonUnit;
                m_channel_2_Data.m_fmVValue = resp.m_IonMeasData.m_fmVValue;
                m_channel_2_Data.m_strmVUnit = resp.m_IonMeasData.m_strmVUnit;
                m_channel_2_Data.m_fTempValue = resp.m_IonMeasData.m_fTempValue;
                m_channel_2_Data.m_strTempUnit = resp.m_IonMeasData.m_strTempUnit;
                m_channel_2_Data.m_strChannel = resp.m_IonMeasData.m_strChannel;
                m_channel_2_Data.m_strStdNo = resp.m_IonMeasData.m_strStdNo;

                m_channel_2_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_DO_MEAS)
            {
                // Channel 3 replies are cast by id just as the others are. A DO id carrying
                // another family's payload throws before the record changes.
                DOMeasRespData resp = (DOMeasRespData)responseData;

                // The DO, BOD, OUR and SOUR branches copy the same field set, so the channel 3
                // record always shows the last of these modes to report.
                m_channel_3_Data.m_strSampleId = resp.m_DOMeasData.m_strSampleId;
                m_channel_3_Data.m_fConcentrationValue = resp.m_DOMeasData.m_fConcentrationValue;
                m_channel_3_Data.m_strConcentrationUnit = resp.m_DOMeasData.m_strConcentrationUnit;
                m_channel_3_Data.m_fCurrentValue = resp.m_DOMeasData.m_fCurrentValue;
                m_channel_3_Data.m_strCurrentUnit = resp.m_DOMeasData.m_strCurrentUnit;
                m_channel_3_Data.m_fTempValue = resp.m_DOMeasData.m_fTempValue;
                m_channel_3_Data.m_strTempUnit = resp.m_DOMeasData.m_strTempUnit;
                // Pressure and salinity are copied with every channel 3 reply, next to the
                // concentration, so they always come from the same reply as the concentration.
                m_channel_3_Data.m_fPressureValue = resp.m_DOMeasData.m_fPressureValue;
                m_channel_3_Data.m_strPressureUnit = resp.m_DOMeasData.m_strPressureUnit;
                m_channel_3_Data.m_fSalinityValue = resp.m_DOMeasData.m_fSalinityValue;
                m_channel_3_Data.m_strSalinityUnit = resp.m_DOMeasData.m_strSalinityUnit;
                m_channel_3_Data.m_strChannel = resp.m_DOMeasData.m_strChannel;
                m_channel_3_Data.m_strStdNo = resp.m_DOMeasData.m_strStdNo;

                 m_channel_3_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_BOD_MEAS)
            {
                // The BOD, OUR and SOUR replies come in separate types, which is why each branch
                // repeats the same copy.
                BODMeasRespData resp = (BODMeasRespData)responseData;
                // This list matches the DO branch exactly. If the DO branch gains a field, add it
                // here and in the OUR and SOUR branches too, or channel 3 keeps a stale value
                // after a reply of the other kinds.
                m_channel_3_Data.m_strSampleId = resp.m_BODMeasData.m_strSampleId;
                m_channel_3_Data.m_fConcentrationValue = resp.m_BODMeasData.m_fConcentrationValue;
                m_channel_3_Data.m_strConcentrationUnit = resp.m_BODMeasData.m_strConcentrationUnit;
                m_channel_3_Data.m_fCurrentValue = resp.m_BODMeasData.m_fCurrentValue;
                m_channel_3_Data.m_strCurrentUnit = resp.m_BODMeasData.m_strCurrentUnit;
                m_channel_3_Data.m_fTempValue = resp.m_BODMeasData.m_fTempValue;
                m_channel_3_Data.m_strTempUnit = resp.m_BODMeasData.m_strTempUnit;
                m_channel_3_Data.m_fPressureValue = resp.m_BODMeasData.m_fPressureValue;
                m_channel_3_Data.m_strPressureUnit = resp.m_BODMeasData.m_strPressureUnit;
                m_channel_3_Data.m_fSalinityValue = resp.m_BODMeasData.m_fSalinityValue;
                m_channel_3_Data.m_strSalinityUnit = resp.m_BODMeasData.m_strSalinityUnit;
                m_channel_3_Data.m_strChannel = resp.m_BODMeasData.m_strChannel;
                m_channel_3_Data.m_strStdNo = resp.m_BODMeasData.m_strStdNo;

                // Because all four modes write the same fields, nothing in the record shows which
                // of DO, BOD, OUR or SOUR produced the current values.
                m_channel_3_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_OUR_MEAS)
            {
                // OUR replies overwrite the concentration fields just as DO replies do, so the
                // record does not keep the DO and OUR values apart.
                OURMeasRespData resp = (OURMeasRespData)responseData;
                m_channel_3_Data.m_strSampleId = resp.m_OURMeasData.m_strSampleId;
                m_channel_3_Data.m_fConcentrationValue = resp.m_OURMeasData.m_fConcentrationValue;
                m_channel_3_Data.m_strConcentrationUnit = resp.m_OURMeasData.m_strConcentrationUnit;
                m_channel_3_Data.m_fCurrentValue = resp.m_OURMeasData.m_fCurrentValue;
                m_channel_3_Data.m_strCurrentUnit = resp.m_OURMeasData.m_strCurrentUnit;
                m_channel_3_Data.m_fTempValue = resp.m_OURMeasData.m_fTempValue;
                m_channel_3_Data.m_strTempUnit = resp.m_OURMeasData.m_strTempUnit;
                m_channel_3_Data.m_fPressureValue = resp.m_OURMeasData.m_fPressureValue;
                m_channel_3_Data.m_strPressureUnit = resp.m_OURMeasData.m_strPressureUnit;
                m_channel_3_Data.m_fSalinityValue = resp.m_OURMeasData.m_fSalinityValue;
                m_channel_3_Data.m_strSalinityUnit = resp.m_OURMeasData.m_strSalinityUnit;
                m_channel_3_Data.m_strChannel = resp.m_OURMeasData.m_strChannel;
                m_channel_3_Data.m_strStdNo = resp.m_OURMeasData.m_strStdNo;

                m_channel_3_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_SOUR_MEAS)
            {
                // The SOUR branch is the last channel 3 case. Any new channel 3 mode needs its own
                // branch with the same copy list.
                SOURMeasRespData resp = (SOURMeasRespData)responseData;
                m_channel_3_Data.m_strSampleId = resp.m_SOURMeasData.m_strSampleId;
                m_channel_3_Data.m_fConcentrationValue = resp.m_SOURMeasData.m_fConcentrationValue;
                m_channel_3_Data.m_strConcentrationUnit = resp.m_SOURMeasData.m_strConcentrationUnit;
                m_channel_3_Data.m_fCurrentValue = resp.m_SOURMeasData.m_fCurrentValue;
                m_channel_3_Data.m_strCurrentUnit = resp.m_SOURMeasData.m_strCurrentUnit;
                m_channel_3_Data.m_fTempValue = resp.m_SOURMeasData.m_fTempValue;
                m_channel_3_Data.m_strTempUnit = resp.m_SOURMeasData.m_strTempUnit;
                m_channel_3_Data.m_fPressureValue = resp.m_SOURMeasData.m_fPressureValue;
                m_channel_3_Data.m_strPressureUnit = resp.m_SOURMeasData.m_strPressureUnit;
                m_channel_3_Data.m_fSalinityValue = resp.m_SOURMeasData.m_fSalinityValue;
                m_channel_3_Data.m_strSalinityUnit = resp.m_SOURMeasData.m_strSalinityUnit;
                m_channel_3_Data.m_strChannel = resp.m_SOURMeasData.m_strChannel;
                m_channel_3_Data.m_strStdNo = resp.m_SOURMeasData.m_strStdNo;

                m_channel_3_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_COND_MEAS)
            {
                // The cast fixes the payload as the conductivity type. The data sits under
                // m_CondMeasData, a name different from the other channel 4 payloads.
                CondMeasRespData resp = (CondMeasRespData)responseData;

                // Sample id is written first in every channel 4 branch, so it always matches the
                // latest reply of any of the four modes.
                m_channel_4_Data.m_strSampleId = resp.m_CondMeasData.m_strSampleId;
                // Only conductivity sets the conductivity fields. The resistivity, TDS and
                // salinity branches each set their own primary value and leave the other three as
                // last received.
                m_channel_4_Data.m_fConductivityValue = resp.m_CondMeasData.m_fConductivityValue;
                m_channel_4_Data.m_strConductivityUnit = resp.m_CondMeasData.m_strConductivityUnit;
                // Conductance, temperature, temperature coefficient, reference temperature and
                // cell constant are shared by all four channel 4 modes and are refreshed by each
                // of them.
                m_channel_4_Data.m_fConductanceValue = resp.m_CondMeasData.m_fConductanceValue;
                m_channel_4_Data.m_strConductanceUnit = resp.m_CondMeasData.m_strConductanceUnit;
                m_channel_4_Data.m_fTempValue = resp.m_CondMeasData.m_fTempValue;
                m_channel_4_Data.m_strTempUnit = resp.m_CondMeasData.m_strTempUnit;
                m_channel_4_Data.m_fTempCoeffValue = resp.m_CondMeasData.m_fTempCoeffValue;
                m_channel_4_Data.m_strTempCoeffUnit = resp.m_CondMeasData.m_strTempCoeffUnit;
                m_channel_4_Data.m_fTempRefValue = resp.m_CondMeasData.m_fTempRefValue;
                m_channel_4_Data.m_strTempRefUnit = resp.m_CondMeasData.m_strTempRefUnit;
                m_channel_4_Data.m_fCellConstValue = resp.m_CondMeasData.m_fCellConstValue;
                m_channel_4_Data.m_strCellConstUnit = resp.m_CondMeasData.m_strCellConstUnit;
                // No channel 4 branch copies a unit for the standard factor, so only its value is
                // refreshed.
                m_channel_4_Data.m_fStdFactorValue = resp.m_CondMeasData.m_fStdFactorValue;
                m_channel_4_Data.m_strChannel = resp.m_CondMeasData.m_strChannel;
                m_channel_4_Data.m_strStdNo = resp.m_CondMeasData.m_strStdNo;

                m_channel_4_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_RESIST_MEAS)
            {
                // For example, a conductivity reply of 1.41 followed by a resistivity reply of
                // 0.71 leaves both values in the record, each with its own unit, while the shared
                // fields come from the resistivity reply.
                ResistMeasRespData resp = (ResistMeasRespData)responseData;

                m_channel_4_Data.m_strSampleId = resp.m_ResistMeasData.m_strSampleId;
                // Resistivity replies refresh the shared conductance, temperature, coefficient,
                // reference, cell constant and factor fields, while the conductivity value stays
                // from any earlier reply.
                m_channel_4_Data.m_fResistivityValue = resp.m_ResistMeasData.m_fResistivityValue;
                // Only this branch writes the resistivity value and unit.
                m_channel_4_Data.m_strResistivityUnit = resp.m_ResistMeasData.m_strResistivityUnit;
                m_channel_4_Data.m_fConductanceValue = resp.m_ResistMeasData.m_fConductanceValue;
                m_channel_4_Data.m_strConductanceUnit = resp.m_ResistMeasData.m_strConductanceUnit;
                m_channel_4_Data.m_fTempValue = resp.m_ResistMeasData.m_fTempValue;
                m_channel_4_Data.m_strTempUnit = resp.m_ResistMeasData.m_strTempUnit;
                m_channel_4_Data.m_fTempCoeffValue = resp.m_ResistMeasData.m_fTempCoeffValue;
                m_channel_4_Data.m_strTempCoeffUnit = resp.m_ResistMeasData.m_strTempCoeffUnit;
                m_channel_4_Data.m_fTempRefValue = resp.m_ResistMeasData.m_fTempRefValue;
                m_channel_4_Data.m_strTempRefUnit = resp.m_ResistMeasData.m_strTempRefUnit;
                m_channel_4_Data.m_fCellConstValue = resp.m_ResistMeasData.m_fCellConstValue;
                m_channel_4_Data.m_strCellConstUnit = resp.m_ResistMeasData.m_strCellConstUnit;
                m_channel_4_Data.m_fStdFactorValue = resp.m_ResistMeasData.m_fStdFactorValue;
                m_channel_4_Data.m_strChannel = resp.m_ResistMeasData.m_strChannel;
                m_channel_4_Data.m_strStdNo = resp.m_ResistMeasData.m_strStdNo;

                m_channel_4_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_TDS_MEAS)
            {
                // The TDS payload field is named m_TdsMeasData, in mixed case, unlike the other
                // channel 4 payloads.
                TDSMeasRespData resp = (TDSMeasRespData)responseData;

                m_channel_4_Data.m_strSampleId = resp.m_TdsMeasData.m_strSampleId;
                // TDS writes m_fTDSValue and leaves conductivity, resistivity and salinity values
                // as they were.
                m_channel_4_Data.m_fTDSValue = resp.m_TdsMeasData.m_fTDSValue;
                // The TDS unit is copied alongside the value, as the other primary readings are,
                // so the pair always comes from one reply.
                m_channel_4_Data.m_strTDSUnit = resp.m_TdsMeasData.m_strTDSUnit;
                m_channel_4_Data.m_fConductanceValue = resp.m_TdsMeasData.m_fConductanceValue;
                m_channel_4_Data.m_strConductanceUnit = resp.m_TdsMeasData.m_strConductanceUnit;
                m_channel_4_Data.m_fTempValue = resp.m_TdsMeasData.m_fTempValue;
                m_channel_4_Data.m_strTempUnit = resp.m_TdsMeasData.m_strTempUnit;
                m_channel_4_Data.m_fTempCoeffValue = resp.m_TdsMeasData.m_fTempCoeffValue;
                m_channel_4_Data.m_strTempCoeffUnit = resp.m_TdsMeasData.m_strTempCoeffUnit;
                m_channel_4_Data.m_fTempRefValue = resp.m_TdsMeasData.m_fTempRefValue;
                m_channel_4_Data.m_strTempRefUnit = resp.m_TdsMeasData.m_strTempRefUnit;
                m_channel_4_Data.m_fCellConstValue = resp.m_TdsMeasData.m_fCellConstValue;
                m_channel_4_Data.m_strCellConstUnit = resp.m_TdsMeasData.m_strCellConstUnit;
                m_channel_4_Data.m_fStdFactorValue = resp.m_TdsMeasData.m_fStdFactorValue;
                m_channel_4_Data.m_strChannel = resp.m_TdsMeasData.m_strChannel;
                m_channel_4_Data.m_strStdNo = resp.m_TdsMeasData.m_strStdNo;

                m_channel_4_Data.MakeValid();
            }
            else if (respId == (int)Configuration.GET_SAL_MEAS)
            {
                // The salinity payload is cast here. Its fields follow the same shared set as the
                // other channel 4 modes.
                SalMeasRespData resp = (SalMeasRespData)responseData;

                m_channel_4_Data.m_strSampleId = resp.m_SalMeasData.m_strSampleId;
                // Salinity shares m_fSalinityValue's name with the DO record's salinity, but here
                // it is stored in the channel 4 record.
                m_channel_4_Data.m_fSalinityValue = resp.m_SalMeasData.m_fSalinityValue;
                // The unit travels with the salinity value. Channel 3 salinity, which is written
                // into a separate record, is not affected.
                m_channel_4_Data.m_strSalinityUnit = resp.m_SalMeasData.m_strSalinityUnit;
                m_channel_4_Data.m_fConductanceValue = resp.m_SalMeasData.m_fConductanceValue;
                m_channel_4_Data.m_strConductanceUnit = resp.m_SalMeasData.m_strConductanceUnit;
                m_channel_4_Data.m_fTempValue = resp.m_SalMeasData.m_fTempValue;
                m_channel_4_Data.m_strTempUnit = resp.m_SalMeasData.m_strTempUnit;
                m_channel_4_Data.m_fTempCoeffValue = resp.m_SalMeasData.m_fTempCoeffValue;
                m_channel_4_Data.m_strTempCoeffUnit = resp.m_SalMeasData.m_strTempCoeffUnit;
                m_channel_4_Data.m_fTempRefValue = resp.m_SalMeasData.m_fTempRefValue;
                m_channel_4_Data.m_strTempRefUnit = resp.m_SalMeasData.m_strTempRefUnit;
                m_channel_4_Data.m_fCellConstValue = resp.m_SalMeasData.m_fCellConstValue;
                m_channel_4_Data.m_strCellConstUnit = resp.m_SalMeasData.m_strCellConstUnit;
                m_channel_4_Data.m_fStdFactorValue = resp.m_SalMeasData.m_fStdFactorValue;
                m_channel_4_Data.m_strChannel = resp.m_SalMeasData.m_strChannel;
                m_channel_4_Data.m_strStdNo = resp.m_SalMeasData.m_strStdNo;

                // As in every branch, MakeValid comes after the last copy, so the record is marked
                // valid only once all its fields from this reply are in place.
                m_channel_4_Data.MakeValid();
            }
        }

        /// <summary>
        /// The records are public and are updated in place, never replaced, so references held by
        /// callers keep seeing new values.
        /// </summary>
        public SystemDataStruct m_systemData = new SystemDataStruct();
        /// <summary>
        /// One ChannelDataStruct type serves all four channels, so on channels 1 and 2 the DO and
        /// conductivity fields are never written by Callback.
        /// </summary>
        public ChannelDataStruct m_channel_1_Data = new ChannelDataStruct();
        public ChannelDataStruct m_channel_2_Data = new ChannelDataStruct();
        /// <summary>
        /// Channel 3 only ever receives the dissolved-oxygen family, so its pH, ion and
        /// conductivity fields stay as first created.
        /// </summary>
        public ChannelDataStruct m_channel_3_Data = new ChannelDataStruct();
        /// <summary>
        /// Channel 4 collects conductivity, resistivity, TDS and salinity side by side. Each value
        /// keeps the last reply of its own mode.
        /// </summary>
        public ChannelDataStruct m_channel_4_Data = new ChannelDataStruct();
    }  
}
