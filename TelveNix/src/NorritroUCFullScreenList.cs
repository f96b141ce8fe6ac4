using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// Full-screen list pages for channels 1 to 4. MainForm creates one per channel, passing
    /// itself, and hides them whenever a report page is shown; they start hidden.
    /// </summary>
    public class NorritroUCFullScreenListCH1 : UserControl
    {
        public NorritroUCFullScreenListCH1(MainForm parent)
        {
            this.Name = "NorritroUCFullScreenListCH1";
            this.Visible = false;
        }
    }

    public class NorritroUCFullScreenListCH2 : UserControl
    {
        public NorritroUCFullScreenListCH2(MainForm parent)
        {
            this.Name = "NorritroUCFullScreenListCH2";
            this.Visible = false;
        }
    }

    public class NorritroUCFullScreenListCH3 : UserControl
    {
        public NorritroUCFullScreenListCH3(MainForm parent)
        {
            this.Name = "NorritroUCFullScreenListCH3";
            this.Visible = false;
        }
    }

    public class NorritroUCFullScreenListCH4 : UserControl
    {
        public NorritroUCFullScreenListCH4(MainForm parent)
        {
            this.Name = "NorritroUCFullScreenListCH4";
            this.Visible = false;
        }
    }
}
