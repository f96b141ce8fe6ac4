/*
 * Shows a dialog that lists records saved during online capture, and on double-click loads one
 * into ArrayDataSource for graphing. Load asks a FileManager to fill the list view. The
 * double-click handler reads the row's three columns and builds a base name from them. After a
 * second FileManager loads the data, the handler pads the Y range from YD0 and YD1, picks a grid
 * step, and sets a title and Y label from substrings of the file name. ArrayDataSource and nMode
 * are public, so a caller can read the result once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyviLio
{
    /// <summary>
    /// Lists records saved during online capture and loads a double-clicked record into
    /// ArrayDataSource with a Y range, grid step, title and axis label.
    /// </summary>
    public class DisplayDataForGraph : Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel Report_OnlineSaved_Panel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Details view with columns in the order file name, date-time, serial number; the
        /// double-click handler reads SubItems[1] and SubItems[2] by that position, so reordering
        /// the columns changes what it reads.
        /// </summary>
        private System.Windows.Forms.ListView LIST_VIEW_ONLINE_SAVED_DATA;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.ColumnHeader DateTime;
        private System.Windows.Forms.ColumnHeader SERIAL_NUMBER;
        private System.Windows.Forms.Button BUTTON_OK;      
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Passed by ref to the loader, which can therefore assign a different instance; read this
        /// field after the dialog closes rather than keeping an earlier reference.
        /// </summary>
        public DataSource ArrayDataSource;

        /// <summary>
        /// Releases the designer container only when called from Dispose(), then lets Form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer panel fills the form and the list is anchored on all four sides, so only the
        /// list grows with the window. BUTTON_OK carries DialogResult.OK, so clicking it closes the
        /// form with OK apart from its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.Report_OnlineSaved_Panel = new System.Windows.Forms.Panel();
            this.BUTTON_OK = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LIST_VIEW_ONLINE_SAVED_DATA = new System.Windows.Forms.ListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.DateTime = new System.Windows.Forms.ColumnHeader();
            this.SERIAL_NUMBER = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.Report_OnlineSaved_Panel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Report_OnlineSaved_Panel
            // 
            this.Report_OnlineSaved_Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Report_OnlineSaved_Panel.Controls.Add(this.label1);
            this.Report_OnlineSaved_Panel.Controls.Add(this.BUTTON_OK);
            this.Report_OnlineSaved_Panel.Controls.Add(this.panel2);
            this.Report_OnlineSaved_Panel.Controls.Add(this.LIST_VIEW_ONLINE_SAVED_DATA);
            this.Report_OnlineSaved_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Report_OnlineSaved_Panel.Location = new System.Drawing.Point(0, 0);
            this.Report_OnlineSaved_Panel.Name = "Report_OnlineSaved_Panel";
            this.Report_OnlineSaved_Panel.Size = new System.Drawing.Size(786, 398);
            this.Report_OnlineSaved_Panel.TabIndex = 4;
            // 
            // BUTTON_OK
            // 
            this.BUTTON_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BUTTON_OK.Location = new System.Drawing.Point(12, 365);
            this.BUTTON_OK.Name = "BUTTON_OK";
            this.BUTTON_OK.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_OK.TabIndex = 3;
            this.BUTTON_OK.Text = "Close";
            this.BUTTON_OK.UseVisualStyleBackColor = true;
            this.BUTTON_OK.Click += new System.EventHandler(this.BUTTON_OK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(11, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(763, 36);
            this.panel2.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label6.Location = new System.Drawing.Point(296, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(359, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "To view Records detail select an item and double click on it";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(8, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(268, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Records saved during online data capturing";
            // 
            // LIST_VIEW_ONLINE_SAVED_DATA
            // 
            this.LIST_VIEW_ONLINE_SAVED_DATA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LIST_VIEW_ONLINE_SAVED_DATA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.DateTime,
            this.SERIAL_NUMBER});
            this.LIST_VIEW_ONLINE_SAVED_DATA.FullRowSelect = true;
            this.LIST_VIEW_ONLINE_SAVED_DATA.GridLines = true;
            this.LIST_VIEW_ONLINE_SAVED_DATA.Location = new System.Drawing.Point(11, 45);
            this.LIST_VIEW_ONLINE_SAVED_DATA.MultiSelect = false;
            this.LIST_VIEW_ONLINE_SAVED_DATA.Name = "LIST_VIEW_ONLINE_SAVED_DATA";
            this.LIST_VIEW_ONLINE_SAVED_DATA.Size = new System.Drawing.Size(761, 314);
            this.LIST_VIEW_ONLINE_SAVED_DATA.TabIndex = 1;
            this.LIST_VIEW_ONLINE_SAVED_DATA.UseCompatibleStateImageBehavior = false;
            this.LIST_VIEW_ONLINE_SAVED_DATA.View = System.Windows.Forms.View.Details;
            this.LIST_VIEW_ONLINE_SAVED_DATA.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LIST_VIEW_ONLINE_SAVED_DATA_MouseDoubleClick);
            // 
            // FileName
            // 
            this.FileName.Text = "File Name";
            this.FileName.Width = 247;
            // 
            // DateTime
            // 
            this.DateTime.Text = "Date and Time";
            this.DateTime.Width = 278;
            // 
            // SERIAL_NUMBER
            // 
            this.SERIAL_NUMBER.Text = "Serial Number";
            this.SERIAL_NUMBER.Width = 280;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(216, 365);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(359, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "To view Records detail select an item and double click on it";
            // 
            // DisplayDataForGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 398);
            this.Controls.Add(this.Report_OnlineSaved_Panel);
            this.Name = "DisplayDataForGraph";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Show Saved Data";
            this.Load += new System.EventHandler(this.DisplayDataForGraph_Load);
            this.Report_OnlineSaved_Panel.ResumeLayout(false);
            this.Report_OnlineSaved_Panel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Starts empty and holds the file name of the most recently double-clicked row; the label
        /// chain tests it with case-sensitive substring matches.
        /// </summary>
        public string nMode="";

        /// <summary>
        /// ArrayDataSource is created here, before Load or any double-click, so the handler never
        /// passes a null field to the loader.
        /// </summary>
        public DisplayDataForGraph()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ArrayDataSource = new DataSource();
        }

        private void DisplayDataForGraph_Load(object sender, EventArgs e)
        {
            FileManager MngrObj = new FileManager();
            // Fills the list with file name, date-time and serial number columns, which the
            // double-click handler reads by index.
            MngrObj.FindOnlineSavedFiles(ref LIST_VIEW_ONLINE_SAVED_DATA);
        }

        /// <summary>
        /// The button already returns OK through its DialogResult; this Close ends the dialog the
        /// same way.
        /// </summary>
        private void BUTTON_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LIST_VIEW_ONLINE_SAVED_DATA_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // MultiSelect is off, so the selection holds at most one item.
            System.Windows.Forms.ListViewItem file = LIST_VIEW_ONLINE_SAVED_DATA.SelectedItems[0];
            // Column 0 is the item text; columns 1 and 2 are sub-items.
            string FILENAME = file.Text;
            string FILE_DATE_TIME = file.SubItems[1].Text;
            string FILE_SERIAL_NUMBER = file.SubItems[2].Text;

            string cap = " ";
            // The serial is trimmed before use, so the path, the length check and the title all
            // use the same value.
            FILE_SERIAL_NUMBER = FILE_SERIAL_NUMBER.Trim();
            // The loader locates the record by this name, for example name A, date D and serial S
            // give "A-D-S".
            string baseName = FILENAME + "-" + FILE_DATE_TIME + "-" + FILE_SERIAL_NUMBER;
            nMode = FILENAME;
            string[] DATETIME = FILE_DATE_TIME.Split('_');
            // The date-time column must split on '_' into at least six parts, or this throws.
            // Parts a_b_c_d_e_f become "a-b-c:d:e:f".
            string DateStr = DATETIME[0]+ "-" + DATETIME[1] + "-" + DATETIME[2] + ":" + DATETIME[3] + ":" + DATETIME[4] +":" +DATETIME[5] ;

            // The first channel tag found in the file name is used. A name with no tag gets a
            // single space.
            if (FILENAME.Contains("CH1"))
                cap = "CH1";
            else if (FILENAME.Contains("CH2"))
                cap = "CH2";
            else if (FILENAME.Contains("CH3"))
                cap = "CH3";
            else if (FILENAME.Contains("CH4"))
                cap = "CH4";
            else
                cap = " ";

            // Serial numbers of two characters or fewer after trimming are rejected without
            // loading.
            if (FILE_SERIAL_NUMBER.Length > 2)
            {          
                FileManager MngrObj = new FileManager();
                // YD0 and YD1 are read only after this call, so the range below reflects the
                // loaded record.
                MngrObj.LoadOnlineDataInDataSource (ref ArrayDataSource, baseName, FILE_SERIAL_NUMBER);

                double YD0 = ArrayDataSource.YD0;
                double YD1 = ArrayDataSource.YD1;

                // Max and Min make the result independent of whether YD0 or YD1 is larger.
                double MaxY = Math.Max(YD0, YD1);
                double MinY = Math.Min(YD0, YD1);

                double Range = MaxY - MinY;
                // Adds 20% headroom above and below. Equal YD0 and YD1 give a range of 0, which
                // adds nothing here and falls to the ±5 widening.
                MaxY = MaxY + (Range * 0.2);
                MinY = MinY - (Range * 0.2);

                Range = MaxY - MinY;

                // The cast binds to Range before the division, so this is integer division of the
                // truncated range. For example, YD0 = 10 and YD1 = 110 pad to 140, giving a grid
                // step of 7. Any padded range under 20 gives 0, which is raised to 1 below.
                int GridDistY = (int)Range / 20;
                if (GridDistY < 1)
                {
                    GridDistY = 1;
                    // This tests the padded range, not the raw one. For example, 7.2 and 7.8 pad
                    // to 0.84, so the display is widened by 5 on each side.
                    if (Range < 10)
                    {
                        MaxY = MaxY + 5;
                        MinY = MinY - 5;
                    }
                }
                // The padded doubles are narrowed to float here.
                ArrayDataSource.SetDisplayRangeY((float)MinY, (float)MaxY);
                // This step may still be replaced in the pH branch below.
                ArrayDataSource.SetGridDistanceY(GridDistY);

                // The first substring match in this chain wins, so branch order decides the label
                // when a name holds several keys.
                if (nMode.Contains("pH"))
                {
                    ArrayDataSource.Name = " Graph for pH " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "pH";
                    // A MaxY of exactly 15 matches neither test and keeps the grid step computed
                    // above.
                    if (MaxY < 15)
                    {
                        // For example, YD0 = 4 and YD1 = 10 pad to a MaxY of 11.2, so the step
                        // becomes 1.
                        ArrayDataSource.SetGridDistanceY(1);
                    }
                    else if (MaxY > 15)
                    {
                        ArrayDataSource.SetGridDistanceY(2);
                    }
                }
                else if (nMode.Contains("mV"))
                {
                    ArrayDataSource.Name = " Graph for mV " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "mV";
                }
                else if (nMode.Contains("ION"))
                {
                    ArrayDataSource.Name = " Graph for ION " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "ION";
                }
                else if (nMode.Contains("DO"))
                {
                    ArrayDataSource.Name = " Graph for DO " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "DO";
                }
                else if (nMode.Contains("BOD"))
                {
                    ArrayDataSource.Name = " Graph for BOD " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "BOD";
                }
                else if (nMode.Contains("OUR") && !nMode.Contains("SOUR"))
                {
                    // Every name containing SOUR also contains OUR, so the exclusion above is what
                    // lets SOUR names reach the next branch.
                    ArrayDataSource.Name = " Graph for OUR " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "OUR";
                }
                else if (nMode.Contains("SOUR"))
                {
                    ArrayDataSource.Name = " Graph for SOUR " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "SOUR";
                }
                else if (nMode.Contains("Cond"))
                {
                    ArrayDataSource.Name = " Graph for Conductivity " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "Conductivity";
                }
                else if(nMode.Contains("Sal"))
                {
                    ArrayDataSource.Name = " Graph for Salinity " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "Salinity";
                }
                else if(nMode.Contains("Res"))
                {
                    ArrayDataSource.Name = " Graph for Resistivity " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "Resistivity";
                }
                else if (nMode.Contains("TDS"))
                {
                    // A name matching none of the keys keeps whatever Name and GraphYLabel the
                    // loader left, though the range and grid step are still set.
                    ArrayDataSource.Name = " Graph for TDS " + cap + ", Data Captured on " + DateStr + ", Serial Number " + FILE_SERIAL_NUMBER;
                    ArrayDataSource.GraphYLabel = "TDS";
                }
            }
            else
            {
                // Nothing is loaded, so ArrayDataSource keeps its earlier contents.
                MessageBox.Show("Invalid Serial number, Data loading Aborted");
            }
            // The caller receives OK whether the load succeeded or was aborted.
            this.DialogResult = DialogResult.OK;
            // Closing after each double-click means only one record can be loaded per showing of
            // the dialog.
            Close();
        }
    }
}
