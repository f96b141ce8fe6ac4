namespace TelveNix
{
    partial class AboutDialog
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
            this.LABEL_PRODUCT = new System.Windows.Forms.Label();
            this.LABEL_VERSION = new System.Windows.Forms.Label();
            this.LABEL_COMPANY = new System.Windows.Forms.Label();
            this.BUTTON_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LABEL_PRODUCT
            // 
            this.LABEL_PRODUCT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_PRODUCT.Location = new System.Drawing.Point(12, 15);
            this.LABEL_PRODUCT.Name = "LABEL_PRODUCT";
            this.LABEL_PRODUCT.Size = new System.Drawing.Size(276, 24);
            this.LABEL_PRODUCT.TabIndex = 1;
            this.LABEL_PRODUCT.Text = "norritro Comm";
            this.LABEL_PRODUCT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LABEL_VERSION
            // 
            this.LABEL_VERSION.Location = new System.Drawing.Point(12, 45);
            this.LABEL_VERSION.Name = "LABEL_VERSION";
            this.LABEL_VERSION.Size = new System.Drawing.Size(276, 20);
            this.LABEL_VERSION.TabIndex = 2;
            this.LABEL_VERSION.Text = "Version";
            this.LABEL_VERSION.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LABEL_COMPANY
            // 
            this.LABEL_COMPANY.Location = new System.Drawing.Point(12, 68);
            this.LABEL_COMPANY.Name = "LABEL_COMPANY";
            this.LABEL_COMPANY.Size = new System.Drawing.Size(276, 20);
            this.LABEL_COMPANY.TabIndex = 3;
            this.LABEL_COMPANY.Text = "Company";
            this.LABEL_COMPANY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BUTTON_OK
            // 
            this.BUTTON_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BUTTON_OK.Location = new System.Drawing.Point(112, 102);
            this.BUTTON_OK.Name = "BUTTON_OK";
            this.BUTTON_OK.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_OK.TabIndex = 0;
            this.BUTTON_OK.Text = "OK";
            this.BUTTON_OK.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.BUTTON_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BUTTON_OK;
            this.ClientSize = new System.Drawing.Size(300, 140);
            this.Controls.Add(this.BUTTON_OK);
            this.Controls.Add(this.LABEL_COMPANY);
            this.Controls.Add(this.LABEL_VERSION);
            this.Controls.Add(this.LABEL_PRODUCT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LABEL_PRODUCT;
        private System.Windows.Forms.Label LABEL_VERSION;
        private System.Windows.Forms.Label LABEL_COMPANY;
        private System.Windows.Forms.Button BUTTON_OK;
    }
}
