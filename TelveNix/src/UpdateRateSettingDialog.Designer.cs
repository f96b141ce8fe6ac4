namespace TelveNix
{
    partial class UpdateRateSettingDialog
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
            this.LABEL_UPDATE_RATE = new System.Windows.Forms.Label();
            this.NUMERIC_UPDATE_RATE = new System.Windows.Forms.NumericUpDown();
            this.LABEL_SECONDS = new System.Windows.Forms.Label();
            this.BUTTON_OK = new System.Windows.Forms.Button();
            this.BUTTON_CANCEL = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NUMERIC_UPDATE_RATE)).BeginInit();
            this.SuspendLayout();
            // 
            // LABEL_UPDATE_RATE
            // 
            this.LABEL_UPDATE_RATE.AutoSize = true;
            this.LABEL_UPDATE_RATE.Location = new System.Drawing.Point(20, 23);
            this.LABEL_UPDATE_RATE.Name = "LABEL_UPDATE_RATE";
            this.LABEL_UPDATE_RATE.Size = new System.Drawing.Size(68, 13);
            this.LABEL_UPDATE_RATE.TabIndex = 0;
            this.LABEL_UPDATE_RATE.Text = "Update Rate";
            // 
            // NUMERIC_UPDATE_RATE
            // 
            this.NUMERIC_UPDATE_RATE.Location = new System.Drawing.Point(100, 20);
            this.NUMERIC_UPDATE_RATE.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NUMERIC_UPDATE_RATE.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUMERIC_UPDATE_RATE.Name = "NUMERIC_UPDATE_RATE";
            this.NUMERIC_UPDATE_RATE.Size = new System.Drawing.Size(80, 20);
            this.NUMERIC_UPDATE_RATE.TabIndex = 1;
            this.NUMERIC_UPDATE_RATE.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // LABEL_SECONDS
            // 
            this.LABEL_SECONDS.AutoSize = true;
            this.LABEL_SECONDS.Location = new System.Drawing.Point(186, 23);
            this.LABEL_SECONDS.Name = "LABEL_SECONDS";
            this.LABEL_SECONDS.Size = new System.Drawing.Size(47, 13);
            this.LABEL_SECONDS.TabIndex = 2;
            this.LABEL_SECONDS.Text = "seconds";
            // 
            // BUTTON_OK
            // 
            this.BUTTON_OK.Location = new System.Drawing.Point(94, 61);
            this.BUTTON_OK.Name = "BUTTON_OK";
            this.BUTTON_OK.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_OK.TabIndex = 3;
            this.BUTTON_OK.Text = "OK";
            this.BUTTON_OK.UseVisualStyleBackColor = true;
            this.BUTTON_OK.Click += new System.EventHandler(this.BUTTON_OK_Click);
            // 
            // BUTTON_CANCEL
            // 
            this.BUTTON_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BUTTON_CANCEL.Location = new System.Drawing.Point(175, 61);
            this.BUTTON_CANCEL.Name = "BUTTON_CANCEL";
            this.BUTTON_CANCEL.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_CANCEL.TabIndex = 4;
            this.BUTTON_CANCEL.Text = "Cancel";
            this.BUTTON_CANCEL.UseVisualStyleBackColor = true;
            // 
            // UpdateRateSettingDialog
            // 
            this.AcceptButton = this.BUTTON_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BUTTON_CANCEL;
            this.ClientSize = new System.Drawing.Size(272, 101);
            this.Controls.Add(this.BUTTON_CANCEL);
            this.Controls.Add(this.BUTTON_OK);
            this.Controls.Add(this.LABEL_SECONDS);
            this.Controls.Add(this.NUMERIC_UPDATE_RATE);
            this.Controls.Add(this.LABEL_UPDATE_RATE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateRateSettingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Rate Setting";
            ((System.ComponentModel.ISupportInitialize)(this.NUMERIC_UPDATE_RATE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LABEL_UPDATE_RATE;
        private System.Windows.Forms.NumericUpDown NUMERIC_UPDATE_RATE;
        private System.Windows.Forms.Label LABEL_SECONDS;
        private System.Windows.Forms.Button BUTTON_OK;
        private System.Windows.Forms.Button BUTTON_CANCEL;
    }
}
