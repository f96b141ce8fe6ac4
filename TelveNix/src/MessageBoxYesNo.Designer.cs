namespace TelveNix
{
    partial class MessageBoxYesNo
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
            this.LABEL_MESSAGE = new System.Windows.Forms.Label();
            this.LABEL_QUESTION = new System.Windows.Forms.Label();
            this.BUTTON_YES = new System.Windows.Forms.Button();
            this.BUTTON_NO = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LABEL_MESSAGE
            // 
            this.LABEL_MESSAGE.Location = new System.Drawing.Point(12, 12);
            this.LABEL_MESSAGE.Name = "LABEL_MESSAGE";
            this.LABEL_MESSAGE.Size = new System.Drawing.Size(396, 52);
            this.LABEL_MESSAGE.TabIndex = 2;
            this.LABEL_MESSAGE.Text = "Message";
            // 
            // LABEL_QUESTION
            // 
            this.LABEL_QUESTION.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_QUESTION.Location = new System.Drawing.Point(12, 70);
            this.LABEL_QUESTION.Name = "LABEL_QUESTION";
            this.LABEL_QUESTION.Size = new System.Drawing.Size(396, 20);
            this.LABEL_QUESTION.TabIndex = 3;
            this.LABEL_QUESTION.Text = "Question";
            // 
            // BUTTON_YES
            // 
            this.BUTTON_YES.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BUTTON_YES.Location = new System.Drawing.Point(252, 100);
            this.BUTTON_YES.Name = "BUTTON_YES";
            this.BUTTON_YES.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_YES.TabIndex = 0;
            this.BUTTON_YES.Text = "Yes";
            this.BUTTON_YES.UseVisualStyleBackColor = true;
            // 
            // BUTTON_NO
            // 
            this.BUTTON_NO.DialogResult = System.Windows.Forms.DialogResult.No;
            this.BUTTON_NO.Location = new System.Drawing.Point(333, 100);
            this.BUTTON_NO.Name = "BUTTON_NO";
            this.BUTTON_NO.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_NO.TabIndex = 1;
            this.BUTTON_NO.Text = "No";
            this.BUTTON_NO.UseVisualStyleBackColor = true;
            // 
            // MessageBoxYesNo
            // 
            this.AcceptButton = this.BUTTON_YES;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BUTTON_NO;
            this.ClientSize = new System.Drawing.Size(420, 135);
            this.Controls.Add(this.BUTTON_NO);
            this.Controls.Add(this.BUTTON_YES);
            this.Controls.Add(this.LABEL_QUESTION);
            this.Controls.Add(this.LABEL_MESSAGE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxYesNo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "norritro Comm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LABEL_MESSAGE;
        private System.Windows.Forms.Label LABEL_QUESTION;
        private System.Windows.Forms.Button BUTTON_YES;
        private System.Windows.Forms.Button BUTTON_NO;
    }
}
