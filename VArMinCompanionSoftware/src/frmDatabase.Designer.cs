namespace VAr_Min_Companion_Software
{
    partial class frmDatabase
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatabase));
            this.tdgDatabase = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.vArMinBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.varminDataSet = new VAr_Min_Companion_Software.varminDataSet();
            this.butExit = new System.Windows.Forms.Button();
            this.butUpdate = new System.Windows.Forms.Button();
            this.txtPasscode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vArMinTableAdapter = new VAr_Min_Companion_Software.varminDataSetTableAdapters.VArMinTableAdapter();
            this.butExport = new System.Windows.Forms.Button();
            this.butImport = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.tdgDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vArMinBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.varminDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // tdgDatabase
            // 
            this.tdgDatabase.AllowArrows = false;
            this.tdgDatabase.AllowColMove = false;
            this.tdgDatabase.AllowColSelect = false;
            this.tdgDatabase.AllowDelete = true;
            this.tdgDatabase.AlternatingRows = true;
            this.tdgDatabase.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tdgDatabase.DataSource = this.vArMinBindingSource;
            this.tdgDatabase.GroupByCaption = "Drag a column header here to group by that column";
            this.tdgDatabase.Images.Add(((System.Drawing.Image)(resources.GetObject("tdgDatabase.Images"))));
            this.tdgDatabase.Location = new System.Drawing.Point(10, 9);
            this.tdgDatabase.Name = "tdgDatabase";
            this.tdgDatabase.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.tdgDatabase.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.tdgDatabase.PreviewInfo.ZoomFactor = 75D;
            this.tdgDatabase.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tdgDatabase.PrintInfo.PageSettings")));
            this.tdgDatabase.Size = new System.Drawing.Size(608, 324);
            this.tdgDatabase.TabIndex = 0;
            this.tdgDatabase.Text = "c1TrueDBGrid1";
            this.tdgDatabase.AfterDelete += new System.EventHandler(this.tdgDatabase_AfterDelete);
            this.tdgDatabase.BeforeDelete += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.tdgDatabase_BeforeDelete);
            this.tdgDatabase.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.tdgDatabase_AfterColEdit);
            this.tdgDatabase.PropBag = resources.GetString("tdgDatabase.PropBag");
            // 
            // vArMinBindingSource
            // 
            this.vArMinBindingSource.DataMember = "VArMin";
            this.vArMinBindingSource.DataSource = this.varminDataSet;
            // 
            // varminDataSet
            // 
            this.varminDataSet.DataSetName = "varminDataSet";
            this.varminDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(624, 9);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(90, 30);
            this.butExit.TabIndex = 1;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butUpdate
            // 
            this.butUpdate.Location = new System.Drawing.Point(624, 45);
            this.butUpdate.Name = "butUpdate";
            this.butUpdate.Size = new System.Drawing.Size(90, 30);
            this.butUpdate.TabIndex = 2;
            this.butUpdate.Text = "Update";
            this.butUpdate.UseVisualStyleBackColor = true;
            this.butUpdate.Visible = false;
            this.butUpdate.Click += new System.EventHandler(this.butUpdate_Click);
            // 
            // txtPasscode
            // 
            this.txtPasscode.Location = new System.Drawing.Point(641, 193);
            this.txtPasscode.Name = "txtPasscode";
            this.txtPasscode.Size = new System.Drawing.Size(55, 20);
            this.txtPasscode.TabIndex = 3;
            this.txtPasscode.Text = "0";
            this.txtPasscode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPasscode.TextChanged += new System.EventHandler(this.txtPasscode_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(620, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Standard Passcode";
            // 
            // vArMinTableAdapter
            // 
            this.vArMinTableAdapter.ClearBeforeFill = true;
            // 
            // butExport
            // 
            this.butExport.Location = new System.Drawing.Point(624, 256);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(90, 30);
            this.butExport.TabIndex = 5;
            this.butExport.Text = "Export";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butImport
            // 
            this.butImport.Location = new System.Drawing.Point(624, 292);
            this.butImport.Name = "butImport";
            this.butImport.Size = new System.Drawing.Size(90, 30);
            this.butImport.TabIndex = 6;
            this.butImport.Text = "Import";
            this.butImport.UseVisualStyleBackColor = true;
            this.butImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // frmDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 342);
            this.Controls.Add(this.butImport);
            this.Controls.Add(this.butExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPasscode);
            this.Controls.Add(this.butUpdate);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.tdgDatabase);
            this.Name = "frmDatabase";
            this.Text = "VAr-Min Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDatabase_FormClosing);
            this.Load += new System.EventHandler(this.frmDatabase_Load);
            this.Resize += new System.EventHandler(this.frmDatabase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.tdgDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vArMinBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.varminDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private C1.Win.C1TrueDBGrid.C1TrueDBGrid tdgDatabase;
        private varminDataSet varminDataSet;
        private System.Windows.Forms.BindingSource vArMinBindingSource;
        private VAr_Min_Companion_Software.varminDataSetTableAdapters.VArMinTableAdapter vArMinTableAdapter;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Button butUpdate;
        private System.Windows.Forms.TextBox txtPasscode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.Button butImport;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
    }
}
