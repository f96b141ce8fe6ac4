using System;
using System.Windows.Forms;

namespace TelveNix
{
    /// <summary>
    /// A message and a question under it, answered with Yes or No (DialogResult.Yes / No).
    /// ExcelExporter asks with it whether to open an exported workbook.
    /// </summary>
    public partial class MessageBoxYesNo : Form
    {
        public MessageBoxYesNo(string message, string question)
        {
            InitializeComponent();

            LABEL_MESSAGE.Text = message;
            LABEL_QUESTION.Text = question;
        }
    }
}
