namespace TelveNix
{
    partial class NorritroUCChannel_Tri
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
            this.SLOTS = new NorritroUCChannel_Slot[3];
            this.SuspendLayout();
            // 
            // SLOTS: three slots stacked like the dual view's two panels
            // 
            for (int i = 0; i < this.SLOTS.Length; i++)
            {
                this.SLOTS[i] = new NorritroUCChannel_Slot();
                this.SLOTS[i].LABEL_READING.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.SLOTS[i].Location = new System.Drawing.Point(9, 5 + i * 215);
                this.SLOTS[i].Name = "SLOT" + (i + 1);
                this.SLOTS[i].Size = new System.Drawing.Size(1025, 210);
                this.SLOTS[i].TabIndex = i;
                this.SLOTS[i].BUTTON_EXPORT.Click += new System.EventHandler(this.BUTTON_EXPORT_Click);
                this.SLOTS[i].BUTTON_SAVE.Click += new System.EventHandler(this.BUTTON_SAVE_Click);
                this.SLOTS[i].BUTTON_CLEAR.Click += new System.EventHandler(this.BUTTON_CLEAR_Click);
                this.Controls.Add(this.SLOTS[i]);
            }
            // 
            // NorritroUCChannel_Tri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NorritroUCChannel_Tri";
            this.Size = new System.Drawing.Size(1040, 650);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
