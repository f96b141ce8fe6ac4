/*
 * Starts Excel by class id, adds a hidden workbook and sets Borders.LineStyle on A1:C1 of its
 * first sheet. It then closes the workbook unsaved and quits.
 */
#pragma warning disable 1591

#region Using Directives
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System;
#endregion

namespace TelveNix
{
    public class OfficeInitThread
    {
        private volatile bool _shouldStop;

        public void DoWork()
        {
            // The body sets the flag itself, so it runs at most once. If another thread calls
            // RequestStop before the first check, the body is skipped entirely.
            while (!_shouldStop)
            {
                Microsoft.Office.Interop.Excel.Application objExcel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                Workbook newWorkbook = objExcel.Workbooks.Add(1);
                _Worksheet workingSheet = (_Worksheet)newWorkbook.Worksheets[1];
                objExcel.Visible = false;
                workingSheet[workingSheet.Cells[1, 1], workingSheet.Cells[1, 3]].Borders.LineStyle = true;
                newWorkbook.Close(false, Type.Missing, Type.Missing);
                objExcel.Quit();
                this._shouldStop = true;
            }
        }

        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
