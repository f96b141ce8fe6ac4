namespace TelveNix
{
    partial class NorritroUCChannel_Slot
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
            this.TAB_CTRL = new System.Windows.Forms.TabControl();
            this.TAB_PAGE_LIST = new System.Windows.Forms.TabPage();
            this.TAB_PAGE_DISPLAY = new System.Windows.Forms.TabPage();
            this.PANEL_DISPLAY = new System.Windows.Forms.Panel();
            this.LABEL_CHANNEL = new System.Windows.Forms.Label();
            this.LABEL_MODE = new System.Windows.Forms.Label();
            this.LABEL_READING = new System.Windows.Forms.Label();
            this.TAB_CTRL_PARAM = new System.Windows.Forms.TabControl();
            this.TAB_PAGE_PARAM = new System.Windows.Forms.TabPage();
            this.SampleID = new System.Windows.Forms.Label();
            this.UserID = new System.Windows.Forms.Label();
            this.Label_StdNo = new System.Windows.Forms.Label();
            this.Label_Temp = new System.Windows.Forms.Label();
            this.LABEL_MV = new System.Windows.Forms.Label();
            this.LABEL_SLOPE = new System.Windows.Forms.Label();
            this.textBox_SampleID = new System.Windows.Forms.TextBox();
            this.textBox_UserID = new System.Windows.Forms.TextBox();
            this.textBox_StdNo = new System.Windows.Forms.TextBox();
            this.textBox_Temp = new System.Windows.Forms.TextBox();
            this.textBox_mV = new System.Windows.Forms.TextBox();
            this.textBox_Slope = new System.Windows.Forms.TextBox();
            this.PANNEL_BUTTON = new System.Windows.Forms.Panel();
            this.LABEL_RECORD_NO = new System.Windows.Forms.Label();
            this.TEXT_RECORD_NO = new System.Windows.Forms.TextBox();
            this.BUTTON_EXPORT = new System.Windows.Forms.Button();
            this.BUTTON_SAVE = new System.Windows.Forms.Button();
            this.BUTTON_CLEAR = new System.Windows.Forms.Button();
            this.TAB_CTRL.SuspendLayout();
            this.TAB_PAGE_DISPLAY.SuspendLayout();
            this.PANEL_DISPLAY.SuspendLayout();
            this.TAB_CTRL_PARAM.SuspendLayout();
            this.TAB_PAGE_PARAM.SuspendLayout();
            this.PANNEL_BUTTON.SuspendLayout();
            this.SuspendLayout();
            // 
            // TAB_CTRL
            // 
            this.TAB_CTRL.Controls.Add(this.TAB_PAGE_LIST);
            this.TAB_CTRL.Controls.Add(this.TAB_PAGE_DISPLAY);
            this.TAB_CTRL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TAB_CTRL.Location = new System.Drawing.Point(4, 4);
            this.TAB_CTRL.Name = "TAB_CTRL";
            this.TAB_CTRL.SelectedIndex = 0;
            this.TAB_CTRL.Size = new System.Drawing.Size(412, 306);
            this.TAB_CTRL.TabIndex = 0;
            // 
            // TAB_PAGE_LIST
            // 
            this.TAB_PAGE_LIST.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE_LIST.Name = "TAB_PAGE_LIST";
            this.TAB_PAGE_LIST.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE_LIST.Size = new System.Drawing.Size(404, 280);
            this.TAB_PAGE_LIST.TabIndex = 0;
            this.TAB_PAGE_LIST.Text = "List View";
            this.TAB_PAGE_LIST.UseVisualStyleBackColor = true;
            // 
            // TAB_PAGE_DISPLAY
            // 
            this.TAB_PAGE_DISPLAY.Controls.Add(this.PANEL_DISPLAY);
            this.TAB_PAGE_DISPLAY.Controls.Add(this.TAB_CTRL_PARAM);
            this.TAB_PAGE_DISPLAY.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE_DISPLAY.Name = "TAB_PAGE_DISPLAY";
            this.TAB_PAGE_DISPLAY.Padding = new System.Windows.Forms.Padding(3);
            this.TAB_PAGE_DISPLAY.Size = new System.Drawing.Size(404, 280);
            this.TAB_PAGE_DISPLAY.TabIndex = 1;
            this.TAB_PAGE_DISPLAY.Text = "Display View";
            this.TAB_PAGE_DISPLAY.UseVisualStyleBackColor = true;
            // 
            // PANEL_DISPLAY
            // 
            this.PANEL_DISPLAY.BackColor = System.Drawing.Color.RoyalBlue;
            this.PANEL_DISPLAY.Controls.Add(this.LABEL_CHANNEL);
            this.PANEL_DISPLAY.Controls.Add(this.LABEL_MODE);
            this.PANEL_DISPLAY.Controls.Add(this.LABEL_READING);
            this.PANEL_DISPLAY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PANEL_DISPLAY.Location = new System.Drawing.Point(3, 3);
            this.PANEL_DISPLAY.Name = "PANEL_DISPLAY";
            this.PANEL_DISPLAY.Size = new System.Drawing.Size(398, 170);
            this.PANEL_DISPLAY.TabIndex = 0;
            // 
            // LABEL_CHANNEL
            // 
            this.LABEL_CHANNEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LABEL_CHANNEL.AutoSize = true;
            this.LABEL_CHANNEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_CHANNEL.ForeColor = System.Drawing.Color.White;
            this.LABEL_CHANNEL.Location = new System.Drawing.Point(350, 6);
            this.LABEL_CHANNEL.Name = "LABEL_CHANNEL";
            this.LABEL_CHANNEL.Size = new System.Drawing.Size(34, 16);
            this.LABEL_CHANNEL.TabIndex = 2;
            this.LABEL_CHANNEL.Text = "CH1";
            // 
            // LABEL_MODE
            // 
            this.LABEL_MODE.AutoSize = true;
            this.LABEL_MODE.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_MODE.ForeColor = System.Drawing.Color.White;
            this.LABEL_MODE.Location = new System.Drawing.Point(8, 4);
            this.LABEL_MODE.Name = "LABEL_MODE";
            this.LABEL_MODE.Size = new System.Drawing.Size(127, 18);
            this.LABEL_MODE.TabIndex = 1;
            this.LABEL_MODE.Text = "pH Measurement";
            // 
            // LABEL_READING
            // 
            this.LABEL_READING.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LABEL_READING.Font = new System.Drawing.Font("Arial", 50.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_READING.ForeColor = System.Drawing.Color.White;
            this.LABEL_READING.Location = new System.Drawing.Point(6, 4);
            this.LABEL_READING.Name = "LABEL_READING";
            this.LABEL_READING.Size = new System.Drawing.Size(330, 162);
            this.LABEL_READING.TabIndex = 0;
            this.LABEL_READING.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TAB_CTRL_PARAM
            // 
            this.TAB_CTRL_PARAM.Controls.Add(this.TAB_PAGE_PARAM);
            this.TAB_CTRL_PARAM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TAB_CTRL_PARAM.Location = new System.Drawing.Point(3, 173);
            this.TAB_CTRL_PARAM.Name = "TAB_CTRL_PARAM";
            this.TAB_CTRL_PARAM.SelectedIndex = 0;
            this.TAB_CTRL_PARAM.Size = new System.Drawing.Size(398, 104);
            this.TAB_CTRL_PARAM.TabIndex = 1;
            // 
            // TAB_PAGE_PARAM
            // 
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_Slope);
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_mV);
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_Temp);
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_StdNo);
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_UserID);
            this.TAB_PAGE_PARAM.Controls.Add(this.textBox_SampleID);
            this.TAB_PAGE_PARAM.Controls.Add(this.LABEL_SLOPE);
            this.TAB_PAGE_PARAM.Controls.Add(this.LABEL_MV);
            this.TAB_PAGE_PARAM.Controls.Add(this.Label_Temp);
            this.TAB_PAGE_PARAM.Controls.Add(this.Label_StdNo);
            this.TAB_PAGE_PARAM.Controls.Add(this.UserID);
            this.TAB_PAGE_PARAM.Controls.Add(this.SampleID);
            this.TAB_PAGE_PARAM.Location = new System.Drawing.Point(4, 22);
            this.TAB_PAGE_PARAM.Name = "TAB_PAGE_PARAM";
            this.TAB_PAGE_PARAM.Size = new System.Drawing.Size(390, 78);
            this.TAB_PAGE_PARAM.TabIndex = 0;
            this.TAB_PAGE_PARAM.Text = "Parameter";
            this.TAB_PAGE_PARAM.UseVisualStyleBackColor = true;
            // 
            // SampleID
            // 
            this.SampleID.Location = new System.Drawing.Point(2, 8);
            this.SampleID.Name = "SampleID";
            this.SampleID.Size = new System.Drawing.Size(74, 13);
            this.SampleID.TabIndex = 0;
            this.SampleID.Text = "Sample ID";
            this.SampleID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserID
            // 
            this.UserID.Location = new System.Drawing.Point(2, 32);
            this.UserID.Name = "UserID";
            this.UserID.Size = new System.Drawing.Size(74, 13);
            this.UserID.TabIndex = 1;
            this.UserID.Text = "User ID";
            this.UserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label_StdNo
            // 
            this.Label_StdNo.Location = new System.Drawing.Point(2, 56);
            this.Label_StdNo.Name = "Label_StdNo";
            this.Label_StdNo.Size = new System.Drawing.Size(74, 13);
            this.Label_StdNo.TabIndex = 2;
            this.Label_StdNo.Text = "Last Std No.";
            this.Label_StdNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label_Temp
            // 
            this.Label_Temp.Location = new System.Drawing.Point(184, 8);
            this.Label_Temp.Name = "Label_Temp";
            this.Label_Temp.Size = new System.Drawing.Size(84, 13);
            this.Label_Temp.TabIndex = 3;
            this.Label_Temp.Text = "Temperature";
            this.Label_Temp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LABEL_MV
            // 
            this.LABEL_MV.Location = new System.Drawing.Point(184, 32);
            this.LABEL_MV.Name = "LABEL_MV";
            this.LABEL_MV.Size = new System.Drawing.Size(84, 13);
            this.LABEL_MV.TabIndex = 4;
            this.LABEL_MV.Text = "mV";
            this.LABEL_MV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LABEL_SLOPE
            // 
            this.LABEL_SLOPE.Location = new System.Drawing.Point(184, 56);
            this.LABEL_SLOPE.Name = "LABEL_SLOPE";
            this.LABEL_SLOPE.Size = new System.Drawing.Size(84, 13);
            this.LABEL_SLOPE.TabIndex = 5;
            this.LABEL_SLOPE.Text = "Slope";
            this.LABEL_SLOPE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_SampleID
            // 
            this.textBox_SampleID.Location = new System.Drawing.Point(80, 5);
            this.textBox_SampleID.Name = "textBox_SampleID";
            this.textBox_SampleID.ReadOnly = true;
            this.textBox_SampleID.Size = new System.Drawing.Size(100, 20);
            this.textBox_SampleID.TabIndex = 6;
            // 
            // textBox_UserID
            // 
            this.textBox_UserID.Location = new System.Drawing.Point(80, 29);
            this.textBox_UserID.Name = "textBox_UserID";
            this.textBox_UserID.ReadOnly = true;
            this.textBox_UserID.Size = new System.Drawing.Size(100, 20);
            this.textBox_UserID.TabIndex = 7;
            // 
            // textBox_StdNo
            // 
            this.textBox_StdNo.Location = new System.Drawing.Point(80, 53);
            this.textBox_StdNo.Name = "textBox_StdNo";
            this.textBox_StdNo.ReadOnly = true;
            this.textBox_StdNo.Size = new System.Drawing.Size(100, 20);
            this.textBox_StdNo.TabIndex = 8;
            // 
            // textBox_Temp
            // 
            this.textBox_Temp.Location = new System.Drawing.Point(272, 5);
            this.textBox_Temp.Name = "textBox_Temp";
            this.textBox_Temp.ReadOnly = true;
            this.textBox_Temp.Size = new System.Drawing.Size(112, 20);
            this.textBox_Temp.TabIndex = 9;
            // 
            // textBox_mV
            // 
            this.textBox_mV.Location = new System.Drawing.Point(272, 29);
            this.textBox_mV.Name = "textBox_mV";
            this.textBox_mV.ReadOnly = true;
            this.textBox_mV.Size = new System.Drawing.Size(112, 20);
            this.textBox_mV.TabIndex = 10;
            // 
            // textBox_Slope
            // 
            this.textBox_Slope.Location = new System.Drawing.Point(272, 53);
            this.textBox_Slope.Name = "textBox_Slope";
            this.textBox_Slope.ReadOnly = true;
            this.textBox_Slope.Size = new System.Drawing.Size(112, 20);
            this.textBox_Slope.TabIndex = 11;
            // 
            // PANNEL_BUTTON
            // 
            this.PANNEL_BUTTON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PANNEL_BUTTON.Controls.Add(this.LABEL_RECORD_NO);
            this.PANNEL_BUTTON.Controls.Add(this.TEXT_RECORD_NO);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_EXPORT);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_SAVE);
            this.PANNEL_BUTTON.Controls.Add(this.BUTTON_CLEAR);
            this.PANNEL_BUTTON.Dock = System.Windows.Forms.DockStyle.Right;
            this.PANNEL_BUTTON.Location = new System.Drawing.Point(420, 0);
            this.PANNEL_BUTTON.Name = "PANNEL_BUTTON";
            this.PANNEL_BUTTON.Size = new System.Drawing.Size(90, 314);
            this.PANNEL_BUTTON.TabIndex = 1;
            // 
            // LABEL_RECORD_NO
            // 
            this.LABEL_RECORD_NO.Location = new System.Drawing.Point(8, 10);
            this.LABEL_RECORD_NO.Name = "LABEL_RECORD_NO";
            this.LABEL_RECORD_NO.Size = new System.Drawing.Size(74, 13);
            this.LABEL_RECORD_NO.TabIndex = 0;
            this.LABEL_RECORD_NO.Text = "Count#";
            // 
            // TEXT_RECORD_NO
            // 
            this.TEXT_RECORD_NO.Location = new System.Drawing.Point(8, 26);
            this.TEXT_RECORD_NO.Name = "TEXT_RECORD_NO";
            this.TEXT_RECORD_NO.ReadOnly = true;
            this.TEXT_RECORD_NO.Size = new System.Drawing.Size(74, 20);
            this.TEXT_RECORD_NO.TabIndex = 1;
            // 
            // BUTTON_EXPORT
            // 
            this.BUTTON_EXPORT.Location = new System.Drawing.Point(8, 60);
            this.BUTTON_EXPORT.Name = "BUTTON_EXPORT";
            this.BUTTON_EXPORT.Size = new System.Drawing.Size(74, 40);
            this.BUTTON_EXPORT.TabIndex = 2;
            this.BUTTON_EXPORT.Text = "Export";
            this.BUTTON_EXPORT.UseVisualStyleBackColor = true;
            this.BUTTON_EXPORT.MouseHover += new System.EventHandler(this.BUTTON_EXPORT_MouseHover);
            // 
            // BUTTON_SAVE
            // 
            this.BUTTON_SAVE.Location = new System.Drawing.Point(8, 108);
            this.BUTTON_SAVE.Name = "BUTTON_SAVE";
            this.BUTTON_SAVE.Size = new System.Drawing.Size(74, 40);
            this.BUTTON_SAVE.TabIndex = 3;
            this.BUTTON_SAVE.Text = "Save";
            this.BUTTON_SAVE.UseVisualStyleBackColor = true;
            this.BUTTON_SAVE.MouseHover += new System.EventHandler(this.BUTTON_SAVE_MouseHover);
            // 
            // BUTTON_CLEAR
            // 
            this.BUTTON_CLEAR.Location = new System.Drawing.Point(8, 156);
            this.BUTTON_CLEAR.Name = "BUTTON_CLEAR";
            this.BUTTON_CLEAR.Size = new System.Drawing.Size(74, 40);
            this.BUTTON_CLEAR.TabIndex = 4;
            this.BUTTON_CLEAR.Text = "Clear";
            this.BUTTON_CLEAR.UseVisualStyleBackColor = true;
            this.BUTTON_CLEAR.MouseHover += new System.EventHandler(this.BUTTON_CLEAR_MouseHover);
            // 
            // NorritroUCChannel_Slot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.TAB_CTRL);
            this.Controls.Add(this.PANNEL_BUTTON);
            this.Name = "NorritroUCChannel_Slot";
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Size = new System.Drawing.Size(510, 314);
            this.TAB_CTRL.ResumeLayout(false);
            this.TAB_PAGE_DISPLAY.ResumeLayout(false);
            this.PANEL_DISPLAY.ResumeLayout(false);
            this.PANEL_DISPLAY.PerformLayout();
            this.TAB_CTRL_PARAM.ResumeLayout(false);
            this.TAB_PAGE_PARAM.ResumeLayout(false);
            this.TAB_PAGE_PARAM.PerformLayout();
            this.PANNEL_BUTTON.ResumeLayout(false);
            this.PANNEL_BUTTON.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TabControl TAB_CTRL;
        internal System.Windows.Forms.TabPage TAB_PAGE_LIST;
        private System.Windows.Forms.TabPage TAB_PAGE_DISPLAY;
        private System.Windows.Forms.Panel PANEL_DISPLAY;
        private System.Windows.Forms.Label LABEL_CHANNEL;
        private System.Windows.Forms.Label LABEL_MODE;
        internal System.Windows.Forms.Label LABEL_READING;
        private System.Windows.Forms.TabControl TAB_CTRL_PARAM;
        private System.Windows.Forms.TabPage TAB_PAGE_PARAM;
        private System.Windows.Forms.Label SampleID;
        private System.Windows.Forms.Label UserID;
        private System.Windows.Forms.Label Label_StdNo;
        private System.Windows.Forms.Label Label_Temp;
        private System.Windows.Forms.Label LABEL_MV;
        private System.Windows.Forms.Label LABEL_SLOPE;
        private System.Windows.Forms.TextBox textBox_SampleID;
        private System.Windows.Forms.TextBox textBox_UserID;
        private System.Windows.Forms.TextBox textBox_StdNo;
        private System.Windows.Forms.TextBox textBox_Temp;
        private System.Windows.Forms.TextBox textBox_mV;
        private System.Windows.Forms.TextBox textBox_Slope;
        private System.Windows.Forms.Panel PANNEL_BUTTON;
        private System.Windows.Forms.Label LABEL_RECORD_NO;
        internal System.Windows.Forms.TextBox TEXT_RECORD_NO;
        internal System.Windows.Forms.Button BUTTON_EXPORT;
        internal System.Windows.Forms.Button BUTTON_SAVE;
        internal System.Windows.Forms.Button BUTTON_CLEAR;
    }
}
