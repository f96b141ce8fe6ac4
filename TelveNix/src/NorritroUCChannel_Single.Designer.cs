using System;
using SyviLio;

namespace TelveNix
{
	/// <summary>
	/// Summary description for NorritroUCChannel_Single.
	/// </summary>
	public class NorritroUCChannel_Single : NorritroUCChannel_Base
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage TAB_PAGE2_CHNL;
		private System.Windows.Forms.Panel PANEL_PARAM_SCHNL;
		private System.Windows.Forms.Panel PANEL_LISTVIEW_SCHNL;
		private System.Windows.Forms.Panel PANEL_DISPLAY_SCHNL;
		private System.Windows.Forms.Label LABEL_READING_SCHNL;
		private System.Windows.Forms.Label LABEL_MODE;
		private System.Windows.Forms.Label LABEL_CHANNEL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl3;
		private System.Windows.Forms.TabPage Parameter_ch1;
		private System.Windows.Forms.TextBox textBox_Slope_SCNL;
		private System.Windows.Forms.TextBox textBox_mV_SCNL;
		private System.Windows.Forms.TextBox textBox_Temp_SCNL;
		private System.Windows.Forms.TextBox textBox_LAST_SDT_CHNL;
		private System.Windows.Forms.TextBox textBox_UserID_SCNL;
		private System.Windows.Forms.TextBox textBox_SampleID_SCNL;
		private System.Windows.Forms.Label LABEL_SLOPE;
		private System.Windows.Forms.Label LABEL_MV;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label LABEL_LAST_STDNO;
		private System.Windows.Forms.Label UserID_ch1;
		private System.Windows.Forms.Label SampleID_ch1;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
		private System.Windows.Forms.Panel PANNEL_BUTTON;
		private System.Windows.Forms.Button BUTTON_SAVE;
		private System.Windows.Forms.Button BUTTON_EXPORT;
		private System.Windows.Forms.Label LABEL_RECORD_NO;
		private System.Windows.Forms.Panel PANNEL_LABELS;
		private System.Windows.Forms.TextBox TEXT_RECORD_NO;
		private System.Windows.Forms.Button BUTTON_CLEAR;
		private System.Windows.Forms.ToolTip norritroToolTip;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorritroUCChannel_Single));
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.TAB_PAGE2_CHNL = new System.Windows.Forms.TabPage();
			this.PANEL_PARAM_SCHNL = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.Parameter_ch1 = new System.Windows.Forms.TabPage();
			this.textBox_Slope_SCNL = new System.Windows.Forms.TextBox();
			this.textBox_mV_SCNL = new System.Windows.Forms.TextBox();
			this.textBox_Temp_SCNL = new System.Windows.Forms.TextBox();
			this.textBox_LAST_SDT_CHNL = new System.Windows.Forms.TextBox();
			this.textBox_UserID_SCNL = new System.Windows.Forms.TextBox();
			this.textBox_SampleID_SCNL = new System.Windows.Forms.TextBox();
			this.LABEL_SLOPE = new System.Windows.Forms.Label();
			this.LABEL_MV = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.LABEL_LAST_STDNO = new System.Windows.Forms.Label();
			this.UserID_ch1 = new System.Windows.Forms.Label();
			this.SampleID_ch1 = new System.Windows.Forms.Label();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
			this.PANEL_DISPLAY_SCHNL = new System.Windows.Forms.Panel();
			this.LABEL_CHANNEL = new System.Windows.Forms.Label();
			this.LABEL_MODE = new System.Windows.Forms.Label();
			this.LABEL_READING_SCHNL = new System.Windows.Forms.Label();
			this.PANEL_LISTVIEW_SCHNL = new System.Windows.Forms.Panel();
			this.PANNEL_BUTTON = new System.Windows.Forms.Panel();
			this.BUTTON_CLEAR = new System.Windows.Forms.Button();
			this.TEXT_RECORD_NO = new System.Windows.Forms.TextBox();
			this.BUTTON_SAVE = new System.Windows.Forms.Button();
			this.BUTTON_EXPORT = new System.Windows.Forms.Button();
			this.LABEL_RECORD_NO = new System.Windows.Forms.Label();
			this.PANNEL_LABELS = new System.Windows.Forms.Panel();
			this.PANEL_PARAM_SCHNL.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl3.SuspendLayout();
			this.Parameter_ch1.SuspendLayout();
			this.PANEL_DISPLAY_SCHNL.SuspendLayout();
			this.PANNEL_BUTTON.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(270, 49);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// TAB_PAGE2_CHNL
			// 
			this.TAB_PAGE2_CHNL.Location = new System.Drawing.Point(4, 22);
			this.TAB_PAGE2_CHNL.Name = "TAB_PAGE2_CHNL";
			this.TAB_PAGE2_CHNL.Padding = new System.Windows.Forms.Padding(3);
			this.TAB_PAGE2_CHNL.Size = new System.Drawing.Size(270, 49);
			this.TAB_PAGE2_CHNL.TabIndex = 1;
			this.TAB_PAGE2_CHNL.Text = "Reading View";
			this.TAB_PAGE2_CHNL.UseVisualStyleBackColor = true;
			// 
			// PANEL_PARAM_SCHNL
			// 
			this.PANEL_PARAM_SCHNL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.PANEL_PARAM_SCHNL.Controls.Add(this.panel1);
			this.PANEL_PARAM_SCHNL.Controls.Add(this.PANEL_DISPLAY_SCHNL);
			this.PANEL_PARAM_SCHNL.Location = new System.Drawing.Point(10, 9);
			this.PANEL_PARAM_SCHNL.Name = "PANEL_PARAM_SCHNL";
			this.PANEL_PARAM_SCHNL.Size = new System.Drawing.Size(903, 314);
			this.PANEL_PARAM_SCHNL.TabIndex = 27;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.tabControl3);
			this.panel1.Location = new System.Drawing.Point(14, 146);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(879, 152);
			this.panel1.TabIndex = 26;
			// 
			// tabControl3
			// 
			this.tabControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl3.Controls.Add(this.Parameter_ch1);
			this.tabControl3.Location = new System.Drawing.Point(5, 7);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(871, 137);
			this.tabControl3.TabIndex = 3;
			// 
			// Parameter_ch1
			// 
			this.Parameter_ch1.Controls.Add(this.textBox_Slope_SCNL);
			this.Parameter_ch1.Controls.Add(this.textBox_mV_SCNL);
			this.Parameter_ch1.Controls.Add(this.textBox_Temp_SCNL);
			this.Parameter_ch1.Controls.Add(this.textBox_LAST_SDT_CHNL);
			this.Parameter_ch1.Controls.Add(this.textBox_UserID_SCNL);
			this.Parameter_ch1.Controls.Add(this.textBox_SampleID_SCNL);
			this.Parameter_ch1.Controls.Add(this.LABEL_SLOPE);
			this.Parameter_ch1.Controls.Add(this.LABEL_MV);
			this.Parameter_ch1.Controls.Add(this.label15);
			this.Parameter_ch1.Controls.Add(this.LABEL_LAST_STDNO);
			this.Parameter_ch1.Controls.Add(this.UserID_ch1);
			this.Parameter_ch1.Controls.Add(this.SampleID_ch1);
			this.Parameter_ch1.Controls.Add(this.shapeContainer1);
			this.Parameter_ch1.Location = new System.Drawing.Point(4, 22);
			this.Parameter_ch1.Name = "Parameter_ch1";
			this.Parameter_ch1.Padding = new System.Windows.Forms.Padding(3);
			this.Parameter_ch1.Size = new System.Drawing.Size(863, 111);
			this.Parameter_ch1.TabIndex = 0;
			this.Parameter_ch1.Text = "Parameter";
			this.Parameter_ch1.UseVisualStyleBackColor = true;
			// 
			// textBox_Slope_SCNL
			// 
			this.textBox_Slope_SCNL.Location = new System.Drawing.Point(515, 82);
			this.textBox_Slope_SCNL.Name = "textBox_Slope_SCNL";
			this.textBox_Slope_SCNL.ReadOnly = true;
			this.textBox_Slope_SCNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_Slope_SCNL.TabIndex = 15;
			// 
			// textBox_mV_SCNL
			// 
			this.textBox_mV_SCNL.Location = new System.Drawing.Point(515, 46);
			this.textBox_mV_SCNL.Name = "textBox_mV_SCNL";
			this.textBox_mV_SCNL.ReadOnly = true;
			this.textBox_mV_SCNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_mV_SCNL.TabIndex = 14;
			// 
			// textBox_Temp_SCNL
			// 
			this.textBox_Temp_SCNL.Location = new System.Drawing.Point(515, 14);
			this.textBox_Temp_SCNL.Name = "textBox_Temp_SCNL";
			this.textBox_Temp_SCNL.ReadOnly = true;
			this.textBox_Temp_SCNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_Temp_SCNL.TabIndex = 13;
			// 
			// textBox_LAST_SDT_CHNL
			// 
			this.textBox_LAST_SDT_CHNL.Location = new System.Drawing.Point(177, 82);
			this.textBox_LAST_SDT_CHNL.Name = "textBox_LAST_SDT_CHNL";
			this.textBox_LAST_SDT_CHNL.ReadOnly = true;
			this.textBox_LAST_SDT_CHNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_LAST_SDT_CHNL.TabIndex = 12;
			// 
			// textBox_UserID_SCNL
			// 
			this.textBox_UserID_SCNL.Location = new System.Drawing.Point(177, 46);
			this.textBox_UserID_SCNL.Name = "textBox_UserID_SCNL";
			this.textBox_UserID_SCNL.ReadOnly = true;
			this.textBox_UserID_SCNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_UserID_SCNL.TabIndex = 10;
			// 
			// textBox_SampleID_SCNL
			// 
			this.textBox_SampleID_SCNL.Location = new System.Drawing.Point(177, 14);
			this.textBox_SampleID_SCNL.Name = "textBox_SampleID_SCNL";
			this.textBox_SampleID_SCNL.ReadOnly = true;
			this.textBox_SampleID_SCNL.Size = new System.Drawing.Size(130, 20);
			this.textBox_SampleID_SCNL.TabIndex = 9;
			// 
			// LABEL_SLOPE
			// 
			this.LABEL_SLOPE.Location = new System.Drawing.Point(422, 84);
			this.LABEL_SLOPE.Name = "LABEL_SLOPE";
			this.LABEL_SLOPE.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.LABEL_SLOPE.Size = new System.Drawing.Size(81, 13);
			this.LABEL_SLOPE.TabIndex = 7;
			this.LABEL_SLOPE.Text = "Slope";
			this.LABEL_SLOPE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LABEL_MV
			// 
			this.LABEL_MV.Location = new System.Drawing.Point(423, 48);
			this.LABEL_MV.Name = "LABEL_MV";
			this.LABEL_MV.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.LABEL_MV.Size = new System.Drawing.Size(80, 13);
			this.LABEL_MV.TabIndex = 6;
			this.LABEL_MV.Text = "mV";
			this.LABEL_MV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// LABEL_LAST_STDNO
			// 
			this.LABEL_LAST_STDNO.Location = new System.Drawing.Point(66, 85);
			this.LABEL_LAST_STDNO.Name = "LABEL_LAST_STDNO";
			this.LABEL_LAST_STDNO.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LABEL_LAST_STDNO.Size = new System.Drawing.Size(87, 13);
			this.LABEL_LAST_STDNO.TabIndex = 3;
			this.LABEL_LAST_STDNO.Text = "Last Std No.";
			this.LABEL_LAST_STDNO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.shapeContainer1.Size = new System.Drawing.Size(857, 105);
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
			this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_CHANNEL);
			this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_MODE);
			this.PANEL_DISPLAY_SCHNL.Controls.Add(this.LABEL_READING_SCHNL);
			this.PANEL_DISPLAY_SCHNL.Location = new System.Drawing.Point(14, 12);
			this.PANEL_DISPLAY_SCHNL.Name = "PANEL_DISPLAY_SCHNL";
			this.PANEL_DISPLAY_SCHNL.Size = new System.Drawing.Size(879, 135);
			this.PANEL_DISPLAY_SCHNL.TabIndex = 25;
			// 
			// LABEL_CHANNEL
			// 
			this.LABEL_CHANNEL.AutoSize = true;
			this.LABEL_CHANNEL.ForeColor = System.Drawing.Color.White;
			this.LABEL_CHANNEL.Location = new System.Drawing.Point(747, 19);
			this.LABEL_CHANNEL.Name = "LABEL_CHANNEL";
			this.LABEL_CHANNEL.Size = new System.Drawing.Size(28, 13);
			this.LABEL_CHANNEL.TabIndex = 2;
			this.LABEL_CHANNEL.Text = "CH1";
			// 
			// LABEL_MODE
			// 
			this.LABEL_MODE.AutoSize = true;
			this.LABEL_MODE.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LABEL_MODE.ForeColor = System.Drawing.Color.White;
			this.LABEL_MODE.Location = new System.Drawing.Point(30, 12);
			this.LABEL_MODE.Name = "LABEL_MODE";
			this.LABEL_MODE.Size = new System.Drawing.Size(127, 18);
			this.LABEL_MODE.TabIndex = 1;
			this.LABEL_MODE.Text = "pH Measurement";
			// 
			// LABEL_READING_SCHNL
			// 
			this.LABEL_READING_SCHNL.Font = new System.Drawing.Font("Arial", 60F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LABEL_READING_SCHNL.ForeColor = System.Drawing.Color.White;
			this.LABEL_READING_SCHNL.Location = new System.Drawing.Point(106, 35);
			this.LABEL_READING_SCHNL.Name = "LABEL_READING_SCHNL";
			this.LABEL_READING_SCHNL.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LABEL_READING_SCHNL.Size = new System.Drawing.Size(628, 85);
			this.LABEL_READING_SCHNL.TabIndex = 0;
			this.LABEL_READING_SCHNL.Text = "----";
			this.LABEL_READING_SCHNL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PANEL_LISTVIEW_SCHNL
			// 
			this.PANEL_LISTVIEW_SCHNL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.PANEL_LISTVIEW_SCHNL.Location = new System.Drawing.Point(10, 333);
			this.PANEL_LISTVIEW_SCHNL.Name = "PANEL_LISTVIEW_SCHNL";
			this.PANEL_LISTVIEW_SCHNL.Size = new System.Drawing.Size(904, 304);
			this.PANEL_LISTVIEW_SCHNL.TabIndex = 28;
			// 
			// PANNEL_BUTTON
			// 
			this.PANNEL_BUTTON.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.PANNEL_BUTTON.Controls.Add(this.BUTTON_CLEAR);
			this.PANNEL_BUTTON.Controls.Add(this.TEXT_RECORD_NO);
			this.PANNEL_BUTTON.Controls.Add(this.BUTTON_SAVE);
			this.PANNEL_BUTTON.Controls.Add(this.BUTTON_EXPORT);
			this.PANNEL_BUTTON.Controls.Add(this.LABEL_RECORD_NO);
			this.PANNEL_BUTTON.Location = new System.Drawing.Point(918, 332);
			this.PANNEL_BUTTON.Name = "PANNEL_BUTTON";
			this.PANNEL_BUTTON.Size = new System.Drawing.Size(115, 305);
			this.PANNEL_BUTTON.TabIndex = 29;
			// 
			// BUTTON_CLEAR
			// 
			this.BUTTON_CLEAR.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_CLEAR.Image")));
			this.BUTTON_CLEAR.Location = new System.Drawing.Point(39, 172);
			this.BUTTON_CLEAR.Name = "BUTTON_CLEAR";
			this.BUTTON_CLEAR.Size = new System.Drawing.Size(53, 52);
			this.BUTTON_CLEAR.TabIndex = 5;
			this.BUTTON_CLEAR.UseVisualStyleBackColor = true;
			this.BUTTON_CLEAR.Click += new System.EventHandler(this.BUTTON_CLEAR_Click);
			this.BUTTON_CLEAR.MouseHover += new System.EventHandler(this.BUTTON_CLEAR_MouseHover);
			// 
			// TEXT_RECORD_NO
			// 
			this.TEXT_RECORD_NO.Location = new System.Drawing.Point(50, 13);
			this.TEXT_RECORD_NO.Name = "TEXT_RECORD_NO";
			this.TEXT_RECORD_NO.ReadOnly = true;
			this.TEXT_RECORD_NO.Size = new System.Drawing.Size(59, 20);
			this.TEXT_RECORD_NO.TabIndex = 4;
			// 
			// BUTTON_SAVE
			// 
			this.BUTTON_SAVE.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_SAVE.Image")));
			this.BUTTON_SAVE.Location = new System.Drawing.Point(39, 108);
			this.BUTTON_SAVE.Name = "BUTTON_SAVE";
			this.BUTTON_SAVE.Size = new System.Drawing.Size(53, 52);
			this.BUTTON_SAVE.TabIndex = 2;
			this.BUTTON_SAVE.UseVisualStyleBackColor = true;
			this.BUTTON_SAVE.Click += new System.EventHandler(this.BUTTON_SAVE_Click);
			this.BUTTON_SAVE.MouseHover += new System.EventHandler(this.BUTTON_SAVE_MouseHover);
			// 
			// BUTTON_EXPORT
			// 
			this.BUTTON_EXPORT.Image = ((System.Drawing.Image)(resources.GetObject("BUTTON_EXPORT.Image")));
			this.BUTTON_EXPORT.Location = new System.Drawing.Point(39, 44);
			this.BUTTON_EXPORT.Name = "BUTTON_EXPORT";
			this.BUTTON_EXPORT.Size = new System.Drawing.Size(53, 52);
			this.BUTTON_EXPORT.TabIndex = 1;
			this.BUTTON_EXPORT.UseVisualStyleBackColor = true;
			this.BUTTON_EXPORT.Click += new System.EventHandler(this.BUTTON_EXPORT_Click);
			this.BUTTON_EXPORT.MouseHover += new System.EventHandler(this.BUTTON_EXPORT_MouseHover);
			// 
			// LABEL_RECORD_NO
			// 
			this.LABEL_RECORD_NO.Location = new System.Drawing.Point(3, 16);
			this.LABEL_RECORD_NO.Name = "LABEL_RECORD_NO";
			this.LABEL_RECORD_NO.Size = new System.Drawing.Size(49, 13);
			this.LABEL_RECORD_NO.TabIndex = 0;
			this.LABEL_RECORD_NO.Text = "Count#";
			// 
			// PANNEL_LABELS
			// 
			this.PANNEL_LABELS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.PANNEL_LABELS.Location = new System.Drawing.Point(918, 11);
			this.PANNEL_LABELS.Name = "PANNEL_LABELS";
			this.PANNEL_LABELS.Size = new System.Drawing.Size(115, 312);
			this.PANNEL_LABELS.TabIndex = 30;
			// 
			// NorritroUCChannel_Single
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PANNEL_LABELS);
			this.Controls.Add(this.PANNEL_BUTTON);
			this.Controls.Add(this.PANEL_LISTVIEW_SCHNL);
			this.Controls.Add(this.PANEL_PARAM_SCHNL);
			this.Name = "NorritroUCChannel_Single";
			this.Size = new System.Drawing.Size(1040, 650);
			this.Controls.SetChildIndex(this.PANEL_PARAM_SCHNL, 0);
			this.Controls.SetChildIndex(this.PANEL_LISTVIEW_SCHNL, 0);
			this.Controls.SetChildIndex(this.PANNEL_BUTTON, 0);
			this.Controls.SetChildIndex(this.PANNEL_LABELS, 0);
			this.PANEL_PARAM_SCHNL.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl3.ResumeLayout(false);
			this.Parameter_ch1.ResumeLayout(false);
			this.Parameter_ch1.PerformLayout();
			this.PANEL_DISPLAY_SCHNL.ResumeLayout(false);
			this.PANEL_DISPLAY_SCHNL.PerformLayout();
			this.PANNEL_BUTTON.ResumeLayout(false);
			this.PANNEL_BUTTON.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region === Init Control ===
        public NorritroUCChannel_Single()
		{
			InitializeComponent();
            this.InitControls();

			norritroToolTip = new System.Windows.Forms.ToolTip();
		}

        public void InitControls()
        {
            this.ControlCurrentListView_CH1 = this.GetListView(1, 1);
            if (this.ControlCurrentListView_CH1 != null)
            {
                this.PANEL_LISTVIEW_SCHNL.Controls.Add(this.ControlCurrentListView_CH1);
            }
        }
		#endregion

        #region === Add Tab Page / Add ListView ===
        public override void UpdateListView(int nCh, int nMode)
        {
            this.PANEL_LISTVIEW_SCHNL.Controls.Add(AttachListView(nCh, nMode));
        }
        #endregion

        #region Clear All Tab Items
        public override void ClearAllTABItems()
        {
            this.PANEL_LISTVIEW_SCHNL.Controls.Clear();
        }
		#endregion

        #region === UpdateOnlineData_pH_Ch1 ===
        public override void UpdateOnlineData_pH_Ch1(Library.Core.pHMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "pH Measurement";

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH1";
                        }

                        this.LABEL_READING_SCHNL.Text = pData.m_fpHValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_strSlope;
                        this.LABEL_SLOPE.Text = "Slope";
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.LABEL_SLOPE.Text = "Slope";
                        this.LABEL_MV.Text = "mV";

                        this.AddListItem_pH_Ch1(pData);

                        this.TEXT_RECORD_NO.Text = this.GetListView(1, 1).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_mV_Ch1 ===
        public override void UpdateOnlineData_mV_Ch1(Library.Core.mVMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0 )
                        {
                            this.LABEL_MODE.Text = "Relative mV Measurement";
                        }
                        else
                        {
                            this.LABEL_MODE.Text = "mV Measurement";
                        }

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH1";
                        }

                        this.LABEL_READING_SCHNL.Text = pData.m_fmVValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;

                        // change mv 
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0 && pData.m_fOffsetValue.IndexOf("---") < 0)
                        {
                            if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                            {
                                double dmv = System.Convert.ToDouble(pData.m_fmVValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                double doffset = System.Convert.ToDouble(pData.m_fOffsetValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                                double doutput = dmv - doffset;

                                string mvVal = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f1}", doutput);
                                this.textBox_mV_SCNL.Text = mvVal + " mV";

                            }
                            else
                            {
                                double dmv = System.Convert.ToDouble(pData.m_fmVValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                double doffset = System.Convert.ToDouble(pData.m_fOffsetValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                                double doutput = dmv - doffset;
                                
                                pData.m_fmVValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f1}", doutput);
                                this.textBox_mV_SCNL.Text = pData.m_fmVValue + " mV";
                            }
                        }

                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                        {
                            this.textBox_Slope_SCNL.Text = pData.m_fOffsetValue;
                        }
                        else
                        {
                            this.textBox_Slope_SCNL.Text = "----";
                        }
                        this.LABEL_SLOPE.Text = "mV Offset";
                        this.LABEL_MV.Text = "mV";
                        this.textBox_LAST_SDT_CHNL.Text = "----";

                        this.AddListItem_mV_Ch1(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(1, 2).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_ION_Ch1 ===
        public override void UpdateOnlineData_ION_Ch1(Library.Core.IonMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "ION Measurement";

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH1";
                        }

                        this.LABEL_READING_SCHNL.Text = pData.m_fIonValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_strSlope;
                        this.LABEL_SLOPE.Text = "Slope";
                        this.LABEL_MV.Text = "mV";
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_ION_Ch1(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(1, 3).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_pH_Ch2 ===
        public override void UpdateOnlineData_pH_Ch2(Library.Core.pHMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "pH Measurement";

                        this.LABEL_CHANNEL.Text = "CH2";

                        this.LABEL_READING_SCHNL.Text = pData.m_fpHValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;
                        
                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        
                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_strSlope;
                        this.LABEL_SLOPE.Text = "Slope";
                        this.LABEL_MV.Text = "mV";
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_pH_Ch2(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(2, 1).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_mV_Ch2 ===
        public override void UpdateOnlineData_mV_Ch2(Library.Core.mVMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                        {
                            this.LABEL_MODE.Text = "Relative mV Measurement";
                        }
                        else
                        {
                            this.LABEL_MODE.Text = "mV Measurement";
                        }

                        this.LABEL_CHANNEL.Text = "CH2";

                        this.LABEL_READING_SCHNL.Text = pData.m_fmVValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;

                        // change mv 
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0 && pData.m_fOffsetValue.IndexOf("---") < 0)
                        {
                            if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                            {
                                double dmv = System.Convert.ToDouble(pData.m_fmVValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                double doffset = System.Convert.ToDouble(pData.m_fOffsetValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                                double doutput = dmv - doffset;

                                string mvVal = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f1}", doutput);
                                this.textBox_mV_SCNL.Text = mvVal + " mV";

                            }
                            else
                            {
                                double dmv = System.Convert.ToDouble(pData.m_fmVValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                double doffset = System.Convert.ToDouble(pData.m_fOffsetValue.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                                double doutput = dmv - doffset;

                                pData.m_fmVValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f1}", doutput);
                                this.textBox_mV_SCNL.Text = pData.m_fmVValue + " mV";
                            }
                        }

                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                        {
                            this.textBox_Slope_SCNL.Text = pData.m_fOffsetValue;
                        }
                        else
                        {
                            this.textBox_Slope_SCNL.Text = "----";
                        }

                        this.LABEL_SLOPE.Text = "mV Offset";
                        this.LABEL_MV.Text = "mV";
                        this.textBox_LAST_SDT_CHNL.Text = "----";

                        this.AddListItem_mV_Ch2(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(2, 2).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_ION_Ch2 ===
        public override void UpdateOnlineData_ION_Ch2(Library.Core.IonMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "ION Measurement";

                        this.LABEL_CHANNEL.Text = "CH2";

                        this.LABEL_READING_SCHNL.Text = pData.m_fIonValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_strSlope;
                        this.LABEL_SLOPE.Text = "Slope";
                        this.LABEL_MV.Text = "mV";
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_ION_Ch2(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(2, 3).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_DO_Ch3 ===
        public override void UpdateOnlineData_DO_Ch3(Library.Core.DOMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "DO in " + pData.m_strConcentrationUnit;
                        this.LABEL_CHANNEL.Text = "CH3";
                        this.LABEL_MV.Text = "Salinity";
                        this.LABEL_SLOPE.Text = "Pressure";


                        this.LABEL_READING_SCHNL.Text = pData.m_fConcentrationValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_DO_Ch3(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(3, 1).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_BOD_Ch3 ===
        public override void UpdateOnlineData_BOD_Ch3(Library.Core.BODMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "BOD in " + pData.m_strConcentrationUnit;
                        this.LABEL_CHANNEL.Text = "CH3";
                        this.LABEL_MV.Text = "Salinity";
                        this.LABEL_SLOPE.Text = "Pressure";


                        this.LABEL_READING_SCHNL.Text = pData.m_fConcentrationValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_BOD_Ch3(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(3, 2).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_OUR_Ch3 ===
        public override void UpdateOnlineData_OUR_Ch3(Library.Core.OURMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "OUR in " + pData.m_strConcentrationUnit;
                        this.LABEL_CHANNEL.Text = "CH3";
                        this.LABEL_MV.Text = "Salinity";
                        this.LABEL_SLOPE.Text = "Pressure";

                        this.LABEL_READING_SCHNL.Text = pData.m_fConcentrationValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_OUR_Ch3(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(3, 3).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_SOUR_Ch3 ===
        public override void UpdateOnlineData_SOUR_Ch3(Library.Core.SOURMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "SOUR in " + pData.m_strConcentrationUnit;
                        this.LABEL_CHANNEL.Text = "CH3";
                        this.LABEL_MV.Text = "Salinity";
                        this.LABEL_SLOPE.Text = "Pressure";

                        this.LABEL_READING_SCHNL.Text = pData.m_fConcentrationValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_SOUR_Ch3(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(3, 4).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_COND_Ch4 ===
        public override void UpdateOnlineData_COND_Ch4(Library.Core.CondMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "Conductivity in " + pData.m_strConductivityUnit;

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH4";
                        }

                        this.LABEL_MV.Text = "Conductance";
                        this.LABEL_SLOPE.Text = "Std.Factor";

                        this.LABEL_READING_SCHNL.Text = pData.m_fConductivityValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fStdFactorValue;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_Cond_Ch4(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(4, 1).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_RES_Ch4 ===
        public override void UpdateOnlineData_RES_Ch4(Library.Core.ResistMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "Resistivity in " + pData.m_strResistivityUnit;

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH4";
                        }

                        this.LABEL_MV.Text = "Conductance";
                        this.LABEL_SLOPE.Text = "Std.Factor";

                        this.LABEL_READING_SCHNL.Text = pData.m_fResistivityValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;
                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fStdFactorValue;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_Res_Ch4(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(4, 2).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_SAL_Ch4 ===
        public override void UpdateOnlineData_SAL_Ch4(Library.Core.SalinityMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "Salinity in " + pData.m_strSalinityUnit;

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH4";
                        }

                        this.LABEL_MV.Text = "Conductance";
                        this.LABEL_SLOPE.Text = "Std.Factor";

                        this.LABEL_READING_SCHNL.Text = pData.m_fSalinityValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fStdFactorValue;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_Sal_Ch4(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(4, 3).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region === UpdateOnlineData_TDS_Ch4 ===
        public override void UpdateOnlineData_TDS_Ch4(Library.Core.TDSMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                this.Invoke(new EventHandler(delegate
                {
                    try
                    {
                        this.LABEL_MODE.Text = "TDS in " + pData.m_strTDSUnit;

                        if (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB)
                        {
                            this.LABEL_CHANNEL.Text = " ";
                        }
                        else
                        {
                            this.LABEL_CHANNEL.Text = "CH4";
                        }

                        this.LABEL_MV.Text = "Conductance";
                        this.LABEL_SLOPE.Text = "Std.Factor";

                        this.LABEL_READING_SCHNL.Text = pData.m_fTDSValue;
                        this.textBox_SampleID_SCNL.Text = pData.m_strSampleId;

                        this.textBox_UserID_SCNL.Text = (Library.Core.GlobalData.MeterInfo.GetMeterModel() == Library.Core.DeviceData.AB) ? "N.A" : pData.m_strUserId;

                        this.textBox_Temp_SCNL.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_SCNL.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_SCNL.Text = pData.m_fStdFactorValue;
                        this.textBox_LAST_SDT_CHNL.Text = pData.m_strStdNo;

                        this.AddListItem_TDS_Ch4(pData);
                        this.TEXT_RECORD_NO.Text = this.GetListView(4, 4).Items.Count.ToString();
                    }
                    catch (Exception excp)
                    {
                        System.Console.WriteLine(excp.Message);
                        if (excp.InnerException != null)
                        {
                            System.Console.WriteLine(excp.InnerException.ToString());
                        }
                        System.Console.WriteLine(excp.StackTrace);
                    }
                }));
            }
        }
        #endregion

        #region Button Click Events
        private void BUTTON_EXPORT_Click(object sender, System.EventArgs e)
        {
            if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                ExcelExporter export = new ExcelExporter();
                export.ExportUsingFileDlg(this.ControlCurrentListView_CH1);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                ExcelExporter export = new ExcelExporter();
                export.ExportUsingFileDlg(this.ControlCurrentListView_CH2);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                ExcelExporter export = new ExcelExporter();
                export.ExportUsingFileDlg(this.ControlCurrentListView_CH3);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                ExcelExporter export = new ExcelExporter();
                export.ExportUsingFileDlg(this.ControlCurrentListView_CH4);
            }
        }
        #endregion

        #region Button SAVE Click
        private void BUTTON_SAVE_Click(object sender, System.EventArgs e)
        {
            if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH1, Library.Core.GlobalData.MeterInfo.SerialNo);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH2, Library.Core.GlobalData.MeterInfo.SerialNo);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH3, Library.Core.GlobalData.MeterInfo.SerialNo);
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH4, Library.Core.GlobalData.MeterInfo.SerialNo);
            }
        }
        #endregion

        #region Button Clear Click
        private void BUTTON_CLEAR_Click(object sender, System.EventArgs e)
        {
            if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                this.ControlCurrentListView_CH1.Items.Clear();
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                this.ControlCurrentListView_CH2.Items.Clear();
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                this.ControlCurrentListView_CH3.Items.Clear();
            }
            else if (this.PANEL_LISTVIEW_SCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                this.ControlCurrentListView_CH4.Items.Clear();
            }
        }
		#endregion


		#region Tool Tip
		private void BUTTON_EXPORT_MouseHover(object sender, System.EventArgs e)
		{
			this.norritroToolTip.Show("Export data to MS-Excel Sheet. ", this.BUTTON_EXPORT);
		}

		private void BUTTON_SAVE_MouseHover(object sender, System.EventArgs e)
		{
			this.norritroToolTip.Show("Save current data to system database. ", this.BUTTON_SAVE);
		}

		private void BUTTON_CLEAR_MouseHover(object sender, System.EventArgs e)
		{
            this.norritroToolTip.Show("Clear current data. ", this.BUTTON_CLEAR);
		}
		#endregion    
	}
}
