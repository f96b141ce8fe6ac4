/*
 * Holds settings as public fields with defaults: port COM1 and baud 9600 kept as strings, an
 * update rate of 3, all four channel flags off, and "----" for unknown identity text.
 */
#pragma warning disable 1591

#region Using Directives
#endregion

namespace TelveNix
{
    public class SystemData
    {
        public string SelComPort = "COM1";
        public string SelBaudRate = "9600";
        public string UserName = "----";
        public string MeterModel = "----";
        public string SerialNumber = "----";
        public string swRevision = "----";
        public string CompanyName = "Example Instruments";
        public int SelUpdateRate = 3;
        public bool Channel_1 = false;
        public bool Channel_2 = false;
        public bool Channel_3 = false;
        public bool Channel_4 = false;
        /// <summary>
        /// The mode and screen-state fields for each channel start at 0, the int default.
        /// </summary>
        public int CurMode_Ch1;
        public int CurMode_Ch2;
        public int CurMode_Ch3;
        public int CurMode_Ch4;
        public int CurScrState_Ch1;
        public int CurScrState_Ch2;
        public int CurScrState_Ch3;
        public int CurScrState_Ch4;
    }
}
