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
            this.ButInput_OperationsExportToExcel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.flxEvent)).BeginInit();
            this.gbxEvent.SuspendLayout();
            this.SuspendLayout();
            // 
            // flxEvent
            // 
            this.flxEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.flxEvent.ColumnInfo = resources.GetString("flxEvent.ColumnInfo");
            this.flxEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flxEvent.Location = new System.Drawing.Point(10, 29);
            this.flxEvent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.flxEvent.Name = "flxEvent";
            this.flxEvent.Rows.Count = 33;
            this.flxEvent.Rows.DefaultSize = 19;
            this.flxEvent.Size = new System.Drawing.Size(289, 301);
            this.flxEvent.StyleInfo = resources.GetString("flxEvent.StyleInfo");
            this.flxEvent.TabIndex = 0;
            // 
            // gbxEvent
            // 
            this.gbxEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxEvent.Controls.Add(this.flxEvent);
            this.gbxEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEvent.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxEvent.Location = new System.Drawing.Point(21, 44);
            this.gbxEvent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.gbxEvent.Name = "gbxEvent";
            this.gbxEvent.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.gbxEvent.Size = new System.Drawing.Size(317, 355);
            this.gbxEvent.TabIndex = 1;
            this.gbxEvent.TabStop = false;
            this.gbxEvent.Text = "Operation List";
            // 
            // cboVArMin
            // 
            this.cboVArMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboVArMin.FormattingEnabled = true;
            this.cboVArMin.Location = new System.Drawing.Point(21, 15);
            this.cboVArMin.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.cboVArMin.Name = "cboVArMin";
            this.cboVArMin.Size = new System.Drawing.Size(316, 14);
            this.cboVArMin.TabIndex = 2;
            this.cboVArMin.SelectedIndexChanged += new System.EventHandler(this.cboVArMin_SelectedIndexChanged);
            this.cboVArMin.TextChanged += new System.EventHandler(this.cboVArMin_TextChanged);
            // 
            // ButInput_OperationsExportToExcel
            // 
            this.ButInput_OperationsExportToExcel.Location = new System.Drawing.Point(21, 405);
            this.ButInput_OperationsExportToExcel.Name = "ButInput_OperationsExportToExcel";
            this.ButInput_OperationsExportToExcel.Size = new System.Drawing.Size(119, 21);
            this.ButInput_OperationsExportToExcel.TabIndex = 3;
            this.ButInput_OperationsExportToExcel.Text = "Export Excel";
            this.ButInput_OperationsExportToExcel.UseVisualStyleBackColor = true;
            this.ButInput_OperationsExportToExcel.Click += new System.EventHandler(this.ButInput_OperationsExportToExcel_Click);
            // 
            // frmEvents
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(360, 434);
            this.Controls.Add(this.ButInput_OperationsExportToExcel);
            this.Controls.Add(this.cboVArMin);
            this.Controls.Add(this.gbxEvent);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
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
        private System.Windows.Forms.Button ButInput_OperationsExportToExcel;
    }
}
