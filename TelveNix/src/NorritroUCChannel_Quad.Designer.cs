namespace TelveNix
{
    partial class NorritroUCChannel_Quad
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
            this.SLOTS = new NorritroUCChannel_Slot[4];
            this.SuspendLayout();
            // 
            // SLOTS: four slots, two by two: the dual view's two panels, each split in two
            // 
            for (int i = 0; i < this.SLOTS.Length; i++)
            {
                this.SLOTS[i] = new NorritroUCChannel_Slot();
                this.SLOTS[i].Location = new System.Drawing.Point(9 + (i % 2) * 515, 5 + (i / 2) * 322);
                this.SLOTS[i].Name = "SLOT" + (i + 1);
                this.SLOTS[i].Size = new System.Drawing.Size(510, 314);
                this.SLOTS[i].TabIndex = i;
                this.SLOTS[i].BUTTON_EXPORT.Click += new System.EventHandler(this.BUTTON_EXPORT_Click);
                this.SLOTS[i].BUTTON_SAVE.Click += new System.EventHandler(this.BUTTON_SAVE_Click);
                this.SLOTS[i].BUTTON_CLEAR.Click += new System.EventHandler(this.BUTTON_CLEAR_Click);
                this.Controls.Add(this.SLOTS[i]);
            }
            // 
            // NorritroUCChannel_Quad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NorritroUCChannel_Quad";
            this.Size = new System.Drawing.Size(1040, 650);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
