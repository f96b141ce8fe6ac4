using System;
using System.Globalization;
using System.Windows.Forms;

using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// One channel slot of the tri and quad views, laid out like a panel of the dual view: a
    /// "List View" page holding the channel's list, a "Display View" page with the reading and
    /// its parameters, and the record count with Export / Save / Clear buttons. The owning view
    /// puts the list on TAB_PAGE_LIST and handles the buttons.
    /// </summary>
    public partial class NorritroUCChannel_Slot : UserControl
    {
        private ToolTip norritroToolTip;

        public NorritroUCChannel_Slot()
        {
            this.InitializeComponent();

            //create tooltip for the slot buttons.
            norritroToolTip = new ToolTip();
        }

        /// <summary>
        /// Fills the display page. Model 2 shows a blank channel tag for channels 1 and 4 and "N.A"
        /// for the user ID, as the single and dual views do.
        /// </summary>
        private void ShowReading(string strMode, int nCh, string strReading, BaseMeasData pData, string strTemp,
            string strLabelMV, string strMV, string strLabelSlope, string strSlope, string strStdNo)
        {
            bool bModelAB = (GlobalData.MeterInfo != null && GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB);

            this.LABEL_MODE.Text = strMode;
            this.LABEL_CHANNEL.Text = (bModelAB && (nCh == 1 || nCh == 4)) ? " " : "CH" + nCh;
            this.LABEL_READING.Text = strReading;
            this.textBox_SampleID.Text = pData.m_strSampleId;
            this.textBox_UserID.Text = bModelAB ? "N.A" : pData.m_strUserId;
            this.textBox_Temp.Text = strTemp;
            this.LABEL_MV.Text = strLabelMV;
            this.textBox_mV.Text = strMV;
            this.LABEL_SLOPE.Text = strLabelSlope;
            this.textBox_Slope.Text = strSlope;
            this.textBox_StdNo.Text = strStdNo;
        }

        public void Show_pH(pHMeasData pData, int nCh)
        {
            this.ShowReading("pH Measurement", nCh, pData.m_fpHValue, pData, pData.m_fTempValue + pData.m_strTempUnit,
                "mV", pData.m_fmVValue + " " + pData.m_strmVUnit, "Slope", pData.m_strSlope, pData.m_strStdNo);
        }

        /// <summary>
        /// Relative mV ("R.MV") with an offset set shows the reading minus the offset. As in the
        /// dual view, models other than 2 also store the corrected value in pData, so the list row
        /// added afterwards logs it.
        /// </summary>
        public void Show_mV(mVMeasData pData, int nCh)
        {
            bool bRelative = (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0);
            string strReading = pData.m_fmVValue;
            string strMV = pData.m_fmVValue + " " + pData.m_strmVUnit;

            if (bRelative && pData.m_fOffsetValue.IndexOf("---") < 0)
            {
                double fmV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture) - Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                string strResult = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                if (GlobalData.MeterInfo == null || GlobalData.MeterInfo.GetMeterModel() != DeviceData.AB)
                {
                    pData.m_fmVValue = strResult;
                }
                strMV = strResult + " " + pData.m_strmVUnit;
            }

            this.ShowReading(bRelative ? "Relative mV Measurement" : "mV Measurement", nCh, strReading, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "mV", strMV, "mV Offset", bRelative ? pData.m_fOffsetValue : "----", "----");
        }

        public void Show_ION(IonMeasData pData, int nCh)
        {
            this.ShowReading("ION Measurement", nCh, pData.m_fIonValue, pData, pData.m_fTempValue + pData.m_strTempUnit,
                "mV", pData.m_fmVValue + " " + pData.m_strmVUnit, "Slope", pData.m_strSlope, pData.m_strStdNo);
        }

        /// <summary>
        /// DO, BOD, OUR and SOUR (channel 3) share one layout; strMode is the mode's name.
        /// </summary>
        public void Show_DO(DOMeasData pData, string strMode)
        {
            this.ShowReading(strMode + " in " + pData.m_strConcentrationUnit, 3, pData.m_fConcentrationValue, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "Salinity", pData.m_fSalinityValue + " " + pData.m_strSalinityUnit,
                "Pressure", pData.m_fPressureValue + pData.m_strPressureUnit, pData.m_strStdNo);
        }

        public void Show_COND(CondMeasData pData)
        {
            this.ShowReading("Conductivity in " + pData.m_strConductivityUnit, 4, pData.m_fConductivityValue, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "Conductance", pData.m_fConductanceValue + " " + pData.m_strConductanceUnit,
                "Std. Factor", pData.m_fStdFactorValue, pData.m_strStdNo);
        }

        public void Show_RES(ResistMeasData pData)
        {
            this.ShowReading("Resistivity in " + pData.m_strResistivityUnit, 4, pData.m_fResistivityValue, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "Conductance", pData.m_fConductanceValue + " " + pData.m_strConductanceUnit,
                "Std. Factor", pData.m_fStdFactorValue, pData.m_strStdNo);
        }

        /// <summary>
        /// The salinity reading is shown with its unit appended, as in the dual view.
        /// </summary>
        public void Show_SAL(SalinityMeasData pData)
        {
            this.ShowReading("Salinity in " + pData.m_strSalinityUnit, 4, pData.m_fSalinityValue + " " + pData.m_strSalinityUnit, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "Conductance", pData.m_fConductanceValue + " " + pData.m_strConductanceUnit,
                "Std. Factor", pData.m_fStdFactorValue, pData.m_strStdNo);
        }

        public void Show_TDS(TDSMeasData pData)
        {
            this.ShowReading("TDS in " + pData.m_strTDSUnit, 4, pData.m_fTDSValue, pData,
                pData.m_fTempValue + pData.m_strTempUnit, "Conductance", pData.m_fConductanceValue + " " + pData.m_strConductanceUnit,
                "Std. Factor", pData.m_fStdFactorValue, pData.m_strStdNo);
        }

        private void BUTTON_EXPORT_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Export current data to MS-Excel Sheet. ", BUTTON_EXPORT);
        }

        private void BUTTON_SAVE_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Save current data to system database. ", BUTTON_SAVE);
        }

        private void BUTTON_CLEAR_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Clear current data. ", BUTTON_CLEAR);
        }
    }
}
