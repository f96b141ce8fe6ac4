using System;
using System.Windows.Forms;

using Library.Core;
using SyviLio;

namespace TelveNix
{
    /// <summary>
    /// Common part of the tri and quad live views: a row of slots, each like a panel of the dual
    /// view (reading panel, its channel's list, Export / Save / Clear and the record count). A
    /// channel takes the slot after the active channels below it. The views' designers create
    /// SLOTS.
    /// </summary>
    public abstract class NorritroUCChannel_Slots : NorritroUCChannel_Base
    {
        protected NorritroUCChannel_Slot[] SLOTS;

        /// <summary>
        /// Puts the channel 1, 2, 3 (and 4) lists on the slots at start-up.
        /// </summary>
        public void InitControls()
        {
            for (int i = 0; i < this.SLOTS.Length; i++)
            {
                this.SLOTS[i].TAB_PAGE_LIST.Controls.Add(this.AttachListView(i + 1, 1));
            }
        }

        /// <summary>
        /// Attaches the list for this channel and mode to the first slot without a list. MainForm
        /// calls this for the active channels in order after ClearAllTABItems, so the n-th active
        /// channel lands on the n-th slot (in the quad view channel n is on slot n).
        /// </summary>
        public override void UpdateListView(int nCh, int nMode)
        {
            foreach (NorritroUCChannel_Slot slot in this.SLOTS)
            {
                if (slot.TAB_PAGE_LIST.Controls.Count == 0)
                {
                    slot.TAB_PAGE_LIST.Controls.Add(this.AttachListView(nCh, nMode));
                    return;
                }
            }
        }

        /// <summary>
        /// Empties the list pages of all slots. The lists keep their rows.
        /// </summary>
        public override void ClearAllTABItems()
        {
            foreach (NorritroUCChannel_Slot slot in this.SLOTS)
            {
                slot.TAB_PAGE_LIST.Controls.Clear();
            }
        }

        /// <summary>
        /// The slot of a channel: the number of active channels below it.
        /// </summary>
        private NorritroUCChannel_Slot GetSlot(int nCh)
        {
            bool[] bActive = { this.bCh1, this.bCh2, this.bCh3, this.bCh4 };
            int nSlot = 0;
            for (int i = 0; i < nCh - 1; i++)
            {
                if (bActive[i])
                {
                    nSlot++;
                }
            }
            return this.SLOTS[Math.Min(nSlot, this.SLOTS.Length - 1)];
        }

