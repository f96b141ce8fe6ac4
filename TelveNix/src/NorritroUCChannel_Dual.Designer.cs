namespace TelveNix
{
    partial class NorritroUCChannel_Dual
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorritroUCChannel_Dual));
            this.PANEL_TOP_DUALCHNL = new System.Windows.Forms.Panel();
            this.TAB_CTRL_TOP_DUALCHNL = new System.Windows.Forms.TabControl();
            this.TAB_PAGE1_DUALCHNL = new System.Windows.Forms.TabPage();
            this.TAB_PAGE2_DUALCHNL = new System.Windows.Forms.TabPage();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.Parameter_ch1 = new System.Windows.Forms.TabPage();
            this.textBox_Slope_TOP = new System.Windows.Forms.TextBox();
            this.textBox_mV_TOP = new System.Windows.Forms.TextBox();
            this.textBox_Temp_TOP = new System.Windows.Forms.TextBox();
            this.textBox_AutoRead_TOP = new System.Windows.Forms.TextBox();
            this.textBox_UserID_TOP = new System.Windows.Forms.TextBox();
            this.textBox_SampleID_TOP = new System.Windows.Forms.TextBox();
            this.Label_Slope_TOP = new System.Windows.Forms.Label();
            this.LABEL_MV_TOP = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.Label_Autoread = new System.Windows.Forms.Label();
            this.UserID_ch1 = new System.Windows.Forms.Label();
            this.SampleID_ch1 = new System.Windows.Forms.Label();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.PANEL_DISPLAY_SCHNL = new System.Windows.Forms.Panel();
            this.LABEL_CHANNEL_TOP = new System.Windows.Forms.Label();
            this.LABEL_MODE_TOP = new System.Windows.Forms.Label();
            this.LABEL_READING_TOP = new System.Windows.Forms.Label();
            this.PANEL_BOTTOM_DUALCHNL = new System.Windows.Forms.Panel();
            this.TAB_CTRL_BOTTOM_DUALCHNL = new System.Windows.Forms.TabControl();
            this.TAB_PAGE1_BOTTOM_DUALCHNL = new System.Windows.Forms.TabPage();
            this.TAB_PAGE2_BOTTOM_DUALCHNL = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBox_Slope_BOTTOM = new System.Windows.Forms.TextBox();
            this.textBox_mV_BOTTOM = new System.Windows.Forms.TextBox();
            this.textBox_Temp_BOTTOM = new System.Windows.Forms.TextBox();
            this.textBox_AutoRead_BOTTOM = new System.Windows.Forms.TextBox();
            this.textBox_UserID_BOTTOM = new System.Windows.Forms.TextBox();
            this.textBox_SampleID_BOTTOM = new System.Windows.Forms.TextBox();
            this.LABEL_SLOPE_BOTTOM = new System.Windows.Forms.Label();
            this.LABEL_MV_BOTTOM = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.shapeContainer2 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape2 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LABEL_CHANNEL_BOTTOM = new System.Windows.Forms.Label();
            this.LABEL_MODE_BOTTOM = new System.Windows.Forms.Label();
            this.LABEL_READING_BOTTOM = new System.Windows.Forms.Label();
            this.PANNEL_BUTTON = new System.Windows.Forms.Panel();
            this.BUTTON_CLEAR_BOTTOM = new System.Windows.Forms.Button();
            this.TEXT_RECORD_NO_BOTTOM = new System.Windows.Forms.TextBox();
            this.BUTTON_SAVE_BOTTOM = new System.Windows.Forms.Button();
            this.BUTTON_EXPOR_BOTTOMT = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BUTTON_CLEAR_TOP = new System.Windows.Forms.Button();
            this.TEXT_RECORD_NO_TOP = new System.Windows.Forms.TextBox();
            this.BUTTON_SAVE_TOP = new System.Windows.Forms.Button();
            this.BUTTON_EXPORT_TOP = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.LABEL_RECORD_NO = new System.Windows.Forms.Label();
            this.PANEL_TOP_DUALCHNL.SuspendLayout();
            this.TAB_CTRL_TOP_DUALCHNL.SuspendLayout();
            this.TAB_PAGE2_DUALCHNL.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.Parameter_ch1.SuspendLayout();
            this.PANEL_DISPLAY_SCHNL.SuspendLayout();
            this.PANEL_BOTTOM_DUALCHNL.SuspendLayout();
            this.TAB_CTRL_BOTTOM_DUALCHNL.SuspendLayout();
            this.TAB_PAGE2_BOTTOM_DUALCHNL.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PANNEL_BUTTON.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PANEL_TOP_DUALCHNL
            // 
            this.PANEL_TOP_DUALCHNL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PANEL_TOP_DUALCHNL.Controls.Add(this.TAB_CTRL_TOP_DUALCHNL);
            this.PANEL_TOP_DUALCHNL.Location = new System.Drawing.Point(9, 5);
            this.PANEL_TOP_DUALCHNL.Name = "PANEL_TOP_DUALCHNL";
            this.PANEL_TOP_DUALCHNL.Size = new System.Drawing.Size(905, 314);
            this.PANEL_TOP_DUALCHNL.TabIndex = 27;
            // 
            // TAB_CTRL_TOP_DUALCHNL
            // 
            this.TAB_CTRL_TOP_DUALCHNL.Controls.Add(this.TAB_PAGE1_DUALCHNL);
            this.TAB_CTRL_TOP_DUALCHNL.Controls.Add(this.TAB_PAGE2_DUALCHNL);
            this.TAB_CTRL_TOP_DUALCHNL.Location = new System.Drawing.Point(13, 8);
            this.TAB_CTRL_TOP_DUALCHNL.Name = "TAB_CTRL_TOP_DUALCHNL";
            this.TAB_CTRL_TOP_DUALCHNL.SelectedIndex = 0;
            this.TAB_CTRL_TOP_DUALCHNL.Size = new System.Drawing.Size(884, 303);
            this.TAB_CTRL_TOP_DUALCHNL.TabIndex = 0;
            // 
            // TAB_PAGE1_DUALCHNL
            // 
            this.TAB_PAGE1_DUALCHNL.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE1_DUALCHNL.Name = "TAB_PAGE1_DUALCHNL";
            this.TAB_PAGE1_DUALCHNL.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE1_DUALCHNL.Size = new System.Drawing.Size(876, 277);
            this.TAB_PAGE1_DUALCHNL.TabIndex = 0;
            this.TAB_PAGE1_DUALCHNL.Text = "List View";
            this.TAB_PAGE1_DUALCHNL.UseVisualStyleBackColor = true;
            // 
            // TAB_PAGE2_DUALCHNL
            // 
            this.TAB_PAGE2_DUALCHNL.BackColor = System.Drawing.Color.Transparent;
            this.TAB_PAGE2_DUALCHNL.Controls.Add(this.tabControl3);
            this.TAB_PAGE2_DUALCHNL.Controls.Add(this.PANEL_DISPLAY_SCHNL);
            this.TAB_PAGE2_DUALCHNL.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE2_DUALCHNL.Name = "TAB_PAGE2_DUALCHNL";
            this.TAB_PAGE2_DUALCHNL.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE2_DUALCHNL.Size = new System.Drawing.Size(876, 277);
            this.TAB_PAGE2_DUALCHNL.TabIndex = 1;
            this.TAB_PAGE2_DUALCHNL.Text = "Display View";
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.Parameter_ch1);
            this.tabControl3.Location = new System.Drawing.Point(5, 134);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(865, 137);
            this.tabControl3.TabIndex = 26;
            // 
            // Parameter_ch1
            // 
            this.Parameter_ch1.Controls.Add(this.textBox_Slope_TOP);
            this.Parameter_ch1.Controls.Add(this.textBox_mV_TOP);
            this.Parameter_ch1.Controls.Add(this.textBox_Temp_TOP);
            this.Parameter_ch1.Controls.Add(this.textBox_AutoRead_TOP);
            this.Parameter_ch1.Controls.Add(this.textBox_UserID_TOP);
            this.Parameter_ch1.Controls.Add(this.textBox_SampleID_TOP);
            this.Parameter_ch1.Controls.Add(this.Label_Slope_TOP);
            this.Parameter_ch1.Controls.Add(this.LABEL_MV_TOP);
            this.Parameter_ch1.Controls.Add(this.label15);
            this.Parameter_ch1.Controls.Add(this.Label_Autoread);
            this.Parameter_ch1.Controls.Add(this.UserID_ch1);
            this.Parameter_ch1.Controls.Add(this.SampleID_ch1);
            this.Parameter_ch1.Controls.Add(this.shapeContainer1);
            this.Parameter_ch1.Location = new System.Drawing.Point(4, 22);
            this.Parameter_ch1.Name = "Parameter_ch1";
            this.Parameter_ch1.Padding = new System.Windows.Forms.Padding(3);
            this.Parameter_ch1.Size = new System.Drawing.Size(857, 111);
            this.Parameter_ch1.TabIndex = 0;
            this.Parameter_ch1.Text = "Parameter";
            this.Parameter_ch1.UseVisualStyleBackColor = true;
            // 
            // textBox_Slope_TOP
            // 
            this.textBox_Slope_TOP.Location = new System.Drawing.Point(515, 82);
            this.textBox_Slope_TOP.Name = "textBox_Slope_TOP";
            this.textBox_Slope_TOP.ReadOnly = true;
            this.textBox_Slope_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_Slope_TOP.TabIndex = 15;
            // 
            // textBox_mV_TOP
            // 
            this.textBox_mV_TOP.Location = new System.Drawing.Point(515, 46);
            this.textBox_mV_TOP.Name = "textBox_mV_TOP";
            this.textBox_mV_TOP.ReadOnly = true;
            this.textBox_mV_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_mV_TOP.TabIndex = 14;
            // 
            // textBox_Temp_TOP
            // 
            this.textBox_Temp_TOP.Location = new System.Drawing.Point(515, 14);
            this.textBox_Temp_TOP.Name = "textBox_Temp_TOP";
            this.textBox_Temp_TOP.ReadOnly = true;
            this.textBox_Temp_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_Temp_TOP.TabIndex = 13;
            // 
            // textBox_AutoRead_TOP
            // 
            this.textBox_AutoRead_TOP.Location = new System.Drawing.Point(177, 82);
            this.textBox_AutoRead_TOP.Name = "textBox_AutoRead_TOP";
            this.textBox_AutoRead_TOP.ReadOnly = true;
            this.textBox_AutoRead_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_AutoRead_TOP.TabIndex = 12;
            // 
            // textBox_UserID_TOP
            // 
            this.textBox_UserID_TOP.Location = new System.Drawing.Point(177, 46);
            this.textBox_UserID_TOP.Name = "textBox_UserID_TOP";
            this.textBox_UserID_TOP.ReadOnly = true;
            this.textBox_UserID_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_UserID_TOP.TabIndex = 10;
            // 
            // textBox_SampleID_TOP
            // 
            this.textBox_SampleID_TOP.Location = new System.Drawing.Point(177, 14);
            this.textBox_SampleID_TOP.Name = "textBox_SampleID_TOP";
            this.textBox_SampleID_TOP.ReadOnly = true;
            this.textBox_SampleID_TOP.Size = new System.Drawing.Size(130, 20);
            this.textBox_SampleID_TOP.TabIndex = 9;
            // 
            // Label_Slope_TOP
            // 
            this.Label_Slope_TOP.Location = new System.Drawing.Point(422, 84);
            this.Label_Slope_TOP.Name = "Label_Slope_TOP";
            this.Label_Slope_TOP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Label_Slope_TOP.Size = new System.Drawing.Size(81, 13);
            this.Label_Slope_TOP.TabIndex = 7;
            this.Label_Slope_TOP.Text = "Slope";
            this.Label_Slope_TOP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LABEL_MV_TOP
            // 
            this.LABEL_MV_TOP.Location = new System.Drawing.Point(423, 48);
            this.LABEL_MV_TOP.Name = "LABEL_MV_TOP";
            this.LABEL_MV_TOP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LABEL_MV_TOP.Size = new System.Drawing.Size(80, 13);
            this.LABEL_MV_TOP.TabIndex = 6;
            this.LABEL_MV_TOP.Text = "mV";
            this.LABEL_MV_TOP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(413, 11);
            this.label15.Name = "label15";
            this.label15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label15.Size = new System.Drawing.Size(90, 18);
            this.label15.TabIndex = 5;
            this.label15.Text = "Temperature";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Autoread
            // 
            this.Label_Autoread.Location = new System.Drawing.Point(71, 85);
            this.Label_Autoread.Name = "Label_Autoread";
            this.Label_Autoread.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label_Autoread.Size = new System.Drawing.Size(85, 13);
            this.Label_Autoread.TabIndex = 3;
            this.Label_Autoread.Text = "Last SDT No.";
            this.Label_Autoread.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserID_ch1
            // 
            this.UserID_ch1.Location = new System.Drawing.Point(89, 45);
            this.UserID_ch1.Name = "UserID_ch1";
            this.UserID_ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.UserID_ch1.Size = new System.Drawing.Size(68, 13);
            this.UserID_ch1.TabIndex = 1;
            this.UserID_ch1.Text = "User ID";
            this.UserID_ch1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SampleID_ch1
            // 
            this.SampleID_ch1.Location = new System.Drawing.Point(66, 13);
            this.SampleID_ch1.Name = "SampleID_ch1";
            this.SampleID_ch1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.SampleID_ch1.Size = new System.Drawing.Size(92, 13);
            this.SampleID_ch1.TabIndex = 0;
            this.SampleID_ch1.Text = "Sample ID";
            this.SampleID_ch1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(3, 3);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.lineShape1});
            this.shapeContainer1.Size = new System.Drawing.Size(851, 105);
            this.shapeContainer1.TabIndex = 4;
            this.shapeContainer1.TabStop = false;
            // 
            // lineShape1
            // 
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.X1 = 367;
            this.lineShape1.X2 = 367;
            this.lineShape1.Y1 = -3;
            this.lineShape1.Y2 = 106;
            // 
            // PANEL_DISPLAY_SCHNL
            // 
            this.PANEL_DISPLAY_SCHNL.BackColor = System.Drawing.Color.RoyalBlue;
            this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_CHANNEL_TOP);
            this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_MODE_TOP);
            this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_READING_TOP);
            this.PANEL_DISPLAY_SCHNL.Location = new System.Drawing.Point(5, 4);
            this.PANEL_DISPLAY_SCHNL.Name = "PANEL_DISPLAY_SCHNL";
            this.PANEL_DISPLAY_SCHNL.Size = new System.Drawing.Size(865, 123);
            this.PANEL_DISPLAY_SCHNL.TabIndex = 27;
            // 
            // LABEL_CHANNEL_TOP
            // 
            this.LABEL_CHANNEL_TOP.AutoSize = true;
            this.LABEL_CHANNEL_TOP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_CHANNEL_TOP.ForeColor = System.Drawing.Color.White;
            this.LABEL_CHANNEL_TOP.Location = new System.Drawing.Point(774, 9);
            this.LABEL_CHANNEL_TOP.Name = "LABEL_CHANNEL_TOP";
            this.LABEL_CHANNEL_TOP.Size = new System.Drawing.Size(34, 16);
            this.LABEL_CHANNEL_TOP.TabIndex = 2;
            this.LABEL_CHANNEL_TOP.Text = "CH1";
            // 
            // LABEL_MODE_TOP
            // 
            this.LABEL_MODE_TOP.AutoSize = true;
            this.LABEL_MODE_TOP.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_MODE_TOP.ForeColor = System.Drawing.Color.White;
            this.LABEL_MODE_TOP.Location = new System.Drawing.Point(26, 7);
            this.LABEL_MODE_TOP.Name = "LABEL_MODE_TOP";
            this.LABEL_MODE_TOP.Size = new System.Drawing.Size(127, 18);
            this.LABEL_MODE_TOP.TabIndex = 1;
            this.LABEL_MODE_TOP.Text = "pH Measurement";
            // 
            // LABEL_READING_TOP
            // 
            this.LABEL_READING_TOP.Font = new System.Drawing.Font("Arial", 50.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_READING_TOP.ForeColor = System.Drawing.Color.White;
            this.LABEL_READING_TOP.Location = new System.Drawing.Point(111, 29);
            this.LABEL_READING_TOP.Name = "LABEL_READING_TOP";
            this.LABEL_READING_TOP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LABEL_READING_TOP.Size = new System.Drawing.Size(628, 82);
            this.LABEL_READING_TOP.TabIndex = 0;
            this.LABEL_READING_TOP.Text = "9000";
            this.LABEL_READING_TOP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PANEL_BOTTOM_DUALCHNL
            // 
            this.PANEL_BOTTOM_DUALCHNL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PANEL_BOTTOM_DUALCHNL.Controls.Add(this.TAB_CTRL_BOTTOM_DUALCHNL);
            this.PANEL_BOTTOM_DUALCHNL.Location = new System.Drawing.Point(9, 327);
            this.PANEL_BOTTOM_DUALCHNL.Name = "PANEL_BOTTOM_DUALCHNL";
            this.PANEL_BOTTOM_DUALCHNL.Size = new System.Drawing.Size(905, 314);
            this.PANEL_BOTTOM_DUALCHNL.TabIndex = 28;
            // 
            // TAB_CTRL_BOTTOM_DUALCHNL
            // 
            this.TAB_CTRL_BOTTOM_DUALCHNL.Controls.Add(this.TAB_PAGE1_BOTTOM_DUALCHNL);
            this.TAB_CTRL_BOTTOM_DUALCHNL.Controls.Add(this.TAB_PAGE2_BOTTOM_DUALCHNL);
            this.TAB_CTRL_BOTTOM_DUALCHNL.Location = new System.Drawing.Point(13, 5);
            this.TAB_CTRL_BOTTOM_DUALCHNL.Name = "TAB_CTRL_BOTTOM_DUALCHNL";
            this.TAB_CTRL_BOTTOM_DUALCHNL.SelectedIndex = 0;
            this.TAB_CTRL_BOTTOM_DUALCHNL.Size = new System.Drawing.Size(884, 303);
            this.TAB_CTRL_BOTTOM_DUALCHNL.TabIndex = 1;
            // 
            // TAB_PAGE1_BOTTOM_DUALCHNL
            // 
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Name = "TAB_PAGE1_BOTTOM_DUALCHNL";
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Size = new System.Drawing.Size(876, 277);
            this.TAB_PAGE1_BOTTOM_DUALCHNL.TabIndex = 0;
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Text = "List View";
            this.TAB_PAGE1_BOTTOM_DUALCHNL.UseVisualStyleBackColor = true;
            // 
            // TAB_PAGE2_BOTTOM_DUALCHNL
            // 
            this.TAB_PAGE2_BOTTOM_DUALCHNL.BackColor = System.Drawing.Color.Transparent;
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Controls.Add(this.tabControl1);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Controls.Add(this.panel1);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Name = "TAB_PAGE2_BOTTOM_DUALCHNL";
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Size = new System.Drawing.Size(876, 277);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.TabIndex = 1;
            this.TAB_PAGE2_BOTTOM_DUALCHNL.Text = "Display View";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(5, 135);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(865, 137);
            this.tabControl1.TabIndex = 28;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBox_Slope_BOTTOM);
            this.tabPage1.Controls.Add(this.textBox_mV_BOTTOM);
            this.tabPage1.Controls.Add(this.textBox_Temp_BOTTOM);
            this.tabPage1.Controls.Add(this.textBox_AutoRead_BOTTOM);
            this.tabPage1.Controls.Add(this.textBox_UserID_BOTTOM);
            this.tabPage1.Controls.Add(this.textBox_SampleID_BOTTOM);
            this.tabPage1.Controls.Add(this.LABEL_SLOPE_BOTTOM);
            this.tabPage1.Controls.Add(this.LABEL_MV_BOTTOM);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.shapeContainer2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(857, 111);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Parameter";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textBox_Slope_BOTTOM
            // 
            this.textBox_Slope_BOTTOM.Location = new System.Drawing.Point(515, 82);
            this.textBox_Slope_BOTTOM.Name = "textBox_Slope_BOTTOM";
            this.textBox_Slope_BOTTOM.ReadOnly = true;
            this.textBox_Slope_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_Slope_BOTTOM.TabIndex = 15;
            // 
            // textBox_mV_BOTTOM
            // 
            this.textBox_mV_BOTTOM.Location = new System.Drawing.Point(515, 46);
            this.textBox_mV_BOTTOM.Name = "textBox_mV_BOTTOM";
            this.textBox_mV_BOTTOM.ReadOnly = true;
            this.textBox_mV_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_mV_BOTTOM.TabIndex = 14;
            // 
            // textBox_Temp_BOTTOM
            // 
            this.textBox_Temp_BOTTOM.Location = new System.Drawing.Point(515, 14);
            this.textBox_Temp_BOTTOM.Name = "textBox_Temp_BOTTOM";
            this.textBox_Temp_BOTTOM.ReadOnly = true;
            this.textBox_Temp_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_Temp_BOTTOM.TabIndex = 13;
            // 
            // textBox_AutoRead_BOTTOM
            // 
            this.textBox_AutoRead_BOTTOM.Location = new System.Drawing.Point(177, 82);
            this.textBox_AutoRead_BOTTOM.Name = "textBox_AutoRead_BOTTOM";
            this.textBox_AutoRead_BOTTOM.ReadOnly = true;
            this.textBox_AutoRead_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_AutoRead_BOTTOM.TabIndex = 12;
            // 
            // textBox_UserID_BOTTOM
            // 
            this.textBox_UserID_BOTTOM.Location = new System.Drawing.Point(177, 46);
            this.textBox_UserID_BOTTOM.Name = "textBox_UserID_BOTTOM";
            this.textBox_UserID_BOTTOM.ReadOnly = true;
            this.textBox_UserID_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_UserID_BOTTOM.TabIndex = 10;
            // 
            // textBox_SampleID_BOTTOM
            // 
            this.textBox_SampleID_BOTTOM.Location = new System.Drawing.Point(177, 14);
            this.textBox_SampleID_BOTTOM.Name = "textBox_SampleID_BOTTOM";
            this.textBox_SampleID_BOTTOM.ReadOnly = true;
            this.textBox_SampleID_BOTTOM.Size = new System.Drawing.Size(130, 20);
            this.textBox_SampleID_BOTTOM.TabIndex = 9;
            // 
            // LABEL_SLOPE_BOTTOM
            // 
            this.LABEL_SLOPE_BOTTOM.Location = new System.Drawing.Point(422, 84);
            this.LABEL_SLOPE_BOTTOM.Name = "LABEL_SLOPE_BOTTOM";
            this.LABEL_SLOPE_BOTTOM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LABEL_SLOPE_BOTTOM.Size = new System.Drawing.Size(81, 13);
            this.LABEL_SLOPE_BOTTOM.TabIndex = 7;
            this.LABEL_SLOPE_BOTTOM.Text = "Slope";
            this.LABEL_SLOPE_BOTTOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LABEL_MV_BOTTOM
            // 
            this.LABEL_MV_BOTTOM.Location = new System.Drawing.Point(423, 48);
            this.LABEL_MV_BOTTOM.Name = "LABEL_MV_BOTTOM";
            this.LABEL_MV_BOTTOM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LABEL_MV_BOTTOM.Size = new System.Drawing.Size(80, 13);
            this.LABEL_MV_BOTTOM.TabIndex = 6;
            this.LABEL_MV_BOTTOM.Text = "mV";
            this.LABEL_MV_BOTTOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(413, 11);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Temperature";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(83, 81);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Last Std No.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(89, 45);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "User ID";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(66, 13);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Sample ID";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shapeContainer2
            // 
            this.shapeContainer2.Location = new System.Drawing.Point(3, 3);
            this.shapeContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer2.Name = "shapeContainer2";
            this.shapeContainer2.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.lineShape2});
            this.shapeContainer2.Size = new System.Drawing.Size(851, 105);
            this.shapeContainer2.TabIndex = 4;
            this.shapeContainer2.TabStop = false;
            // 
            // lineShape2
            // 
            this.lineShape2.Name = "lineShape1";
            this.lineShape2.X1 = 367;
            this.lineShape2.X2 = 367;
            this.lineShape2.Y1 = -3;
            this.lineShape2.Y2 = 106;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel1.Controls.Add(this.LABEL_CHANNEL_BOTTOM);
            this.panel1.Controls.Add(this.LABEL_MODE_BOTTOM);
            this.panel1.Controls.Add(this.LABEL_READING_BOTTOM);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(865, 123);
            this.panel1.TabIndex = 29;
            // 
            // LABEL_CHANNEL_BOTTOM
            // 
            this.LABEL_CHANNEL_BOTTOM.AutoSize = true;
            this.LABEL_CHANNEL_BOTTOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_CHANNEL_BOTTOM.ForeColor = System.Drawing.Color.White;
            this.LABEL_CHANNEL_BOTTOM.Location = new System.Drawing.Point(774, 8);
            this.LABEL_CHANNEL_BOTTOM.Name = "LABEL_CHANNEL_BOTTOM";
            this.LABEL_CHANNEL_BOTTOM.Size = new System.Drawing.Size(34, 16);
            this.LABEL_CHANNEL_BOTTOM.TabIndex = 2;
            this.LABEL_CHANNEL_BOTTOM.Text = "CH1";
            // 
            // LABEL_MODE_BOTTOM
            // 
            this.LABEL_MODE_BOTTOM.AutoSize = true;
            this.LABEL_MODE_BOTTOM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_MODE_BOTTOM.ForeColor = System.Drawing.Color.White;
            this.LABEL_MODE_BOTTOM.Location = new System.Drawing.Point(20, 5);
            this.LABEL_MODE_BOTTOM.Name = "LABEL_MODE_BOTTOM";
            this.LABEL_MODE_BOTTOM.Size = new System.Drawing.Size(127, 18);
            this.LABEL_MODE_BOTTOM.TabIndex = 1;
            this.LABEL_MODE_BOTTOM.Text = "pH Measurement";
            // 
            // LABEL_READING_BOTTOM
            // 
            this.LABEL_READING_BOTTOM.Font = new System.Drawing.Font("Arial", 50.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_READING_BOTTOM.ForeColor = System.Drawing.Color.White;
            this.LABEL_READING_BOTTOM.Location = new System.Drawing.Point(102, 25);
            this.LABEL_READING_BOTTOM.Name = "LABEL_READING_BOTTOM";
            this.LABEL_READING_BOTTOM.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LABEL_READING_BOTTOM.Size = new System.Drawing.Size(628, 76);
            this.LABEL_READING_BOTTOM.TabIndex = 0;
            this.LABEL_READING_BOTTOM.Text = "9000";
            this.LABEL_READING_BOTTOM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PANNEL_BUTTON
            // 
            this.PANNEL_BUTTON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PANNEL_BUTTON.Controls.Add(this.LABEL_RECORD_NO);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_CLEAR_BOTTOM);
            this.PANNEL_BUTTON.Controls.Add(this.TEXT_RECORD_NO_BOTTOM);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_SAVE_BOTTOM);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_EXPOR_BOTTOMT);
            this.PANNEL_BUTTON.Location = new System.Drawing.Point(919, 326);
            this.PANNEL_BUTTON.Name = "PANNEL_BUTTON";
            this.PANNEL_BUTTON.Size = new System.Drawing.Size(115, 315);
            this.PANNEL_BUTTON.TabIndex = 30;
            // 
            // BUTTON_CLEAR_BOTTOM
            // 
            this.BUTTON_CLEAR_BOTTOM.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_CLEAR_BOTTOM.Image")));
            this.BUTTON_CLEAR_BOTTOM.Location = new System.Drawing.Point(36, 174);
            this.BUTTON_CLEAR_BOTTOM.Name = "BUTTON_CLEAR_BOTTOM";
            this.BUTTON_CLEAR_BOTTOM.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_CLEAR_BOTTOM.TabIndex = 6;
            this.BUTTON_CLEAR_BOTTOM.UseVisualStyleBackColor = true;
            this.BUTTON_CLEAR_BOTTOM.Click += new System.EventHandler(this.BUTTON_CLEAR_BOTTOM_Click);
            this.BUTTON_CLEAR_BOTTOM.MouseHover += new System.EventHandler(this.BUTTON_CLEAR_BOTTOM_MouseHover);
            // 
            // TEXT_RECORD_NO_BOTTOM
            // 
            this.TEXT_RECORD_NO_BOTTOM.Location = new System.Drawing.Point(47, 13);
            this.TEXT_RECORD_NO_BOTTOM.Name = "TEXT_RECORD_NO_BOTTOM";
            this.TEXT_RECORD_NO_BOTTOM.ReadOnly = true;
            this.TEXT_RECORD_NO_BOTTOM.Size = new System.Drawing.Size(60, 20);
            this.TEXT_RECORD_NO_BOTTOM.TabIndex = 4;
            // 
            // BUTTON_SAVE_BOTTOM
            // 
            this.BUTTON_SAVE_BOTTOM.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_SAVE_BOTTOM.Image")));
            this.BUTTON_SAVE_BOTTOM.Location = new System.Drawing.Point(36, 110);
            this.BUTTON_SAVE_BOTTOM.Name = "BUTTON_SAVE_BOTTOM";
            this.BUTTON_SAVE_BOTTOM.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_SAVE_BOTTOM.TabIndex = 2;
            this.BUTTON_SAVE_BOTTOM.UseVisualStyleBackColor = true;
            this.BUTTON_SAVE_BOTTOM.Click += new System.EventHandler(this.BUTTON_SAVE_BOTTOM_Click);
            this.BUTTON_SAVE_BOTTOM.MouseHover += new System.EventHandler(this.BUTTON_SAVE_BOTTOM_MouseHover);
            // 
            // BUTTON_EXPOR_BOTTOMT
            // 
            this.BUTTON_EXPOR_BOTTOMT.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_EXPOR_BOTTOMT.Image")));
            this.BUTTON_EXPOR_BOTTOMT.Location = new System.Drawing.Point(36, 44);
            this.BUTTON_EXPOR_BOTTOMT.Name = "BUTTON_EXPOR_BOTTOMT";
            this.BUTTON_EXPOR_BOTTOMT.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_EXPOR_BOTTOMT.TabIndex = 1;
            this.BUTTON_EXPOR_BOTTOMT.UseVisualStyleBackColor = true;
            this.BUTTON_EXPOR_BOTTOMT.Click += new System.EventHandler(this.BUTTON_EXPOR_BOTTOMT_Click);
            this.BUTTON_EXPOR_BOTTOMT.MouseHover += new System.EventHandler(this.BUTTON_EXPOR_BOTTOMT_MouseHover);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.BUTTON_CLEAR_TOP);
            this.panel2.Controls.Add(this.TEXT_RECORD_NO_TOP);
            this.panel2.Controls.Add(this.BUTTON_SAVE_TOP);
            this.panel2.Controls.Add(this.BUTTON_EXPORT_TOP);
            this.panel2.Location = new System.Drawing.Point(918, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(115, 314);
            this.panel2.TabIndex = 31;
            // 
            // BUTTON_CLEAR_TOP
            // 
            this.BUTTON_CLEAR_TOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_CLEAR_TOP.Image")));
            this.BUTTON_CLEAR_TOP.Location = new System.Drawing.Point(36, 175);
            this.BUTTON_CLEAR_TOP.Name = "BUTTON_CLEAR_TOP";
            this.BUTTON_CLEAR_TOP.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_CLEAR_TOP.TabIndex = 5;
            this.BUTTON_CLEAR_TOP.UseVisualStyleBackColor = true;
            this.BUTTON_CLEAR_TOP.Click += new System.EventHandler(this.BUTTON_CLEAR_TOP_Click);
            this.BUTTON_CLEAR_TOP.MouseHover += new System.EventHandler(this.BUTTON_CLEAR_TOP_MouseHover);
            // 
            // TEXT_RECORD_NO_TOP
            // 
            this.TEXT_RECORD_NO_TOP.Location = new System.Drawing.Point(49, 13);
            this.TEXT_RECORD_NO_TOP.Name = "TEXT_RECORD_NO_TOP";
            this.TEXT_RECORD_NO_TOP.ReadOnly = true;
            this.TEXT_RECORD_NO_TOP.Size = new System.Drawing.Size(57, 20);
            this.TEXT_RECORD_NO_TOP.TabIndex = 4;
            // 
            // BUTTON_SAVE_TOP
            // 
            this.BUTTON_SAVE_TOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_SAVE_TOP.Image")));
            this.BUTTON_SAVE_TOP.Location = new System.Drawing.Point(36, 108);
            this.BUTTON_SAVE_TOP.Name = "BUTTON_SAVE_TOP";
            this.BUTTON_SAVE_TOP.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_SAVE_TOP.TabIndex = 2;
            this.BUTTON_SAVE_TOP.UseVisualStyleBackColor = true;
            this.BUTTON_SAVE_TOP.Click += new System.EventHandler(this.BUTTON_SAVE_TOP_Click);
            this.BUTTON_SAVE_TOP.MouseHover += new System.EventHandler(this.BUTTON_SAVE_TOP_MouseHover);
            // 
            // BUTTON_EXPORT_TOP
            // 
            this.BUTTON_EXPORT_TOP.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_EXPORT_TOP.Image")));
            this.BUTTON_EXPORT_TOP.Location = new System.Drawing.Point(36, 44);
            this.BUTTON_EXPORT_TOP.Name = "BUTTON_EXPORT_TOP";
            this.BUTTON_EXPORT_TOP.Size = new System.Drawing.Size(54, 53);
            this.BUTTON_EXPORT_TOP.TabIndex = 1;
            this.BUTTON_EXPORT_TOP.UseVisualStyleBackColor = true;
            this.BUTTON_EXPORT_TOP.Click += new System.EventHandler(this.BUTTON_EXPORT_TOP_Click);
            this.BUTTON_EXPORT_TOP.MouseHover += new System.EventHandler(this.BUTTON_EXPORT_TOP_MouseHover);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Count#";
            // 
            // LABEL_RECORD_NO
            // 
            this.LABEL_RECORD_NO.Location = new System.Drawing.Point(3, 16);
            this.LABEL_RECORD_NO.Name = "LABEL_RECORD_NO";
            this.LABEL_RECORD_NO.Size = new System.Drawing.Size(42, 13);
            this.LABEL_RECORD_NO.TabIndex = 7;
            this.LABEL_RECORD_NO.Text = "Count#";
            // 
            // NorritroUCChannel_Dual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.PANNEL_BUTTON);
            this.Controls.Add(this.PANEL_BOTTOM_DUALCHNL);
            this.Controls.Add(this.PANEL_TOP_DUALCHNL);
            this.Name = "NorritroUCChannel_Dual";
            this.Size = new System.Drawing.Size(1040, 650);
            this.Controls.SetChildIndex(this.PANEL_TOP_DUALCHNL, 0);
            this.Controls.SetChildIndex(this.PANEL_BOTTOM_DUALCHNL, 0);
            this.Controls.SetChildIndex(this.PANNEL_BUTTON, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.PANEL_TOP_DUALCHNL.ResumeLayout(false);
            this.TAB_CTRL_TOP_DUALCHNL.ResumeLayout(false);
            this.TAB_PAGE2_DUALCHNL.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.Parameter_ch1.ResumeLayout(false);
            this.Parameter_ch1.PerformLayout();
            this.PANEL_DISPLAY_SCHNL.ResumeLayout(false);
            this.PANEL_DISPLAY_SCHNL.PerformLayout();
            this.PANEL_BOTTOM_DUALCHNL.ResumeLayout(false);
            this.TAB_CTRL_BOTTOM_DUALCHNL.ResumeLayout(false);
            this.TAB_PAGE2_BOTTOM_DUALCHNL.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PANNEL_BUTTON.ResumeLayout(false);
            this.PANNEL_BUTTON.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PANEL_TOP_DUALCHNL;
        private System.Windows.Forms.Panel PANEL_BOTTOM_DUALCHNL;
        private System.Windows.Forms.TabControl TAB_CTRL_TOP_DUALCHNL;
        private System.Windows.Forms.TabPage TAB_PAGE1_DUALCHNL;
        private System.Windows.Forms.TabPage TAB_PAGE2_DUALCHNL;
        private System.Windows.Forms.TabControl TAB_CTRL_BOTTOM_DUALCHNL;
        private System.Windows.Forms.TabPage TAB_PAGE1_BOTTOM_DUALCHNL;
        private System.Windows.Forms.TabPage TAB_PAGE2_BOTTOM_DUALCHNL;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage Parameter_ch1;
        private System.Windows.Forms.TextBox textBox_Slope_TOP;
        private System.Windows.Forms.TextBox textBox_mV_TOP;
        private System.Windows.Forms.TextBox textBox_Temp_TOP;
        private System.Windows.Forms.TextBox textBox_AutoRead_TOP;
        private System.Windows.Forms.TextBox textBox_UserID_TOP;
        private System.Windows.Forms.TextBox textBox_SampleID_TOP;
        private System.Windows.Forms.Label Label_Slope_TOP;
        private System.Windows.Forms.Label LABEL_MV_TOP;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label Label_Autoread;
        private System.Windows.Forms.Label UserID_ch1;
        private System.Windows.Forms.Label SampleID_ch1;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        private System.Windows.Forms.Panel PANEL_DISPLAY_SCHNL;
        private System.Windows.Forms.Label LABEL_CHANNEL_TOP;
        private System.Windows.Forms.Label LABEL_MODE_TOP;
        private System.Windows.Forms.Label LABEL_READING_TOP;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox textBox_Slope_BOTTOM;
        private System.Windows.Forms.TextBox textBox_mV_BOTTOM;
        private System.Windows.Forms.TextBox textBox_Temp_BOTTOM;
        private System.Windows.Forms.TextBox textBox_AutoRead_BOTTOM;
        private System.Windows.Forms.TextBox textBox_UserID_BOTTOM;
        private System.Windows.Forms.TextBox textBox_SampleID_BOTTOM;
        private System.Windows.Forms.Label LABEL_SLOPE_BOTTOM;
        private System.Windows.Forms.Label LABEL_MV_BOTTOM;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LABEL_CHANNEL_BOTTOM;
        private System.Windows.Forms.Label LABEL_MODE_BOTTOM;
        private System.Windows.Forms.Label LABEL_READING_BOTTOM;
        private System.Windows.Forms.Panel PANNEL_BUTTON;
        private System.Windows.Forms.TextBox TEXT_RECORD_NO_BOTTOM;
        private System.Windows.Forms.Button BUTTON_SAVE_BOTTOM;
        private System.Windows.Forms.Button BUTTON_EXPOR_BOTTOMT;
        private System.Windows.Forms.Label LABEL_RECORD_NO;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox TEXT_RECORD_NO_TOP;
        private System.Windows.Forms.Button BUTTON_SAVE_TOP;
        private System.Windows.Forms.Button BUTTON_EXPORT_TOP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BUTTON_CLEAR_BOTTOM;
        private System.Windows.Forms.Button BUTTON_CLEAR_TOP;
    }
}
