/*
 * Keeps the program's data under the user's roaming ApplicationData folder: the SystemData
 * settings as XML, a one-line record of the help file path, and .sst list files in
 * per-serial-number subfolders of OnlinDatas (timestamped captures) and Datas (reports named by
 * the caller). Every method rebuilds its paths from that folder on each call, so the class holds
 * no state beyond the constant file names. ExcelExporter writes and reads the contents of the .sst
 * files, into either a ListView or a DataSource. FindOnlineSavedFiles lists the OnlinDatas files,
 * split into name parts, for the caller to choose from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelveNix;

namespace SyviLio
{
    class FileManager
    {
        /// <summary>
        /// The settings file (SystemData as XML), in ApplicationData beside the OnlinDatas and
        /// Datas folders.
        /// </summary>
        private string FileNameSysDB = "norritrocommSysDB.bib";

        /// <summary>
        /// The help file ships beside the program; WriteHelpFileLocation records its full path in
        /// FileNameHelpLocation, next to the settings file.
        /// </summary>
        private string FileNameHelp = "norritroCommHelp.txt";
        private string FileNameHelpLocation = "norritrocommHelp.loc";

        /// <summary>
        /// Fills SysDB from the settings file. A missing or unreadable file leaves SysDB as it
        /// is, so the defaults stay; fields the file lacks keep their defaults.
        /// </summary>
        public void ReadSysDB_XML(ref SystemData SysDB)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string filePath = System.IO.Path.Combine(RoamingDIrectorypath, FileNameSysDB);

            if (!System.IO.File.Exists(filePath))
            {
                return;
            }
            try
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SystemData));
                using (FileStream fs = File.OpenRead(filePath))
                {
                    // The caller's reference is replaced only once Deserialize returns, so a
                    // half-read file never reaches it.
                    SysDB = (SystemData)serializer.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                // Read errors are printed to the console, while WriteSysDB_XML shows its errors in
                // a dialog.
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes every field of SysDB to the settings file, replacing what was there.
        /// </summary>
        public void WriteSysDB_XML(SystemData SysDB)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string filePath = System.IO.Path.Combine(RoamingDIrectorypath, FileNameSysDB);

            try
            {
                // CreateDirectory returns without change when the folder already exists; it only
                // matters on a profile where ApplicationData has not been created yet.
                System.IO.Directory.CreateDirectory(RoamingDIrectorypath);
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SystemData));
                // File.Create empties an existing settings file before the new XML is written into
                // it.
                using (FileStream fs = File.Create(filePath))
                {
                    serializer.Serialize(fs, SysDB);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Settings could not be saved: " + ex.Message);
            }
        }

        /// <summary>
        /// Records where the help file of this program is, for HelpDialog.
        /// </summary>
        public void WriteHelpFileLocation()
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // BaseDirectory is the folder the running program was loaded from, so the record holds
            // an absolute path to the help file found there.
            string helpFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileNameHelp);

            try
            {
                System.IO.Directory.CreateDirectory(RoamingDIrectorypath);
                // WriteAllText replaces any earlier record with the current path.
                File.WriteAllText(System.IO.Path.Combine(RoamingDIrectorypath, FileNameHelpLocation), helpFile);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The help file path WriteHelpFileLocation recorded; without a record, the help file beside
        /// this program.
        /// </summary>
        public string ReadHelpFileLocation()
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string locationFile = System.IO.Path.Combine(RoamingDIrectorypath, FileNameHelpLocation);

            if (System.IO.File.Exists(locationFile))
            {
                // Trim removes a trailing newline or spaces around the recorded path, and a record
                // that is blank after trimming counts as no record.
                string helpFile = File.ReadAllText(locationFile).Trim();
                if (helpFile.Length > 0)
                {
                    return helpFile;
                }
            }
            // This is the same path WriteHelpFileLocation records, so both branches agree as long
            // as the program has not been moved.
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileNameHelp);
        }

        /// <summary>
        /// Saves the rows of pList to a new timestamped .sst file in OnlinDatas under the serial
        /// folder and reports the outcome in a message box; with no rows, no export is done.
        /// </summary>
        public void SaveOnlineData(System.Windows.Forms.ListView pList,string SerialNo)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "OnlinDatas");

            // SerialNo is trimmed before it serves as both folder name and file suffix, so padded
            // input maps to the same folder the load methods look in.
            SerialNo = SerialNo.Trim();
            string serialFolder = System.IO.Path.Combine(dataFolder, SerialNo);

            System.IO.DirectoryInfo serialDir = new System.IO.DirectoryInfo(serialFolder);

            if (!serialDir.Exists)
            {
                // DirectoryInfo.Create also creates a missing OnlinDatas parent folder.
                serialDir.Create();
            }

            DateTime now = DateTime.Now;
            string strYr = now.Year.ToString();
            string strMnt = now.Month.ToString();
            string strDay = now.Day.ToString();
            string strhr = now.Hour.ToString();
            string strmin = now.Minute.ToString();
            string strSec = now.Second.ToString();
            // Date and time parts are not zero-padded: at 9:05:03 the middle reads
            // year_month_day_9_5_3, so a list named lvData with serial S1 gives
            // lvData-year_month_day_9_5_3-S1.sst. Two saves of the same list within one second get
            // the same name.
            string strFileName = pList.Name + "-" + strYr + "_" + strMnt + "_" + strDay + "_" + strhr + "_" + strmin + "_" + strSec + "-" + SerialNo + ".sst";
            string filePath = System.IO.Path.Combine(serialFolder, strFileName);

            // The file is created only when there are rows to save, so no empty file is listed
            // by FindOnlineSavedFiles.
            if (!System.IO.File.Exists(filePath) && pList.Items.Count > 0)
            {
                using (FileStream fs = File.Create(filePath))
                {
                    fs.Close();
                }
            }
            if (pList.Items.Count > 0)
            {
                // A new ExcelExporter is made for each save, so no exporter state carries over
                // between calls.
                ExcelExporter oExcel = new ExcelExporter();
                oExcel.SaveListViewInFile(pList, filePath);
                System.Windows.Forms.MessageBox.Show("File successfully saved.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("There is no records to save.");
            }
        }
        /// <summary>
        /// strBaseName is the base name without ".sst", as listed by FindOnlineSavedFiles. The same
        /// folder rules apply as in SaveOnlineData.
        /// </summary>
        public void LoadOnlineData(ref System.Windows.Forms.ListView pList, string strBaseName, string SerialNo)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "OnlinDatas");

            SerialNo = SerialNo.Trim();
            string serialFolder = System.IO.Path.Combine(dataFolder, SerialNo);

            System.IO.DirectoryInfo serialDir = new System.IO.DirectoryInfo(serialFolder);

            // A missing serial folder and a missing file give the same message.
            if (!serialDir.Exists)
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
                return;
            }

            string strFileName = strBaseName + ".sst";
            string filePath = System.IO.Path.Combine(serialFolder, strFileName);

            if (System.IO.File.Exists(filePath))
            {
                ExcelExporter oExcelIn = new ExcelExporter();
                // LoadlistView fills pList from the file; no success message is shown here, unlike
                // LoadReportData.
                oExcelIn.LoadlistView(ref pList, filePath);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
            }
        }
        /// <summary>
        /// Uses the same lookup as LoadOnlineData, but loads the file into DataScr through
        /// LoadDataSource instead of into a list view; failures give the same messages, and success
        /// shows none.
        /// </summary>
        public void LoadOnlineDataInDataSource(ref DataSource DataScr, string strBaseName, string SerialNo)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "OnlinDatas");

            SerialNo = SerialNo.Trim();
            string serialFolder = System.IO.Path.Combine(dataFolder, SerialNo);

            System.IO.DirectoryInfo serialDir = new System.IO.DirectoryInfo(serialFolder);

            if (!serialDir.Exists)
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
                return;
            }

            string strFileName = strBaseName + ".sst";
            string filePath = System.IO.Path.Combine(serialFolder, strFileName);

            if (System.IO.File.Exists(filePath))
            {
                ExcelExporter oExcelIn = new ExcelExporter();
                oExcelIn.LoadDataSource(ref DataScr, filePath);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
            }
        }

        /// <summary>
        /// Saves pList to strBaseName.sst in the serial folder under Datas, so saving again under
        /// the same base name reuses one path rather than adding a file.
        /// </summary>
        public void SaveReportData(string strBaseName,System.Windows.Forms.ListView pList, string SerialNo)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "Datas");
     
            SerialNo = SerialNo.Trim();
            string serialFolder = System.IO.Path.Combine(dataFolder, SerialNo);

            System.IO.DirectoryInfo serialDir = new System.IO.DirectoryInfo(serialFolder);

            if (!serialDir.Exists)
            {
                serialDir.Create();
            }
          

            string strFileName = strBaseName + ".sst";
            string filePath = System.IO.Path.Combine(serialFolder, strFileName);

            // Here the file is created before the row check, so an empty list still leaves an
            // empty .sst behind, unlike in SaveOnlineData.
            if (!System.IO.File.Exists(filePath))
            {
                using (FileStream fs = File.Create(filePath))
                {
                    fs.Close();
                }
            }
            if (pList.Items.Count > 0)
            {
                ExcelExporter oExcel = new ExcelExporter();
                oExcel.SaveListViewInFile(pList, filePath);
                System.Windows.Forms.MessageBox.Show("File successfully saved.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("There is no records to save.");
            }
        }
      
        /// <summary>
        /// Loads strBaseName.sst from the serial folder under Datas into pList, with the same
        /// folder and file checks as LoadOnlineData, and confirms success in a message box.
        /// </summary>
        public void LoadReportData(ref System.Windows.Forms.ListView pList, string strBaseName, string SerialNo)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "Datas");

            SerialNo = SerialNo.Trim();
            string serialFolder = System.IO.Path.Combine(dataFolder, SerialNo);

            System.IO.DirectoryInfo serialDir = new System.IO.DirectoryInfo(serialFolder);

            if (!serialDir.Exists)
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
                return;
            }

            string strFileName = strBaseName + ".sst";
            string filePath = System.IO.Path.Combine(serialFolder, strFileName);

            if (System.IO.File.Exists(filePath) )
            {
                ExcelExporter oExcelIn = new ExcelExporter();
                oExcelIn.LoadlistView(ref pList, filePath);
                System.Windows.Forms.MessageBox.Show("File successfully Loaded.");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File does not exist.");
            }
        }

        /// <summary>
        /// Adds one row to pList for each .sst file in a serial folder under OnlinDatas; pList is
        /// not cleared here, so calling twice lists each file twice.
        /// </summary>
        public void FindOnlineSavedFiles(ref System.Windows.Forms.ListView pList)
        {
            string RoamingDIrectorypath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dataFolder = System.IO.Path.Combine(RoamingDIrectorypath, "OnlinDatas");

            System.IO.DirectoryInfo dataDir = new System.IO.DirectoryInfo(dataFolder);
            if (dataDir.Exists)
            {
                // Only the serial folders directly under OnlinDatas are scanned; .sst files in
                // OnlinDatas itself or in deeper folders are not listed.
                IEnumerable<string> Directories = System.IO.Directory.GetDirectories(dataFolder);
                foreach (string dir in Directories)
                {
                    foreach (var fi in System.IO.Directory.GetFiles(dir, "*.sst"))
                    {

                        // Splitting on both separator kinds leaves the bare file name as the last
                        // piece.
                        string[] strNameArr = fi.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                        int count = strNameArr.Length;
                        string fileName = "";
                        if (count > 0)
                        {
                            fileName = strNameArr[count - 1];
                        }
                        else
                        {
                            fileName = strNameArr[0];
                        }
                        // Example: lvData-year_month_day_9_5_3-S1.sst becomes the columns lvData,
                        // year_month_day_9_5_3 and "S1 ", since replacing the extension with a
                        // space leaves that space on the last column. A list name or serial
                        // containing a hyphen adds extra columns.
                        fileName = fileName.Replace(".sst", " ");
                        string[] columns = fileName.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(columns);
                        pList.Items.Add(item);
                    }
                }
            }
        }
    }
}
