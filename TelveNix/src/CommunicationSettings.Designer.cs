namespace TelveNix
{
    partial class CommunicationSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LABEL_PORT = new System.Windows.Forms.Label();
            this.COMBO_PORT = new System.Windows.Forms.ComboBox();
            this.LABEL_BAUD = new System.Windows.Forms.Label();
            this.COMBO_BAUD = new System.Windows.Forms.ComboBox();
            this.BUTTON_OK = new System.Windows.Forms.Button();
            this.BUTTON_CANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LABEL_PORT
            // 
            this.LABEL_PORT.AutoSize = true;
            this.LABEL_PORT.Location = new System.Drawing.Point(20, 23);
            this.LABEL_PORT.Name = "LABEL_PORT";
            this.LABEL_PORT.Size = new System.Drawing.Size(29, 13);
            this.LABEL_PORT.TabIndex = 0;
            this.LABEL_PORT.Text = "Port";
            // 
            // COMBO_PORT
            // 
            this.COMBO_PORT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_PORT.FormattingEnabled = true;
            this.COMBO_PORT.Location = new System.Drawing.Point(100, 20);
            this.COMBO_PORT.Name = "COMBO_PORT";
            this.COMBO_PORT.Size = new System.Drawing.Size(150, 21);
            this.COMBO_PORT.TabIndex = 1;
            this.COMBO_PORT.SelectedIndexChanged += new System.EventHandler(this.COMBO_PORT_SelectedIndexChanged);
            // 
            // LABEL_BAUD
            // 
            this.LABEL_BAUD.AutoSize = true;
            this.LABEL_BAUD.Location = new System.Drawing.Point(20, 58);
            this.LABEL_BAUD.Name = "LABEL_BAUD";
            this.LABEL_BAUD.Size = new System.Drawing.Size(58, 13);
            this.LABEL_BAUD.TabIndex = 2;
            this.LABEL_BAUD.Text = "Baud Rate";
            // 
            // COMBO_BAUD
            // 
            this.COMBO_BAUD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_BAUD.FormattingEnabled = true;
            this.COMBO_BAUD.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.COMBO_BAUD.Location = new System.Drawing.Point(100, 55);
            this.COMBO_BAUD.Name = "COMBO_BAUD";
            this.COMBO_BAUD.Size = new System.Drawing.Size(150, 21);
            this.COMBO_BAUD.TabIndex = 3;
            // 
            // BUTTON_OK
            // 
            this.BUTTON_OK.Location = new System.Drawing.Point(94, 96);
            this.BUTTON_OK.Name = "BUTTON_OK";
            this.BUTTON_OK.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_OK.TabIndex = 4;
            this.BUTTON_OK.Text = "OK";
            this.BUTTON_OK.UseVisualStyleBackColor = true;
            this.BUTTON_OK.Click += new System.EventHandler(this.BUTTON_OK_Click);
            // 
            // BUTTON_CANCEL
            // 
            this.BUTTON_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BUTTON_CANCEL.Location = new System.Drawing.Point(175, 96);
            this.BUTTON_CANCEL.Name = "BUTTON_CANCEL";
            this.BUTTON_CANCEL.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_CANCEL.TabIndex = 5;
            this.BUTTON_CANCEL.Text = "Cancel";
            this.BUTTON_CANCEL.UseVisualStyleBackColor = true;
            // 
            // CommunicationSettings
            // 
            this.AcceptButton = this.BUTTON_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BUTTON_CANCEL;
            this.ClientSize = new System.Drawing.Size(272, 136);
            this.Controls.Add(this.BUTTON_CANCEL);
            this.Controls.Add(this.BUTTON_OK);
            this.Controls.Add(this.COMBO_BAUD);
            this.Controls.Add(this.LABEL_BAUD);
            this.Controls.Add(this.COMBO_PORT);
            this.Controls.Add(this.LABEL_PORT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Setup";
            this.VisibleChanged += new System.EventHandler(this.CommunicationSettings_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LABEL_PORT;
        private System.Windows.Forms.ComboBox COMBO_PORT;
        private System.Windows.Forms.Label LABEL_BAUD;
        private System.Windows.Forms.ComboBox COMBO_BAUD;
        private System.Windows.Forms.Button BUTTON_OK;
        private System.Windows.Forms.Button BUTTON_CANCEL;
    }
}
