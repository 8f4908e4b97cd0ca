namespace VAr_Min_Companion_Software
{
    partial class frmBoot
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
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.butLoad = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            this.butSend = new System.Windows.Forms.Button();
            this.butProgram = new System.Windows.Forms.Button();
            this.lblFile = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.lblVarCount = new System.Windows.Forms.Label();
            this.lblVArMin = new System.Windows.Forms.Label();
            this.lblVarCS = new System.Windows.Forms.Label();
            this.lblFileCS = new System.Windows.Forms.Label();
            this.lblChecksum = new System.Windows.Forms.Label();
            this.butRead = new System.Windows.Forms.Button();
            this.chkGood = new System.Windows.Forms.CheckBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pgbSend = new System.Windows.Forms.ProgressBar();
            this.butErase = new System.Windows.Forms.Button();
            this.butWrite = new System.Windows.Forms.Button();
            this.cboPage = new System.Windows.Forms.ComboBox();
            this.cboAddress = new System.Windows.Forms.ComboBox();
            this.butClear = new System.Windows.Forms.Button();
            this.lblResponse = new System.Windows.Forms.Label();
            this.lblIndex = new System.Windows.Forms.Label();
            this.butWriteAll = new System.Windows.Forms.Button();
            this.butEnd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // butLoad
            // 
            this.butLoad.Location = new System.Drawing.Point(206, 12);
            this.butLoad.Name = "butLoad";
            this.butLoad.Size = new System.Drawing.Size(74, 27);
            this.butLoad.TabIndex = 0;
            this.butLoad.Text = "Load File";
            this.butLoad.UseVisualStyleBackColor = true;
            this.butLoad.Click += new System.EventHandler(this.butLoad_Click);
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(206, 155);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(74, 27);
            this.butExit.TabIndex = 1;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // butSend
            // 
            this.butSend.Enabled = false;
            this.butSend.Location = new System.Drawing.Point(206, 74);
            this.butSend.Name = "butSend";
            this.butSend.Size = new System.Drawing.Size(74, 27);
            this.butSend.TabIndex = 2;
            this.butSend.Text = "Send";
            this.butSend.UseVisualStyleBackColor = true;
            this.butSend.Click += new System.EventHandler(this.butSend_Click);
            // 
            // butProgram
            // 
            this.butProgram.Enabled = false;
            this.butProgram.Location = new System.Drawing.Point(206, 100);
            this.butProgram.Name = "butProgram";
            this.butProgram.Size = new System.Drawing.Size(74, 27);
            this.butProgram.TabIndex = 3;
            this.butProgram.Text = "Program";
            this.butProgram.UseVisualStyleBackColor = true;
            this.butProgram.Click += new System.EventHandler(this.butProgram_Click);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(92, 45);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(23, 13);
            this.lblFile.TabIndex = 4;
            this.lblFile.Text = "File";
            this.lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(9, 73);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(65, 13);
            this.lblCount.TabIndex = 5;
            this.lblCount.Text = "Block Count";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFileCount
            // 
            this.lblFileCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileCount.Location = new System.Drawing.Point(87, 71);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(39, 17);
            this.lblFileCount.TabIndex = 6;
            this.lblFileCount.Text = "0";
            this.lblFileCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVarCount
            // 
            this.lblVarCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVarCount.Location = new System.Drawing.Point(136, 71);
            this.lblVarCount.Name = "lblVarCount";
            this.lblVarCount.Size = new System.Drawing.Size(39, 17);
            this.lblVarCount.TabIndex = 8;
            this.lblVarCount.Text = "0";
            this.lblVarCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVArMin
            // 
            this.lblVArMin.AutoSize = true;
            this.lblVArMin.Location = new System.Drawing.Point(133, 45);
            this.lblVArMin.Name = "lblVArMin";
            this.lblVArMin.Size = new System.Drawing.Size(44, 13);
            this.lblVArMin.TabIndex = 7;
            this.lblVArMin.Text = "VAr-Min";
            this.lblVArMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVarCS
            // 
            this.lblVarCS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVarCS.Location = new System.Drawing.Point(136, 103);
            this.lblVarCS.Name = "lblVarCS";
            this.lblVarCS.Size = new System.Drawing.Size(39, 17);
            this.lblVarCS.TabIndex = 10;
            this.lblVarCS.Text = "0000";
            this.lblVarCS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFileCS
            // 
            this.lblFileCS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFileCS.Location = new System.Drawing.Point(87, 103);
            this.lblFileCS.Name = "lblFileCS";
            this.lblFileCS.Size = new System.Drawing.Size(39, 17);
            this.lblFileCS.TabIndex = 9;
            this.lblFileCS.Text = "0000";
            this.lblFileCS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblChecksum
            // 
            this.lblChecksum.AutoSize = true;
            this.lblChecksum.Location = new System.Drawing.Point(9, 105);
            this.lblChecksum.Name = "lblChecksum";
            this.lblChecksum.Size = new System.Drawing.Size(57, 13);
            this.lblChecksum.TabIndex = 11;
            this.lblChecksum.Text = "Checksum";
            this.lblChecksum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butRead
            // 
            this.butRead.Location = new System.Drawing.Point(206, 48);
            this.butRead.Name = "butRead";
            this.butRead.Size = new System.Drawing.Size(74, 27);
            this.butRead.TabIndex = 12;
            this.butRead.Text = "Read";
            this.butRead.UseVisualStyleBackColor = true;
            this.butRead.Click += new System.EventHandler(this.butRead_Click);
            // 
            // chkGood
            // 
            this.chkGood.AutoCheck = false;
            this.chkGood.AutoSize = true;
            this.chkGood.Location = new System.Drawing.Point(12, 160);
            this.chkGood.Name = "chkGood";
            this.chkGood.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkGood.Size = new System.Drawing.Size(141, 17);
            this.chkGood.TabIndex = 13;
            this.chkGood.Text = "Blocks Loaded Correctly";
            this.chkGood.UseVisualStyleBackColor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(9, 16);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(80, 13);
            this.lblVersion.TabIndex = 14;
            this.lblVersion.Text = "Version = None";
            // 
            // pgbSend
            // 
            this.pgbSend.Location = new System.Drawing.Point(12, 139);
            this.pgbSend.Maximum = 495;
            this.pgbSend.Name = "pgbSend";
            this.pgbSend.Size = new System.Drawing.Size(165, 13);
            this.pgbSend.TabIndex = 15;
            this.pgbSend.Visible = false;
            // 
            // butErase
            // 
            this.butErase.Location = new System.Drawing.Point(12, 207);
            this.butErase.Name = "butErase";
            this.butErase.Size = new System.Drawing.Size(74, 27);
            this.butErase.TabIndex = 16;
            this.butErase.Text = "Erase";
            this.butErase.UseVisualStyleBackColor = true;
            this.butErase.Click += new System.EventHandler(this.butErase_Click);
            // 
            // butWrite
            // 
            this.butWrite.Location = new System.Drawing.Point(183, 240);
            this.butWrite.Name = "butWrite";
            this.butWrite.Size = new System.Drawing.Size(51, 27);
            this.butWrite.TabIndex = 17;
            this.butWrite.Text = "Write";
            this.butWrite.UseVisualStyleBackColor = true;
            this.butWrite.Click += new System.EventHandler(this.butWrite_Click);
            // 
            // cboPage
            // 
            this.cboPage.FormattingEnabled = true;
            this.cboPage.Items.AddRange(new object[] {
            "e0",
            "fc",
            "fd",
            "fe",
            "ff"});
            this.cboPage.Location = new System.Drawing.Point(183, 211);
            this.cboPage.Name = "cboPage";
            this.cboPage.Size = new System.Drawing.Size(42, 21);
            this.cboPage.TabIndex = 18;
            this.cboPage.Text = "fc";
            this.cboPage.SelectedIndexChanged += new System.EventHandler(this.cboPage_SelectedIndexChanged);
            // 
            // cboAddress
            // 
            this.cboAddress.FormattingEnabled = true;
            this.cboAddress.Items.AddRange(new object[] {
            "8000",
            "8800",
            "9000",
            "9800",
            "a000",
            "a800",
            "b000",
            "b800"});
            this.cboAddress.Location = new System.Drawing.Point(231, 211);
            this.cboAddress.Name = "cboAddress";
            this.cboAddress.Size = new System.Drawing.Size(49, 21);
            this.cboAddress.TabIndex = 19;
            this.cboAddress.Text = "8000";
            this.cboAddress.SelectedIndexChanged += new System.EventHandler(this.cboAddress_SelectedIndexChanged);
            // 
            // butClear
            // 
            this.butClear.Location = new System.Drawing.Point(12, 240);
            this.butClear.Name = "butClear";
            this.butClear.Size = new System.Drawing.Size(74, 27);
            this.butClear.TabIndex = 20;
            this.butClear.Text = "Clear";
            this.butClear.UseVisualStyleBackColor = true;
            this.butClear.Click += new System.EventHandler(this.butClear_Click);
            // 
            // lblResponse
            // 
            this.lblResponse.AutoSize = true;
            this.lblResponse.Location = new System.Drawing.Point(12, 282);
            this.lblResponse.Name = "lblResponse";
            this.lblResponse.Size = new System.Drawing.Size(55, 13);
            this.lblResponse.TabIndex = 21;
            this.lblResponse.Text = "Response";
            // 
            // lblIndex
            // 
            this.lblIndex.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblIndex.Location = new System.Drawing.Point(242, 246);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(38, 21);
            this.lblIndex.TabIndex = 22;
            this.lblIndex.Text = "0";
            this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butWriteAll
            // 
            this.butWriteAll.Location = new System.Drawing.Point(92, 207);
            this.butWriteAll.Name = "butWriteAll";
            this.butWriteAll.Size = new System.Drawing.Size(74, 27);
            this.butWriteAll.TabIndex = 23;
            this.butWriteAll.Text = "Write All";
            this.butWriteAll.UseVisualStyleBackColor = true;
            this.butWriteAll.Click += new System.EventHandler(this.butWriteAll_Click);
            // 
            // butEnd
            // 
            this.butEnd.Location = new System.Drawing.Point(92, 240);
            this.butEnd.Name = "butEnd";
            this.butEnd.Size = new System.Drawing.Size(74, 27);
            this.butEnd.TabIndex = 24;
            this.butEnd.Text = "End";
            this.butEnd.UseVisualStyleBackColor = true;
            this.butEnd.Click += new System.EventHandler(this.butEnd_Click);
            // 
            // frmBoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 392);
            this.Controls.Add(this.butEnd);
            this.Controls.Add(this.butWriteAll);
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.lblResponse);
            this.Controls.Add(this.butClear);
            this.Controls.Add(this.cboAddress);
            this.Controls.Add(this.cboPage);
            this.Controls.Add(this.butWrite);
            this.Controls.Add(this.butErase);
            this.Controls.Add(this.pgbSend);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.chkGood);
            this.Controls.Add(this.butRead);
            this.Controls.Add(this.lblChecksum);
            this.Controls.Add(this.lblVarCS);
            this.Controls.Add(this.lblFileCS);
            this.Controls.Add(this.lblVarCount);
            this.Controls.Add(this.lblVArMin);
            this.Controls.Add(this.lblFileCount);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.butProgram);
            this.Controls.Add(this.butSend);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.butLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBoot";
            this.Text = "Firmware Programmer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBoot_FormClosing);
            this.Load += new System.EventHandler(this.frmBoot_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.Button butLoad;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Button butSend;
        private System.Windows.Forms.Button butProgram;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.Label lblVarCount;
        private System.Windows.Forms.Label lblVArMin;
        private System.Windows.Forms.Label lblVarCS;
        private System.Windows.Forms.Label lblFileCS;
        private System.Windows.Forms.Label lblChecksum;
        private System.Windows.Forms.Button butRead;
        private System.Windows.Forms.CheckBox chkGood;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ProgressBar pgbSend;
        private System.Windows.Forms.Button butErase;
        private System.Windows.Forms.Button butWrite;
        private System.Windows.Forms.ComboBox cboPage;
        private System.Windows.Forms.ComboBox cboAddress;
        private System.Windows.Forms.Button butClear;
        private System.Windows.Forms.Label lblResponse;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.Button butWriteAll;
        private System.Windows.Forms.Button butEnd;
    }
}
