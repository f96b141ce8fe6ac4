using System;
using System.Windows.Forms;

using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// Update Rate Setting: the seconds between live readings. It opens on
    /// GlobalData.UpdateRateToUse; MainForm saves the rate after OK.
    /// </summary>
    public partial class UpdateRateSettingDialog : Form
    {
        /// <summary>
        /// Its DataHandler restarts its countdowns on OK, so the new rate applies from the next
        /// reading.
        /// </summary>
        private MainForm parentForm;

        public UpdateRateSettingDialog(MainForm parent)
        {
            InitializeComponent();
            parentForm = parent;

            // A saved rate outside the range is shown at the nearest end of it.
            int rate = Math.Max((int)NUMERIC_UPDATE_RATE.Minimum, Math.Min((int)NUMERIC_UPDATE_RATE.Maximum, GlobalData.UpdateRateToUse));
            NUMERIC_UPDATE_RATE.Value = rate;
        }

        /// <summary>
        /// Applies the rate to GlobalData, to the live loop and to the owner's countdowns.
        /// </summary>
        private void BUTTON_OK_Click(object sender, EventArgs e)
        {
            int rate = (int)Math.Round(NUMERIC_UPDATE_RATE.Value, MidpointRounding.AwayFromZero);

            GlobalData.UpdateRateToUse = rate;
            OnlineDataManager.CurrentInstance.SetOnlineDataUpdateRate(rate);
            parentForm.ResetUpdateRate();
            this.DialogResult = DialogResult.OK;
        }
    }
}
