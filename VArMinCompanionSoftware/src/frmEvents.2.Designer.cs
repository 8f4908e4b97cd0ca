namespace VAr_Min_Companion_Software
{
    partial class frmEvents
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvents));
            this.flxEvent = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.gbxEvent = new System.Windows.Forms.GroupBox();
            this.cboVArMin = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.flxEvent)).BeginInit();
            this.gbxEvent.SuspendLayout();
            this.SuspendLayout();
            // 
            // flxEvent
            // 
            this.flxEvent.ColumnInfo = resources.GetString("flxEvent.ColumnInfo");
            this.flxEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flxEvent.Location = new System.Drawing.Point(14, 28);
            this.flxEvent.Name = "flxEvent";
            this.flxEvent.Rows.Count = 33;
            this.flxEvent.Rows.DefaultSize = 19;
            this.flxEvent.Size = new System.Drawing.Size(291, 327);
            this.flxEvent.StyleInfo = resources.GetString("flxEvent.StyleInfo");
            this.flxEvent.TabIndex = 0;
            // 
            // gbxEvent
            // 
            this.gbxEvent.Controls.Add(this.flxEvent);
            this.gbxEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEvent.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxEvent.Location = new System.Drawing.Point(25, 40);
            this.gbxEvent.Name = "gbxEvent";
            this.gbxEvent.Size = new System.Drawing.Size(317, 368);
            this.gbxEvent.TabIndex = 1;
            this.gbxEvent.TabStop = false;
            this.gbxEvent.Text = "Operation List";
            // 
            // cboVArMin
            // 
            this.cboVArMin.FormattingEnabled = true;
            this.cboVArMin.Location = new System.Drawing.Point(25, 12);
            this.cboVArMin.Name = "cboVArMin";
            this.cboVArMin.Size = new System.Drawing.Size(317, 21);
            this.cboVArMin.TabIndex = 2;
            this.cboVArMin.SelectedIndexChanged += new System.EventHandler(this.cboVArMin_SelectedIndexChanged);
            this.cboVArMin.TextChanged += new System.EventHandler(this.cboVArMin_TextChanged);
            // 
            // frmEvents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 417);
            this.Controls.Add(this.cboVArMin);
            this.Controls.Add(this.gbxEvent);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEvents";
            this.Text = "Operations";
            this.Load += new System.EventHandler(this.frmEvents_Load);
            this.Resize += new System.EventHandler(this.frmEvents_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.flxEvent)).EndInit();
            this.gbxEvent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private C1.Win.C1FlexGrid.C1FlexGrid flxEvent;
        private System.Windows.Forms.GroupBox gbxEvent;
        private System.Windows.Forms.ComboBox cboVArMin;
    }
}
