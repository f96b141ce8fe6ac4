using System;
using System.IO;
using System.Windows.Forms;

using SyviLio;

namespace TelveNix
{
    /// <summary>
    /// Help: shows the program's help file, the plain text file that ships beside the program,
    /// found where FileManager.WriteHelpFileLocation recorded it.
    /// </summary>
    public partial class HelpDialog : Form
    {
        public HelpDialog()
        {
            InitializeComponent();

            string helpFile = new FileManager().ReadHelpFileLocation();
            try
            {
                // Lines joins with the platform's line ending, which a multiline TextBox needs.
                TEXT_HELP.Lines = File.ReadAllLines(helpFile);
            }
            catch (Exception ex)
            {
                TEXT_HELP.Text = "The help file could not be read: " + helpFile + Environment.NewLine + ex.Message;
            }
            TEXT_HELP.Select(0, 0);
        }
    }
}
