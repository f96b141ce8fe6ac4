/*
 * Moves the rows of a WinForms ListView out to files and reads them back. Two exports drive Excel
 * through COM interop. They write the column headers into row 1 with bold formatting and each
 * item's subitems into the rows below, then save the workbook. The dialog-driven export can
 * instead write CSV text, with each field passed through CsvField. SaveListViewInFile writes a
 * tab-separated layout in which every field is preceded by a tab, and LoadlistView and
 * LoadDataSource read that layout back through loadFile, skipping the empty field before each
 * leading tab. Each export returns early with a message box when the ListView has no items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Linq;

namespace TelveNix
{
    /// <summary>
    /// Holds no state; each method works only on its arguments.
    /// </summary>
    class ExcelExporter
    {
        /// <summary>
        /// prmPath is concatenated as is, so it must end in a separator: "reports\" and "Q1" give
        /// "reports\Q1.xlsx".
        /// </summary>
        public void ExportFormatedExcelSheet(ListView lvView,string prmBookName,string prmPath)
        {
            if (lvView.Items.Count == 0)
            {
                MessageBox.Show("No items to export", "System Information",
        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //since lv_view has rows it should have columns

            try
            {
                // Creates the COM object from its class id and casts it to Excel's Application
                // type; if creation fails, control lands in the catch below.
                var excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excelApp.Application.Workbooks.Add(true);
                excelApp.Visible = true;

                // ActiveSheet below belongs to this workbook, the last one added, which is also
                // the one saved and closed at the end.
                var workbook = excelApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);

                Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)excelApp.ActiveSheet;

                // colCount sets the width of the header range, so with 3 columns the formatted
                // range is A1 to C1.
                int colCount= lvView.Columns.Count;

                Microsoft.Office.Interop.Excel.Range firstHeaderCell = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[1, 1];
                Microsoft.Office.Interop.Excel.Range lastHeaderCell = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[1, colCount];

                Microsoft.Office.Interop.Excel.Range head = sheet[firstHeaderCell, lastHeaderCell];

                head.Font.Name = "Arial";
                head.Font.Bold = true;
                head.Font.Size = 12;
                head.Font.Color = 100;
                head.Borders.LineStyle = 1;

                // excelApp.Cells addresses the active sheet, which is the same sheet that
                // sheet.Cells fills.
                for (int i = 0; i < lvView.Columns.Count; i++)
                {
                    excelApp.Cells[1, i + 1] = lvView.Columns[i].Text;
                }

                int startRowVal = 2;

                int startColVal = 1;

                // Row 1 holds the headers, so data starts at row 2, and startColVal goes back to 1
                // for every item.
                foreach (ListViewItem lvitems in lvView.Items)
                {
                    
                    //Add items
                    sheet.Cells[startRowVal,startColVal] =lvitems.Text;

                    // SubItems[0] is the item itself, so this loop writes column 1 again with the
                    // same text and then fills the columns after it; an item with 3 subitems fills
                    // columns 1 to 3 of its row.
                    foreach (ListViewItem.ListViewSubItem subItem in lvitems.SubItems)
                    {
                        //Add items
                        sheet.Cells[startRowVal, startColVal] = subItem.Text;
                        startColVal++;
                    }
                    //Move to new row by resetting column and increaqing row
                    startColVal = 1;
                    startRowVal++;
                }
                // AutoFit runs once the headers and data are written, so widths fit them.
                head.EntireColumn.AutoFit();

                // xlOpenXMLWorkbook matches the .xlsx extension appended to the name.
                workbook.SaveAs(prmPath+prmBookName+".xlsx", Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing,
                                               Type.Missing, true, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                           Type.Missing, Type.Missing, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                // Closing with false does not save a second time, and Quit then ends this Excel
                // instance.
                workbook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();
            }
            catch(Exception ms)
            {
                // Any exception raised from Excel creation through saving ends here, and only its
                // message is shown.
                MessageBox.Show(ms.Message);
            }



        }



        /// <summary>
        /// Filter index 1 writes an .xlsx file through a hidden Excel instance, and index 2 writes
        /// CSV text without using Excel.
        /// </summary>
        public void ExportUsingFileDlg(ListView lvView)
        {

            if (lvView.Items.Count == 0)
            {
                MessageBox.Show("No items to export", "System Information",
        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SaveFileDialog savefiledlg = new SaveFileDialog();

            savefiledlg.Filter = "excel files(2007) (*.xlsx)|*.xlsx | csv files (*.csv)|*.csv";
            if (savefiledlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {


                // FilterIndex is 1-based and follows the order of the entries in the filter
                // string.
                if (savefiledlg.FilterIndex == 1)
                {
                    // Unlike the other export, this instance stays hidden while it is filled;
                    // Excel is shown only if the user chooses to open the file below.
                    Microsoft.Office.Interop.Excel._Application excelApp = new Microsoft.Office.Interop.Excel.Application();

                    Microsoft.Office.Interop.Excel.Workbook newBook = excelApp.Workbooks.Add(1);

                    Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)newBook.Worksheets[1];

                    excelApp.Visible = false;

                    int colCount = lvView.Columns.Count;
                    int rowcount = lvView.Items.Count;


                    //start range as int
                    Microsoft.Office.Interop.Excel.Range firstHeaderCell = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[1, 1];
                    Microsoft.Office.Interop.Excel.Range lastHeaderCell = (Microsoft.Office.Interop.Excel.Range)sheet.Cells[1, colCount];

                    Microsoft.Office.Interop.Excel.Range head = sheet[firstHeaderCell, lastHeaderCell];

                    head.Font.Name = "Arial";
                    head.Font.Bold = true;
                    head.Font.Size = 12;
                    head.Font.Color = 100;
                    head.Borders.LineStyle = 1;

            


                    for (int i = 0; i < lvView.Columns.Count; i++)
                    {
                        excelApp.Cells[1, i + 1] = lvView.Columns[i].Text;
                    }

                    int startRowVal = 2;

                    int startColVal = 1;

                    foreach (ListViewItem lvitems in lvView.Items)
                    {
                        // Only SubItems are written here; because SubItems[0] is the item's own
                        // text, column 1 still receives it.
                        foreach (ListViewItem.ListViewSubItem subItem in lvitems.SubItems)
                        {
                            //Add items
                            sheet.Cells[startRowVal, startColVal] = subItem.Text;
                            startColVal++;



                        }
                        //Move to new row by resetting column and increaqing row
                        startColVal = 1;
                        startRowVal++;
                    }
                    head.EntireColumn.AutoFit();


                    newBook.SaveAs(savefiledlg.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    newBook.Close(false, Type.Missing, Type.Missing);

                    excelApp.Quit();

                    // The question comes after this Excel instance has quit. Yes starts a fresh
                    // instance, opens the saved file in it and makes it visible.
                    MessageBoxYesNo mbyn =
        new MessageBoxYesNo("Exported file is saved in  '" + savefiledlg.FileName + "' ",
        "Do you want to open it in Excel Sheet ?");
                    DialogResult res = mbyn.ShowDialog();

                    if (res == DialogResult.Yes)
                    {
                        Microsoft.Office.Interop.Excel.Application newApp = new Microsoft.Office.Interop.Excel.Application();
                        newApp.Workbooks.Open(savefiledlg.FileName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                        newApp.Visible = true;
                    }
                }
                else if (savefiledlg.FilterIndex == 2)
                {
                    //to load list view
                    StringBuilder sb = new StringBuilder();
                    // Every header and value is followed by a comma, so each line ends in a
                    // trailing comma; text holding a comma, quote or line break is quoted.
                    foreach (ColumnHeader ch in lvView.Columns)
                    {
                        sb.Append(CsvField(ch.Text) + ",");
                    }
                    sb.AppendLine();
                    foreach (ListViewItem li in lvView.Items)
                    {
                        foreach (ListViewItem.ListViewSubItem subitem in li.SubItems)
                        {
                            // Whitespace-only text is written as a space and a comma without
                            // quoting; Trim is used only for this test, and the other fields keep
                            // their spaces.
                            if (subitem.Text.Trim() == string.Empty)
                                sb.Append(" ,");
                            else
                                sb.Append(CsvField(subitem.Text) + ",");
                        }
                        sb.AppendLine();
                    }

                    // The StreamWriter overwrites any existing file at that path, and Close
                    // flushes the text to it.
                    StreamWriter sw = new StreamWriter(savefiledlg.FileName);
                    sw.Write(sb.ToString());
                    sw.Close();
                }
            }
        }



        /// <summary>
        /// A CSV field: text holding a comma, quote or line break is put in quotes, its quotes
        /// doubled; other text is written as it is.
        /// </summary>
        private static string CsvField(string text)
        {
            // Text with none of the listed characters returns unchanged; a,b becomes "a,b" and say
            // "hi" becomes "say ""hi""".
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Writes the ListView to prmPath as tab-separated text, replacing any existing file. The
        /// header line gets no line break of its own; the first data row starts with "\n" to end
        /// it. Headers A and B and a row x, y give "\tA\tB\n\tx\ty" followed by a line ending.
        /// </summary>
        public void SaveListViewInFile(ListView lv, string prmPath)
        {
            StreamWriter sw_P = null;
            try
            {
                if (lv.Items.Count == 0)
                {
                    MessageBox.Show("No items to export", "System Information",
            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                //begin to write

                int colCount = lv.Columns.Count;

                sw_P = new StreamWriter(prmPath, false);
                // AutoFlush pushes each write to the file at once, so lines written before a
                // failure stay in the file.
                sw_P.AutoFlush = true;

                //from headers write to app

                for (int i = 0; i < lv.Columns.Count; i++)
                {
                    sw_P.Write("\t" + lv.Columns[i].Text);
                }

                int rowcount = 1;

                int cntr = 0;

                string rowval = "";

                //second row to be created

                for (int i = 0; i < lv.Items.Count; i++)
                {
                    if (rowcount <= lv.Items.Count)
                        rowcount++;


                    if (i == 0)
                        rowval = "\n";
                    else
                        rowval = "";

                    for (int j = 0; j < lv.Columns.Count; j++)
                    {
                        // Reads as many subitems as there are columns. An item with fewer subitems
                        // throws here, and the catch closes the file and shows the message.
                        rowval = rowval + "\t" + lv.Items[i].SubItems[j].Text;
                    }

                    sw_P.WriteLine(rowval);
                }

                sw_P.Close();

            }
            catch (Exception exp)
            {
                // sw_P is still null when the failure came before the file was opened, so only an
                // opened writer is closed.
                if (sw_P != null)
                    sw_P.Close();
                MessageBox.Show(exp.Message);
            }

        }


        /// <summary>
        /// On any read error it shows the message and returns the lines read so far, possibly none,
        /// so callers get a list rather than an exception.
        /// </summary>
        private List<string> loadFile(string filePath)
        {
            List<string> lines = new List<string>();

            try
            {
                using (StreamReader reader = new StreamReader(filePath))
                {

                    while (reader.EndOfStream == false)
                    {
                        lines.Add(reader.ReadLine());
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return lines;

        }

        public void LoadlistView(ref ListView lv, string prmPath)
        {

            lv.Clear();

            List<string> lines = loadFile(prmPath);

            List<ListViewItem> items = new List<ListViewItem>();

            int cntr = 0;

            foreach (string line in lines)
            {
                // Split the line by tab
                string[] splittedLine = line.Split('\t');

                int len = splittedLine.Count();

                //first position
                if (cntr == 0)
                {
                    // i starts at 1 to skip the empty field before the leading tab, so "\tA\tB"
                    // gives columns A and B.
                    for (int i = 1; i < len; i++)
                    {
                        lv.Columns.Add(splittedLine[i]);
                    }

                    lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                else
                {
                    List<string> subitemList = new List<string>();

                    for (int j = 1; j < len; j++)
                    {
                        subitemList.Add(splittedLine[j]);
                    }


                    // The first string in the array becomes the item text and the rest become its
                    // subitems, so "\tx\ty" gives item x with subitem y.
                    ListViewItem item = new ListViewItem(subitemList.ToArray());

                    lv.Items.Add(item);
                }

                cntr++;
            }



        }

        /// <summary>
        /// Reads a file written by SaveListViewInFile into DataScr: one sample per data row, x the
        /// row number (1 for the first row) and y the number at the start of the first column
        /// ("value unit"). Rows whose first column holds no number are left out. Length is the
        /// number of samples and the Y range runs from the smallest to the largest value.
        /// </summary>
        public void LoadDataSource(ref SyviLio.DataSource DataScr, string prmPath)
        {
            // A null DataScr is replaced with a new instance, which the ref parameter passes back
            // to the caller.
            if (DataScr == null)
                DataScr = new SyviLio.DataSource();

            List<string> lines = loadFile(prmPath);
            List<SyviLio.cPoint> points = new List<SyviLio.cPoint>();

            // Line 0 holds the headers; as in LoadlistView, field 0 is the empty one before the
            // leading tab.
            for (int row = 1; row < lines.Count; row++)
            {
                string[] splittedLine = lines[row].Split('\t');
                // A line with no tab, an empty one included, has a single field and is skipped.
                if (splittedLine.Length < 2)
                    continue;

                // Matches a number at the start of the field, after optional spaces. "12.5 V"
                // gives 12.5, and "3,7 mV" gives "3,7", which becomes 3.7 before parsing with the
                // invariant culture. For "n/a" the match fails and the row is skipped.
                System.Text.RegularExpressions.Match num = System.Text.RegularExpressions.Regex.Match(splittedLine[1], @"^\s*[-+]?(\d+([.,]\d*)?|[.,]\d+)([eE][-+]?\d+)?");
                float value;
                if (num.Success && float.TryParse(num.Value.Trim().Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    SyviLio.cPoint pt = new SyviLio.cPoint();
                    // x keeps the row number rather than the sample index, so a skipped row leaves
                    // a gap: values 5, n/a and -2 give the points (1,5) and (3,-2).
                    pt.x = row;
                    pt.y = value;
                    points.Add(pt);
                }
            }

            DataScr.Length = points.Count;
            float min = 0;
            float max = 0;
            // min and max both take the first point's y and then widen, so the points above give a
            // range of -2 to 5; with no points both stay 0.
            for (int i = 0; i < points.Count; i++)
            {
                DataScr.Samples[i] = points[i];
                if (i == 0 || points[i].y < min)
                    min = points[i].y;
                if (i == 0 || points[i].y > max)
                    max = points[i].y;
            }
            DataScr.SetDisplayRangeY(min, max);
        }
    }
}
