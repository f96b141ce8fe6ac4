using System;
using System.Windows.Forms;

using Library.Core;

namespace TelveNix
{
    /// <summary>
    /// Communication Setup: a serial port of this machine or USB, and the baud rate. MainForm
    /// creates it once and shows it again on each click, so the lists are refilled every time it
    /// becomes visible.
    /// </summary>
    public partial class CommunicationSettings : Form
    {
        private const string USB_PORT = "USB";

        public CommunicationSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the serial ports found now, then USB, and selects the port and baud rate in use
        /// (GlobalData). A port in use that this machine does not list is kept at the top, so the
        /// dialog always opens on the current setting.
        /// </summary>
        private void CommunicationSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            COMBO_PORT.Items.Clear();
            COMBO_PORT.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            COMBO_PORT.Items.Add(USB_PORT);
            if (!COMBO_PORT.Items.Contains(GlobalData.CommPortToUse))
            {
                COMBO_PORT.Items.Insert(0, GlobalData.CommPortToUse);
            }
            COMBO_PORT.SelectedItem = GlobalData.CommPortToUse;

            if (!COMBO_BAUD.Items.Contains(GlobalData.BaudRateToUse))
            {
                COMBO_BAUD.Items.Add(GlobalData.BaudRateToUse);
            }
            COMBO_BAUD.SelectedItem = GlobalData.BaudRateToUse;
        }

        /// <summary>
        /// The baud rate applies to serial ports only.
        /// </summary>
        private void COMBO_PORT_SelectedIndexChanged(object sender, EventArgs e)
        {
            COMBO_BAUD.Enabled = !USB_PORT.Equals(COMBO_PORT.SelectedItem);
        }

        /// <summary>
        /// Hands the choice to DataManager, which writes it into GlobalData and rebuilds the channel
        /// before its next command. MainForm saves GlobalData's port and baud rate after OK.
        /// </summary>
        private void BUTTON_OK_Click(object sender, EventArgs e)
        {
            if (COMBO_PORT.SelectedItem == null || COMBO_BAUD.SelectedItem == null)
            {
                MessageBox.Show("Select a port and a baud rate.");
                return;
            }

            string port = COMBO_PORT.SelectedItem.ToString();
            if (port == USB_PORT)
            {
                DataManager.CurrentInstance.RecreateUSBCommChannel(USB_PORT);
            }
            else
            {
                DataManager.CurrentInstance.RecreateRS232CommChannel(port, COMBO_BAUD.SelectedItem.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
