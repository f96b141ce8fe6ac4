namespace TelveNix
{
    partial class HelpDialog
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
            this.TEXT_HELP = new System.Windows.Forms.TextBox();
            this.BUTTON_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TEXT_HELP
            // 
            this.TEXT_HELP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TEXT_HELP.BackColor = System.Drawing.Color.White;
            this.TEXT_HELP.Location = new System.Drawing.Point(12, 12);
            this.TEXT_HELP.Multiline = true;
            this.TEXT_HELP.Name = "TEXT_HELP";
            this.TEXT_HELP.ReadOnly = true;
            this.TEXT_HELP.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TEXT_HELP.Size = new System.Drawing.Size(600, 420);
            this.TEXT_HELP.TabIndex = 1;
            // 
            // BUTTON_OK
            // 
            this.BUTTON_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUTTON_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BUTTON_OK.Location = new System.Drawing.Point(537, 442);
            this.BUTTON_OK.Name = "BUTTON_OK";
            this.BUTTON_OK.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_OK.TabIndex = 0;
            this.BUTTON_OK.Text = "OK";
            this.BUTTON_OK.UseVisualStyleBackColor = true;
            // 
            // HelpDialog
            // 
            this.AcceptButton = this.BUTTON_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BUTTON_OK;
            this.ClientSize = new System.Drawing.Size(624, 477);
            this.Controls.Add(this.BUTTON_OK);
            this.Controls.Add(this.TEXT_HELP);
            this.MinimizeBox = false;
            this.Name = "HelpDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TEXT_HELP;
        private System.Windows.Forms.Button BUTTON_OK;
    }
}
