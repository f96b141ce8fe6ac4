namespace TelveNix
{
    partial class FormShowOnlineSavedData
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.LABEL_FILE_NAME = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BUTTON_CLOSE = new System.Windows.Forms.Button();
            this.LIST_VIEW_SAVED_DATA = new System.Windows.Forms.ListView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel1.Controls.Add(this.LABEL_FILE_NAME);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(786, 36);
            this.panel1.TabIndex = 0;
            // 
            // LABEL_FILE_NAME
            // 
            this.LABEL_FILE_NAME.AutoSize = true;
            this.LABEL_FILE_NAME.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LABEL_FILE_NAME.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.LABEL_FILE_NAME.Location = new System.Drawing.Point(11, 9);
            this.LABEL_FILE_NAME.Name = "LABEL_FILE_NAME";
            this.LABEL_FILE_NAME.Size = new System.Drawing.Size(150, 16);
            this.LABEL_FILE_NAME.TabIndex = 0;
            this.LABEL_FILE_NAME.Text = "Records saved during online data capturing";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel2.Controls.Add(this.BUTTON_CLOSE);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 362);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(786, 36);
            this.panel2.TabIndex = 2;
            // 
            // BUTTON_CLOSE
            // 
            this.BUTTON_CLOSE.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.BUTTON_CLOSE.Location = new System.Drawing.Point(11, 6);
            this.BUTTON_CLOSE.Name = "BUTTON_CLOSE";
            this.BUTTON_CLOSE.Size = new System.Drawing.Size(75, 23);
            this.BUTTON_CLOSE.TabIndex = 0;
            this.BUTTON_CLOSE.Text = "Close";
            this.BUTTON_CLOSE.UseVisualStyleBackColor = true;
            this.BUTTON_CLOSE.Click += new System.EventHandler(this.BUTTON_CLOSE_Click);
            // 
            // LIST_VIEW_SAVED_DATA
            // 
            this.LIST_VIEW_SAVED_DATA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LIST_VIEW_SAVED_DATA.FullRowSelect = true;
            this.LIST_VIEW_SAVED_DATA.GridLines = true;
            this.LIST_VIEW_SAVED_DATA.Location = new System.Drawing.Point(0, 36);
            this.LIST_VIEW_SAVED_DATA.Name = "LIST_VIEW_SAVED_DATA";
            this.LIST_VIEW_SAVED_DATA.Size = new System.Drawing.Size(786, 326);
            this.LIST_VIEW_SAVED_DATA.TabIndex = 1;
            this.LIST_VIEW_SAVED_DATA.UseCompatibleStateImageBehavior = false;
            this.LIST_VIEW_SAVED_DATA.View = System.Windows.Forms.View.Details;
            // 
            // FormShowOnlineSavedData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 398);
            this.Controls.Add(this.LIST_VIEW_SAVED_DATA);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FormShowOnlineSavedData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Show Saved Data";
            this.Load += new System.EventHandler(this.FormShowOnlineSavedData_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LABEL_FILE_NAME;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button BUTTON_CLOSE;
        private System.Windows.Forms.ListView LIST_VIEW_SAVED_DATA;
    }
}