        /// <summary>
        /// Unless paused, shows a reading in its channel's slot and adds it to the list, on the UI
        /// thread, then updates the slot's record count from the list.
        /// </summary>
        private void UpdateSlot(int nCh, int nMode, Action<NorritroUCChannel_Slot> update)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        NorritroUCChannel_Slot slot = this.GetSlot(nCh);
                        update(slot);
                        slot.TEXT_RECORD_NO.Text = this.GetListView(nCh, nMode).Items.Count.ToString();
                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                }));
            }
        }

        #region EventAction
        public override void UpdateOnlineData_pH_Ch1(Library.Core.pHMeasData pData)
        {
            this.UpdateSlot(1, 1, delegate(NorritroUCChannel_Slot slot) { slot.Show_pH(pData, 1); this.AddListItem_pH_Ch1(pData); });
        }

        public override void UpdateOnlineData_mV_Ch1(Library.Core.mVMeasData pData)
        {
            this.UpdateSlot(1, 2, delegate(NorritroUCChannel_Slot slot) { slot.Show_mV(pData, 1); this.AddListItem_mV_Ch1(pData); });
        }

        public override void UpdateOnlineData_ION_Ch1(Library.Core.IonMeasData pData)
        {
            this.UpdateSlot(1, 3, delegate(NorritroUCChannel_Slot slot) { slot.Show_ION(pData, 1); this.AddListItem_ION_Ch1(pData); });
        }

        public override void UpdateOnlineData_pH_Ch2(Library.Core.pHMeasData pData)
        {
            this.UpdateSlot(2, 1, delegate(NorritroUCChannel_Slot slot) { slot.Show_pH(pData, 2); this.AddListItem_pH_Ch2(pData); });
        }

        public override void UpdateOnlineData_mV_Ch2(Library.Core.mVMeasData pData)
        {
            this.UpdateSlot(2, 2, delegate(NorritroUCChannel_Slot slot) { slot.Show_mV(pData, 2); this.AddListItem_mV_Ch2(pData); });
        }

        public override void UpdateOnlineData_ION_Ch2(Library.Core.IonMeasData pData)
        {
            this.UpdateSlot(2, 3, delegate(NorritroUCChannel_Slot slot) { slot.Show_ION(pData, 2); this.AddListItem_ION_Ch2(pData); });
        }

        public override void UpdateOnlineData_DO_Ch3(Library.Core.DOMeasData pData)
        {
            this.UpdateSlot(3, 1, delegate(NorritroUCChannel_Slot slot) { slot.Show_DO(pData, "DO"); this.AddListItem_DO_Ch3(pData); });
        }

        public override void UpdateOnlineData_BOD_Ch3(Library.Core.BODMeasData pData)
        {
            this.UpdateSlot(3, 2, delegate(NorritroUCChannel_Slot slot) { slot.Show_DO(pData, "BOD"); this.AddListItem_BOD_Ch3(pData); });
        }

        public override void UpdateOnlineData_OUR_Ch3(Library.Core.OURMeasData pData)
        {
            this.UpdateSlot(3, 3, delegate(NorritroUCChannel_Slot slot) { slot.Show_DO(pData, "OUR"); this.AddListItem_OUR_Ch3(pData); });
        }

        public override void UpdateOnlineData_SOUR_Ch3(Library.Core.SOURMeasData pData)
        {
            this.UpdateSlot(3, 4, delegate(NorritroUCChannel_Slot slot) { slot.Show_DO(pData, "SOUR"); this.AddListItem_SOUR_Ch3(pData); });
        }

        public override void UpdateOnlineData_COND_Ch4(Library.Core.CondMeasData pData)
        {
            this.UpdateSlot(4, 1, delegate(NorritroUCChannel_Slot slot) { slot.Show_COND(pData); this.AddListItem_Cond_Ch4(pData); });
        }

        public override void UpdateOnlineData_RES_Ch4(Library.Core.ResistMeasData pData)
        {
            this.UpdateSlot(4, 2, delegate(NorritroUCChannel_Slot slot) { slot.Show_RES(pData); this.AddListItem_Res_Ch4(pData); });
        }

        public override void UpdateOnlineData_SAL_Ch4(Library.Core.SalinityMeasData pData)
        {
            this.UpdateSlot(4, 3, delegate(NorritroUCChannel_Slot slot) { slot.Show_SAL(pData); this.AddListItem_Sal_Ch4(pData); });
        }

        public override void UpdateOnlineData_TDS_Ch4(Library.Core.TDSMeasData pData)
        {
            this.UpdateSlot(4, 4, delegate(NorritroUCChannel_Slot slot) { slot.Show_TDS(pData); this.AddListItem_TDS_Ch4(pData); });
        }
        #endregion

        #region Button Click Events
        /// <summary>
        /// The slot holding the clicked button, and the channel list currently on that slot's
        /// list page (null when none is).
        /// </summary>
        private ListView GetSlotListView(object sender, out NorritroUCChannel_Slot slotFound)
        {
            ListView[] listViews = { this.ControlCurrentListView_CH1, this.ControlCurrentListView_CH2, this.ControlCurrentListView_CH3, this.ControlCurrentListView_CH4 };
            slotFound = null;
            foreach (NorritroUCChannel_Slot slot in this.SLOTS)
            {
                if (sender == slot.BUTTON_EXPORT || sender == slot.BUTTON_SAVE || sender == slot.BUTTON_CLEAR)
                {
                    slotFound = slot;
                    foreach (ListView listView in listViews)
                    {
                        if (listView != null && slot.TAB_PAGE_LIST.Controls.Contains(listView))
                        {
                            return listView;
                        }
                    }
                }
            }
            return null;
        }

        protected void BUTTON_EXPORT_Click(object sender, EventArgs e)
        {
            NorritroUCChannel_Slot slot;
            ListView listView = this.GetSlotListView(sender, out slot);
            if (listView != null)
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(listView);
            }
        }

        /// <summary>
        /// Saves the slot's list, tagged with the meter serial number.
        /// </summary>
        protected void BUTTON_SAVE_Click(object sender, EventArgs e)
        {
            NorritroUCChannel_Slot slot;
            ListView listView = this.GetSlotListView(sender, out slot);
            if (listView != null)
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(listView, GlobalData.MeterInfo.SerialNo);
            }
        }

        /// <summary>
        /// Removes every row from the slot's list and shows the new count.
        /// </summary>
        protected void BUTTON_CLEAR_Click(object sender, EventArgs e)
        {
            NorritroUCChannel_Slot slot;
            ListView listView = this.GetSlotListView(sender, out slot);
            if (listView != null)
            {
                listView.Items.Clear();
                slot.TEXT_RECORD_NO.Text = listView.Items.Count.ToString();
            }
        }
        #endregion
    }
}
