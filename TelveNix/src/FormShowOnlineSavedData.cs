using System;
using System.Windows.Forms;
using SyviLio;

namespace TelveNix
{
    /// <summary>
    /// Shows one list saved during online capture, as the View Saved Data page names it: the base
    /// file name without ".sst" and the meter serial number it was saved under.
    /// </summary>
    public partial class FormShowOnlineSavedData : Form
    {
        private string m_fileName;
        private string m_serialNo;

        public FormShowOnlineSavedData(string fileName, string serialNo)
        {
            InitializeComponent();
            m_fileName = fileName;
            m_serialNo = serialNo;
            LABEL_FILE_NAME.Text = "Records of " + System.IO.Path.GetFileName(fileName) + ", Serial Number " + serialNo;
        }

        /// <summary>
        /// The list is filled once the form exists, so the loaded columns can be sized to their
        /// headers. A missing file is reported by FileManager and leaves the list empty.
        /// </summary>
        private void FormShowOnlineSavedData_Load(object sender, EventArgs e)
        {
            FileManager fileManager = new FileManager();
            fileManager.LoadOnlineData(ref LIST_VIEW_SAVED_DATA, m_fileName, m_serialNo);
        }

        private void BUTTON_CLOSE_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
