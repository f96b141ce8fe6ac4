using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// Base of the pages MainForm shows in its measurement panel: the live channel views and the
    /// report page.
    /// </summary>
    public class NorritroUCBase : UserControl
    {
        public NorritroUCBase()
        {
        }
    }
}
