namespace TelveNix
{
    partial class NorritroUCReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Report_Graph_Panel = new System.Windows.Forms.Panel();
            this.Button_Graph_Apply = new System.Windows.Forms.Button();
            this.Report_Caldata_Panel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TEXTBOX_COMPANY_NAME = new System.Windows.Forms.TextBox();
            this.LABEL_COMPANY_NAME = new System.Windows.Forms.Label();
            this.TEXTBOX_USERID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TEXT_BOX_METERMODEL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TEXT_BOX_SERIAL_NO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Button_Export_STD = new System.Windows.Forms.Button();
            this.Button_STD_Apply = new System.Windows.Forms.Button();
            this.Combo_STD_ModeSelection = new System.Windows.Forms.ComboBox();
            this.label_Report_CalData = new System.Windows.Forms.Label();
            this.Report_CalViewList = new System.Windows.Forms.ListView();
            this.Report_LogData_Panel = new System.Windows.Forms.Panel();
            this.BUTTON_LOAD_DATA = new System.Windows.Forms.Button();
            this.BUTTON_SAVE_DATA = new System.Windows.Forms.Button();
            this.Button_Export_Report = new System.Windows.Forms.Button();
            this.Button_Report_Apply = new System.Windows.Forms.Button();
            this.Combo_Report_ModeSelection = new System.Windows.Forms.ComboBox();
            this.label_Report_Logdata = new System.Windows.Forms.Label();
            this.Report_LogListView = new System.Windows.Forms.ListView();
            this.Report_OnlineSaved_Panel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DELETE_All_RECORDS = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.LIST_VIEW_ONLINE_SAVED_DATA = new System.Windows.Forms.ListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.DateTime = new System.Windows.Forms.ColumnHeader();
            this.SERIAL_NUMBER = new System.Windows.Forms.ColumnHeader();
            this.Report_Graph_Panel.SuspendLayout();
            this.Report_Caldata_Panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Report_LogData_Panel.SuspendLayout();
            this.Report_OnlineSaved_Panel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Report_Graph_Panel
            // 
            this.Report_Graph_Panel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Report_Graph_Panel.Controls.Add(this.Button_Graph_Apply);
            this.Report_Graph_Panel.Location = new System.Drawing.Point(691, 10);
            this.Report_Graph_Panel.Name = "Report_Graph_Panel";
            this.Report_Graph_Panel.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.Report_Graph_Panel.Size = new System.Drawing.Size(157, 129);
            this.Report_Graph_Panel.TabIndex = 2;
            // 
            // Button_Graph_Apply
            // 
            this.Button_Graph_Apply.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Button_Graph_Apply.Location = new System.Drawing.Point(11, 4);
            this.Button_Graph_Apply.Name = "Button_Graph_Apply";
            this.Button_Graph_Apply.Size = new System.Drawing.Size(130, 23);
            this.Button_Graph_Apply.TabIndex = 0;
            this.Button_Graph_Apply.Text = "Select Data to Plot";
            this.Button_Graph_Apply.UseVisualStyleBackColor = true;
            this.Button_Graph_Apply.Click += new System.EventHandler(this.Button_Graph_Apply_Click);
            // 
            // Report_Caldata_Panel
            // 
            this.Report_Caldata_Panel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Report_Caldata_Panel.Controls.Add(this.panel1);
            this.Report_Caldata_Panel.Controls.Add(this.Button_Export_STD);
            this.Report_Caldata_Panel.Controls.Add(this.Button_STD_Apply);
            this.Report_Caldata_Panel.Controls.Add(this.Combo_STD_ModeSelection);
            this.Report_Caldata_Panel.Controls.Add(this.label_Report_CalData);
            this.Report_Caldata_Panel.Controls.Add(this.Report_CalViewList);
            this.Report_Caldata_Panel.Location = new System.Drawing.Point(26, 145);
            this.Report_Caldata_Panel.Name = "Report_Caldata_Panel";
            this.Report_Caldata_Panel.Size = new System.Drawing.Size(836, 272);
            this.Report_Caldata_Panel.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.panel1.Controls.Add(this.TEXTBOX_COMPANY_NAME);
            this.panel1.Controls.Add(this.LABEL_COMPANY_NAME);
            this.panel1.Controls.Add(this.TEXTBOX_USERID);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.TEXT_BOX_METERMODEL);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TEXT_BOX_SERIAL_NO);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(13, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(809, 144);
            this.panel1.TabIndex = 8;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // TEXTBOX_COMPANY_NAME
            // 
            this.TEXTBOX_COMPANY_NAME.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.TEXTBOX_COMPANY_NAME.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.TEXTBOX_COMPANY_NAME.Location = new System.Drawing.Point(509, 75);
            this.TEXTBOX_COMPANY_NAME.Name = "TEXTBOX_COMPANY_NAME";
            this.TEXTBOX_COMPANY_NAME.ReadOnly = true;
            this.TEXTBOX_COMPANY_NAME.Size = new System.Drawing.Size(259, 20);
            this.TEXTBOX_COMPANY_NAME.TabIndex = 13;
            // 
            // LABEL_COMPANY_NAME
            // 
            this.LABEL_COMPANY_NAME.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LABEL_COMPANY_NAME.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_COMPANY_NAME.ForeColor = System.Drawing.Color.Blue;
            this.LABEL_COMPANY_NAME.Location = new System.Drawing.Point(365, 75);
            this.LABEL_COMPANY_NAME.Name = "LABEL_COMPANY_NAME";
            this.LABEL_COMPANY_NAME.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LABEL_COMPANY_NAME.Size = new System.Drawing.Size(133, 23);
            this.LABEL_COMPANY_NAME.TabIndex = 12;
            this.LABEL_COMPANY_NAME.Text = "Company Name";
            this.LABEL_COMPANY_NAME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TEXTBOX_USERID
            // 
            this.TEXTBOX_USERID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.TEXTBOX_USERID.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.TEXTBOX_USERID.Location = new System.Drawing.Point(509, 21);
            this.TEXTBOX_USERID.Name = "TEXTBOX_USERID";
            this.TEXTBOX_USERID.ReadOnly = true;
            this.TEXTBOX_USERID.Size = new System.Drawing.Size(117, 20);
            this.TEXTBOX_USERID.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(432, 21);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(67, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "User ID";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TEXT_BOX_METERMODEL
            // 
            this.TEXT_BOX_METERMODEL.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.TEXT_BOX_METERMODEL.Location = new System.Drawing.Point(118, 78);
            this.TEXT_BOX_METERMODEL.Name = "TEXT_BOX_METERMODEL";
            this.TEXT_BOX_METERMODEL.ReadOnly = true;
            this.TEXT_BOX_METERMODEL.Size = new System.Drawing.Size(259, 20);
            this.TEXT_BOX_METERMODEL.TabIndex = 5;
            this.TEXT_BOX_METERMODEL.TextChanged += new System.EventHandler(this.MeterModel_TextChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(9, 78);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(99, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Meter Model";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TEXT_BOX_SERIAL_NO
            // 
            this.TEXT_BOX_SERIAL_NO.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.TEXT_BOX_SERIAL_NO.Location = new System.Drawing.Point(118, 21);
            this.TEXT_BOX_SERIAL_NO.Name = "TEXT_BOX_SERIAL_NO";
            this.TEXT_BOX_SERIAL_NO.ReadOnly = true;
            this.TEXT_BOX_SERIAL_NO.Size = new System.Drawing.Size(117, 20);
            this.TEXT_BOX_SERIAL_NO.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(35, 21);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Serial No";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Button_Export_STD
            // 
            this.Button_Export_STD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Button_Export_STD.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Button_Export_STD.Location = new System.Drawing.Point(665, 3);
            this.Button_Export_STD.Name = "Button_Export_STD";
            this.Button_Export_STD.Size = new System.Drawing.Size(158, 23);
            this.Button_Export_STD.TabIndex = 7;
            this.Button_Export_STD.Text = "Export to MS-Excel Sheet";
            this.Button_Export_STD.UseVisualStyleBackColor = true;
            this.Button_Export_STD.Click += new System.EventHandler(this.Button_Export_STD_Click);
            // 
            // Button_STD_Apply
            // 
            this.Button_STD_Apply.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Button_STD_Apply.Location = new System.Drawing.Point(122, 3);
            this.Button_STD_Apply.Name = "Button_STD_Apply";
            this.Button_STD_Apply.Size = new System.Drawing.Size(99, 23);
            this.Button_STD_Apply.TabIndex = 6;
            this.Button_STD_Apply.Text = "Get Std Data";
            this.Button_STD_Apply.UseVisualStyleBackColor = true;
            this.Button_STD_Apply.Click += new System.EventHandler(this.Button_STD_Apply_Click);
            // 
            // Combo_STD_ModeSelection
            // 
            this.Combo_STD_ModeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_STD_ModeSelection.FormattingEnabled = true;
            this.Combo_STD_ModeSelection.Items.AddRange(new object[] {
            "pH1",
            "mV1",
            "ION1",
            "pH2",
            "mV2",
            "ION2",
            "DO",
            "BOD",
            "OUR",
            "SOUR",
            "COND",
            "RES",
            "SAL",
            "TDS",
            ""});
            this.Combo_STD_ModeSelection.Location = new System.Drawing.Point(11, 3);
            this.Combo_STD_ModeSelection.Name = "Combo_STD_ModeSelection";
            this.Combo_STD_ModeSelection.Size = new System.Drawing.Size(101, 21);
            this.Combo_STD_ModeSelection.TabIndex = 5;
            this.Combo_STD_ModeSelection.SelectedIndexChanged += new System.EventHandler(this.Combo_STD_ModeSelection_SelectedIndexChanged);
            // 
            // label_Report_CalData
            // 
            this.label_Report_CalData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label_Report_CalData.BackColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label_Report_CalData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Report_CalData.ForeColor = System.Drawing.Color.Gold;
            this.label_Report_CalData.Location = new System.Drawing.Point(12, 37);
            this.label_Report_CalData.Name = "label_Report_CalData";
            this.label_Report_CalData.Size = new System.Drawing.Size(811, 25);
            this.label_Report_CalData.TabIndex = 2;
            this.label_Report_CalData.Text = "Standardization  Data ";
            this.label_Report_CalData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Report_CalViewList
            // 
            this.Report_CalViewList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Report_CalViewList.GridLines = true;
            this.Report_CalViewList.Location = new System.Drawing.Point(12, 214);
            this.Report_CalViewList.Name = "Report_CalViewList";
            this.Report_CalViewList.Size = new System.Drawing.Size(811, 47);
            this.Report_CalViewList.TabIndex = 0;
            this.Report_CalViewList.UseCompatibleStateImageBehavior = false;
            this.Report_CalViewList.View = System.Windows.Forms.View.Details;
            // 
            // Report_LogData_Panel
            // 
            this.Report_LogData_Panel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Report_LogData_Panel.Controls.Add(this.BUTTON_LOAD_DATA);
            this.Report_LogData_Panel.Controls.Add(this.BUTTON_SAVE_DATA);
            this.Report_LogData_Panel.Controls.Add(this.Button_Export_Report);
            this.Report_LogData_Panel.Controls.Add(this.Button_Report_Apply);
            this.Report_LogData_Panel.Controls.Add(this.Combo_Report_ModeSelection);
            this.Report_LogData_Panel.Controls.Add(this.label_Report_Logdata);
            this.Report_LogData_Panel.Controls.Add(this.Report_LogListView);
            this.Report_LogData_Panel.Location = new System.Drawing.Point(26, 13);
            this.Report_LogData_Panel.Name = "Report_LogData_Panel";
            this.Report_LogData_Panel.Size = new System.Drawing.Size(659, 126);
            this.Report_LogData_Panel.TabIndex = 0;
            // 
            // BUTTON_LOAD_DATA
            // 
            this.BUTTON_LOAD_DATA.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.BUTTON_LOAD_DATA.Location = new System.Drawing.Point(367, 4);
            this.BUTTON_LOAD_DATA.Name = "BUTTON_LOAD_DATA";
            this.BUTTON_LOAD_DATA.Size = new System.Drawing.Size(105, 23);
            this.BUTTON_LOAD_DATA.TabIndex = 7;
            this.BUTTON_LOAD_DATA.Text = "Get PC Data";
            this.BUTTON_LOAD_DATA.UseVisualStyleBackColor = true;
            this.BUTTON_LOAD_DATA.Click += new System.EventHandler(this.BUTTON_LOAD_DATA_Click);
            // 
            // BUTTON_SAVE_DATA
            // 
            this.BUTTON_SAVE_DATA.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.BUTTON_SAVE_DATA.Location = new System.Drawing.Point(259, 4);
            this.BUTTON_SAVE_DATA.Name = "BUTTON_SAVE_DATA";
            this.BUTTON_SAVE_DATA.Size = new System.Drawing.Size(105, 23);
            this.BUTTON_SAVE_DATA.TabIndex = 6;
            this.BUTTON_SAVE_DATA.Text = "Save Data to PC";
            this.BUTTON_SAVE_DATA.UseVisualStyleBackColor = true;
            this.BUTTON_SAVE_DATA.Click += new System.EventHandler(this.BUTTON_SAVE_DATA_Click);
            // 
            // Button_Export_Report
            // 
            this.Button_Export_Report.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Button_Export_Report.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Button_Export_Report.Location = new System.Drawing.Point(492, 4);
            this.Button_Export_Report.Name = "Button_Export_Report";
            this.Button_Export_Report.Size = new System.Drawing.Size(153, 23);
            this.Button_Export_Report.TabIndex = 5;
            this.Button_Export_Report.Text = "Export to MS-Excel Sheet";
            this.Button_Export_Report.UseVisualStyleBackColor = true;
            this.Button_Export_Report.Click += new System.EventHandler(this.Button_Export_Report_Click);
            // 
            // Button_Report_Apply
            // 
            this.Button_Report_Apply.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Button_Report_Apply.Location = new System.Drawing.Point(122, 4);
            this.Button_Report_Apply.Name = "Button_Report_Apply";
            this.Button_Report_Apply.Size = new System.Drawing.Size(99, 23);
            this.Button_Report_Apply.TabIndex = 4;
            this.Button_Report_Apply.Text = "Get Meter Data";
            this.Button_Report_Apply.UseVisualStyleBackColor = true;
            this.Button_Report_Apply.Click += new System.EventHandler(this.Button_Report_Apply_Click);
            // 
            // Combo_Report_ModeSelection
            // 
            this.Combo_Report_ModeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_Report_ModeSelection.FormattingEnabled = true;
            this.Combo_Report_ModeSelection.Items.AddRange(new object[] {
            "pH1",
            "ION1",
            "mV1",
            "pH2",
            "ION2",
            "mV2",
            "DO",
            "BOD",
            "OUR",
            "SOUR",
            "COND",
            "RES",
            "SAL",
            "TDS"});
            this.Combo_Report_ModeSelection.Location = new System.Drawing.Point(11, 4);
            this.Combo_Report_ModeSelection.Name = "Combo_Report_ModeSelection";
            this.Combo_Report_ModeSelection.Size = new System.Drawing.Size(101, 21);
            this.Combo_Report_ModeSelection.TabIndex = 2;
            this.Combo_Report_ModeSelection.SelectedIndexChanged += new System.EventHandler(this.Combo_Report_ModeSelection_SelectedIndexChanged);
            // 
            // label_Report_Logdata
            // 
            this.label_Report_Logdata.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label_Report_Logdata.BackColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.label_Report_Logdata.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Report_Logdata.ForeColor = System.Drawing.Color.Gold;
            this.label_Report_Logdata.Location = new System.Drawing.Point(11, 36);
            this.label_Report_Logdata.Name = "label_Report_Logdata";
            this.label_Report_Logdata.Size = new System.Drawing.Size(634, 25);
            this.label_Report_Logdata.TabIndex = 1;
            this.label_Report_Logdata.Text = "Log Data ";
            this.label_Report_Logdata.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Report_LogListView
            // 
            this.Report_LogListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Report_LogListView.Font = new System.Drawing.Font("Rockwell", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Report_LogListView.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Report_LogListView.GridLines = true;
            this.Report_LogListView.Location = new System.Drawing.Point(11, 62);
            this.Report_LogListView.Name = "Report_LogListView";
            this.Report_LogListView.Size = new System.Drawing.Size(634, 55);
            this.Report_LogListView.TabIndex = 0;
            this.Report_LogListView.UseCompatibleStateImageBehavior = false;
            this.Report_LogListView.View = System.Windows.Forms.View.Details;
            // 
            // Report_OnlineSaved_Panel
            // 
            this.Report_OnlineSaved_Panel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Report_OnlineSaved_Panel.Controls.Add(this.panel2);
            this.Report_OnlineSaved_Panel.Controls.Add(this.LIST_VIEW_ONLINE_SAVED_DATA);
            this.Report_OnlineSaved_Panel.Location = new System.Drawing.Point(26, 423);
            this.Report_OnlineSaved_Panel.Name = "Report_OnlineSaved_Panel";
            this.Report_OnlineSaved_Panel.Size = new System.Drawing.Size(836, 121);
            this.Report_OnlineSaved_Panel.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.DELETE_All_RECORDS);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Location = new System.Drawing.Point(11, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(811, 36);
            this.panel2.TabIndex = 2;
            // 
            // DELETE_All_RECORDS
            // 
            this.DELETE_All_RECORDS.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.DELETE_All_RECORDS.Location = new System.Drawing.Point(654, 6);
            this.DELETE_All_RECORDS.Name = "DELETE_All_RECORDS";
            this.DELETE_All_RECORDS.Size = new System.Drawing.Size(121, 23);
            this.DELETE_All_RECORDS.TabIndex = 2;
            this.DELETE_All_RECORDS.Text = "Delete all Records";
            this.DELETE_All_RECORDS.UseVisualStyleBackColor = true;
            this.DELETE_All_RECORDS.Click += new System.EventHandler(this.DELETE_All_RECORDS_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label6.Location = new System.Drawing.Point(11, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(318, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "To view Records detail, Select and double click on it";
            // 
            // LIST_VIEW_ONLINE_SAVED_DATA
            // 
            this.LIST_VIEW_ONLINE_SAVED_DATA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.LIST_VIEW_ONLINE_SAVED_DATA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.DateTime,
            this.SERIAL_NUMBER});
            this.LIST_VIEW_ONLINE_SAVED_DATA.FullRowSelect = true;
            this.LIST_VIEW_ONLINE_SAVED_DATA.GridLines = true;
            this.LIST_VIEW_ONLINE_SAVED_DATA.Location = new System.Drawing.Point(11, 45);
            this.LIST_VIEW_ONLINE_SAVED_DATA.MultiSelect = false;
            this.LIST_VIEW_ONLINE_SAVED_DATA.Name = "LIST_VIEW_ONLINE_SAVED_DATA";
            this.LIST_VIEW_ONLINE_SAVED_DATA.Size = new System.Drawing.Size(811, 73);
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
            // NorritroUCReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.Report_OnlineSaved_Panel);
            this.Controls.Add(this.Report_Graph_Panel);
            this.Controls.Add(this.Report_Caldata_Panel);
            this.Controls.Add(this.Report_LogData_Panel);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Name = "NorritroUCReport";
            this.Size = new System.Drawing.Size(870, 672);
            this.Report_Graph_Panel.ResumeLayout(false);
            this.Report_Caldata_Panel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Report_LogData_Panel.ResumeLayout(false);
            this.Report_OnlineSaved_Panel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel Report_LogData_Panel;
        private System.Windows.Forms.ListView Report_LogListView;
        private System.Windows.Forms.Panel Report_Caldata_Panel;
        private System.Windows.Forms.ListView Report_CalViewList;
        private System.Windows.Forms.Panel Report_Graph_Panel;
        private System.Windows.Forms.Label label_Report_Logdata;
        private System.Windows.Forms.Label label_Report_CalData;
        private System.Windows.Forms.Button Button_Report_Apply;
        private System.Windows.Forms.ComboBox Combo_Report_ModeSelection;
        private System.Windows.Forms.Button Button_STD_Apply;
        private System.Windows.Forms.ComboBox Combo_STD_ModeSelection;
        private System.Windows.Forms.Button Button_Export_STD;
        private System.Windows.Forms.Button Button_Export_Report;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox TEXTBOX_COMPANY_NAME;
        private System.Windows.Forms.Label LABEL_COMPANY_NAME;
        private System.Windows.Forms.TextBox TEXTBOX_USERID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TEXT_BOX_METERMODEL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TEXT_BOX_SERIAL_NO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BUTTON_LOAD_DATA;
        private System.Windows.Forms.Button BUTTON_SAVE_DATA;
        private System.Windows.Forms.Panel Report_OnlineSaved_Panel;
        private System.Windows.Forms.ListView LIST_VIEW_ONLINE_SAVED_DATA;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.ColumnHeader DateTime;
        private System.Windows.Forms.ColumnHeader SERIAL_NUMBER;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button DELETE_All_RECORDS;
        private System.Windows.Forms.Button Button_Graph_Apply;
    }
}
