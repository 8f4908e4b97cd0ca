namespace VAr_Min_Companion_Software
{
    partial class frmHistory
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistory));
            this.flxDates = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.pnlDates = new System.Windows.Forms.Panel();
            this.gbxDates = new System.Windows.Forms.GroupBox();
            this.butGo = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.butCheck = new System.Windows.Forms.Button();
            this.butUnCheck = new System.Windows.Forms.Button();
            this.pgbDates = new System.Windows.Forms.ProgressBar();
            this.butExit = new System.Windows.Forms.Button();
            this.butUnCheckAll = new System.Windows.Forms.Button();
            this.tmrStart = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flxDates)).BeginInit();
            this.pnlDates.SuspendLayout();
            this.gbxDates.SuspendLayout();
            this.SuspendLayout();
            // 
            // flxDates
            // 
            this.flxDates.ColumnInfo = resources.GetString("flxDates.ColumnInfo");
            this.flxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flxDates.Location = new System.Drawing.Point(22, 34);
            this.flxDates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flxDates.Name = "flxDates";
            this.flxDates.Rows.Count = 1;
            this.flxDates.Rows.DefaultSize = 19;
            this.flxDates.Size = new System.Drawing.Size(270, 735);
            this.flxDates.StyleInfo = resources.GetString("flxDates.StyleInfo");
            this.flxDates.TabIndex = 0;
            this.flxDates.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxDates_AfterEdit);
            this.flxDates.Click += new System.EventHandler(this.flxDates_Click);
            // 
            // pnlDates
            // 
            this.pnlDates.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlDates.Controls.Add(this.gbxDates);
            this.pnlDates.Location = new System.Drawing.Point(18, 18);
            this.pnlDates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.Size = new System.Drawing.Size(364, 837);
            this.pnlDates.TabIndex = 1;
            // 
            // gbxDates
            // 
            this.gbxDates.Controls.Add(this.flxDates);
            this.gbxDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDates.ForeColor = System.Drawing.Color.DarkRed;
            this.gbxDates.Location = new System.Drawing.Point(22, 23);
            this.gbxDates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbxDates.Name = "gbxDates";
            this.gbxDates.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbxDates.Size = new System.Drawing.Size(318, 792);
            this.gbxDates.TabIndex = 0;
            this.gbxDates.TabStop = false;
            this.gbxDates.Text = "Trend Dates in VAr-Min Memory";
            // 
            // butGo
            // 
            this.butGo.Location = new System.Drawing.Point(404, 18);
            this.butGo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.butGo.Name = "butGo";
            this.butGo.Size = new System.Drawing.Size(219, 40);
            this.butGo.TabIndex = 2;
            this.butGo.Text = "Download";
            this.butGo.UseVisualStyleBackColor = true;
            this.butGo.Click += new System.EventHandler(this.butGo_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProgress.Location = new System.Drawing.Point(406, 75);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(216, 32);
            this.lblProgress.TabIndex = 3;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProgress.Visible = false;
            // 
            // butCheck
            // 
            this.butCheck.Location = new System.Drawing.Point(404, 165);
            this.butCheck.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.butCheck.Name = "butCheck";
            this.butCheck.Size = new System.Drawing.Size(219, 40);
            this.butCheck.TabIndex = 4;
            this.butCheck.Text = "Check Selected Range";
            this.butCheck.UseVisualStyleBackColor = true;
            this.butCheck.Click += new System.EventHandler(this.butCheck_Click);
            // 
            // butUnCheck
            // 
            this.butUnCheck.Location = new System.Drawing.Point(404, 214);
            this.butUnCheck.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.butUnCheck.Name = "butUnCheck";
            this.butUnCheck.Size = new System.Drawing.Size(219, 40);
            this.butUnCheck.TabIndex = 5;
            this.butUnCheck.Text = "UnCheck Selected Range";
            this.butUnCheck.UseVisualStyleBackColor = true;
            this.butUnCheck.Click += new System.EventHandler(this.butUnCheck_Click);
            // 
            // pgbDates
            // 
            this.pgbDates.Location = new System.Drawing.Point(406, 126);
            this.pgbDates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pgbDates.Name = "pgbDates";
            this.pgbDates.Size = new System.Drawing.Size(214, 23);
            this.pgbDates.TabIndex = 6;
            this.pgbDates.Visible = false;
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(404, 815);
            this.butExit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(219, 40);
            this.butExit.TabIndex = 7;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butUnCheckAll
            // 
            this.butUnCheckAll.Location = new System.Drawing.Point(406, 263);
            this.butUnCheckAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.butUnCheckAll.Name = "butUnCheckAll";
            this.butUnCheckAll.Size = new System.Drawing.Size(219, 40);
            this.butUnCheckAll.TabIndex = 8;
            this.butUnCheckAll.Text = "UnCheck All";
            this.butUnCheckAll.UseVisualStyleBackColor = true;
            this.butUnCheckAll.Click += new System.EventHandler(this.butUnCheckAll_Click);
            // 
            // tmrStart
            // 
            this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
            // 
            // frmHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 871);
            this.Controls.Add(this.butUnCheckAll);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.pgbDates);
            this.Controls.Add(this.butUnCheck);
            this.Controls.Add(this.butCheck);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.butGo);
            this.Controls.Add(this.pnlDates);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmHistory";
            this.Text = "History in Connected VAr-Min";
            this.Load += new System.EventHandler(this.frmHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.flxDates)).EndInit();
            this.pnlDates.ResumeLayout(false);
            this.gbxDates.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid flxDates;
        private System.Windows.Forms.Panel pnlDates;
        private System.Windows.Forms.GroupBox gbxDates;
        private System.Windows.Forms.Button butGo;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button butCheck;
        private System.Windows.Forms.Button butUnCheck;
        private System.Windows.Forms.ProgressBar pgbDates;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Button butUnCheckAll;
        private System.Windows.Forms.Timer tmrStart;
    }
}
