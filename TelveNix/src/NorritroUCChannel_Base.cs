using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// Base of the live channel views (single, dual, tri, quad). It owns one persistent list per
    /// channel and per-channel mode, adds a row for each reading, and keeps the pause flag, the
    /// active channels and the meter model that MainForm hands to every view.
    /// </summary>
    public class NorritroUCChannel_Base : NorritroUCBase
    {
        /// <summary>
        /// Live updating is on from the start: the start/stop button shows the running image once
        /// a meter is found.
        /// </summary>
        protected bool bEnableUpdate = true;

        // Active channels as last reported by MainForm. The views place a channel after the
        // active channels below it.
        protected bool bCh1 = false;
        protected bool bCh2 = false;
        protected bool bCh3 = false;
        protected bool bCh4 = false;

        // The list each channel currently shows. The Save / Export / Clear buttons find their
        // list through these.
        protected ListView ControlCurrentListView_CH1;
        protected ListView ControlCurrentListView_CH2;
        protected ListView ControlCurrentListView_CH3;
        protected ListView ControlCurrentListView_CH4;

        /// <summary>
        /// Meter model from UpdateModel: 1 XL, 2 AB. Model 2 has no user ID, so the lists show
        /// "N.A" in that column.
        /// </summary>
        private int nMeterModel = 0;

        /// <summary>
        /// The 14 lists, indexed [channel, mode]: channels 1-2 pH 1, mV 2, ION 3; channel 3 DO 1,
        /// BOD 2, OUR 3, SOUR 4; channel 4 COND 1, RES 2, SAL 3, TDS 4. Unused cells stay null.
        /// </summary>
        private ListView[,] listViews = new ListView[5, 5];

        public NorritroUCChannel_Base()
        {
            string[] pHColumns = { "Reading", "Sample ID", "Date/Time/Channel", "Temperature", "mV Measurement", "Slope", "Last Standardization", "User ID", "Meter Model/Serial No" };
            string[] mVColumns = { "Reading", "Sample ID", "Date/Time/Channel", "Temperature", "mV Offset", "User ID", "Meter Model/Serial No" };
            string[] DOColumns = { "Reading", "Sample ID", "Date/Time/Channel", "Temperature", "Current", "Pressure", "Salinity", "Last Standardization", "User ID", "Meter Model/Serial No" };
            string[] CondColumns = { "Reading", "Sample ID", "Date/Time/Channel", "Temperature", "Conductance", "Reference Temp", "Coefficient", "Cell K", "Last Standardization", "User ID", "Meter Model/Serial No" };

            // The list's Name is the mode and channel: saved files are named after it, and the
            // saved-data and graph pages read mode and channel back from that name.
            this.CreateListView(1, 1, "pH_CH1", pHColumns);
            this.CreateListView(1, 2, "mV_CH1", mVColumns);
            this.CreateListView(1, 3, "ION_CH1", pHColumns);
            this.CreateListView(2, 1, "pH_CH2", pHColumns);
            this.CreateListView(2, 2, "mV_CH2", mVColumns);
            this.CreateListView(2, 3, "ION_CH2", pHColumns);
            this.CreateListView(3, 1, "DO_CH3", DOColumns);
            this.CreateListView(3, 2, "BOD_CH3", DOColumns);
            this.CreateListView(3, 3, "OUR_CH3", DOColumns);
            this.CreateListView(3, 4, "SOUR_CH3", DOColumns);
            this.CreateListView(4, 1, "Cond_CH4", CondColumns);
            this.CreateListView(4, 2, "Res_CH4", CondColumns);
            this.CreateListView(4, 3, "Sal_CH4", CondColumns);
            this.CreateListView(4, 4, "TDS_CH4", CondColumns);
        }

        private void CreateListView(int nCh, int nMode, string strName, string[] columns)
        {
            ListView listView = new ListView();
            listView.Name = strName;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.HideSelection = false;
            listView.Dock = DockStyle.Fill;
            foreach (string strColumn in columns)
            {
                listView.Columns.Add(strColumn, (strColumn == "Date/Time/Channel") ? 150 : 110);
            }
            this.listViews[nCh, nMode] = listView;
        }

        #region === Properties set by MainForm ===
        /// <summary>
        /// Pause / resume: while false the views ignore readings.
        /// </summary>
        public bool EnableUpdate
        {
            get { return this.bEnableUpdate; }
            set { this.bEnableUpdate = value; }
        }

        /// <summary>
        /// Stores which channels are active. MainForm may call this off the UI thread, so it only
        /// stores.
        /// </summary>
        public void SetChannel(bool bChannel1, bool bChannel2, bool bChannel3, bool bChannel4)
        {
            this.bCh1 = bChannel1;
            this.bCh2 = bChannel2;
            this.bCh3 = bChannel3;
            this.bCh4 = bChannel4;
        }

        /// <summary>
        /// Stores the meter model (1 XL, 2 AB) used for the rows added from now on.
        /// </summary>
        public void UpdateModel(int nModel)
        {
            this.nMeterModel = nModel;
        }
        #endregion

        #region === Lists ===
        /// <summary>
        /// The persistent list for a channel (1-4) and its per-channel mode index, or null when
        /// there is none (for example mode 0, channel off).
        /// </summary>
        protected ListView GetListView(int nCh, int nMode)
        {
            if (nCh < 1 || nCh > 4 || nMode < 1 || nMode > 4)
            {
                return null;
            }
            return this.listViews[nCh, nMode];
        }

        /// <summary>
        /// The list for this channel and mode, set to fill its panel and recorded as the list the
        /// channel currently shows. The caller adds it to the panel.
        /// </summary>
        protected Control AttachListView(int nCh, int nMode)
        {
            ListView listView = this.GetListView(nCh, nMode);
            if (listView != null)
            {
                listView.Dock = DockStyle.Fill;
            }
            switch (nCh)
            {
                case 1:
                    this.ControlCurrentListView_CH1 = listView;
                    break;
                case 2:
                    this.ControlCurrentListView_CH2 = listView;
                    break;
                case 3:
                    this.ControlCurrentListView_CH3 = listView;
                    break;
                case 4:
                    this.ControlCurrentListView_CH4 = listView;
                    break;
            }
            return listView;
        }

        /// <summary>
        /// Shows the list in the view itself. Each layout overrides this with its own panels.
        /// </summary>
        public virtual void UpdateListView(int nCh, int nMode)
        {
            this.Controls.Add(this.AttachListView(nCh, nMode));
        }

        /// <summary>
        /// Takes the shown lists off the view; the lists and their rows are kept.
        /// </summary>
        public virtual void ClearAllTABItems()
        {
            foreach (ListView listView in this.listViews)
            {
                if (listView != null && this.Controls.Contains(listView))
                {
                    this.Controls.Remove(listView);
                }
            }
        }

        /// <summary>
        /// Appends one row: the reading as "value unit", then sample ID, date/time/channel,
        /// temperature, the mode's values, user ID and meter model/serial number, one cell per
        /// column of the list.
        /// </summary>
        private void AddListItem(int nCh, int nMode, BaseMeasData pData, string strReading, string strTemp, params string[] values)
        {
            ListView listView = this.GetListView(nCh, nMode);
            List<string> items = new List<string>();
            items.Add(strReading);
            items.Add(pData.m_strSampleId);
            items.Add(pData.m_strDate + "/" + pData.m_strTime + "/" + pData.m_strChannel);
            items.Add(strTemp);
            items.AddRange(values);
            items.Add((this.nMeterModel == DeviceData.AB) ? "N.A" : pData.m_strUserId);
            items.Add(pData.m_strModel + "/" + pData.m_strSerialNo);

            ListViewItem item = new ListViewItem(items.ToArray());
            item.Tag = pData;
            listView.Items.Add(item);
            if (listView.IsHandleCreated)
            {
                item.EnsureVisible();
            }
        }

        private void AddListItem_pH(int nCh, pHMeasData pData)
        {
            this.AddListItem(nCh, 1, pData, pData.m_fpHValue + " " + pData.m_strpHUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fmVValue + " " + pData.m_strmVUnit, pData.m_strSlope, pData.m_strStdNo);
        }

        private void AddListItem_mV(int nCh, mVMeasData pData)
        {
            this.AddListItem(nCh, 2, pData, pData.m_fmVValue + " " + pData.m_strmVUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fOffsetValue + " " + pData.m_strOffsetUnit);
        }

        private void AddListItem_ION(int nCh, IonMeasData pData)
        {
            this.AddListItem(nCh, 3, pData, pData.m_fIonValue + " " + pData.m_strIonUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fmVValue + " " + pData.m_strmVUnit, pData.m_strSlope, pData.m_strStdNo);
        }

        private void AddListItem_DO(int nMode, DOMeasData pData)
        {
            this.AddListItem(3, nMode, pData, pData.m_fConcentrationValue + " " + pData.m_strConcentrationUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fCurrentValue + " " + pData.m_strCurrentUnit, pData.m_fPressureValue + " " + pData.m_strPressureUnit,
                pData.m_fSalinityValue + " " + pData.m_strSalinityUnit, pData.m_strStdNo);
        }

        protected void AddListItem_pH_Ch1(pHMeasData pData)
        {
            this.AddListItem_pH(1, pData);
        }

        protected void AddListItem_mV_Ch1(mVMeasData pData)
        {
            this.AddListItem_mV(1, pData);
        }

        protected void AddListItem_ION_Ch1(IonMeasData pData)
        {
            this.AddListItem_ION(1, pData);
        }

        protected void AddListItem_pH_Ch2(pHMeasData pData)
        {
            this.AddListItem_pH(2, pData);
        }

        protected void AddListItem_mV_Ch2(mVMeasData pData)
        {
            this.AddListItem_mV(2, pData);
        }

        protected void AddListItem_ION_Ch2(IonMeasData pData)
        {
            this.AddListItem_ION(2, pData);
        }

        protected void AddListItem_DO_Ch3(DOMeasData pData)
        {
            this.AddListItem_DO(1, pData);
        }

        protected void AddListItem_BOD_Ch3(BODMeasData pData)
        {
            this.AddListItem_DO(2, pData);
        }

        protected void AddListItem_OUR_Ch3(OURMeasData pData)
        {
            this.AddListItem_DO(3, pData);
        }

        protected void AddListItem_SOUR_Ch3(SOURMeasData pData)
        {
            this.AddListItem_DO(4, pData);
        }

        protected void AddListItem_Cond_Ch4(CondMeasData pData)
        {
            this.AddListItem(4, 1, pData, pData.m_fConductivityValue + " " + pData.m_strConductivityUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fConductanceValue + " " + pData.m_strConductanceUnit, pData.m_fTempRefValue + pData.m_strTempRefUnit,
                pData.m_fTempCoeffValue + " " + pData.m_strTempCoeffUnit, pData.m_fCellConstValue + " " + pData.m_strCellConstUnit, pData.m_strStdNo);
        }

        protected void AddListItem_Res_Ch4(ResistMeasData pData)
        {
            this.AddListItem(4, 2, pData, pData.m_fResistivityValue + " " + pData.m_strResistivityUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fConductanceValue + " " + pData.m_strConductanceUnit, pData.m_fTempRefValue + pData.m_strTempRefUnit,
                pData.m_fTempCoeffValue + " " + pData.m_strTempCoeffUnit, pData.m_fCellConstValue + " " + pData.m_strCellConstUnit, pData.m_strStdNo);
        }

        protected void AddListItem_Sal_Ch4(SalinityMeasData pData)
        {
            this.AddListItem(4, 3, pData, pData.m_fSalinityValue + " " + pData.m_strSalinityUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fConductanceValue + " " + pData.m_strConductanceUnit, pData.m_fTempRefValue + pData.m_strTempRefUnit,
                pData.m_fTempCoeffValue + " " + pData.m_strTempCoeffUnit, pData.m_fCellConstValue + " " + pData.m_strCellConstUnit, pData.m_strStdNo);
        }

        protected void AddListItem_TDS_Ch4(TDSMeasData pData)
        {
            this.AddListItem(4, 4, pData, pData.m_fTDSValue + " " + pData.m_strTDSUnit, pData.m_fTempValue + pData.m_strTempUnit,
                pData.m_fConductanceValue + " " + pData.m_strConductanceUnit, pData.m_fTempRefValue + pData.m_strTempRefUnit,
                pData.m_fTempCoeffValue + " " + pData.m_strTempCoeffUnit, pData.m_fCellConstValue + " " + pData.m_strCellConstUnit, pData.m_strStdNo);
        }
        #endregion

        #region === Online data ===
        // MainForm calls these from the thread that delivers the reading. Each layout overrides
        // them to show the reading in its panel; here the reading is only added to its list.

        /// <summary>
        /// Runs addRow on the UI thread unless updating is paused.
        /// </summary>
        private void AddOnlineRow(Action addRow)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    addRow();
                }));
            }
        }

        public virtual void UpdateOnlineData_pH_Ch1(pHMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_pH_Ch1(pData); });
        }

        public virtual void UpdateOnlineData_mV_Ch1(mVMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_mV_Ch1(pData); });
        }

        public virtual void UpdateOnlineData_ION_Ch1(IonMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_ION_Ch1(pData); });
        }

        public virtual void UpdateOnlineData_pH_Ch2(pHMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_pH_Ch2(pData); });
        }

        public virtual void UpdateOnlineData_mV_Ch2(mVMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_mV_Ch2(pData); });
        }

        public virtual void UpdateOnlineData_ION_Ch2(IonMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_ION_Ch2(pData); });
        }

        public virtual void UpdateOnlineData_DO_Ch3(DOMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_DO_Ch3(pData); });
        }

        public virtual void UpdateOnlineData_BOD_Ch3(BODMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_BOD_Ch3(pData); });
        }

        public virtual void UpdateOnlineData_OUR_Ch3(OURMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_OUR_Ch3(pData); });
        }

        public virtual void UpdateOnlineData_SOUR_Ch3(SOURMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_SOUR_Ch3(pData); });
        }

        public virtual void UpdateOnlineData_COND_Ch4(CondMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_Cond_Ch4(pData); });
        }

        public virtual void UpdateOnlineData_RES_Ch4(ResistMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_Res_Ch4(pData); });
        }

        public virtual void UpdateOnlineData_SAL_Ch4(SalinityMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_Sal_Ch4(pData); });
        }

        public virtual void UpdateOnlineData_TDS_Ch4(TDSMeasData pData)
        {
            this.AddOnlineRow(delegate { this.AddListItem_TDS_Ch4(pData); });
        }
        #endregion
    }
}
