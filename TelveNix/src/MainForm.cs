/*
 * Runs the main window of a meter client. The constructor loads saved settings into SysDB and
 * GlobalData and wires device, data and error events. It also creates a nested DataHandler, which
 * receives the meter's responses by id on the thread that delivers them, stores each reading in a
 * per-channel field, throttles it with a countdown and raises OnlineDataReceived or
 * ModeUpdateReceived. Their handlers marshal to the UI thread to pick a single, dual, tri or quad
 * view and feed it readings. Detection and disconnect events switch the core between detection and
 * measurement. Report buttons pause measurement and swap the live view for a report control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel.Design;
using System.Threading;
using System.Runtime.Remoting.Messaging;

using Library.Core;
using Library;
using TelveNix.Properties;
using SyviLio;

namespace TelveNix
{
    public class MainForm : Form
    {
        /// <summary>
        /// Holds the components created with it, timer1 and serialPort1, so Dispose releases them
        /// together with the form.
        /// </summary>
        private IContainer components;
        private Panel TOP_BUTTON_PANEL;
        private Panel panel2;
        private Panel Measurement_Panel;
        private Panel panel5;
        private Panel HEADING_PANEL;
        private Label LABEL_SERIAL_NO_CAPTION;
        /// <summary>
        /// Shows commError. The detection and disconnect handlers set the field and this label
        /// together, so the two match after either handler runs.
        /// </summary>
        private Label Label_Device_Connection_Status;
        private Label LABEL_COMM_STATUS_CAPTION;
        private System.Windows.Forms.Timer timer1;
        private System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// Shows the first word of the meter model after detection. It is cleared only for the two
        /// disconnect codes that also change the status text.
        /// </summary>
        private Label LABEL_MODEL_NAME;
        /// <summary>
        /// Shows the meter serial number after detection, and is cleared under the same two
        /// disconnect codes as the model label.
        /// </summary>
        private Label LABEL_SERIAL_NO;
        private Label label44;
        /// <summary>
        /// Hosts the splash, the four channel views and the report page. The layout and report
        /// handlers add, remove and hide these children rather than creating new hosts.
        /// </summary>
        private Panel Base_Panel;
        private Button BUTTON_COMM_SETUP;
        private Button BUTTON_UPDATE_RATE;
        private Button BUTTON_HELP;
        private Button BUTTON_ABOUT;
        private Panel ReportMenu_Panel;
        private GroupBox Group_Box_ReportMenu;
        /// <summary>
        /// Starts checked in the designer, so the live page is the first page the user sees.
        /// </summary>
        private RadioButton LiveData;
        private RadioButton Radio_Graph;
        private RadioButton Radio_CalData;
        private RadioButton Radio_LogData;
        /// <summary>
        /// Sits in Base_Panel until the first layout switch. Several handlers test
        /// Base_Panel.Controls.Contains(PANEL_SPLASH) to tell whether that first switch has
        /// happened, and the live-data handler puts it back when no meter is known.
        /// </summary>
        private Panel PANEL_SPLASH;
        private Panel panel1;
        private Label LABEL_INFO;
        private RadioButton Radio_Online_SavedData;
        /// <summary>
        /// Raised by DataHandler.Callback on the thread that delivered a response. It carries
        /// CH1–CH4 for a stored reading, or NONE for a new meter identity, and the constructor
        /// attaches DataManager_OnlineDataReceived to handle both cases.
        /// </summary>
        public event MainForm.DataReceivedEventHandler OnlineDataReceived;

        /// <summary>
        /// Raised by DataHandler.Callback only when a channel's mode index changes, and in this
        /// file always with channel NONE. The constructor attaches DataManager_ModeUpdateReceived.
        /// </summary>
        public event MainForm.ModeUpdateHandler ModeUpdateReceived;

        /// <summary>
        /// MainForm_Load passes this event to the communication layer by ref. The constructor
        /// subscribes DeviceManager_MeterDisconnectedEvent to it, the same handler the device and
        /// data managers use.
        /// </summary>
        public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;

        /// <summary>
        /// The images for no meter, the AB model and the XL model. The handlers clear
        /// PANEL_METER_IMAGE before adding one of them, so the panel shows one at a time. XL and AB
        /// are created without a parent and enter the panel only at runtime.
        /// </summary>
        private PictureBox PICTURE_BOX_NONE;
        private Panel PANEL_METER_IMAGE;
        private PictureBox PICTURE_BOX_AB;
        private PictureBox PICTURE_BOX_XL;
        /// <summary>
        /// Disabled in the designer. The detection handler enables it once meter info is present,
        /// and the disconnect handler disables it again.
        /// </summary>
        private Button BUTTON_START_STOP;
        /// <summary>
        /// The channel view made visible by the last layout switch, or null before the first one.
        /// Readings are passed to it, start/stop toggles its EnableUpdate, and ShowReportPage takes
        /// it out of Base_Panel while a report is shown.
        /// </summary>
        private NorritroUCChannel_Base g_CurrentView;
        /// <summary>
        /// Created in the constructor and kept for the form's lifetime. Each view is added to
        /// Base_Panel once and then shown or hidden through Visible, so a layout switch does not
        /// rebuild the control tree.
        /// </summary>
        private NorritroUCChannel_Single View_SChannel;
        private NorritroUCChannel_Dual View_DualChannel;
        private NorritroUCChannel_Tri View_TriChannel;
        private NorritroUCChannel_Quad View_QuChannel;
        /// <summary>
        /// Each is constructed with a reference to this form. ShowReportPage hides all four
        /// whenever a report page is displayed.
        /// </summary>
        private NorritroUCFullScreenListCH1 FullScr_List;
        private NorritroUCFullScreenListCH2 FullScr_List2;
        private NorritroUCFullScreenListCH3 FullScr_List3;
        private NorritroUCFullScreenListCH4 FullScr_List4;
        private ExcelExporter ExcelExporthandler;
        private bool[] BtnStateChange;
        private NorritroUCBase currentControl;
        /// <summary>
        /// The meter from the newest system-check response that passed the same-device check.
        /// Callback writes it on the response thread.
        /// </summary>
        private DeviceData latestConnectedMeter;
        /// <summary>
        /// The meter that Callback compares new system-check responses against. Callback shifts
        /// latestConnectedMeter into it, and the NONE handler copies latestConnectedMeter into it
        /// again on the UI thread.
        /// </summary>
        private DeviceData lastConnectedMeter;
        /// <summary>
        /// Latest forwarded reading for each channel and mode. Callback writes a field just before
        /// it raises OnlineDataReceived for that channel, and DataManager_OnlineDataReceived reads
        /// the field that matches the channel's current device mode.
        /// </summary>
        private pHMeasData pHDataCh1;
        private mVMeasData mVDataCh1;
        private IonMeasData ionDataCh1;
        private pHMeasData pHDataCh2;
        private mVMeasData mVDataCh2;
        private IonMeasData ionDataCh2;
        /// <summary>
        /// Channel 3 keeps one field for each of its four modes, as channel 4 does below. All
        /// fields on a channel share that channel's countdown in DataHandler.
        /// </summary>
        private DOMeasData doDataCh3;
        private BODMeasData bodDataCh3;
        private OURMeasData ourDataCh3;
        private SOURMeasData sourDataCh3;
        private CondMeasData condDataCh4;
        private ResistMeasData resDataCh4;
        private TDSMeasData tdsDataCh4;
        private SalinityMeasData salDataCh4;
        /// <summary>
        /// Created in the constructor. ResetUpdateRate forwards to it so the dialogs can restart
        /// its countdowns.
        /// </summary>
        private MainForm.DataHandler dataHandler;
        /// <summary>
        /// Holds the persisted settings and the runtime channel state. The settings are read from
        /// XML in the constructor and written on a confirmed close or an OK from either settings
        /// dialog. The runtime state is the channel flags and mode indexes that Callback writes and
        /// the layout code reads.
        /// </summary>
        private SystemData SysDB;
        /// <summary>
        /// Reads and writes SysDB as XML, and records the help file location at the end of
        /// construction.
        /// </summary>
        private FileManager fileManager;
        /// <summary>
        /// One tooltip instance, created in the constructor and shared by every hover handler.
        /// </summary>
        private ToolTip norritroToolTip;
        
        /// <summary>
        /// One dialog instance, built in the constructor, serves every click on Communication
        /// Setup. A closed modal form is hidden rather than disposed, so it can be shown again.
        /// </summary>
        private CommunicationSettings comSettingDialog;
        public OfficeInitThread OfficeInitObject;
        private Thread MsOfficeThread;

        // Channel measurement modes reported by the device
        private const int MODE_NONE = DeviceMode.NONE;
        /// <summary>
        /// Device mode codes form one range across all channels: CH1/CH2 use 1–3, CH3 uses 4–7 and
        /// CH4 uses 8–11, with 0 meaning the channel is off.
        /// </summary>
        private const int MODE_PH = DeviceMode.PH;
        private const int MODE_MV = DeviceMode.MV;
        private const int MODE_ION = DeviceMode.ION;
        private const int MODE_DO = DeviceMode.DO;
        private const int MODE_BOD = DeviceMode.BOD;
        private const int MODE_OUR = DeviceMode.OUR;
        private const int MODE_SOUR = DeviceMode.SOUR;
        private const int MODE_COND = DeviceMode.CONDUCTIVITY;
        private const int MODE_RES = DeviceMode.RESISTIVITY;
        private const int MODE_TDS = DeviceMode.TDS;
        private const int MODE_SAL = DeviceMode.SALINITY;

        // Meter models
        private const int METER_MODEL_XL = DeviceData.XL;
        private const int METER_MODEL_AB = DeviceData.AB;

        /// <summary>
        /// Disposes the designer container first, which releases timer1 and serialPort1, and then
        /// lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. Each container's layout is suspended before its children are added
        /// and resumed at the end, so the tree lays out once. In the starting state LiveData is
        /// checked, start/stop is disabled, the splash says a device is being searched for, and
        /// only PICTURE_BOX_NONE sits in the image panel. The form's Load, FormClosing and
        /// FormClosed handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            TOP_BUTTON_PANEL = new Panel();
            BUTTON_HELP = new Button();
            BUTTON_ABOUT = new Button();
            BUTTON_UPDATE_RATE = new Button();
            this.BUTTON_COMM_SETUP = new Button();
            panel2 = new Panel();
            PANEL_METER_IMAGE = new Panel();
            PICTURE_BOX_NONE = new PictureBox();
            ReportMenu_Panel = new Panel();
            BUTTON_START_STOP = new Button();
            Group_Box_ReportMenu = new GroupBox();
            Radio_Online_SavedData = new RadioButton();
            LiveData = new RadioButton();
            Radio_Graph = new RadioButton();
            Radio_CalData = new RadioButton();
            Radio_LogData = new RadioButton();
            PICTURE_BOX_XL = new PictureBox();
            PICTURE_BOX_AB = new PictureBox();
            Measurement_Panel = new Panel();
            Base_Panel = new Panel();
            PANEL_SPLASH = new Panel();
            panel1 = new Panel();
            LABEL_INFO = new Label();
            panel5 = new Panel();
            HEADING_PANEL = new Panel();
            LABEL_MODEL_NAME = new Label();
            LABEL_SERIAL_NO = new Label();
            label44 = new Label();
            Label_Device_Connection_Status = new Label();
            LABEL_SERIAL_NO_CAPTION = new Label();
            LABEL_COMM_STATUS_CAPTION = new Label();
            timer1 = new System.Windows.Forms.Timer(components);
            serialPort1 = new System.IO.Ports.SerialPort(components);
            
            TOP_BUTTON_PANEL.SuspendLayout();
            panel2.SuspendLayout();
            PANEL_METER_IMAGE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_NONE)).BeginInit();
            ReportMenu_Panel.SuspendLayout();
            Group_Box_ReportMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_XL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_AB)).BeginInit();
            Measurement_Panel.SuspendLayout();
            Base_Panel.SuspendLayout();
            PANEL_SPLASH.SuspendLayout();
            panel1.SuspendLayout();
            HEADING_PANEL.SuspendLayout();
            this.SuspendLayout();
            // 
            // TOP_BUTTON_PANEL
            // 
            TOP_BUTTON_PANEL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TOP_BUTTON_PANEL.BackColor = Color.CadetBlue;
            TOP_BUTTON_PANEL.Controls.Add(BUTTON_HELP);
            TOP_BUTTON_PANEL.Controls.Add(BUTTON_ABOUT);
            TOP_BUTTON_PANEL.Controls.Add(BUTTON_UPDATE_RATE);
            TOP_BUTTON_PANEL.Controls.Add(this.BUTTON_COMM_SETUP);
            TOP_BUTTON_PANEL.Location = new Point(166, -6);
            TOP_BUTTON_PANEL.Name = "TOP_BUTTON_PANEL";
            TOP_BUTTON_PANEL.Size = new Size(1118, 55);
            TOP_BUTTON_PANEL.TabIndex = 0;
            // 
            // BUTTON_HELP
            // 
            BUTTON_HELP.AccessibleRole = AccessibleRole.PageTab;
            BUTTON_HELP.BackColor = Color.FromArgb(192, 192, 0);
            BUTTON_HELP.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BUTTON_HELP.Location = new Point(614, 14);
            BUTTON_HELP.Name = "BUTTON_HELP";
            BUTTON_HELP.Size = new Size(189, 24);
            BUTTON_HELP.TabIndex = 6;
            BUTTON_HELP.Text = "Help";
            BUTTON_HELP.UseVisualStyleBackColor = false;
            BUTTON_HELP.Click += new System.EventHandler(BUTTON_HELP_Click);
            // 
            // BUTTON_ABOUT
            // 
            BUTTON_ABOUT.BackColor = Color.FromArgb(192, 192, 0);
            BUTTON_ABOUT.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BUTTON_ABOUT.Location = new Point(895, 14);
            BUTTON_ABOUT.Name = "BUTTON_ABOUT";
            BUTTON_ABOUT.Size = new Size(189, 24);
            BUTTON_ABOUT.TabIndex = 5;
            BUTTON_ABOUT.Text = "About ";
            BUTTON_ABOUT.UseVisualStyleBackColor = false;
            BUTTON_ABOUT.Click += new System.EventHandler(BUTTON_ABOUT_Click);
            // 
            // BUTTON_UPDATE_RATE
            // 
            BUTTON_UPDATE_RATE.BackColor = Color.FromArgb(192, 192, 0);
            BUTTON_UPDATE_RATE.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BUTTON_UPDATE_RATE.Location = new Point(333, 14);
            BUTTON_UPDATE_RATE.Name = "BUTTON_UPDATE_RATE";
            BUTTON_UPDATE_RATE.Size = new Size(189, 24);
            BUTTON_UPDATE_RATE.TabIndex = 3;
            BUTTON_UPDATE_RATE.Text = "Update Rate Setting";
            BUTTON_UPDATE_RATE.UseVisualStyleBackColor = false;
            BUTTON_UPDATE_RATE.Click += new System.EventHandler(BUTTON_UPDATE_RATE_Click);
            // 
            // BUTTON_COMM_SETUP
            // 
            this.BUTTON_COMM_SETUP.BackColor = Color.FromArgb(192, 192, 0);
            this.BUTTON_COMM_SETUP.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BUTTON_COMM_SETUP.Location = new Point(52, 14);
            this.BUTTON_COMM_SETUP.Name = "BUTTON_COMM_SETUP";
            this.BUTTON_COMM_SETUP.Size = new Size(189, 24);
            this.BUTTON_COMM_SETUP.TabIndex = 1;
            this.BUTTON_COMM_SETUP.Text = "Communication Setup";
            this.BUTTON_COMM_SETUP.UseVisualStyleBackColor = false;
            this.BUTTON_COMM_SETUP.Click += new System.EventHandler(this.BUTTON_COMM_SETUP_Click);
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            panel2.AutoScroll = true;
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(this.PANEL_METER_IMAGE);
            panel2.Controls.Add(ReportMenu_Panel);
            panel2.Location = new Point(3, -3);
            panel2.Name = "panel2";
            panel2.Size = new Size(163, 931);
            panel2.TabIndex = 1;
            // 
            // PANEL_METER_IMAGE
            // 
            PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_NONE);
            PANEL_METER_IMAGE.Location = new Point(2, 5);
            PANEL_METER_IMAGE.Name = "PANEL_METER_IMAGE";
            PANEL_METER_IMAGE.Size = new Size(158, 152);
            PANEL_METER_IMAGE.TabIndex = 6;
            // 
            // PICTURE_BOX_NONE
            // 
            PICTURE_BOX_NONE.BackColor = Color.FromArgb(192, 192, 255);
            PICTURE_BOX_NONE.Image = Resources.XL150_AB_Combine;
            PICTURE_BOX_NONE.Location = new Point(1, 2);
            PICTURE_BOX_NONE.Name = "PICTURE_BOX_NONE";
            PICTURE_BOX_NONE.Size = new Size(157, 150);
            PICTURE_BOX_NONE.SizeMode = PictureBoxSizeMode.CenterImage;
            PICTURE_BOX_NONE.TabIndex = 5;
            PICTURE_BOX_NONE.TabStop = false;
            // 
            // ReportMenu_Panel
            // 
            ReportMenu_Panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            ReportMenu_Panel.BackColor = Color.FromArgb(192, 192, 255);
            ReportMenu_Panel.BorderStyle = BorderStyle.FixedSingle;
            ReportMenu_Panel.Controls.Add(BUTTON_START_STOP);
            ReportMenu_Panel.Controls.Add(Group_Box_ReportMenu);
            ReportMenu_Panel.Location = new Point(2, 159);
            ReportMenu_Panel.Name = "ReportMenu_Panel";
            ReportMenu_Panel.Size = new Size(170, 542);
            ReportMenu_Panel.TabIndex = 4;
            // 
            // BUTTON_START_STOP
            // 
            BUTTON_START_STOP.BackColor = Color.White;
            BUTTON_START_STOP.Enabled = false;
            BUTTON_START_STOP.FlatStyle = FlatStyle.Flat;
            BUTTON_START_STOP.Image = (Image)resources.GetObject("BUTTON_START_STOP.Image");
            BUTTON_START_STOP.Location = new Point(16, 3);
            BUTTON_START_STOP.Margin = new Padding(0);
            BUTTON_START_STOP.Name = "BUTTON_START_STOP";
            BUTTON_START_STOP.Size = new Size(110, 87);
            BUTTON_START_STOP.TabIndex = 1;
            BUTTON_START_STOP.UseVisualStyleBackColor = false;
            BUTTON_START_STOP.Click += new System.EventHandler(BUTTON_START_STOP_Click);
            BUTTON_START_STOP.MouseHover += new System.EventHandler(BUTTON_START_STOP_MouseHover);
            // 
            // Group_Box_ReportMenu
            // 
            Group_Box_ReportMenu.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;
            Group_Box_ReportMenu.BackColor = Color.White;
            Group_Box_ReportMenu.Controls.Add(Radio_Online_SavedData);
            Group_Box_ReportMenu.Controls.Add(LiveData);
            Group_Box_ReportMenu.Controls.Add(Radio_Graph);
            Group_Box_ReportMenu.Controls.Add(Radio_CalData);
            Group_Box_ReportMenu.Controls.Add(Radio_LogData);
            Group_Box_ReportMenu.FlatStyle = FlatStyle.Popup;
            Group_Box_ReportMenu.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Group_Box_ReportMenu.Location = new Point(16, 101);
            Group_Box_ReportMenu.Name = "Group_Box_ReportMenu";
            Group_Box_ReportMenu.Size = new Size(110, 461);
            Group_Box_ReportMenu.TabIndex = 0;
            Group_Box_ReportMenu.TabStop = false;
            Group_Box_ReportMenu.Text = " ";
            // 
            // Radio_Online_SavedData
            // 
            Radio_Online_SavedData.Appearance = Appearance.Button;
            Radio_Online_SavedData.BackColor = Color.FromArgb(224, 224, 224);
            Radio_Online_SavedData.FlatAppearance.BorderColor = Color.FromArgb(192, 255, 192);
            Radio_Online_SavedData.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 255, 255);
            Radio_Online_SavedData.FlatAppearance.MouseDownBackColor = Color.Silver;
            Radio_Online_SavedData.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 192);
            Radio_Online_SavedData.FlatStyle = FlatStyle.Flat;
            Radio_Online_SavedData.Image = (Image)resources.GetObject("Radio_Online_SavedData.Image");
            Radio_Online_SavedData.Location = new Point(14, 375);
            Radio_Online_SavedData.Name = "Radio_Online_SavedData";
            Radio_Online_SavedData.Size = new Size(84, 74);
            Radio_Online_SavedData.TabIndex = 4;
            Radio_Online_SavedData.UseVisualStyleBackColor = false;
            Radio_Online_SavedData.CheckedChanged += new System.EventHandler(Radio_Online_SavedData_CheckedChanged);
            Radio_Online_SavedData.Click += new System.EventHandler(Radio_Online_SavedData_Click);
            Radio_Online_SavedData.MouseHover += new System.EventHandler(Radio_Online_SavedData_MouseHover);
            // 
            // LiveData
            // 
            LiveData.Appearance = Appearance.Button;
            LiveData.BackColor = Color.FromArgb(224, 224, 224);
            LiveData.Checked = true;
            LiveData.FlatAppearance.BorderColor = Color.FromArgb(192, 255, 192);
            LiveData.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 255, 255);
            LiveData.FlatAppearance.MouseDownBackColor = Color.Silver;
            LiveData.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 192);
            LiveData.FlatStyle = FlatStyle.Flat;
            LiveData.Image = (Image)resources.GetObject("LiveData.Image");
            LiveData.Location = new Point(14, 21);
            LiveData.Name = "LiveData";
            LiveData.Size = new Size(84, 74);
            LiveData.TabIndex = 3;
            LiveData.TabStop = true;
            LiveData.UseVisualStyleBackColor = false;
            LiveData.CheckedChanged += new System.EventHandler(LiveData_CheckedChanged);
            LiveData.Click += new System.EventHandler(Radio_LiveData_Click_1);
            LiveData.MouseHover += new System.EventHandler(LiveData_MouseHover);
            // 
            // Radio_Graph
            // 
            Radio_Graph.Appearance = Appearance.Button;
            Radio_Graph.BackColor = Color.FromArgb(224, 224, 224);
            Radio_Graph.FlatAppearance.BorderColor = Color.FromArgb(192, 255, 192);
            Radio_Graph.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 255, 255);
            Radio_Graph.FlatAppearance.MouseDownBackColor = Color.Silver;
            Radio_Graph.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 192);
            Radio_Graph.FlatStyle = FlatStyle.Flat;
            Radio_Graph.Image = (Image)resources.GetObject("Radio_Graph.Image");
            Radio_Graph.Location = new Point(14, 200);
            Radio_Graph.Name = "Radio_Graph";
            Radio_Graph.Size = new Size(84, 74);
            Radio_Graph.TabIndex = 2;
            Radio_Graph.UseVisualStyleBackColor = false;
            Radio_Graph.Click += new System.EventHandler(Radio_Graph_Click);
            Radio_Graph.MouseHover += new System.EventHandler(Radio_Graph_MouseHover);
            // 
            // Radio_CalData
            // 
            Radio_CalData.Appearance = Appearance.Button;
            Radio_CalData.BackColor = Color.FromArgb(224, 224, 224);
            Radio_CalData.FlatAppearance.BorderColor = Color.FromArgb(192, 255, 192);
            Radio_CalData.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 255, 255);
            Radio_CalData.FlatAppearance.MouseDownBackColor = Color.Silver;
            Radio_CalData.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 192);
            Radio_CalData.FlatStyle = FlatStyle.Flat;
            Radio_CalData.Image = (Image)resources.GetObject("Radio_CalData.Image");
            Radio_CalData.Location = new Point(14, 288);
            Radio_CalData.Name = "Radio_CalData";
            Radio_CalData.Size = new Size(84, 74);
            Radio_CalData.TabIndex = 1;
            Radio_CalData.UseVisualStyleBackColor = false;
            Radio_CalData.CheckedChanged += new System.EventHandler(Radio_CalData_CheckedChanged);
            Radio_CalData.Click += new System.EventHandler(Radio_CalData_Click);
            Radio_CalData.MouseHover += new System.EventHandler(Radio_CalData_MouseHover);
            // 
            // Radio_LogData
            // 
            Radio_LogData.Appearance = Appearance.Button;
            Radio_LogData.BackColor = Color.FromArgb(224, 224, 224);
            Radio_LogData.FlatAppearance.BorderColor = Color.FromArgb(192, 255, 192);
            Radio_LogData.FlatAppearance.CheckedBackColor = Color.FromArgb(192, 255, 255);
            Radio_LogData.FlatAppearance.MouseDownBackColor = Color.Silver;
            Radio_LogData.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 192);
            Radio_LogData.FlatStyle = FlatStyle.Flat;
            Radio_LogData.Image = (Image)resources.GetObject("Radio_LogData.Image");
            Radio_LogData.Location = new Point(14, 112);
            Radio_LogData.Name = "Radio_LogData";
            Radio_LogData.Size = new Size(84, 74);
            Radio_LogData.TabIndex = 0;
            Radio_LogData.UseVisualStyleBackColor = false;
            Radio_LogData.CheckedChanged += new System.EventHandler(Radio_LogData_CheckedChanged);
            Radio_LogData.Click += new System.EventHandler(Radio_LogData_Click_1);
            Radio_LogData.MouseHover += new System.EventHandler(Radio_LogData_MouseHover);
            // 
            // PICTURE_BOX_XL
            // 
            PICTURE_BOX_XL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PICTURE_BOX_XL.BackColor = Color.FromArgb(192, 192, 255);
            PICTURE_BOX_XL.Image = Resources.XL150_Front24;
            PICTURE_BOX_XL.Location = new Point(17, 52);
            PICTURE_BOX_XL.Name = "PICTURE_BOX_XL";
            PICTURE_BOX_XL.Size = new Size(110, 144);
            PICTURE_BOX_XL.SizeMode = PictureBoxSizeMode.CenterImage;
            PICTURE_BOX_XL.TabIndex = 6;
            PICTURE_BOX_XL.TabStop = false;
            // 
            // PICTURE_BOX_AB
            // 
            PICTURE_BOX_AB.BackColor = Color.FromArgb(192, 192, 255);
            PICTURE_BOX_AB.Image = Resources.AB150_Frontal11;
            PICTURE_BOX_AB.Location = new Point(73, 2);
            PICTURE_BOX_AB.Name = "PICTURE_BOX_AB";
            PICTURE_BOX_AB.Size = new Size(82, 65);
            PICTURE_BOX_AB.TabIndex = 7;
            PICTURE_BOX_AB.TabStop = false;
            // 
            // Measurement_Panel
            // 
            Measurement_Panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Measurement_Panel.AutoScroll = true;
            Measurement_Panel.BackColor = Color.Silver;
            Measurement_Panel.BorderStyle = BorderStyle.Fixed3D;
            Measurement_Panel.Controls.Add(Base_Panel);
            Measurement_Panel.Location = new Point(195, 80);
            Measurement_Panel.Name = "Measurement_Panel";
            Measurement_Panel.Size = new Size(1089, 658);
            Measurement_Panel.TabIndex = 2;
            Measurement_Panel.Paint += new PaintEventHandler(Measurement_Panel_Paint);
            // 
            // Base_Panel
            // 
            Base_Panel.BackColor = Color.FromArgb(224, 224, 224);
            Base_Panel.Controls.Add(PANEL_SPLASH);
            Base_Panel.Location = new System.Drawing.Point(12, 4);
            Base_Panel.Name = "Base_Panel";
            Base_Panel.Size = new System.Drawing.Size(1040, 650);
            Base_Panel.TabIndex = 13;
            // 
            // PANEL_SPLASH
            // 
            PANEL_SPLASH.Anchor = (AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            PANEL_SPLASH.BackColor = System.Drawing.Color.White;
            PANEL_SPLASH.Controls.Add(panel1);
            PANEL_SPLASH.Location = new System.Drawing.Point(27, 19);
            PANEL_SPLASH.Name = "PANEL_SPLASH";
            PANEL_SPLASH.Size = new System.Drawing.Size(991, 608);
            PANEL_SPLASH.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Anchor = (AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            panel1.BackColor = System.Drawing.Color.FromArgb(200, 197, 192);
            panel1.Controls.Add(LABEL_INFO);
            panel1.Location = new System.Drawing.Point(28, 35);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(932, 106);
            panel1.TabIndex = 0;
            // 
            // LABEL_INFO
            // 
            LABEL_INFO.Anchor = (AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            LABEL_INFO.Font = new Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            LABEL_INFO.Location = new Point(340, 34);
            LABEL_INFO.Name = "LABEL_INFO";
            LABEL_INFO.Size = new Size(362, 35);
            LABEL_INFO.TabIndex = 0;
            LABEL_INFO.Text = "SEARCHING FOR DEVICE ....";
            // 
            // panel5
            // 
            panel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panel5.BackColor = Color.Navy;
            panel5.Location = new Point(166, 71);
            panel5.Name = "panel5";
            panel5.Size = new Size(37, 857);
            panel5.TabIndex = 1;
            // 
            // HEADING_PANEL
            // 
            HEADING_PANEL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            HEADING_PANEL.BackColor = Color.Navy;
            HEADING_PANEL.Controls.Add(LABEL_MODEL_NAME);
            HEADING_PANEL.Controls.Add(LABEL_SERIAL_NO);
            HEADING_PANEL.Controls.Add(label44);
            HEADING_PANEL.Controls.Add(Label_Device_Connection_Status);
            HEADING_PANEL.Controls.Add(LABEL_SERIAL_NO_CAPTION);
            HEADING_PANEL.Controls.Add(LABEL_COMM_STATUS_CAPTION);
            HEADING_PANEL.Location = new Point(165, 47);
            HEADING_PANEL.Name = "HEADING_PANEL";
            HEADING_PANEL.Size = new Size(1379, 33);
            HEADING_PANEL.TabIndex = 0;
            // 
            // LABEL_MODEL_NAME
            // 
            LABEL_MODEL_NAME.AutoSize = true;
            LABEL_MODEL_NAME.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            LABEL_MODEL_NAME.ForeColor = Color.Red;
            LABEL_MODEL_NAME.Location = new Point(64, 7);
            LABEL_MODEL_NAME.Name = "LABEL_MODEL_NAME";
            LABEL_MODEL_NAME.Size = new Size(28, 18);
            LABEL_MODEL_NAME.TabIndex = 6;
            LABEL_MODEL_NAME.Text = "----";
            // 
            // LABEL_SERIAL_NO
            // 
            LABEL_SERIAL_NO.AutoSize = true;
            LABEL_SERIAL_NO.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            LABEL_SERIAL_NO.ForeColor = Color.Red;
            LABEL_SERIAL_NO.Location = new Point(266, 8);
            LABEL_SERIAL_NO.Name = "LABEL_SERIAL_NO";
            LABEL_SERIAL_NO.Size = new Size(28, 18);
            LABEL_SERIAL_NO.TabIndex = 5;
            LABEL_SERIAL_NO.Text = "----";
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Font = new Font("Arial Narrow", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label44.ForeColor = Color.LightGoldenrodYellow;
            label44.Location = new Point(2, 5);
            label44.Name = "label44";
            label44.Size = new Size(53, 20);
            label44.TabIndex = 4;
            label44.Text = "Model. :";
            // 
            // Label_Device_Connection_Status
            // 
            Label_Device_Connection_Status.AutoSize = true;
            Label_Device_Connection_Status.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Label_Device_Connection_Status.ForeColor = Color.Red;
            Label_Device_Connection_Status.Location = new Point(561, 7);
            Label_Device_Connection_Status.Name = "Label_Device_Connection_Status";
            Label_Device_Connection_Status.Size = new Size(170, 18);
            Label_Device_Connection_Status.TabIndex = 3;
            Label_Device_Connection_Status.Text = "Device not responding";
            // 
            // LABEL_SERIAL_NO_CAPTION
            // 
            LABEL_SERIAL_NO_CAPTION.AutoSize = true;
            LABEL_SERIAL_NO_CAPTION.Font = new Font("Arial Narrow", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            LABEL_SERIAL_NO_CAPTION.ForeColor = Color.LightGoldenrodYellow;
            LABEL_SERIAL_NO_CAPTION.Location = new Point(161, 5);
            LABEL_SERIAL_NO_CAPTION.Name = "LABEL_SERIAL_NO_CAPTION";
            LABEL_SERIAL_NO_CAPTION.Size = new Size(95, 20);
            LABEL_SERIAL_NO_CAPTION.TabIndex = 1;
            LABEL_SERIAL_NO_CAPTION.Text = "Serial Number :";
            // 
            // LABEL_COMM_STATUS_CAPTION
            // 
            LABEL_COMM_STATUS_CAPTION.AutoSize = true;
            LABEL_COMM_STATUS_CAPTION.Font = new Font("Arial Narrow", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            LABEL_COMM_STATUS_CAPTION.ForeColor = Color.LightGoldenrodYellow;
            LABEL_COMM_STATUS_CAPTION.Location = new Point(408, 5);
            LABEL_COMM_STATUS_CAPTION.Name = "LABEL_COMM_STATUS_CAPTION";
            LABEL_COMM_STATUS_CAPTION.Size = new Size(138, 20);
            LABEL_COMM_STATUS_CAPTION.TabIndex = 2;
            LABEL_COMM_STATUS_CAPTION.Text = "Communication Status:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1284, 738);
            this.Controls.Add(this.Measurement_Panel);
            this.Controls.Add(panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(HEADING_PANEL);
            this.Controls.Add(TOP_BUTTON_PANEL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "norritro Comm";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            TOP_BUTTON_PANEL.ResumeLayout(false);
            panel2.ResumeLayout(false);
            PANEL_METER_IMAGE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_NONE)).EndInit();
            ReportMenu_Panel.ResumeLayout(false);
            Group_Box_ReportMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_XL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PICTURE_BOX_AB)).EndInit();
            Measurement_Panel.ResumeLayout(false);
            Base_Panel.ResumeLayout(false);
            PANEL_SPLASH.ResumeLayout(false);
            panel1.ResumeLayout(false);
            HEADING_PANEL.ResumeLayout(false);
            HEADING_PANEL.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Global Constructors

        /// <summary>
        /// Created when the field is initialised. The report handlers recreate it only if it has
        /// become null.
        /// </summary>
        private NorritroUCReport ReportPage = new NorritroUCReport();

        /// <summary>
        /// Matches the initial text of Label_Device_Connection_Status. The connection handlers
        /// overwrite it and copy it to that label.
        /// </summary>
        private String commError = "Device not responding";
                
        public MainForm()
        {
            // The controls must exist before anything below runs, because the views, labels and
            // image panel built here are what the event handlers touch.
            InitializeComponent();

            BtnStateChange = new bool[14];
            // A fresh SystemData is created so ReadSysDB_XML has an object to fill through its ref
            // parameter.
            SysDB = new SystemData();
            fileManager = new FileManager();
            norritroToolTip = new ToolTip();
            

            // Settings are read before GlobalData is filled from them, so the saved port, baud
            // rate and update rate become the active ones.
            fileManager.ReadSysDB_XML(ref SysDB ); 
            
             
              // Channel state read from the saved settings is dropped, so no layout is chosen
              // before the meter reports its modes. FormClosing clears the same fields before
              // saving.
              SysDB.Channel_1 = false;
                SysDB.Channel_2 = false;
                SysDB.Channel_3 = false;
                SysDB.Channel_4 = false;
                SysDB.CurMode_Ch1 = 0;
                SysDB.CurMode_Ch2 = 0;
                SysDB.CurMode_Ch3 = 0;
                SysDB.CurMode_Ch4 = 0;
	         

            // The views exist before any meter event arrives. The layout handlers set Visible on
            // the three views they are not showing without a null check.
            View_SChannel = new NorritroUCChannel_Single();
            View_DualChannel = new NorritroUCChannel_Dual();
            View_TriChannel = new NorritroUCChannel_Tri();
            View_QuChannel = new NorritroUCChannel_Quad();
            currentControl = new NorritroUCBase();
            

            
            // A stored port of "USB" is replaced by COM1 before it is handed to GlobalData.
            if (SysDB.SelComPort.CompareTo("USB") == 0)
            {
                SysDB.SelComPort = "COM1";
            }
            
            // GlobalData carries the active communication settings for the rest of the program.
            // The settings dialogs change them there, and the button handlers copy them back into
            // SysDB after an OK.
            GlobalData.CommPortToUse = SysDB.SelComPort;
            GlobalData.BaudRateToUse = SysDB.SelBaudRate;
            GlobalData.UpdateRateToUse = SysDB.SelUpdateRate;

            // Starts equal to UpdateRateToUse, so at startup every response is forwarded (see the
            // throttle in DataHandler.Callback).
            GlobalData.OnlineDataRateToUse = SysDB.SelUpdateRate;

            comSettingDialog = new CommunicationSettings();
            CoreComponent cc = CoreComponent.Instance;
            // The core is initialised here, before MainForm_Load opens the communication channel
            // and starts detection on it.
            cc.Initialize();
            // DataHandler subscribes to responses in its constructor. OnlineDataReceived and
            // ModeUpdateReceived are only attached further down, and Callback invokes them without
            // null checks.
            dataHandler = new DataHandler(this);


            // Each full-screen list receives this form. ShowReportPage later hides all four
            // together.
            FullScr_List = new NorritroUCFullScreenListCH1(this);
            FullScr_List2 = new NorritroUCFullScreenListCH2(this);
            FullScr_List3 = new NorritroUCFullScreenListCH3(this);
            FullScr_List4 = new NorritroUCFullScreenListCH4(this);
            ExcelExporthandler = new ExcelExporter();

            // Runs after SysDB has been loaded, since it calls SysDB.ToString().
            InitializeListView();

            // Disconnects from the device manager, the data manager and the form's own event all
            // go to one handler. Measurement errors reach it through MeasErrorHandler.
            DeviceManager.CurrentInstance.MeterDetectedEvent += new EventHandler(DeviceManager_MeterDetectedEvent);
            DeviceManager.CurrentInstance.MeterDisconnectedEvent += new EventHandler<ErrorEventArgs>(DeviceManager_MeterDisconnectedEvent);
            this.MeterDisconnectedEvent += new EventHandler<ErrorEventArgs>(DeviceManager_MeterDisconnectedEvent);
            DataManager.CurrentInstance.MeterDisconnectedEvent += new EventHandler<ErrorEventArgs>(DeviceManager_MeterDisconnectedEvent);
            OnlineDataManager.CurrentInstance.MeasErrorEvent += new EventHandler<ErrorEventArgs>(MeasErrorHandler);

            this.OnlineDataReceived += new DataReceivedEventHandler(DataManager_OnlineDataReceived);
            this.ModeUpdateReceived += new ModeUpdateHandler(DataManager_ModeUpdateReceived);

            // Called last, after the settings file has been read.
            fileManager.WriteHelpFileLocation();
        }

        /// <summary>
        /// Converts SysDB's string form to a char array held in a local variable. No field is
        /// changed, so the call's only effects are those of SysDB.ToString().
        /// </summary>
        public void InitializeListView()
        {
            char[] localCharArray = SysDB.ToString().ToCharArray();
        }
        #endregion 



        /// <summary>
        /// Tracks whether one asynchronous DataManager_OnlineDataReceived call is running. The
        /// callback clears the flag when that call ends.
        /// </summary>
        private class UpdateArg
        {
            /// <summary>
            /// Written only under _sync by UpdateDataAsync and UpdateDoneCallback. The isRunning
            /// property itself takes no lock, so callers must hold sync.
            /// </summary>
            private bool updateIsRunning;
            private readonly object _sync = new object();
            /// <summary>
            /// Exposed so UpdateDataAsync can check and set the flag under the same lock that
            /// UpdateDoneCallback takes.
            /// </summary>
            public object sync { get { return _sync; } }
            public bool isRunning { set { updateIsRunning = value; } get { return updateIsRunning; } }
            /// <summary>
            /// Passed to BeginInvoke as the completion callback, so it runs on a thread-pool thread
            /// after DataManager_OnlineDataReceived returns.
            /// </summary>
            public void UpdateDoneCallback(IAsyncResult ar)
            {
                // EndInvoke must be called on the same delegate that BeginInvoke ran on.
                // AsyncResult.AsyncDelegate gives back that delegate.
                MainForm.DataReceivedEventHandler caller = (MainForm.DataReceivedEventHandler)((AsyncResult)ar).AsyncDelegate;
                // AsyncState carries the AsyncOperation that UpdateDataAsync created. Here it is
                // only read back.
                AsyncOperation asyncOp = (AsyncOperation)ar.AsyncState;
                caller.EndInvoke(ar);
                // The flag is cleared only after EndInvoke returns, so isRunning stays true until
                // the worker has fully finished.
                lock (_sync)
                {
                    updateIsRunning = false;
                }
            }
        }
      

        /// <summary>
        /// Attached to Measurement_Panel in the designer. With an empty body, the panel paints with
        /// its default behaviour.
        /// </summary>
        private void Measurement_Panel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Restarts the per-channel countdowns from GlobalData.UpdateRateToUse. Set the new rate in
        /// GlobalData first, since the counters read it when this runs.
        /// </summary>
        public void ResetUpdateRate()
        {
            dataHandler.ResetUpdateRate();
        }

        /// <summary>
        /// Control.Invoke needs a window handle, and Load runs after the handle is created. The
        /// channel is opened and detection is started here rather than in the constructor.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            CoreComponent core = CoreComponent.Instance;
            // The form's event is passed by ref so the communication layer can raise
            // MeterDisconnectedEvent on this form. A failed open only changes commError; the
            // status label is not updated here.
            if (!core.OpenCommunicationChannel(Protocol.USB, ref MeterDisconnectedEvent))
            {
                commError = "COM not available";
            }
            // Detection starts after the channel is opened. DeviceManager_MeterDetectedEvent
            // switches to measurement once a meter is found.
            CoreComponent.Instance.SwitchToDetection();
        }

        private void TABCONTROL_CH1_Selected(object sender, TabControlEventArgs e)
        {
        }

        private void Measurement_panel_layout_Paint(object sender, PaintEventArgs e)
        {
        }

        private void LEFT_PANEL_TAB_Selected(object sender, TabControlEventArgs e)
        {
        }
        

        /// <summary>
        /// Names the channel a notification refers to. NONE (0) is used for meter-identity and
        /// mode-layout events instead of a reading.
        /// </summary>
        public class DataReceivedEventArgs : EventArgs
        {
            /// <summary>
            /// Zero marks a notification that is not tied to a channel.
            /// DataManager_OnlineDataReceived treats it as a new meter identity, and
            /// DataManager_ModeUpdateReceived ignores the value.
            /// </summary>
            public const int NONE = 0;
            /// <summary>
            /// CH1–CH4 equal the channel numbers that the layout code passes to UpdateListView.
            /// </summary>
            public const int CH1 = 1;
            public const int CH2 = 2;
            public const int CH3 = 3;
            public const int CH4 = 4;

            /// <summary>
            /// Set once by the constructor and exposed through the read-only Channel property.
            /// </summary>
            private int channel;

            /// <summary>
            /// The channel number is not checked. A value outside 0–4, such as 7, matches no branch
            /// in DataManager_OnlineDataReceived, so that notification does nothing.
            /// </summary>
            public DataReceivedEventArgs(int ch)
            {
                channel = ch;
            }

            public int Channel
            {
                get
                {
                    return channel;
                }
            }
        }

        /// <summary>
        /// Both delegates take the same argument type. In this file ModeUpdateHandler is raised
        /// only with channel NONE.
        /// </summary>
        public delegate void DataReceivedEventHandler(DataReceivedEventArgs e);  
        public delegate void ModeUpdateHandler(DataReceivedEventArgs e);
        /// <summary>
        /// Receives the meter's responses by id. It keeps the latest reading for each channel and
        /// mode in the parent form, limits how often readings reach the UI, and raises the parent's
        /// events.
        /// </summary>
        public class DataHandler : ISubscriber
        {
            // Response identifiers
            private const int RESP_SYS_CHECK = SysResponseData.SYS_RESPONSE_ID;
            /// <summary>
            /// Channels 1 and 2 each have separate ids for pH, mV and ion. The channel 3 and
            /// channel 4 modes have one id each, since each of those modes belongs to a single
            /// channel.
            /// </summary>
            private const int RESP_PH_CH1 = pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID;
            private const int RESP_PH_CH2 = pHMeasRespData.CH2_pH_MEAS_RESPONSE_ID;
            private const int RESP_MV_CH1 = mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID;
            private const int RESP_MV_CH2 = mVMeasRespData.CH2_mV_MEAS_RESPONSE_ID;
            private const int RESP_ION_CH1 = IonMeasRespData.CH1_ION_MEAS_RESPONSE_ID;
            private const int RESP_ION_CH2 = IonMeasRespData.CH2_ION_MEAS_RESPONSE_ID;
            private const int RESP_DO = DOMeasRespData.DO_MEAS_RESPONSE_ID;
            private const int RESP_BOD = BODMeasRespData.BOD_MEAS_RESPONSE_ID;
            private const int RESP_OUR = OURMeasRespData.OUR_MEAS_RESPONSE_ID;
            private const int RESP_SOUR = SOURMeasRespData.SOUR_MEAS_RESPONSE_ID;
            private const int RESP_COND = CondMeasRespData.COND_MEAS_RESPONSE_ID;
            private const int RESP_RESIST = ResistMeasRespData.RESIST_MEAS_RESPONSE_ID;
            private const int RESP_TDS = TDSMeasRespData.TDS_MEAS_RESPONSE_ID;
            private const int RESP_SAL = SalMeasRespData.SAL_MEAS_RESPONSE_ID;
            private const int RESP_DEVICE_MODE = DeviceModeResponseData.GET_MODE_RESPONSE_ID;

            /// <summary>
            /// DataHandler is nested inside MainForm, so it writes the form's private reading
            /// fields, meter fields and SysDB directly.
            /// </summary>
            private MainForm myParent;
            /// <summary>
            /// One countdown per channel, shared by every mode on that channel. Callback and
            /// ResetUpdateRate write them.
            /// </summary>
            private int ch1UpdateCounter;
            private int ch2UpdateCounter;
            private int ch3UpdateCounter;
            private int ch4UpdateCounter;

            /// <summary>
            /// Every response id handled in Callback must be subscribed here. An id that is not
            /// subscribed never reaches Callback.
            /// </summary>
            public DataHandler(MainForm parent)
            {
                myParent = parent;
                SubscribeFor(RESP_SYS_CHECK);
                SubscribeFor(RESP_DEVICE_MODE);
                SubscribeFor(RESP_PH_CH1);
                SubscribeFor(RESP_MV_CH1);
                SubscribeFor(RESP_ION_CH1);
                SubscribeFor(RESP_PH_CH2);
                SubscribeFor(RESP_MV_CH2);
                SubscribeFor(RESP_ION_CH2);
                SubscribeFor(RESP_DO);
                SubscribeFor(RESP_BOD);
                SubscribeFor(RESP_OUR);
                SubscribeFor(RESP_SOUR);
                SubscribeFor(RESP_COND);
                SubscribeFor(RESP_RESIST);
                SubscribeFor(RESP_TDS);
                SubscribeFor(RESP_SAL);
                // Counters start at zero, so the first reading on each channel is forwarded
                // straight away.
                ch1UpdateCounter = 0;
                ch2UpdateCounter = 0;
                ch3UpdateCounter = 0;
                ch4UpdateCounter = 0;
            }

                /// <summary>
                /// Runs on the thread that delivers the response, not the UI thread. Each response
                /// type is cast to its matching class, so the id and the data type must agree.
                /// </summary>
                public override void Callback(int respId, IResponseData responseData)
            {

                // Each case handles one subscribed id and casts the response to that id's class.
                switch (respId)
                {
                        case RESP_DEVICE_MODE:
                            // Snapshot the modes before the switches so the comparison below can
                            // tell whether the view layout needs rebuilding.
                            int oldCh1Mode = myParent.SysDB.CurMode_Ch1;
                            int oldCh2Mode = myParent.SysDB.CurMode_Ch2;
                            int oldCh3Mode = myParent.SysDB.CurMode_Ch3;
                            int oldCh4Mode = myParent.SysDB.CurMode_Ch4;

                            DeviceModeResponseData modeData = (DeviceModeResponseData)responseData;

                            // Channels 1 and 2 store the device code unchanged (1–3), because pH,
                            // mV and ion already hold the values 1–3.
                            switch (modeData.CH1)
                            {
                                case MODE_NONE:
                                    myParent.SysDB.Channel_1 = false;
                                    myParent.SysDB.CurMode_Ch1 = 0;
                                    break;
                                case MODE_PH:
                                    myParent.SysDB.Channel_1 = true;
                                    myParent.SysDB.CurMode_Ch1 = 1;
                                    break;
                                case MODE_MV:
                                    myParent.SysDB.Channel_1 = true;
                                    myParent.SysDB.CurMode_Ch1 = 2;
                                    break;
                                case MODE_ION:
                                    myParent.SysDB.Channel_1 = true;
                                    myParent.SysDB.CurMode_Ch1 = 3;
                                    break;
                                // An unrecognised code leaves this channel's flag and mode as they
                                // were. It does not count as a mode change, and the channel is not
                                // turned off.
                                default:
                                    break;
                            }

                            switch (modeData.CH2)
                            {
                                case MODE_NONE:
                                    myParent.SysDB.Channel_2 = false;
                                    myParent.SysDB.CurMode_Ch2 = 0;
                                    break;
                                case MODE_PH:
                                    myParent.SysDB.Channel_2 = true;
                                    myParent.SysDB.CurMode_Ch2 = 1;
                                    break;
                                case MODE_MV:
                                    myParent.SysDB.Channel_2 = true;
                                    myParent.SysDB.CurMode_Ch2 = 2;
                                    break;
                                case MODE_ION:
                                    myParent.SysDB.Channel_2 = true;
                                    myParent.SysDB.CurMode_Ch2 = 3;
                                    break;
                                default:
                                    break;
                            }

                            // Channel 3 receives device codes 4–7 but stores a per-channel index
                            // 1–4: DO→1, BOD→2, OUR→3, SOUR→4. The index order is not the case
                            // order, so keep this mapping when the switch is reordered.
                            switch (modeData.CH3)
                            {
                                case MODE_NONE:
                                    myParent.SysDB.Channel_3 = false;
                                    myParent.SysDB.CurMode_Ch3 = 0;
                                    break;
                                case MODE_DO:
                                    myParent.SysDB.Channel_3 = true;
                                    myParent.SysDB.CurMode_Ch3 = 1;
                                    break;
                                case MODE_OUR:
                                    myParent.SysDB.Channel_3 = true;
                                    myParent.SysDB.CurMode_Ch3 = 3;
                                    break;
                                case MODE_SOUR:
                                    myParent.SysDB.Channel_3 = true;
                                    myParent.SysDB.CurMode_Ch3 = 4;
                                    break;
                                case MODE_BOD:
                                    myParent.SysDB.Channel_3 = true;
                                    myParent.SysDB.CurMode_Ch3 = 2;
                                    break;
                                default:
                                    break;
                            }

                            // Channel 4 receives device codes 8–11 and stores index 1–4: COND→1,
                            // RES→2, SAL→3, TDS→4. SAL (code 11) maps below TDS (code 10).
                            // Example: a reported CH4 of 10 stores CurMode_Ch4 = 4.
                            switch (modeData.CH4)
                            {
                                case MODE_NONE:
                                    myParent.SysDB.Channel_4 = false;
                                    myParent.SysDB.CurMode_Ch4 = 0;
                                    break;
                                case MODE_COND:
                                    myParent.SysDB.Channel_4 = true;
                                    myParent.SysDB.CurMode_Ch4 = 1;
                                    break;
                                case MODE_RES:
                                    myParent.SysDB.Channel_4 = true;
                                    myParent.SysDB.CurMode_Ch4 = 2;
                                    break;
                                case MODE_SAL:
                                    myParent.SysDB.Channel_4 = true;
                                    myParent.SysDB.CurMode_Ch4 = 3;
                                    break;
                                case MODE_TDS:
                                    myParent.SysDB.Channel_4 = true;
                                    myParent.SysDB.CurMode_Ch4 = 4;
                                    break;
                                default:
                                    break;
                            }

                            // Only a change in a mode index rebuilds the views. The Channel_n
                            // flags are not compared, so a response that only sets a flag back to
                            // true, with an unchanged mode, does not raise ModeUpdateReceived.
                            if (oldCh1Mode != myParent.SysDB.CurMode_Ch1 ||
                                oldCh2Mode != myParent.SysDB.CurMode_Ch2 ||
                                oldCh3Mode != myParent.SysDB.CurMode_Ch3 ||
                                oldCh4Mode != myParent.SysDB.CurMode_Ch4)
                            {

                                // Runs synchronously on the thread that delivered the response.
                                // The handler marshals its UI work through Invoke. It also reads
                                // GlobalData.MeterInfo without a null check, so a mode response
                                // must not arrive before a meter is known.
                                myParent.ModeUpdateReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.NONE));
                                // A mode change restarts all four countdowns, so the first reading
                                // shown in the new layout waits a full period. Example: with
                                // UpdateRateToUse = 3 and OnlineDataRateToUse = 1, the third
                                // response after the change is the first one shown.
                                ch1UpdateCounter = GlobalData.UpdateRateToUse;
                                ch2UpdateCounter = GlobalData.UpdateRateToUse;
                                ch3UpdateCounter = GlobalData.UpdateRateToUse;
                                ch4UpdateCounter = GlobalData.UpdateRateToUse;
                            }


                            break;
                        // A system-check response identifies the meter. A DeviceData is built from
                        // its model, serial, revision and session data so it can be compared with
                        // the previous meter.
                        case RESP_SYS_CHECK:
                            SysResponseData resp = (SysResponseData)responseData;
                            // A new object is built for each response, so the comparison uses only
                            // this response's values.
                            DeviceData curMeter = new DeviceData();
                            curMeter.MeterModel = resp.m_strModel;
                            curMeter.SerialNo = resp.m_strSerialNo;
                            curMeter.SoftwareRevision = resp.m_strRevisionNo;
                            curMeter.ReceivedData = resp.m_sessionData;

                            // Only the previous meter is compared here. The NONE handler later
                            // copies latestConnectedMeter into lastConnectedMeter, so once it has
                            // run, repeated check responses from the same meter are dropped and
                            // only a different meter gets past this point.
                            if (myParent.lastConnectedMeter != null && myParent.lastConnectedMeter.IsSameDevice(curMeter)) return;
                            
                            // Shift the history before storing the new meter. lastConnectedMeter
                            // takes the meter seen before, and latestConnectedMeter takes this
                            // one.
                            myParent.lastConnectedMeter = myParent.latestConnectedMeter;
                            // Example trace: meter A arrives while both fields are null, so last
                            // stays null and latest becomes A, and the NONE handler then sets last
                            // to A. A later check from A returns early. Meter B then passes the
                            // check: last becomes A and latest becomes B, and the NONE handler
                            // sets last to B.
                            myParent.latestConnectedMeter = curMeter;
                            // The identity is copied into SysDB, so it is written out with the
                            // other settings on the next save.
                            myParent.SysDB.MeterModel = curMeter.MeterModel;
                            myParent.SysDB.swRevision = curMeter.SoftwareRevision;
                            myParent.SysDB.SerialNumber = curMeter.SerialNo;


                            // Channel NONE tells DataManager_OnlineDataReceived to clear the
                            // channel flags and push the meter model to the views. This event is
                            // raised without a null check, so the handler attached in the
                            // constructor must already be in place.
                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.NONE));
                            break;

                        case RESP_PH_CH1:
                            // Throttle for live readings. Each response takes OnlineDataRateToUse
                            // off the channel counter, and a reading is forwarded only once the
                            // counter reaches zero or below; the counter then restarts at
                            // UpdateRateToUse. Example: UpdateRateToUse = 3 and
                            // OnlineDataRateToUse = 1 give 3→2, 1, 0, so every third response is
                            // shown. When the two are equal, as the constructor sets them, every
                            // response is shown. If OnlineDataRateToUse is zero and
                            // UpdateRateToUse is positive, the counter never falls and nothing is
                            // forwarded.
                            ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch1UpdateCounter > 0) break;

                            // The cast comes after the throttle, so responses that are dropped are
                            // never converted or stored.
                            pHMeasRespData pHdata = (pHMeasRespData)responseData;
                            // The reading is stored on the parent before the event is raised. The
                            // handler runs synchronously on this thread and reads the new value.
                            myParent.pHDataCh1 = pHdata.m_pHMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            // The counter is reset after the handler returns, because Invoke runs
                            // the handler synchronously. Assigning UpdateRateToUse discards any
                            // amount the counter went below zero. Example: with UpdateRateToUse 3
                            // and OnlineDataRateToUse 2 the counter goes 3→1→-1, the reading is
                            // forwarded, and the counter is 3 again, so every second response is
                            // shown.
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_MV_CH1:
                            // Same throttle as pH on channel 1. pH, mV and ion responses all count
                            // down ch1UpdateCounter, so mixed responses share one period.
                            ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch1UpdateCounter > 0) break;

                            mVMeasRespData mVdata = (mVMeasRespData)responseData;
                            myParent.mVDataCh1 = mVdata.m_mVMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_ION_CH1:
                            ch1UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch1UpdateCounter > 0) break;

                            IonMeasRespData ionData = (IonMeasRespData)responseData;
                            myParent.ionDataCh1 = ionData.m_IonMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH1));
                            ch1UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_PH_CH2:
                            // Channel 2 has its own counter, so its countdown runs independently
                            // of channel 1's.
                            ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch2UpdateCounter > 0) break;

                            pHMeasRespData pHdata2 = (pHMeasRespData)responseData;
                            myParent.pHDataCh2 = pHdata2.m_pHMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_MV_CH2:
                            ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch2UpdateCounter > 0) break;

                            mVMeasRespData mVdata2 = (mVMeasRespData)responseData;
                            myParent.mVDataCh2 = mVdata2.m_mVMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_ION_CH2:
                            ch2UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch2UpdateCounter > 0) break;

                            IonMeasRespData ionData2 = (IonMeasRespData)responseData;
                            myParent.ionDataCh2 = ionData2.m_IonMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH2));
                            ch2UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_DO:
                            // DO, BOD, OUR and SOUR responses all draw from ch3UpdateCounter.
                            ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch3UpdateCounter > 0) break;

                            DOMeasRespData DoData = (DOMeasRespData)responseData;
                            myParent.doDataCh3 = DoData.m_DOMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_BOD:
                            ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch3UpdateCounter > 0) break;

                            BODMeasRespData BODData = (BODMeasRespData)responseData;
                            myParent.bodDataCh3 = BODData.m_BODMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_OUR:
                            ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch3UpdateCounter > 0) break;

                            OURMeasRespData OURData = (OURMeasRespData)responseData;
                            myParent.ourDataCh3 = OURData.m_OURMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_SOUR:
                            ch3UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch3UpdateCounter > 0) break;

                            SOURMeasRespData SOURData = (SOURMeasRespData)responseData;
                            myParent.sourDataCh3 = SOURData.m_SOURMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH3));
                            ch3UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_COND:
                            // Conductivity, resistivity, TDS and salinity responses all draw from
                            // ch4UpdateCounter.
                            ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch4UpdateCounter > 0) break;

                            CondMeasRespData COND = (CondMeasRespData)responseData;
                            myParent.condDataCh4 = COND.m_CondMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_RESIST:
                            ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch4UpdateCounter > 0) break;

                            ResistMeasRespData RESIST = (ResistMeasRespData)responseData;
                            myParent.resDataCh4 = RESIST.m_ResistMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                            break;


                        case RESP_TDS:
                            ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch4UpdateCounter > 0) break;

                            TDSMeasRespData TDS = (TDSMeasRespData)responseData;
                            myParent.tdsDataCh4 = TDS.m_TdsMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        case RESP_SAL:
                            ch4UpdateCounter -= GlobalData.OnlineDataRateToUse;
                            if (ch4UpdateCounter > 0) break;

                            SalMeasRespData SAL = (SalMeasRespData)responseData;
                            myParent.salDataCh4 = SAL.m_SalMeasData;

                            myParent.OnlineDataReceived.Invoke(new DataReceivedEventArgs(DataReceivedEventArgs.CH4));
                            ch4UpdateCounter = GlobalData.UpdateRateToUse;
                            break;

                        // Nothing is stored or raised for an id that has no case.
                        default:
                            break;
                    }

                
            }

            /// <summary>
            /// Restarts every countdown so a new rate takes effect from the next period instead of
            /// after the old countdown runs out.
            /// </summary>
            public void ResetUpdateRate() 
            {
                // Example: after a new rate of 5 with OnlineDataRateToUse 1, each channel shows
                // its fifth response from now instead of finishing the countdown already running.
                ch1UpdateCounter = GlobalData.UpdateRateToUse;
                ch2UpdateCounter = GlobalData.UpdateRateToUse;
                ch3UpdateCounter = GlobalData.UpdateRateToUse;
                ch4UpdateCounter = GlobalData.UpdateRateToUse;
            }
        }

        /// <summary>
        /// Rebuilds the live view on demand, for example when returning to the live page, using the
        /// channel state the meter last reported.
        /// </summary>
        public void UpdateMode()
        {
            // Counts active channels from the flags Callback set on the last mode response. After
            // a NONE notification the count is zero until the next mode response sets the flags
            // again.
            int channelCount = 0;

            if (SysDB.Channel_1) channelCount++;
            if (SysDB.Channel_2) channelCount++;
            if (SysDB.Channel_3) channelCount++;
            if (SysDB.Channel_4) channelCount++;

            // With no meter connected this says so and returns, whatever the channel count:
            // DataManager_ModeUpdateReceived dereferences GlobalData.MeterInfo without a null check.
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to display online data.");
                return;
            }

            // With no active channel there is no layout to choose, so the current view stays.
            if (channelCount == 0)
                return;

            // Called directly on the UI thread, so the Control.Invoke calls inside run their
            // delegates inline. The rebuild also puts g_CurrentView back into Base_Panel after
            // ShowReportPage removed it, because its Contains check then fails.
            DataManager_ModeUpdateReceived(new DataReceivedEventArgs(DataReceivedEventArgs.NONE));
        }
    
        /// <summary>
        /// Chooses the single, dual, tri or quad view from the number of active channels, fills it
        /// and hides the others. The UI work is marshalled with Invoke, so a response thread can
        /// call it.
        /// </summary>
        private void DataManager_ModeUpdateReceived(DataReceivedEventArgs data) 
        {
            // Counts from the SysDB flags. When this runs as the event handler, Callback has just
            // updated them on the same thread.
            int channelCount = 0;

            if (SysDB.Channel_1) channelCount++;
            if (SysDB.Channel_2) channelCount++;
            if (SysDB.Channel_3) channelCount++;
            if (SysDB.Channel_4) channelCount++;

            
            // The meter image is only swapped when the model is XL or AB. For any other model the
            // panel keeps whatever it shows.
            if (GlobalData.MeterInfo.GetMeterModel() == METER_MODEL_XL)
            {
                // Invoke blocks the calling thread until the UI thread has run the delegate. When
                // called on the UI thread, it runs inline.
                PANEL_METER_IMAGE.Invoke(
                 new EventHandler(
                     delegate
                     {
                         try
                         {
                             // The Contains test skips the swap when the XL image is already
                             // shown, so repeated mode changes leave the panel alone.
                             if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_XL))
                             {
                                 PANEL_METER_IMAGE.Controls.Clear();
                                 PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_XL);
                                 PICTURE_BOX_XL.Dock = DockStyle.Fill;
                             }
                         }
                         catch (Exception e)
                         {
                             System.Console.WriteLine(e.Message);
                             if (e.InnerException != null)
                                 System.Console.WriteLine(e.InnerException.ToString());
                             System.Console.WriteLine(e.StackTrace);
                         }
                     }));
            }
            else if (GlobalData.MeterInfo.GetMeterModel() == METER_MODEL_AB)
            {
                PANEL_METER_IMAGE.Invoke(
                 new EventHandler(
                     delegate
                     {
                         try
                         {
                             if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_AB))
                             {
                                 PANEL_METER_IMAGE.Controls.Clear();
                                 PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_AB);
                                 PICTURE_BOX_AB.Dock = DockStyle.Fill;
                             }
                         }
                         catch (Exception e)
                         {
                             System.Console.WriteLine(e.Message);
                             if (e.InnerException != null)
                                 System.Console.WriteLine(e.InnerException.ToString());
                             System.Console.WriteLine(e.StackTrace);
                         }
                     }));
            }

            // The layout view is chosen by how many channels are active, not by which ones. Each
            // active channel is then added to that view under its own channel number.
            if (channelCount == 1)
            {
                // Recreated only if the field has been set to null. Normally the view built in the
                // constructor is reused.
                if (View_SChannel == null)
                {
                    View_SChannel = new NorritroUCChannel_Single();
                }
                // Form layout is suspended before the swap and resumed after it, each through
                // Invoke, so the steps in between are laid out in one pass.
                this.Invoke(new MethodInvoker(this.SuspendLayout));
                Base_Panel.Invoke(
                    new EventHandler(
                        delegate
                        {
                            try
                            {
                                // The splash is removed only on the first switch. Later switches
                                // add views next to each other and hide the ones not in use
                                // through Visible.
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                // Add the view only once. It stays in Base_Panel across mode
                                // changes and is refilled through ClearAllTABItems and
                                // UpdateListView.
                                if (!Base_Panel.Controls.Contains(View_SChannel))
                                {
                                    Base_Panel.Controls.Add(View_SChannel);
                                }
                                // Old tabs are cleared before the active channels are added, so a
                                // channel that went off disappears from the view. Example: if only
                                // channel 4 is on, the single view gets one tab, from
                                // UpdateListView(4, CurMode_Ch4).
                                View_SChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_SChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_SChannel.UpdateListView(2, SysDB.CurMode_Ch2);
                                }
                                if (SysDB.Channel_3)
                                {
                                    View_SChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_SChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_SChannel.Dock = DockStyle.Fill;
                                View_SChannel.Focus();
                                // All four views can sit in Base_Panel at once. The views that are
                                // not chosen are hidden so that only one shows.
                                View_DualChannel.Visible = false;
                                View_TriChannel.Visible = false;
                                View_QuChannel.Visible = false;

                                View_SChannel.Visible = true;

                                // Set inside the delegate on the UI thread. The SetChannel call
                                // after the Invoke reads it once Invoke has returned.
                                g_CurrentView = View_SChannel;

                                // Pumps pending messages so the new view lays out and paints
                                // before Invoke returns to the caller.
                                Application.DoEvents();
                            }
                            catch (Exception ex)
                            {
                                // Errors inside the delegate are written to the console and not
                                // rethrown, so Invoke returns normally and SetChannel still runs.
                                System.Console.WriteLine(ex.Message);
                                if (ex.InnerException != null)
                                    System.Console.WriteLine(ex.InnerException.ToString());
                                System.Console.WriteLine(ex.StackTrace);
                            }
                        }));

                // Layout resumes through Invoke after the delegate has finished, so the new view
                // is laid out with its final tabs.
                this.Invoke(new MethodInvoker(this.ResumeLayout));
            }
            else if (channelCount == 2)
            {
                // The same steps as the single-channel branch, applied to the dual view. Example:
                // with channels 1 and 3 on, the count is 2, so the dual view receives
                // UpdateListView(1, CurMode_Ch1) and UpdateListView(3, CurMode_Ch3).
                if (View_DualChannel == null)
                {
                    View_DualChannel = new NorritroUCChannel_Dual();
                }

                this.Invoke(new MethodInvoker(this.SuspendLayout));
                Base_Panel.Invoke(
                    new EventHandler(
                        delegate
                        {
                            try
                            {
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_DualChannel))
                                {
                                    Base_Panel.Controls.Add(View_DualChannel);
                                }
                                View_DualChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_DualChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_DualChannel.UpdateListView(2, SysDB.CurMode_Ch2);
                                }
                                if (SysDB.Channel_3)
                                {
                                    View_DualChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_DualChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_DualChannel.Dock = DockStyle.Fill;
                                View_DualChannel.Focus();
                                View_SChannel.Visible = false;
                                View_TriChannel.Visible = false;
                                View_QuChannel.Visible = false;

                                View_DualChannel.Visible = true;

                                g_CurrentView = View_DualChannel;

                                Application.DoEvents();
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine(e.Message);
                                if (e.InnerException != null)
                                    System.Console.WriteLine(e.InnerException.ToString());
                                System.Console.WriteLine(e.StackTrace);
                            }
                        }));

                this.Invoke(new MethodInvoker(this.ResumeLayout));
            }
            else if (channelCount == 3)
            {
                // The same steps, using the tri view for any three active channels.
                if (View_TriChannel == null)
                {
                    View_TriChannel = new NorritroUCChannel_Tri();
                }
                this.Invoke(new MethodInvoker(this.SuspendLayout));
                Base_Panel.Invoke(
                    new EventHandler(
                        delegate
                        {
                            try
                            {
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }

                                if (!Base_Panel.Controls.Contains(View_TriChannel))
                                {
                                    Base_Panel.Controls.Add(View_TriChannel);
                                }
                                View_TriChannel.ClearAllTABItems();
                                if (SysDB.Channel_1)
                                {
                                    View_TriChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_TriChannel.UpdateListView(2, SysDB.CurMode_Ch2);
                                }
                                if (SysDB.Channel_3)
                                {
                                    View_TriChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_TriChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_TriChannel.Dock = DockStyle.Fill;
                                View_TriChannel.Focus();
                                View_SChannel.Visible = false;
                                View_DualChannel.Visible = false;
                                View_QuChannel.Visible = false;

                                View_TriChannel.Visible = true;

                                g_CurrentView = View_TriChannel;

                                Application.DoEvents();
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine(e.Message);
                                if (e.InnerException != null)
                                    System.Console.WriteLine(e.InnerException.ToString());
                                System.Console.WriteLine(e.StackTrace);
                            }
                        }));



                this.Invoke(new MethodInvoker(this.ResumeLayout));
            }
            else if (channelCount == 4)
            {

                // The same steps, using the quad view when all four channels are active.
                if (View_QuChannel == null)
                {
                    View_QuChannel = new NorritroUCChannel_Quad();
                }

                this.Invoke(new MethodInvoker(this.SuspendLayout));

                Base_Panel.Invoke(
                    new EventHandler(
                        delegate
                        {
                            try
                            {
                                if (Base_Panel.Controls.Contains(PANEL_SPLASH))
                                {
                                    Base_Panel.Controls.Clear();
                                }
                                if (!Base_Panel.Controls.Contains(View_QuChannel))
                                {
                                    Base_Panel.Controls.Add(View_QuChannel);
                                }
                                View_QuChannel.ClearAllTABItems();

                                if (SysDB.Channel_1)
                                {
                                    View_QuChannel.UpdateListView(1, SysDB.CurMode_Ch1);
                                }
                                if (SysDB.Channel_2)
                                {
                                    View_QuChannel.UpdateListView(2, SysDB.CurMode_Ch2);
                                }
                                if (SysDB.Channel_3)
                                {
                                    View_QuChannel.UpdateListView(3, SysDB.CurMode_Ch3);
                                }
                                if (SysDB.Channel_4)
                                {
                                    View_QuChannel.UpdateListView(4, SysDB.CurMode_Ch4);
                                }
                                View_QuChannel.Dock = DockStyle.Fill;
                                View_QuChannel.Focus();
                                View_SChannel.Visible = false;
                                View_DualChannel.Visible = false;
                                View_TriChannel.Visible = false;

                                View_QuChannel.Visible = true;

                                g_CurrentView = View_QuChannel;

                                Application.DoEvents();
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine(e.Message);
                                if (e.InnerException != null)
                                    System.Console.WriteLine(e.InnerException.ToString());
                                System.Console.WriteLine(e.StackTrace);
                            }
                        }));

                this.Invoke(new MethodInvoker(this.ResumeLayout));
                 
            }

            // Runs on the calling thread after the Invoke. With zero active channels no branch
            // runs, and g_CurrentView keeps its previous view, or stays null if no view has been
            // shown yet.
            g_CurrentView.SetChannel(SysDB.Channel_1, SysDB.Channel_2, SysDB.Channel_3, SysDB.Channel_4);
        }
        /// <summary>
        /// Passes the stored reading for the notified channel to the current view and copies the
        /// user and company from that reading into SysDB.
        /// </summary>
        private void DataManager_OnlineDataReceived(DataReceivedEventArgs data)
        {
            // CH1 readings are dispatched on DeviceMode.Instance.CH1. A code that matches none of
            // pH, mV or ion drops the notification.
            if (data.Channel == DataReceivedEventArgs.CH1)
            {
                // Dispatch uses the raw device code from DeviceMode, not SysDB.CurMode_Ch1. It
                // shows the last reading stored for that mode, so the measurement field for the
                // current mode must have been filled by Callback first.
                if (DeviceMode.Instance.CH1 == MODE_PH)
                {
                    // User and company are overwritten by each forwarded reading, so SysDB holds
                    // those of the reading that arrived here last, from any channel.
                    SysDB.UserName = pHDataCh1.m_strUserId;
                    SysDB.CompanyName = pHDataCh1.m_strCompany;
                    // Before the first layout switch g_CurrentView is null. The reading still
                    // updates SysDB but is not shown.
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_pH_Ch1(pHDataCh1);
                }
                else if (DeviceMode.Instance.CH1 == MODE_MV)
                {
                    SysDB.UserName = mVDataCh1.m_strUserId;
                    SysDB.CompanyName = mVDataCh1.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_mV_Ch1(mVDataCh1);
                }
                else if (DeviceMode.Instance.CH1 == MODE_ION)
                {
                    SysDB.UserName = ionDataCh1.m_strUserId;
                    SysDB.CompanyName = ionDataCh1.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_ION_Ch1(ionDataCh1);
                }
            }
            else if (data.Channel == DataReceivedEventArgs.CH2)
            {
                // Same dispatch for channel 2, using DeviceMode.Instance.CH2 and the channel 2
                // fields.
                if (DeviceMode.Instance.CH2 == MODE_PH)
                {
                    SysDB.UserName = pHDataCh2.m_strUserId;
                    SysDB.CompanyName = pHDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_pH_Ch2(pHDataCh2);
                }
                else if (DeviceMode.Instance.CH2 == MODE_MV)
                {
                    SysDB.UserName = mVDataCh2.m_strUserId;
                    SysDB.CompanyName = mVDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_mV_Ch2(mVDataCh2);
                }
                else if (DeviceMode.Instance.CH2 == MODE_ION)
                {
                    SysDB.UserName = ionDataCh2.m_strUserId;
                    SysDB.CompanyName = ionDataCh2.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_ION_Ch2(ionDataCh2);
                }

            }
            else if (data.Channel == DataReceivedEventArgs.CH3)
            {
                // Channel 3 compares the raw device codes for DO, BOD, OUR and SOUR, not the
                // stored index in CurMode_Ch3.
                if (DeviceMode.Instance.CH3 == MODE_DO)
                {
                    SysDB.UserName = doDataCh3.m_strUserId;
                    SysDB.CompanyName = doDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_DO_Ch3(doDataCh3);
                }
                else if (DeviceMode.Instance.CH3 == MODE_BOD)
                {
                    SysDB.UserName = bodDataCh3.m_strUserId;
                    SysDB.CompanyName = bodDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_BOD_Ch3(bodDataCh3);
                }
                else if (DeviceMode.Instance.CH3 == MODE_OUR)
                {
                    SysDB.UserName = ourDataCh3.m_strUserId;
                    SysDB.CompanyName = ourDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_OUR_Ch3(ourDataCh3);
                }
                else if (DeviceMode.Instance.CH3 == MODE_SOUR)
                {
                    SysDB.UserName = sourDataCh3.m_strUserId;
                    SysDB.CompanyName = sourDataCh3.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_SOUR_Ch3(sourDataCh3);
                }

            }
            else if (data.Channel == DataReceivedEventArgs.CH4)
            {
                // Channel 4 also compares raw device codes. The SAL and TDS branches follow the
                // codes, not the stored indexes, where SAL maps to 3 and TDS to 4.
                if (DeviceMode.Instance.CH4 == MODE_COND)
                {
                    SysDB.UserName = condDataCh4.m_strUserId;
                    SysDB.CompanyName = condDataCh4.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_COND_Ch4(condDataCh4);
                }
                else if (DeviceMode.Instance.CH4 == MODE_RES)
                {
                    SysDB.UserName = resDataCh4.m_strUserId;
                    SysDB.CompanyName = resDataCh4.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_RES_Ch4(resDataCh4);
                }
                else if (DeviceMode.Instance.CH4 == MODE_SAL)
                {
                    SysDB.UserName = salDataCh4.m_strUserId;
                    SysDB.CompanyName = salDataCh4.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_SAL_Ch4(salDataCh4);

                }
                else if (DeviceMode.Instance.CH4 == MODE_TDS)
                {
                    SysDB.UserName = tdsDataCh4.m_strUserId;
                    SysDB.CompanyName = tdsDataCh4.m_strCompany;
                    if (g_CurrentView != null)
                        g_CurrentView.UpdateOnlineData_TDS_Ch4(tdsDataCh4);
                }

            }
            else if (data.Channel == DataReceivedEventArgs.NONE)
            {
                // Clear all channel flags. The next device-mode response sets them again, because
                // every recognised mode assigns Channel_n explicitly.
                SysDB.Channel_1 = false;
                SysDB.Channel_2 = false;
                SysDB.Channel_3 = false;
                // Only the flags are cleared, and CurMode_Ch1–4 keep their values. A later mode
                // response with the same modes sets the flags again without raising
                // ModeUpdateReceived. The live-data button rebuilds the view through UpdateMode.
                SysDB.Channel_4 = false;

                // The meter update runs on the UI thread because Update_ModelData touches the
                // views. Invoke blocks the response thread until it is done.
                this.Invoke(
                    new System.EventHandler(
                        delegate
                        {
                            try
                            {
                                // On the UI thread, the last meter becomes the latest meter. From
                                // then on, Callback's same-device check drops further check
                                // responses from this meter.
                                lastConnectedMeter = latestConnectedMeter;
                                if (lastConnectedMeter != null)
                                {
                                    int newModel = lastConnectedMeter.GetMeterModel();
                                    // Pushes the model to all four views and to the side image.
                                    Update_ModelData(newModel);
                                }

                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine(e.Message);
                                if (e.InnerException != null)
                                    System.Console.WriteLine(e.InnerException.ToString());
                                System.Console.WriteLine(e.StackTrace);
                                // An error in the meter update is logged and also shown in a
                                // message box on the UI thread.
                                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            }
                        }));

            }

        }

        /// <summary>
        /// Runs DataManager_OnlineDataReceived on a thread-pool thread. The UpdateArg guard makes
        /// sure only one call is running at a time.
        /// </summary>
        private void UpdateDataAsync(DataReceivedEventArgs eventArg, UpdateArg arg)
        {
            // Wraps the reading handler in a delegate so BeginInvoke can run it on a thread-pool
            // thread.
            DataReceivedEventHandler worker = new DataReceivedEventHandler(DataManager_OnlineDataReceived);
            AsyncCallback completedCallback = new AsyncCallback(arg.UpdateDoneCallback);

            // The flag is checked and set under the same lock that UpdateDoneCallback takes.
            // Because of this, the callback cannot clear the flag before it is set, even when the
            // worker finishes at once.
            lock (arg.sync)
            {
                // Only one update may be in flight per UpdateArg. A second request fails instead
                // of being queued.
                if (arg.isRunning)
                    throw new InvalidOperationException("The control is currently busy.");

                // CreateOperation captures the current SynchronizationContext. The operation is
                // passed as the async state and reaches UpdateDoneCallback.
                AsyncOperation async = AsyncOperationManager.CreateOperation(null);
                // Example: if the worker finishes at once, UpdateDoneCallback blocks on arg.sync
                // until this block has set isRunning to true, and only then sets it back to false.
                worker.BeginInvoke(eventArg, completedCallback, async);
                arg.isRunning = true;
            }
        }

        /// <summary>
        /// Measurement errors are treated the same as a disconnect.
        /// </summary>
        private void MeasErrorHandler(object sender, ErrorEventArgs e)
        {
            // The error is marshalled to the UI thread first. The disconnect handler's own Invoke
            // then runs inline, since it is already on that thread.
            this.Invoke(new System.EventHandler(
                delegate
                {
                    try
                    {
                        // The ErrorEventArgs is passed through unchanged, so its error code
                        // decides whether the status text changes.
                        DeviceManager_MeterDisconnectedEvent(sender, e);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }));
        }

        /// <summary>
        /// Marshalled onto the UI thread because the device manager raises this event from its own
        /// thread.
        /// </summary>
        private void DeviceManager_MeterDetectedEvent(object sender, EventArgs e)
        {
            this.Invoke(new System.EventHandler(
                delegate
                {
                    try
                    {
                        // The status text changes even when no meter info is present yet.
                        commError = "Device connected";

                        Label_Device_Connection_Status.Text = commError;

                        if (GlobalData.MeterInfo != null)
                        {
                            // Only the first word of the model string is shown. Example: "ABC 123"
                            // shows as "ABC".
                            string[] name = GlobalData.MeterInfo.MeterModel.Trim().Split(' ');
                            // Split always returns at least one element, so name[0] exists. A
                            // model string of only blanks becomes "" after Trim and shows as
                            // empty.
                            LABEL_MODEL_NAME.Text = name[0];
                            LABEL_SERIAL_NO.Text = GlobalData.MeterInfo.SerialNo;

                            // Measurement starts only when GlobalData.MeterInfo is set. A
                            // detection event without meter info just changes the status text.
                            CoreComponent.Instance.SwitchToMeasurement();

                            BUTTON_START_STOP.Enabled = true;
                            // The running image replaces the designer image. The disconnect
                            // handler and the start/stop toggle restore the designer image.
                            BUTTON_START_STOP.Image = Resources.XL150_Front2;

                            // Only the splash text changes. The splash itself stays until the
                            // first layout switch clears Base_Panel.
                            LABEL_INFO.Text = "Requesting data from Device";

                            if (GlobalData.MeterInfo.GetMeterModel() == METER_MODEL_AB)
                            {
                                // This nested Invoke comes from the UI thread, so it runs inline.
                                // The Contains test keeps the AB image from being added twice.
                                PANEL_METER_IMAGE.Invoke(
                                 new System.EventHandler(
                                     delegate
                                     {
                                         try
                                         {
                                             if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_AB))
                                             {
                                                 PANEL_METER_IMAGE.Controls.Clear();
                                                 PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_AB);
                                                 PICTURE_BOX_AB.Dock = DockStyle.Fill;
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             System.Console.WriteLine(ex.Message);
                                             if (ex.InnerException != null)
                                                 System.Console.WriteLine(ex.InnerException.ToString());
                                             System.Console.WriteLine(ex.StackTrace);
                                         }
                                     }));

                            }
                            else if (GlobalData.MeterInfo.GetMeterModel() == METER_MODEL_XL)
                            {
                                PANEL_METER_IMAGE.Invoke(
                                 new System.EventHandler(
                                     delegate
                                     {
                                         try
                                         {
                                             if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_XL))
                                             {
                                                 PANEL_METER_IMAGE.Controls.Clear();
                                                 PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_XL);
                                                 PICTURE_BOX_XL.Dock = DockStyle.Fill;
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             System.Console.WriteLine(ex.Message);
                                             if (ex.InnerException != null)
                                                 System.Console.WriteLine(ex.InnerException.ToString());
                                             System.Console.WriteLine(ex.StackTrace);
                                         }
                                     }));

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }));
        }
        /// <summary>
        /// The one handler for every disconnect and measurement-error path. It returns the UI to
        /// the no-meter state and restarts detection.
        /// </summary>
        private void DeviceManager_MeterDisconnectedEvent(object sender, ErrorEventArgs e)
        {
            // Marshalled because the handler is reached from the device manager, the data manager,
            // the communication layer through the form's event, and MeasErrorHandler.
            this.Invoke(new System.EventHandler(
                delegate
                {
                    try
                    {
                        // Only these two error codes change the status text and clear the model
                        // and serial labels. Any other code leaves the previous text, but the
                        // steps below still run.
                        if (e.Error == ErrorEventArgs.ErrorCode.NoUSBResponse)
                        {
                            commError = "Device not responding";
                            Label_Device_Connection_Status.Text = commError;
                            LABEL_MODEL_NAME.Text = "";
                            LABEL_SERIAL_NO.Text = "";
                        }
                        else if (e.Error == ErrorEventArgs.ErrorCode.NoComPortAvailable)
                        {
                            commError = "COM not available";
                            Label_Device_Connection_Status.Text = commError;
                            LABEL_MODEL_NAME.Text = "";
                            LABEL_SERIAL_NO.Text = "";
                        }

                        // Every disconnect goes back to detection, disables start/stop and puts
                        // the image for no meter back.
                        CoreComponent.Instance.SwitchToDetection();

                        // lastConnectedMeter and latestConnectedMeter are left as they are.
                        // Callback's same-device check still compares against the meter seen
                        // before the disconnect.
                        BUTTON_START_STOP.Enabled = false;
                        // The designer image for start/stop is reloaded from the form resources to
                        // restore the look for no meter.
                        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
                        BUTTON_START_STOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_START_STOP.Image")));

                        // The image panel is cleared and PICTURE_BOX_NONE is added on every
                        // disconnect, whatever the panel showed before.
                        PANEL_METER_IMAGE.Controls.Clear();
                        PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_NONE);
                        PICTURE_BOX_NONE.Dock = DockStyle.Fill;
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Console.WriteLine(ex.InnerException.ToString());
                        System.Console.WriteLine(ex.StackTrace);
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }));
 
        }

        private void label37_Click(object sender, EventArgs e)
        {
        }

        private void textBox_mV_ch2_TextChanged(object sender, EventArgs e)
        {
        }

        private void Chk_MinMax_Click(object sender, EventArgs e)
        {
        }

        private void BUTTON_EXP_EXCEL_CH3_Click(object sender, EventArgs e)
        {
        }

        private void Radio_LiveData_Click_1(object sender, EventArgs e)
        {
            // The report pages turn measurement off. Returning to live data turns it back on
            // before the view is rebuilt.
            CoreComponent.Instance.EnableMeasurement();
            // The report page is only hidden. It stays in Base_Panel and is reused by the report
            // buttons.
            ReportPage.Visible = false;

            // With no meter, the splash is put back so the live page is not left empty.
            if (GlobalData.MeterInfo == null && !Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                // The splash is added alongside the hidden report page. UpdateMode then shows its
                // message and returns, since no meter is known.
                Base_Panel.Controls.Add(PANEL_SPLASH);
            }

            // With a meter known and channels active, this rebuilds and shows again the view that
            // ShowReportPage removed.
            UpdateMode();
        }

        /// <summary>
        /// Swaps the channel view in Base_Panel for the report control. Layout is suspended so the
        /// swap happens in one pass.
        /// </summary>
        private void ShowReportPage()
        {
            this.SuspendLayout();
            // Clear only when the splash is still present. Otherwise only the current channel view
            // is taken out, so the other hidden views stay.
            if (Base_Panel.Controls.Contains(PANEL_SPLASH))
            {
                Base_Panel.Controls.Clear();
            }
            // Removing only the current view keeps the other views in Base_Panel, hidden.
            // DataManager_ModeUpdateReceived adds this one back when live data is chosen again.
            if (Base_Panel.Controls.Contains(g_CurrentView))
            {
                Base_Panel.Controls.Remove(g_CurrentView);
            }
            // The report control is added once and then reused. Later calls only dock and focus
            // it.
            if (!Base_Panel.Controls.Contains(ReportPage))
            {
                Base_Panel.Controls.Add(ReportPage);
            }
            ReportPage.Dock = DockStyle.Fill;
            ReportPage.Focus();
            this.ResumeLayout();

            // The full-screen channel lists are hidden whenever a report page is shown.
            FullScr_List.Visible = false;
            FullScr_List2.Visible = false;
            FullScr_List3.Visible = false;
            FullScr_List4.Visible = false;
        }

        private void Radio_LogData_Click_1(object sender, EventArgs e)
        {
            // Logged and calibration records come from the meter, so these pages need a connected
            // meter. The graph and saved-data pages do not check for one.
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("Please connect the meter to retrieve logged data.");
                return;
            }

            // Live measurement is paused while meter-stored records are read.
            CoreComponent.Instance.DisableMeasurement();
            // The field starts non-null, so a new control is built only if the field was set to
            // null.
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            // The mode combo for logged data is loaded before the page is shown.
            ReportPage.Load_Combo_Report_ModeSelection();

            ShowReportPage();

            ReportPage.ShowLogReport();
            // Made visible again, because the live-data handler hides it.
            ReportPage.Visible = true;
        }

        private void Radio_CalData_Click(object sender, EventArgs e)
        {
            // Same sequence as for logged data, using the standardization combo and report.
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("Please connect the meter to retrieve standardization data.");
                return;
            }

            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }
            ReportPage.Load_Combo_STD_ModeSelection();

            ShowReportPage();

            ReportPage.ShowCalReport();
            ReportPage.Visible = true;
        }

        private void Radio_Online_SavedData_Click(object sender, EventArgs e)
        {
            // No meter check is made. Measurement is paused and the page is shown whether or not a
            // meter is connected.
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }

            ShowReportPage();

            ReportPage.ShowOnlineSavedData();
            ReportPage.Visible = true;
        }

        private void Radio_Graph_Click(object sender, EventArgs e)
        {
            // Same sequence as for saved data, ending with the graph.
            CoreComponent.Instance.DisableMeasurement();
            if (ReportPage == null)
            {
                ReportPage = new NorritroUCReport();
            }

            ShowReportPage();

            ReportPage.ShowGraph();
            ReportPage.Visible = true;
        }

        private void Radio_LogData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void BUTTON_COMM_SETUP_Click(object sender, EventArgs e)
        {
            // Cancel leaves SysDB and the settings file unchanged.
            if (comSettingDialog.ShowDialog() == DialogResult.OK)
            {
                // The dialog writes its choice into GlobalData. Copying it into SysDB and saving
                // keeps it for the next start.
                SysDB.SelComPort = GlobalData.CommPortToUse;
                SysDB.SelBaudRate = GlobalData.BaudRateToUse;
                // The whole SysDB is written, including the live channel flags and modes. The
                // constructor clears those after reading, so they do not carry over to the next
                // start.
                fileManager.WriteSysDB_XML(SysDB);
            }
        }

        private void BUTTON_UPDATE_RATE_Click(object sender, EventArgs e)
        {
            // The dialog receives this form.
            UpdateRateSettingDialog rateDialog = new UpdateRateSettingDialog(this);
            if (rateDialog.ShowDialog() == DialogResult.OK)
            {
                // Only UpdateRateToUse is saved. OnlineDataRateToUse is not set here.
                SysDB.SelUpdateRate = GlobalData.UpdateRateToUse;
                fileManager.WriteSysDB_XML(SysDB);
            }
            // ShowDialog does not dispose the form when it closes, so it is disposed here after
            // each use.
            rateDialog.Dispose();
        }

        /// <summary>
        /// Pushes the meter model to the views and the side image. Called on the UI thread from the
        /// channel-NONE notification.
        /// </summary>
        private void Update_ModelData (int nModel)
        {
            // Views may have been dropped. Recreate them so that all four get the model.
            if (View_SChannel == null)
                View_SChannel = new NorritroUCChannel_Single();
            if (View_DualChannel == null)
                View_DualChannel = new NorritroUCChannel_Dual();
            if (View_TriChannel == null)
                View_TriChannel = new NorritroUCChannel_Tri();
            if (View_QuChannel == null)
                View_QuChannel = new NorritroUCChannel_Quad();

            // The model is pushed to all four views so whichever one is shown later already
            // matches the meter.
            View_SChannel.UpdateModel(nModel);
            View_DualChannel.UpdateModel(nModel);
            View_TriChannel.UpdateModel(nModel);
            View_QuChannel.UpdateModel(nModel);

            // Only AB and XL change the image. Any other model leaves the panel as it is.
            switch (nModel)
            {
                case METER_MODEL_AB:
                    // This runs on the UI thread, so Invoke executes the delegate inline.
                    PANEL_METER_IMAGE.Invoke(
                     new System.EventHandler(
                         delegate
                         {
                             try
                             {
                                 if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_AB))
                                 {
                                     PANEL_METER_IMAGE.Controls.Clear();
                                     PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_AB);
                                     PICTURE_BOX_AB.Dock = DockStyle.Fill;
                                 }
                             }
                             catch (Exception e)
                             {
                                 System.Console.WriteLine(e.Message);
                                 if (e.InnerException != null)
                                     System.Console.WriteLine(e.InnerException.ToString());
                                 System.Console.WriteLine(e.StackTrace);
                             }
                         }));
                    break;
                case METER_MODEL_XL:
                    PANEL_METER_IMAGE.Invoke(
                     new System.EventHandler(
                         delegate
                         {
                             try
                             {
                                 if (!PANEL_METER_IMAGE.Controls.Contains(PICTURE_BOX_XL))
                                 {
                                     PANEL_METER_IMAGE.Controls.Clear();
                                     PANEL_METER_IMAGE.Controls.Add(PICTURE_BOX_XL);
                                     PICTURE_BOX_XL.Dock = DockStyle.Fill;
                                 }
                             }
                             catch (Exception e)
                             {
                                 System.Console.WriteLine(e.Message);
                                 if (e.InnerException != null)
                                     System.Console.WriteLine(e.InnerException.ToString());
                                 System.Console.WriteLine(e.StackTrace);
                             }
                         }));
                    break;
                default:
                    break;
            }
        }
        
        private void BUTTON_HELP_Click(object sender, EventArgs e)
        {
            // A new help dialog is built for each click and disposed after its modal session ends.
            HelpDialog hdo = new HelpDialog();
            hdo.ShowDialog();
            hdo.Dispose();
        }
      
        private void LiveData_CheckedChanged(object sender, EventArgs e)
        {
        }
      
        private void BUTTON_ABOUT_Click(object sender, EventArgs e)
        {
            // Same pattern as Help: shown modally, then disposed.
            AboutDialog adb = new AboutDialog();
            adb.ShowDialog();
            adb.Dispose();
        }
        private void Radio_Online_SavedData_CheckedChanged(object sender, EventArgs e)
        {
            
        } 

        private void Radio_CalData_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Measurement is disposed only after the form has actually closed, so a cancelled
            // close leaves it running.
            CoreComponent.Instance.DisposeMeasurement();

        }

        private void BUTTON_START_STOP_Click(object sender, EventArgs e)
        {
            // Before the first layout switch there is no view, so a click does nothing.
            if (g_CurrentView != null)
            {
                // Toggles live updating on the current view. The button image follows the state:
                // the designer image when paused, the meter image when running.
                if (g_CurrentView.EnableUpdate)
                {
                    g_CurrentView.EnableUpdate = false;
                    // The paused image is reloaded from the designer resources each time.
                    ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
                    BUTTON_START_STOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_START_STOP.Image")));
                }
                else
                {
                    g_CurrentView.EnableUpdate = true;
                    BUTTON_START_STOP.Image = Resources.XL150_Front2;

                }
            }
        }

        /// <summary>
        /// The leading spaces are part of the text the tooltip shows. The other hover handlers
        /// follow the same pattern.
        /// </summary>
        private void BUTTON_START_STOP_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("      Start/Pause Online Data Update ", BUTTON_START_STOP);
        }

        private void LiveData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       Live Data ", LiveData);
        }

        private void Radio_LogData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       Meter Data ",Radio_LogData);
        }

        private void Radio_Graph_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       View Graph",Radio_Graph);
        }

        private void Radio_CalData_MouseHover(object sender, EventArgs e)
        {
             norritroToolTip.Show("        Standardization data ", Radio_CalData);
        }

        private void Radio_Online_SavedData_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("       View Saved Data ", Radio_Online_SavedData);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation. Closes from the system or
            // the application proceed without the question and without saving.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult result =
                 MessageBox.Show("Are you sure you want to close ?", "Important",
                 MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // The message box offers OK and Cancel. Cancel keeps the form open.
                if (result == DialogResult.Cancel)
                {
                    // Setting e.Cancel stops the close, so FormClosed does not run and measurement
                    // keeps running.
                    e.Cancel = true;
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {

                    // Channel state is cleared before saving, so the next start does not pick up
                    // the old layout. The constructor clears it again after loading.
                    SysDB.Channel_1 = false;
                    SysDB.Channel_2 = false;
                    SysDB.Channel_3 = false;
                    SysDB.Channel_4 = false;
                    SysDB.CurMode_Ch1 = 0;
                    SysDB.CurMode_Ch2 = 0;
                    SysDB.CurMode_Ch3 = 0;
                    SysDB.CurMode_Ch4 = 0;

                    // Settings are saved only on a confirmed user close.
                    fileManager.WriteSysDB_XML(SysDB); 
                }
            }
        }

        
    }
}
