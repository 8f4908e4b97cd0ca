namespace VAr_Min_Companion_Software
{
    partial class frmHarmonics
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHarmonics));
            this.barVoltage = new C1.Win.C1Chart.C1Chart();
            this.barCurrent = new C1.Win.C1Chart.C1Chart();
            this.flxHarmonics = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.butRead = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.barVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarmonics)).BeginInit();
            this.SuspendLayout();
            // 
            // barVoltage
            // 
            this.barVoltage.Location = new System.Drawing.Point(208, 4);
            this.barVoltage.Name = "barVoltage";
            this.barVoltage.PropBag = resources.GetString("barVoltage.PropBag");
            this.barVoltage.Size = new System.Drawing.Size(470, 216);
            this.barVoltage.TabIndex = 0;
            // 
            // barCurrent
            // 
            this.barCurrent.Location = new System.Drawing.Point(208, 226);
            this.barCurrent.Name = "barCurrent";
            this.barCurrent.PropBag = resources.GetString("barCurrent.PropBag");
            this.barCurrent.Size = new System.Drawing.Size(470, 216);
            this.barCurrent.TabIndex = 1;
            // 
            // flxHarmonics
            // 
            this.flxHarmonics.ColumnInfo = resources.GetString("flxHarmonics.ColumnInfo");
            this.flxHarmonics.Location = new System.Drawing.Point(6, 4);
            this.flxHarmonics.Name = "flxHarmonics";
            this.flxHarmonics.Rows.Count = 9;
            this.flxHarmonics.Rows.DefaultSize = 19;
            this.flxHarmonics.Size = new System.Drawing.Size(195, 176);
            this.flxHarmonics.StyleInfo = resources.GetString("flxHarmonics.StyleInfo");
            this.flxHarmonics.TabIndex = 2;
            // 
            // butRead
            // 
            this.butRead.Location = new System.Drawing.Point(8, 195);
            this.butRead.Name = "butRead";
            this.butRead.Size = new System.Drawing.Size(112, 31);
            this.butRead.TabIndex = 3;
            this.butRead.Text = "Read";
            this.butRead.UseVisualStyleBackColor = true;
            this.butRead.Click += new System.EventHandler(this.butRead_Click);
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(8, 232);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(112, 31);
            this.butExit.TabIndex = 4;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // frmHarmonics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 449);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.butRead);
            this.Controls.Add(this.flxHarmonics);
            this.Controls.Add(this.barCurrent);
            this.Controls.Add(this.barVoltage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHarmonics";
            this.Text = "Harmonics";
            this.Load += new System.EventHandler(this.frmHarmonics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarmonics)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Chart.C1Chart barVoltage;
        private C1.Win.C1Chart.C1Chart barCurrent;
        private C1.Win.C1FlexGrid.C1FlexGrid flxHarmonics;
        private System.Windows.Forms.Button butRead;
        private System.Windows.Forms.Button butExit;
    }
}
