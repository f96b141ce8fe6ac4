/*
 * Holds one reading per measurement kind as plain records of public string fields. Every field
 * starts as an empty string, so none is null until a caller assigns one. BaseMeasData carries the
 * header shared by every kind: instrument identity, user, date, time, sample and channel. Each
 * subclass adds value and unit pairs for its quantity, and keeps the values as strings even where
 * a name begins with m_f. BOD, OUR and SOUR readings reuse the DO layout unchanged.
 */
namespace Library.Core
{
    public class BaseMeasData
    {
		

        public string m_strCompany = "";
        public string m_strModel = "";
        public string m_strSerialNo = "";
        public string m_strRevision = "";
        public string m_strUserId = "";
        public string m_strDate = "";
        public string m_strTime = "";
        public string m_strSampleId = "";
        public string m_strChannel = "";
        /// <summary>
        /// This is the only numeric field, and it starts at 0. SetHeader does not copy it.
        /// </summary>
        public int m_LastIndex = 0;

        /// <summary>
        /// Copies seven header strings from another record into this one. The sample id, channel
        /// and m_LastIndex stay as they were, so those remain per reading while instrument, user,
        /// date and time are shared. A null argument throws NullReferenceException on the first
        /// read.
        /// </summary>
        public void SetHeader(BaseMeasData baseMeas)
        {
            m_strCompany = baseMeas.m_strCompany;
            m_strModel = baseMeas.m_strModel;
            m_strSerialNo = baseMeas.m_strSerialNo;
            m_strRevision = baseMeas.m_strRevision;
            m_strUserId = baseMeas.m_strUserId;
            m_strDate = baseMeas.m_strDate;
            m_strTime = baseMeas.m_strTime;
        }
    }

    /// <summary>
    /// A pH reading holds pH, mV, temperature and offset values, each with its own unit field.
    /// Slope and standard number have no unit field.
    /// </summary>
    public class pHMeasData : BaseMeasData
    {
        public string m_fpHValue = "";
        public string m_strpHUnit = "";
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        public string m_strSlope = "";
        public string m_strTempUnit = "";
        public string m_fOffsetValue = "";
        public string m_strOffsetUnit = "";
        public string m_strStdNo = "";
    }

    /// <summary>
    /// An mV reading holds the mV, temperature and offset pairs of the pH layout, without the pH
    /// value, slope or standard number.
    /// </summary>
    public class mVMeasData : BaseMeasData
    {
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fOffsetValue = "";
        public string m_strOffsetUnit = "";
    }

    /// <summary>
    /// An ion reading holds the ion concentration with its unit, plus mV and temperature pairs, the
    /// standard number and the slope.
    /// </summary>
    public class IonMeasData : BaseMeasData
    {

        public string m_fIonValue = "";
        public string m_strIonUnit = "";
        public string m_fmVValue = "";
        public string m_strmVUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_strStdNo = "";
        public string m_strSlope = "";
    }

    /// <summary>
    /// A dissolved-oxygen reading holds concentration, current, temperature, pressure and salinity
    /// values, each with a unit, plus the standard number. The three subclasses below use exactly
    /// these fields.
    /// </summary>
    public class DOMeasData : BaseMeasData
    {

        public string m_fConcentrationValue = "";
        public string m_strConcentrationUnit = "";
        public string m_fCurrentValue = "";
        public string m_strCurrentUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fPressureValue = "";
        public string m_strPressureUnit = "";
        public string m_fSalinityValue = "";
        public string m_strSalinityUnit = "";
        public string m_strStdNo = "";
    }

    /// <summary>
    /// Adds nothing to DOMeasData. It exists only as a separate type so a BOD reading can be told
    /// apart from a DO, OUR or SOUR reading.
    /// </summary>
    public class BODMeasData : DOMeasData
    {

    }

    public class OURMeasData : DOMeasData
    {

    }

    public class SOURMeasData : DOMeasData
    {

    }

    /// <summary>
    /// A conductivity reading holds conductance, temperature, temperature coefficient, reference
    /// temperature and cell constant pairs. Here m_fStdFactorValue has no matching unit field,
    /// unlike the resistivity, TDS and salinity layouts.
    /// </summary>
    public class CondMeasData : BaseMeasData
    {

        public string m_fConductivityValue = "";
        public string m_strConductivityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdNo = "";
    }

    /// <summary>
    /// A resistivity reading uses the conductivity layout with resistivity as its main value, plus
    /// a unit field for the standard factor.
    /// </summary>
    public class ResistMeasData : BaseMeasData
    {

        public string m_fResistivityValue = "";
        public string m_strResistivityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
    }

    /// <summary>
    /// A TDS reading uses the same layout as resistivity, with TDS as its main value and unit.
    /// </summary>
    public class TDSMeasData : BaseMeasData
    {

        public string m_fTDSValue = "";
        public string m_strTDSUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
    }

    /// <summary>
    /// A salinity reading uses the same layout again, with salinity as its main value and unit.
    /// </summary>
    public class SalinityMeasData : BaseMeasData
    {

        public string m_fSalinityValue = "";
        public string m_strSalinityUnit = "";
        public string m_fConductanceValue = "";
        public string m_strConductanceUnit = "";
        public string m_fTempValue = "";
        public string m_strTempUnit = "";
        public string m_fTempCoeffValue = "";
        public string m_strTempCoeffUnit = "";
        public string m_fTempRefValue = "";
        public string m_strTempRefUnit = "";
        public string m_fCellConstValue = "";
        public string m_strCellConstUnit = "";
        public string m_fStdFactorValue = "";
        public string m_strStdFactorUnit = "";
        public string m_strStdNo = "";
    }
}
