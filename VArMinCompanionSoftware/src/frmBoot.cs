/*
 * A firmware loader form with two paths to the device. The main path parses an S19 file through
 * global.zGetS19 and sends 496 boot blocks through communicate. It then reads back the device's
 * block count and checksum, and enables Program only when the read-back looks complete. A
 * maintenance path builds raw erase, end and 2048-byte write frames itself, sends them through
 * ftdi, and treats a 6 byte followed by '>' as success. global.bootForm is true from Load until
 * FormClosing.
 */
using System;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    public partial class frmBoot : Form
    {
        private byte[] msg = new byte[512];
        /// <summary>
        /// Holds a 6-byte header plus 16 rows of 128 bytes, filled by stuffBlock.
        /// </summary>
        private byte[] blk_msg = new byte[2054];
        /// <summary>
        /// Byte 5 holds the checksum, which checkSum recomputes before every send; the two frames
        /// differ only in their last byte.
        /// </summary>
        private byte[] ers_msg = { 0x20, 0x01, 0x80, 0x00, 0xfc, 0x00, 0x5a };
        private byte[] end_msg = { 0x20, 0x01, 0x80, 0x00, 0xfc, 0x00, 0x3c };

        public frmBoot()
        {
            InitializeComponent();
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butLoad_Click(object sender, EventArgs e)
        {
            dlgOpen.FileName = "";
            dlgOpen.Filter = "Firmware files (*.s19)|*.s19";
            dlgOpen.AddExtension = true;
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                if (global.zGetS19(dlgOpen.FileName))
                {
                    lblFileCS.Text = hex4(global.checksum);
                    lblFileCount.Text = global.block_count.ToString();
                    // The version is kept scaled by 100, so a stored 215 shows as "Version =
                    // 2.15".
                    double v = global.bootVersion;
                    v /= 100d;
                    lblVersion.Text = "Version = " + v.ToString();
                    butSend.Enabled = true;
                }
                else
                {
                    _ = MessageBox.Show("Invalid or corrupt firmware file selected");
                }
            }
        }

        private void butSend_Click(object sender, EventArgs e)
        {
            bool done = true;
            butProgram.Enabled = false;
            butSend.Enabled = false;
            butExit.Enabled = false;
            pgbSend.Visible = true;
            pgbSend.Value = 0;
            // 496 blocks (0..495) match the progress bar's Maximum of 495.
            for (int i = 0; i < 496; i++)
            {
                pgbSend.Value = i;
                // Lets the progress bar repaint, since the loop runs on the UI thread.
                Application.DoEvents();
                // Each block gets up to three attempts, 100 ms apart; a third failure stops the
                // whole load.
                if (!communicate.zWriteBootBlock(i, false))
                {
                    modbus.zDelay(100);
                    if (communicate.zWriteBootBlock(i, false))
                        continue;
                    modbus.zDelay(100);
                    if (communicate.zWriteBootBlock(i, false))
                        continue;
                    _ = MessageBox.Show("Firmware load failed at block " + i.ToString());
                    done = false;
                    break;
                }
                modbus.zDelay(20);
            }
            if (done)
            {
                zRead();
                Application.DoEvents();
                _ = MessageBox.Show("Firmware loaded successfully");
            }
            pgbSend.Visible = false;
            butSend.Enabled = true;
            butExit.Enabled = true;
            // Runs whether or not the loop finished.
            global.mdv.tenab(true);
        }

        private void butProgram_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will overwrite the firmware in the connected VAr-Min. Continue?",
                                "Firmware Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _ = communicate.zForceCoil(20, false);
            }
        }

        private void butRead_Click(object sender, EventArgs e)
        {
            zRead();
        }

        private void zRead()
        {
            if (communicate.zReadBootRegs(false))
            {
                lblVarCS.Text = hex4(communicate.checksum);
                lblVarCount.Text = communicate.block_count.ToString();
                chkGood.Checked = communicate.blocks_ok;
                // More than 256 blocks and blocks_ok are both required; otherwise Program is
                // disabled again.
                if ((communicate.block_count > 256) && (communicate.blocks_ok))
                    butProgram.Enabled = true;
                else
                    butProgram.Enabled = false;
            }
        }

        /// <summary>
        /// Wraps v into 0..0xFFFF, then left-pads it to four uppercase hex digits, e.g. -1 becomes
        /// "FFFF" and 42 becomes "002A".
        /// </summary>
        private string hex4(int v)
        {
            while (v < 0)
                v += 0x10000;
            while (v >= 0x10000)
                v -= 0x10000;
            string s = Convert.ToString(v, 16).ToUpper();
            if (v < 0x10)
                s = "000" + s;
            else if (v < 0x100)
                s = "00" + s;
            else if (v < 0x1000)
                s = "0" + s;
            return s;
        }

        private void butErase_Click(object sender, EventArgs e)
        {
            byte[] rsp = new byte[32];
            // Drains any pending maintenance reply first, so the 6 and '>' checks below see only
            // this command's answer.
            _ = ftdi.zMaintenanceResponse(ref rsp);
            ers_msg[5] = checkSum(this.ers_msg,7 );
            _ = ftdi.zSend(this.ers_msg,7,true);
            // The second wait is much longer than the first. If either check fails, no message is
            // shown.
            if ((ftdi.zCharacterResponse(20) == 6) && (ftdi.zCharacterResponse(1600) == '>'))
                _ = MessageBox.Show("Erase complete");
        }

        private void butWrite_Click(object sender, EventArgs e)
        {
            // Both combo texts are parsed as hex. Typed text that is not hex makes Convert.ToInt32
            // throw.
            int pg = Convert.ToInt32(this.cboPage.Text, 16);
            int ad = Convert.ToInt32(this.cboAddress.Text, 16);
            int leng = stuffBlock(pg,ad);
            // stuffBlock returns the 2048 payload bytes; the 6 header bytes are added here.
            _ = ftdi.zSend(this.blk_msg,leng + 6,true);
            byte rsp = ftdi.zCharacterResponse(200);
            if (rsp == 6)
            {
                if (ftdi.zCharacterResponse(300) == '>')
                    _ = MessageBox.Show("Write complete");
                else
                    _ = MessageBox.Show("Write No Resp");
            }
            else
                _ = MessageBox.Show("Resonse = " + Convert.ToInt32(rsp).ToString());
        }

        private void frmBoot_FormClosing(object sender, FormClosingEventArgs e)
        {
            global.bootForm = false;
        }

        private void frmBoot_Load(object sender, EventArgs e)
        {
            global.bootForm = true;
        }

        /// <summary>
        /// Clears byte 5, sums the first count bytes and returns the two's complement of the low
        /// byte, so all bytes including the checksum sum to 0 mod 256. E.g. a sum of 0x1A3 gives
        /// 0xA3, and 0x100 - 0xA3 = 0x5D. The last mask turns a low byte of 0 into 0 rather than
        /// 0x100.
        /// </summary>
        private byte checkSum(byte[] ms, int count)
        {
            int cs = 0;
            ms[5] = 0;
            for (int i = 0; i < count; i++)
                cs += ms[i];
            cs &= 0xff;
            cs = 0x100 - cs;
            cs &= 0xff;
            return Convert.ToByte(cs);
        }

        /// <summary>
        /// Pages 0xfc..0xff map to 0..3 and any page below 252 (e.g. 0xe0) to 4. Each page spans
        /// 128 blocks of 128 bytes from 0x8000. E.g. page fd, address a000 gives 1*128 + (0x2000
        /// &gt;&gt; 7) = 192.
        /// </summary>
        private int getBlockIndex(int pg, int ad)
        {
            int p = pg - 252;
            if (p < 0)
                p = 4;
            int a = ad - 0x8000; 
            return (p * 128) + (a >> 7);
        }

        private int stuffBlock(int pg, int ad)
        {
            // This constant goes into the header length field. The returned count is 10240 - 8192
            // = 2048, the data actually copied.
            int len = 10240;
            int start = ad;
            byte page = Convert.ToByte(pg);
            int cnt = len - 8192;
            stuffWord(len, 0, ref this.blk_msg);
            stuffWord(start,2,ref this.blk_msg);
            this.blk_msg[4] = page;
            int ind = 6;
            // Copies 16 consecutive 128-byte rows of global.bootload, starting at this block
            // index.
            int blk = getBlockIndex(pg, ad);
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 128; j++)
                {
                    this.blk_msg[ind++] = global.bootload[i + blk, j];
                }
            }
            // The checksum covers header and data, 2054 bytes, with byte 5 zeroed first by
            // checkSum.
            this.blk_msg[5] = checkSum(this.blk_msg, cnt + 6);
            return cnt;
        }

        /// <summary>
        /// Big-endian: the high byte goes at x and the low byte at x+1, so 10240 becomes 0x28,
        /// 0x00.
        /// </summary>
        private void stuffWord(int v, int x, ref byte[] ms)
        {
            ms[x++] = Convert.ToByte((v >> 8) & 0xff);
            ms[x] = Convert.ToByte(v  & 0xff);
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            byte[] rsp = new byte[256];
            // Each returned byte is shown as one character, without any decoding.
            uint cnt = ftdi.zMaintenanceResponse(ref rsp);
            string s = "";
            for (uint i = 0; i < cnt; i++)
                s += Convert.ToChar(rsp[i]).ToString();
            this.lblResponse.Text = s;
        }

        /// <summary>
        /// Both combo handlers recompute the block index from the current page and address text.
        /// </summary>
        private void cboPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pg = Convert.ToInt32(this.cboPage.Text, 16);
            int ad = Convert.ToInt32(this.cboAddress.Text, 16);
            this.lblIndex.Text = getBlockIndex(pg, ad).ToString();
        }

        private void cboAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pg = Convert.ToInt32(this.cboPage.Text, 16);
            int ad = Convert.ToInt32(this.cboAddress.Text, 16);
            lblIndex.Text = getBlockIndex(pg, ad).ToString();
        }

        private void butWriteAll_Click(object sender, EventArgs e)
        {
            int pg = 0;
            int ad = 0;
            bool done = true;
            // Walks pages fc, fd, fe, ff and then e0, each in eight 2048-byte chunks from 0x8000
            // to 0xb800. That is 128 blocks per page, as getBlockIndex assumes.
            for (int i = 0; i < 5; i++)
            {
                if (i == 4) 
                    pg = 0xe0;
                else
                    pg = i + 0xfc;
                for (int j = 0; j < 8; j++)
               {
                    ad = (j * 2048) + 0x8000;
                    int leng = stuffBlock(pg,ad);
                    _ = ftdi.zSend(blk_msg,leng + 6,true);
                    // A missing 6 or a missing '>' ends both loops, leaving pg and ad at the chunk
                    // that failed.
                    if (ftdi.zCharacterResponse(100) != 6)
                    {
                        done = false;
                        break;
                    }
                    if (ftdi.zCharacterResponse(300) != '>')
                    {
                        done = false;
                        break;
                    }
                }
                if (!done)
                    break;
            }
            if (done)
                _ = MessageBox.Show("Write complete");
            else
                _ = MessageBox.Show("Write failed at page " + pg.ToString() + " address " + ad.ToString());
        }

        private void butEnd_Click(object sender, EventArgs e)
        {
            byte[] rsp = new byte[32];
            // Clears pending replies before sending the end frame. Only the single 6 reply byte is
            // checked.
            _ = ftdi.zMaintenanceResponse(ref rsp);
            end_msg[5] = this.checkSum(end_msg, 7);
            _ = ftdi.zSend(end_msg, 7, true);
            if (ftdi.zCharacterResponse(20) == 6)
                _ = MessageBox.Show("VAr-Min halted");
            else
                _ = MessageBox.Show("Error");
        }
    }
}
