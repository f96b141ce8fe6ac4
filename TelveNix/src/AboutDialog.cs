using System;
using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// About: the program's name (the main window's title), its version and the company.
    /// </summary>
    public partial class AboutDialog : Form
    {
        public AboutDialog()
        {
            InitializeComponent();

            LABEL_VERSION.Text = "Version " + typeof(AboutDialog).Assembly.GetName().Version.ToString();
            LABEL_COMPANY.Text = new SystemData().CompanyName;
        }
    }
}
