/*
 * Loads a firmware .s19 file through global.zGetS19, shows its checksum, block count and version,
 * and sends it to the connected VAr-Min block by block through communicate, then reads back the
 * controller's checksum and block count to decide whether Program may be enabled. A second group
 * of controls drives the device directly through ftdi: 7-byte erase and end frames and 2054-byte
 * data frames built from global.bootload, each checksummed at byte 5 and answered by single reply
 * characters. The frame buffers are fields reused on every send, so checkSum must run after every
 * other byte is set. global.bootForm is true while the form is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public class frmBoot : System.Windows.Forms.Form
    {
        private OpenFileDialog dlgOpen;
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
        private Button butErase;
        private Button butWrite;
        private ComboBox cboPage;
        private ComboBox cboAddress;
        private Button butClear;
        private Label lblResponse;
        private Label lblIndex;
        private Button butWriteAll;
        private Button butEnd;

        byte[] msg = new byte[512];
        /// <summary>
        /// Block frame: 6 header bytes plus 16 x 128 = 2048 data bytes.
        /// </summary>
        byte[] blk_msg = new byte[2054];
        /// <summary>
        /// Byte 5 is overwritten with the checksum before each send.
        /// </summary>
        byte[] ers_msg = { 0x20, 0x01, 0x80, 0x00, 0xFC, 0x00, 0x5A };
        /// <summary>
        /// Same layout as ers_msg apart from the last byte; byte 5 is rewritten by checkSum in
        /// butEnd_Click before each send.
        /// </summary>
        byte[] end_msg = { 0x20, 0x01, 0x80, 0x00, 0xFC, 0x00, 0x3C };

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmBoot()
        {
            InitializeComponent();
        }

        private void butExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void butLoad_Click(object sender, EventArgs e)
        {
            // Clearing FileName stops an earlier selection from reappearing in the dialog.
            dlgOpen.FileName = "";
            dlgOpen.Filter = "Firmware files (*.s19)|*.s19";
            dlgOpen.AddExtension = true;
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                // On success the file's checksum, block count and boot version are read back from
                // global fields; Send is enabled only here, so nothing can be sent before a file
                // has loaded.
                if (global.zGetS19(dlgOpen.FileName))
                {
                    lblFileCS.Text = hex4(global.checksum);
                    lblFileCount.Text = global.block_count.ToString();
                    double tmp = global.bootVersion;
                    // The version is held in hundredths, e.g. a bootVersion of 123 becomes 1.23
                    // and shows as "Version = 1.23".
                    tmp = tmp / 100;
                    lblVersion.Text = "Version = " + tmp.ToString();
                    butSend.Enabled = true;
                }
                else
                    MessageBox.Show("Invalid or corrupt firmware file selected");
            }
        }

        private void butSend_Click(object sender, EventArgs e)
        {
            bool ok = true;
            // The buttons are disabled first because DoEvents inside the loop lets clicks through,
            // and a second Send or an Exit mid-transfer would start another load or close the
            // form.
            butProgram.Enabled = false;
            butSend.Enabled = false;
            butExit.Enabled = false;
            pgbSend.Visible = true;
            pgbSend.Value = 0;
            // 496 blocks, indices 0 to 495, matching the progress bar maximum of 495.
            for (int i = 0; i < 496; i++)
            {
                bool trying = true;
                pgbSend.Value = i;
                // Keeps the form repainting during the blocking send loop.
                Application.DoEvents();
                // Each block gets up to three attempts 100 ms apart before the whole load stops.
                if (!communicate.zWriteBootBlock(i, false))
                {
                    modbus.zDelay(100);
                    if (!communicate.zWriteBootBlock(i, false))
                    {
                        modbus.zDelay(100);
                        if (!communicate.zWriteBootBlock(i, false))
                        {
                            MessageBox.Show("Firmware load failed at block " + i.ToString());
                            ok = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Only successful blocks pause 20 ms here; a retried block has already waited
                    // 100 ms per failure.
                    modbus.zDelay(20);
                }
            }
            // zRead refreshes the controller's checksum and count and is the only code that
            // enables Program, so a successful load can re-enable it here.
            if (ok)
            {
                zRead();
                Application.DoEvents();
                MessageBox.Show("Firmware loaded successfully");
            }
            // These steps run after both success and failure; after a failed load Program stays
            // disabled because zRead is skipped.
            pgbSend.Visible = false;
            butSend.Enabled = true;
            butExit.Enabled = true;
            global.mdv.tenab(true);
        }

        private void butProgram_Click(object sender, EventArgs e)
        {
            // Only a Yes answer sends communicate.zForceCoil(20, false); No sends nothing.
            if (MessageBox.Show("This will overwrite the firmware in the connected VAr-Min. Continue?", "Firmware Update",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
                communicate.zForceCoil(20, false);
        }

        private void butRead_Click(object sender, EventArgs e)
        {
            zRead();
        }
        
        private void zRead()
        {
            // If the read fails, the labels, check box and Program button all keep their previous
            // state.
            if (communicate.zReadBootRegs(false))
            {
                lblVarCS.Text = hex4(communicate.checksum);
                lblVarCount.Text = communicate.block_count.ToString();
                chkGood.Checked = communicate.blocks_ok;
                // Program stays disabled unless the controller reports more than 256 blocks and
                // all of them good.
                if (communicate.block_count > 256 && communicate.blocks_ok)
                    butProgram.Enabled = true;
                else
                    butProgram.Enabled = false;
            }
        }

        /// <summary>
        /// Wraps v into 0..65535 and pads to four upper-case hex digits, e.g. -1 gives "FFFF" and
        /// 0x2A gives "002A".
        /// </summary>
        private string hex4 (int v)
        {
            while (v < 0)
                v = v + 65536;
            while (v >= 65536)
                v = v - 65536;
            // Convert.ToString with base 16 gives lower-case digits without leading zeros, hence
            // the ToUpper and the padding below.
            string s = Convert.ToString(v, 16).ToUpper();
            if (v < 16)
                s = "000" + s;
            else if (v < 256)
                s = "00" + s;
            else if (v < 4096)
                s = "0" + s;
            return s;
        }

        private void butErase_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[32];
            // Reads and discards any pending maintenance reply so the next response byte belongs
            // to this command.
            UInt32 p = ftdi.zMaintenanceResponse(ref buf);
            // The frame is fixed, so the checksum comes out the same each time; recomputing it
            // keeps byte 5 consistent with the other six bytes.
            ers_msg[5] = checkSum(ers_msg, 7);
            ftdi.zSend(ers_msg, 7, true);
            // Expects 6 within 20 ms, then 62 within 1600 ms once the erase ends.
            if (ftdi.zCharacterResponse(20) == 6)
            {
                // Any other reply, or none in time, ends the handler with no message.
                if (ftdi.zCharacterResponse(1600) == 62)
                    MessageBox.Show("Erase complete");
            }
        } //  Page = fc addr = 8000

        private void butWrite_Click(object sender, EventArgs e)
        {
            // stuffBlock returns the data length; the frame sent adds the 6 header bytes.
            int cnt = stuffBlock(Convert.ToInt32(cboPage.Text, 16), Convert.ToInt32(cboAddress.Text, 16)); 
            {
                ftdi.zSend(blk_msg, cnt + 6, true);
                // The first reply must be 0x06 within 200 ms and the second 0x3E within 300 ms;
                // any other first byte is shown as its decimal value.
                var x = ftdi.zCharacterResponse(200);
                if (x == 0x06)
                {
                    if (ftdi.zCharacterResponse(300) == 0x3E)
                        MessageBox.Show("Write complete");
                    else
                        MessageBox.Show("Write No Resp");
                }
                else
                    MessageBox.Show("Resonse = " + Convert.ToInt32(x).ToString());
            }
        }

        private void frmBoot_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared on close and set on load, so global.bootForm reflects whether this form is
            // open.
            global.bootForm = false;
        }

        private void frmBoot_Load(object sender, EventArgs e)
        {
            global.bootForm = true;
        }

        /// <summary>
        /// Byte 5 is zeroed first so the old checksum is not summed. The result makes the frame
        /// bytes sum to 0 mod 256, e.g. a sum of 0x2C3 gives 0x3D.
        /// </summary>
        byte checkSum(byte[] ms, int count)
        {
            int chk = 0;
            ms[5] = 0;
            for (int i = 0; i < count; i++)
                chk = chk + ms[i];
            // Keeps the low byte of the sum, then negates it; the second mask turns a low byte of
            // 0 into 0 rather than 256, which Convert.ToByte would reject.
            chk = chk & 0xff;
            chk = (256 - chk) & 0xff;
            return Convert.ToByte(chk);
        }

        /// <summary>
        /// Pages 0xFC..0xFF give rows 0..3 and any lower page row 4, 128 per row. For page 0xFD,
        /// address 0x8800: 1 * 128 + (0x800 &gt;&gt; 7) = 144.
        /// </summary>
        int getBlockIndex(int pg, int ad)
        {
            int ind = pg - 252;
            if (ind < 0) ind = 4;
            // The address is taken relative to 0x8000, so an address of 0xB800 gives an offset of
            // 0x3800 and 112 rows.
            int x = ad - 0x8000;
            int index = ind * 128 + (x >> 7);
            return index;
        }

        /// <summary>
        /// The header count word is written as 10240 while 10240 - 8192 = 2048 data bytes are sent
        /// and summed.
        /// </summary>
        int stuffBlock (int pg, int ad)
        {
            int cnt = 10240;
            int b_addr = ad;
            // Convert.ToByte throws for pages above 255.
            byte b_page = Convert.ToByte(pg);
            var cnt2 = cnt - 8192;
            // Header layout: bytes 0 and 1 hold the count word, 2 and 3 the address, 4 the page, 5
            // the checksum, and data starts at byte 6.
            stuffWord(cnt, 0, ref blk_msg);
            stuffWord(b_addr, 2, ref blk_msg);
            blk_msg[4] = b_page;
            int ptr = 6;
            int ind = getBlockIndex(pg, ad);
            // Copies 16 consecutive 128-byte rows of global.bootload starting at the block index
            // into the frame data.
            for (int j = 0; j < 16; j++)
            {
                // Rows ind to ind + 15 are copied in order, e.g. page 0xFD address 0x8800 copies
                // rows 144 to 159.
                for (int i = 0; i < 128; i++)
                    blk_msg[ptr++] = global.bootload[j + ind, i];
            }
            // cnt2 + 6 = 2054 covers the whole frame, header included, so checkSum sees every byte
            // that is sent.
            blk_msg[5] = checkSum(blk_msg, cnt2 + 6);
            return cnt2;
        }

        /// <summary>
        /// Writes v big-endian into ms[x] and ms[x + 1].
        /// </summary>
        void stuffWord(int v, int x, ref byte[] ms)
        {
            // For 10240 = 0x2800 this writes 0x28 then 0x00.
            ms[x++] = Convert.ToByte((v >> 8) & 0xff);
            ms[x] = Convert.ToByte(v & 0xff);
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[256];
            string s = "";
            // Each returned byte becomes one character, so the label shows the reply as raw text;
            // n limits the loop to the bytes actually returned.
            uint n = ftdi.zMaintenanceResponse(ref buf);
            for (uint i = 0; i < n; i++)
                s = s + Convert.ToChar(buf[i]).ToString();
            lblResponse.Text = s;
        }

        private void cboPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo handlers compute the same index, so changing either updates the label;
            // Convert.ToInt32 with base 16 throws FormatException if the typed text is not hex.
            lblIndex.Text = getBlockIndex(Convert.ToInt32(cboPage.Text, 16), Convert.ToInt32(cboAddress.Text, 16)).ToString();
        }

        private void cboAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblIndex.Text = getBlockIndex(Convert.ToInt32(cboPage.Text, 16), Convert.ToInt32(cboAddress.Text, 16)).ToString();
        }

        private void butWriteAll_Click(object sender, EventArgs e)
        {
            bool good = true;
            int pg = 0;
            int ad = 0;
            // Pass p = 4 writes page 0xE0, which getBlockIndex maps to row 4.
            for (int p = 0; p < 5; p++)
            {
                // Passes 0 to 3 use pages 0xFC to 0xFF (252 + p), so the page order is fixed and
                // page 0xE0 always goes last.
                if (p == 4) pg = 0xe0;
                else pg = p + 252;
                for (int i=0; i<8; i++)
                {
                    // Eight 2048-byte blocks per page cover 0x8000 to 0xBFFF.
                    ad = i * 2048 + 0x8000;
                    int cnt = stuffBlock(pg, ad);
                    bool trying = true;
                    ftdi.zSend(blk_msg, cnt + 6, true);
                    // The first reply gets 100 ms here against 200 ms in butWrite_Click; the
                    // second still gets 300 ms.
                    var x = ftdi.zCharacterResponse(100);
                    // The first failed acknowledgement stops both loops; pg and ad then still hold
                    // the failed block for the message.
                    if (x != 0x06)
                    {
                        good = false;
                        break;
                    }
                    if (ftdi.zCharacterResponse(300) != 0x3E)
                    {
                        good = false; break;
                    }
                }
                if (!good) break;
            }
            if (good)
                MessageBox.Show("Write complete");
            else
                MessageBox.Show("Write failed at page " + pg.ToString() + " address " + ad.ToString());
        }

        private void butEnd_Click(object sender, EventArgs e)
        {
            byte[] buf = new byte[32];
            // Flushes any stale reply before the end command is sent.
            UInt32 p = ftdi.zMaintenanceResponse(ref buf);
            end_msg[5] = checkSum(end_msg, 7);
            ftdi.zSend(end_msg, 7, true);
            // Only a 6 within 20 ms counts as success; any other byte, or none in time, shows
            // "Error".
            var v = ftdi.zCharacterResponse(20);
            if (v == 6)
            {
                MessageBox.Show("VAr-Min halted");
            }
            else
            {
                MessageBox.Show("Error");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and the
            // base Form is always disposed after.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
        #endregion
    }
}
