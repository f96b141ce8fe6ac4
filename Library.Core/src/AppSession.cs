/*
 * Describes one measurement session (start time, id, modes, data file, device text, recording
 * flag) and renders it as a table row. GetColumns gives header texts with their widths, and
 * GetColumnValues gives the cell texts in the same left-to-right order.
 */
using System;
using System.Collections.Generic;

namespace Library.Core
{
    public class AppSession
    {
        public DateTime DateTime;
        public int SessionId;        
        public string MeasurementMode;
        public string DataFile;
        public bool IsRecording;
        public string SystemMode;
        public string DeviceInfo;

        /// <summary>
        /// Stamps the current local time and session id 1. SystemMode is left null here, so
        /// GetColumnValues puts a null in its second cell for sessions built this way.
        /// </summary>
        public AppSession()
        {
            DateTime = DateTime.Now;
            SessionId = 1;
            MeasurementMode = String.Empty;
            DataFile = String.Empty;
            IsRecording = false;
            DeviceInfo = String.Empty;
        }
        public AppSession(
            DateTime dateTime, int sessionId, string measurementMode, string dataFile, string systemMode, string deviceInfo)
        {
            DateTime = dateTime;
            SessionId = sessionId;
            MeasurementMode = measurementMode;
            DataFile = dataFile;
            IsRecording = false;
            SystemMode = systemMode;
            DeviceInfo = deviceInfo;
        }
        public Dictionary<string, int> GetColumns()
        {
            Dictionary<string, int> columns = new Dictionary<string, int>();
            columns.Add("Session#", 60);
            columns.Add("Mode", 48);
            columns.Add("Date/Time", 130);
            columns.Add("Source", 50);

            return columns; 
        }
        /// <summary>
        /// Returns three values for four columns: session, mode and date/time fill the first three,
        /// and Source is left empty.
        /// </summary>
        public List<string> GetColumnValues()
        {
            List<string> columnValues = new List<string>();
            columnValues.Add(SessionId.ToString());
            columnValues.Add(SystemMode);
            // Formatted with the current culture's default date and time pattern.
            columnValues.Add(DateTime.ToString());
            return columnValues;
        }
    }
}
