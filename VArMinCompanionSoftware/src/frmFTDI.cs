/*
 * Hands the adapter over from polling while the form is open, lists the attached FTDI adapters
 * through the FTD2XX_NET wrapper, and rewrites a chosen FT232R's EEPROM with strings, a serial
 * number and line settings for the product picked by radio button. The product choice lives in the
 * static devToProg class. The radio-button handlers set it, and getFlashEE and the serial counters
 * read it. A write click first checks that polling is inactive. It then calls flashFTDIDevice,
 * which reads the EEPROM, lets getFlashEE overlay new values, writes them back, cycles the port
 * and waits for the device to reopen. After that, the counters go to Settings and zUpdateDevices
 * re-enumerates. The handle in ft_device, the list and count filled by zUpdateDevices, and
 * ft_index set by the combo box are shared by every method here.
 */
using System;
using System.Windows.Forms;
using FTD2XX_NET;
using VAr_Min_Companion_Software.Properties;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Setup form: pauses polling while open, lists the attached adapters and rewrites the chosen
    /// FT232R's settings memory for the selected product.
    /// </summary>
    public class frmFTDI : Form  
    {
        /// <summary>
        /// The selection is static, so it outlives any one form instance. It is restored from and
        /// saved to Settings by integer value.
        /// </summary>
        public static class devToProg
        {
            /// <summary>
            /// Values are persisted as their integer, so reordering or inserting members changes
            /// which product a saved setting restores.
            /// </summary>
            public enum device_t
            {
                /// <summary>
                /// Unknown is value 0, so it is the starting value of the static field and the
                /// value clear() restores. It is also the only value device_valid rejects.
                /// </summary>
                Unknown,
                VArMin_VX1,
                VArMin_SR1,
                VArMin_SR2,
                VArMin_ZV3,
                VArMin_DT1,
                VArMin_VT2,
                VArMin_ZMS4,
                DASCAM_DX0,
                DASCAM_DX1,
                DASCAM_DX3
            }

            /// <summary>
            /// Shared by every form instance. It stays Unknown until Load or a radio-button handler
            /// assigns it.
            /// </summary>
            public static device_t device_type;

            /// <summary>
            /// After this call, device_valid, isVArMin and isDascam are all false, and description
            /// falls to its default case.
            /// </summary>
            public static void clear()
            {
                device_type = device_t.Unknown;
            }

            /// <summary>
            /// flashFTDIDevice checks this after reading the EEPROM and refuses to write when it is
            /// false.
            /// </summary>
            public static bool device_valid => device_type != device_t.Unknown;

            /// <summary>
            /// The seven listed members select nudInput_ftdiSerialVArMin as the serial counter,
            /// along with its own auto-increment box. Unknown and the DASCAM members return false.
            /// </summary>
            public static bool isVArMin
            {
                get
                {
                    switch ( device_type )
                    {
                        case device_t.VArMin_VX1:
                        case device_t.VArMin_SR1:
                        case device_t.VArMin_SR2:
                        case device_t.VArMin_ZV3:
                        case device_t.VArMin_DT1:
                        case device_t.VArMin_VT2:
                        case device_t.VArMin_ZMS4:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            /// <summary>
            /// Any valid type that is not in the VAr-Min list counts as DASCAM, so a new member
            /// defaults to the DASCAM serial counter.
            /// </summary>
            public static bool isDascam => device_valid && !isVArMin;

            /// <summary>
            /// getFlashEE writes this into the chip's Description field. Unknown, or an integer
            /// outside the enum, falls to the default case.
            /// </summary>
            public static string description
            {
                get
                {
                    switch ( device_type )
                    {
                        case device_t.VArMin_VX1: return "VAr-Min VX1";
                        case device_t.VArMin_SR1: return "VAr-Min SR1";
                        case device_t.VArMin_SR2: return "VAr-Min SR2";
                        case device_t.VArMin_ZV3: return "VAr-Min ZV3";
                        case device_t.VArMin_DT1: return "VAr-Min DT1";
                        case device_t.VArMin_VT2: return "VAr-Min VT2";
                        case device_t.VArMin_ZMS4: return "VAr-Min ZMS4";
                        case device_t.DASCAM_DX0: return "DASCAM DX0";
                        case device_t.DASCAM_DX1: return "DASCAM DX1";
                        case device_t.DASCAM_DX3: return "DASCAM DX3";
                        default: return "";
                    }
                }
            }

            /// <summary>
            /// Every type, including Unknown, currently gets the same prefix. The switch keeps a
            /// per-type split possible.
            /// </summary>
            public static string serialNumberPrefix
            {
                get
                {
                    switch ( device_type )
                    {
                        case device_t.VArMin_VX1:
                        case device_t.VArMin_SR1:
                        case device_t.VArMin_SR2:
                        case device_t.VArMin_ZV3:
                        case device_t.VArMin_DT1:
                        case device_t.VArMin_VT2:
                        case device_t.VArMin_ZMS4: return "VSN";
                        case device_t.DASCAM_DX0: return "VSN";
                        case device_t.DASCAM_DX1: return "VSN";
                        case device_t.DASCAM_DX3: return "VSN";
                        default: return "VSN";
                    }
                }
            }
        }

        /// <summary>
        /// Holds the status of whichever wrapper call ran last. Each check in flashFTDIDevice
        /// therefore sees only the most recent call's result.
        /// </summary>
        private FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
        /// <summary>
        /// Set by GetNumberOfDevices in zUpdateDevices. It bounds both the combo-box fill loop and
        /// the index check in flashFTDIDevice.
        /// </summary>
        private uint ftdi_dev_count = 0;
        /// <summary>
        /// A single wrapper handle reused for open, read, write, port cycling and the timer's
        /// receive polling.
        /// </summary>
        private FTDI ft_device = new FTDI();
        /// <summary>
        /// Holds at most five entries. flashFTDIDevice refuses any index past this length or past
        /// the enumerated count.
        /// </summary>
        private FTDI.FT_DEVICE_INFO_NODE[] ft_device_list = new FTDI.FT_DEVICE_INFO_NODE[5];
        /// <summary>
        /// Follows the combo box selection and names the list slot that flashFTDIDevice opens.
        /// </summary>
        private uint ft_index = 0;
        private bool currentlyFlashing = false;

        private System.ComponentModel.IContainer components = null;
        private Button butVCS;
        private Button butExit;
        private NumericUpDown nudInput_ftdiSerialVArMin;
        private Label lblVSNVArMin;
        private ComboBox cboDevice;
        private Label lblDescription;
        private TextBox txtDescription;
        private CheckBox chkInvertRS232;
        private CheckBox chkD2XX;
        private Button butFTDI;
        private Label lblDevices;
        private Label lblBits;
        private Timer tmrRcv;
        private CheckBox cbInput_ftdiAutoIncSerialVArMin;
        private Label lblResult;
        private RadioButton rbInput_ftdiPickVArMinVX1;
        private RadioButton rbInput_ftdiPickVArMinSR1;
        private RadioButton rbInput_ftdiPickVArMinSR2;
        private RadioButton rbInput_ftdiPickVArMinZV3;
        private RadioButton rbInput_ftdiPickVArMinDT1;
        private RadioButton rbInput_ftdiPickVArMinVT2;
        private RadioButton rbInput_ftdiPickDASCAMDX0;
        private RadioButton rbInput_ftdiPickDASCAMDX3;
        private CheckBox cbInput_ftdiAutoIncSerialDASCAM;
        private NumericUpDown nudInput_ftdiSerialDASCAM;
        private Label lblVSNDASCAM;
        private RadioButton rbInput_ftdiPickDASCAMDX1;
        private RichTextBox richTextBox1;
        private RadioButton rbInput_ftdiPickVArMinZMS4;
        private RichTextBox richTextBox2;

        /// <summary>
        /// Only builds the controls. Device access starts in the Load handler.
        /// </summary>
        public frmFTDI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components owns tmrRcv, so disposing it also stops and releases the timer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both serial counters are limited to 1000–9999 and start at 2000. tmrRcv is enabled here
        /// with its default interval. The Load and FormClosing handlers are attached at the end,
        /// after all controls exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butVCS = new Button();
            this.butExit = new Button();
            this.nudInput_ftdiSerialVArMin = new NumericUpDown();
            this.lblVSNVArMin = new Label();
            this.cboDevice = new ComboBox();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.chkInvertRS232 = new CheckBox();
            this.chkD2XX = new CheckBox();
            this.butFTDI = new Button();
            this.lblDevices = new Label();
            this.lblBits = new Label();
            this.tmrRcv = new Timer( this.components );
            this.cbInput_ftdiAutoIncSerialVArMin = new CheckBox();
            this.lblResult = new Label();
            this.rbInput_ftdiPickVArMinVX1 = new RadioButton();
            this.rbInput_ftdiPickVArMinSR1 = new RadioButton();
            this.rbInput_ftdiPickVArMinDT1 = new RadioButton();
            this.rbInput_ftdiPickVArMinZV3 = new RadioButton();
            this.rbInput_ftdiPickVArMinSR2 = new RadioButton();
            this.rbInput_ftdiPickDASCAMDX0 = new RadioButton();
            this.rbInput_ftdiPickVArMinVT2 = new RadioButton();
            this.cbInput_ftdiAutoIncSerialDASCAM = new CheckBox();
            this.nudInput_ftdiSerialDASCAM = new NumericUpDown();
            this.lblVSNDASCAM = new Label();
            this.rbInput_ftdiPickDASCAMDX3 = new RadioButton();
            this.rbInput_ftdiPickDASCAMDX1 = new RadioButton();
            this.richTextBox1 = new RichTextBox();
            this.rbInput_ftdiPickVArMinZMS4 = new RadioButton();
            this.richTextBox2 = new RichTextBox();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudInput_ftdiSerialVArMin ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudInput_ftdiSerialDASCAM ) ).BeginInit();
            this.SuspendLayout();
            // 
            // butVCS
            // 
            this.butVCS.Location = new System.Drawing.Point( 190, 345 );
            this.butVCS.Margin = new Padding( 4 );
            this.butVCS.Name = "butVCS";
            this.butVCS.Size = new System.Drawing.Size( 170, 28 );
            this.butVCS.TabIndex = 34;
            this.butVCS.Text = "VCS Start";
            this.butVCS.UseVisualStyleBackColor = true;
            this.butVCS.Click += new EventHandler( this.butVCS_Click );
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point( 229, 564 );
            this.butExit.Margin = new Padding( 4 );
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size( 125, 38 );
            this.butExit.TabIndex = 33;
            this.butExit.Text = "Exit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new EventHandler( this.butExit_Click );
            // 
            // nudInput_ftdiSerialVArMin
            // 
            this.nudInput_ftdiSerialVArMin.Location = new System.Drawing.Point( 188, 61 );
            this.nudInput_ftdiSerialVArMin.Margin = new Padding( 4 );
            this.nudInput_ftdiSerialVArMin.Maximum = new decimal( new int[] { 9999, 0, 0, 0 } );
            this.nudInput_ftdiSerialVArMin.Minimum = new decimal( new int[] { 1000, 0, 0, 0 } );
            this.nudInput_ftdiSerialVArMin.Name = "nudInput_ftdiSerialVArMin";
            this.nudInput_ftdiSerialVArMin.Size = new System.Drawing.Size( 67, 22 );
            this.nudInput_ftdiSerialVArMin.TabIndex = 32;
            this.nudInput_ftdiSerialVArMin.TextAlign = HorizontalAlignment.Center;
            this.nudInput_ftdiSerialVArMin.Value = new decimal( new int[] { 2000, 0, 0, 0 } );
            // 
            // lblVSNVArMin
            // 
            this.lblVSNVArMin.AutoSize = true;
            this.lblVSNVArMin.Location = new System.Drawing.Point( 152, 63 );
            this.lblVSNVArMin.Margin = new Padding( 4, 0, 4, 0 );
            this.lblVSNVArMin.Name = "lblVSNVArMin";
            this.lblVSNVArMin.Size = new System.Drawing.Size( 36, 17 );
            this.lblVSNVArMin.TabIndex = 31;
            this.lblVSNVArMin.Text = "VSN";
            // 
            // cboDevice
            // 
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point( 83, 13 );
            this.cboDevice.Margin = new Padding( 4 );
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size( 275, 24 );
            this.cboDevice.TabIndex = 30;
            this.cboDevice.SelectedIndexChanged += new EventHandler( this.cboDevice_SelectedIndexChanged );
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point( 10, 447 );
            this.lblDescription.Margin = new Padding( 4, 0, 4, 0 );
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size( 79, 17 );
            this.lblDescription.TabIndex = 29;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point( 98, 444 );
            this.txtDescription.Margin = new Padding( 4 );
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size( 255, 22 );
            this.txtDescription.TabIndex = 28;
            // 
            // chkInvertRS232
            // 
            this.chkInvertRS232.AutoSize = true;
            this.chkInvertRS232.Location = new System.Drawing.Point( 214, 510 );
            this.chkInvertRS232.Margin = new Padding( 4 );
            this.chkInvertRS232.Name = "chkInvertRS232";
            this.chkInvertRS232.Size = new System.Drawing.Size( 112, 21 );
            this.chkInvertRS232.TabIndex = 27;
            this.chkInvertRS232.Text = "Invert RS232";
            this.chkInvertRS232.UseVisualStyleBackColor = true;
            // 
            // chkD2XX
            // 
            this.chkD2XX.AutoSize = true;
            this.chkD2XX.Location = new System.Drawing.Point( 98, 510 );
            this.chkD2XX.Margin = new Padding( 4 );
            this.chkD2XX.Name = "chkD2XX";
            this.chkD2XX.Size = new System.Drawing.Size( 66, 21 );
            this.chkD2XX.TabIndex = 26;
            this.chkD2XX.Text = "D2XX";
            this.chkD2XX.UseVisualStyleBackColor = true;
            // 
            // butFTDI
            // 
            this.butFTDI.Location = new System.Drawing.Point( 14, 345 );
            this.butFTDI.Margin = new Padding( 4 );
            this.butFTDI.Name = "butFTDI";
            this.butFTDI.Size = new System.Drawing.Size( 170, 28 );
            this.butFTDI.TabIndex = 25;
            this.butFTDI.Text = "Write FTDI";
            this.butFTDI.UseVisualStyleBackColor = true;
            this.butFTDI.Click += new EventHandler( this.butFTDI_Click );
            // 
            // lblDevices
            // 
            this.lblDevices.AutoSize = true;
            this.lblDevices.Location = new System.Drawing.Point( 13, 17 );
            this.lblDevices.Margin = new Padding( 4, 0, 4, 0 );
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size( 62, 17 );
            this.lblDevices.TabIndex = 24;
            this.lblDevices.Text = "Devices:";
            // 
            // lblBits
            // 
            this.lblBits.AutoSize = true;
            this.lblBits.Location = new System.Drawing.Point( 10, 510 );
            this.lblBits.Margin = new Padding( 4, 0, 4, 0 );
            this.lblBits.Name = "lblBits";
            this.lblBits.Size = new System.Drawing.Size( 31, 17 );
            this.lblBits.TabIndex = 35;
            this.lblBits.Text = "Bits";
            // 
            // tmrRcv
            // 
            this.tmrRcv.Enabled = true;
            this.tmrRcv.Tick += new EventHandler( this.tmrRcv_Tick );
            // 
            // cbInput_ftdiAutoIncSerialVArMin
            // 
            this.cbInput_ftdiAutoIncSerialVArMin.AutoSize = true;
            this.cbInput_ftdiAutoIncSerialVArMin.Checked = true;
            this.cbInput_ftdiAutoIncSerialVArMin.CheckState = CheckState.Checked;
            this.cbInput_ftdiAutoIncSerialVArMin.Location = new System.Drawing.Point( 271, 62 );
            this.cbInput_ftdiAutoIncSerialVArMin.Margin = new Padding( 4 );
            this.cbInput_ftdiAutoIncSerialVArMin.Name = "cbInput_ftdiAutoIncSerialVArMin";
            this.cbInput_ftdiAutoIncSerialVArMin.RightToLeft = RightToLeft.Yes;
            this.cbInput_ftdiAutoIncSerialVArMin.Size = new System.Drawing.Size( 82, 21 );
            this.cbInput_ftdiAutoIncSerialVArMin.TabIndex = 36;
            this.cbInput_ftdiAutoIncSerialVArMin.Text = "Auto-Inc";
            this.cbInput_ftdiAutoIncSerialVArMin.UseVisualStyleBackColor = true;
            // 
            // lblResult
            // 
            this.lblResult.BorderStyle = BorderStyle.Fixed3D;
            this.lblResult.Location = new System.Drawing.Point( 15, 377 );
            this.lblResult.Margin = new Padding( 4, 0, 4, 0 );
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size( 345, 27 );
            this.lblResult.TabIndex = 37;
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbInput_ftdiPickVArMinVX1
            // 
            this.rbInput_ftdiPickVArMinVX1.AutoSize = true;
            this.rbInput_ftdiPickVArMinVX1.Location = new System.Drawing.Point( 13, 62 );
            this.rbInput_ftdiPickVArMinVX1.Name = "rbInput_ftdiPickVArMinVX1";
            this.rbInput_ftdiPickVArMinVX1.Size = new System.Drawing.Size( 109, 21 );
            this.rbInput_ftdiPickVArMinVX1.TabIndex = 38;
            this.rbInput_ftdiPickVArMinVX1.TabStop = true;
            this.rbInput_ftdiPickVArMinVX1.Text = "VAr-Min VX1";
            this.rbInput_ftdiPickVArMinVX1.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinVX1.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinVX1_CheckedChanged );
            // 
            // rbInput_ftdiPickVArMinSR1
            // 
            this.rbInput_ftdiPickVArMinSR1.AutoSize = true;
            this.rbInput_ftdiPickVArMinSR1.Location = new System.Drawing.Point( 13, 89 );
            this.rbInput_ftdiPickVArMinSR1.Name = "rbInput_ftdiPickVArMinSR1";
            this.rbInput_ftdiPickVArMinSR1.Size = new System.Drawing.Size( 110, 21 );
            this.rbInput_ftdiPickVArMinSR1.TabIndex = 39;
            this.rbInput_ftdiPickVArMinSR1.TabStop = true;
            this.rbInput_ftdiPickVArMinSR1.Text = "VAr-Min SR1";
            this.rbInput_ftdiPickVArMinSR1.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinSR1.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinSR1_CheckedChanged );
            // 
            // rbInput_ftdiPickVArMinDT1
            // 
            this.rbInput_ftdiPickVArMinDT1.AutoSize = true;
            this.rbInput_ftdiPickVArMinDT1.Location = new System.Drawing.Point( 13, 170 );
            this.rbInput_ftdiPickVArMinDT1.Name = "rbInput_ftdiPickVArMinDT1";
            this.rbInput_ftdiPickVArMinDT1.Size = new System.Drawing.Size( 110, 21 );
            this.rbInput_ftdiPickVArMinDT1.TabIndex = 40;
            this.rbInput_ftdiPickVArMinDT1.TabStop = true;
            this.rbInput_ftdiPickVArMinDT1.Text = "VAr-Min DT1";
            this.rbInput_ftdiPickVArMinDT1.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinDT1.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinDT1_CheckedChanged );
            // 
            // rbInput_ftdiPickVArMinZV3
            // 
            this.rbInput_ftdiPickVArMinZV3.AutoSize = true;
            this.rbInput_ftdiPickVArMinZV3.Location = new System.Drawing.Point( 13, 143 );
            this.rbInput_ftdiPickVArMinZV3.Name = "rbInput_ftdiPickVArMinZV3";
            this.rbInput_ftdiPickVArMinZV3.Size = new System.Drawing.Size( 109, 21 );
            this.rbInput_ftdiPickVArMinZV3.TabIndex = 41;
            this.rbInput_ftdiPickVArMinZV3.TabStop = true;
            this.rbInput_ftdiPickVArMinZV3.Text = "VAr-Min ZV3";
            this.rbInput_ftdiPickVArMinZV3.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinZV3.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinZV3_CheckedChanged );
            // 
            // rbInput_ftdiPickVArMinSR2
            // 
            this.rbInput_ftdiPickVArMinSR2.AutoSize = true;
            this.rbInput_ftdiPickVArMinSR2.Location = new System.Drawing.Point( 13, 116 );
            this.rbInput_ftdiPickVArMinSR2.Name = "rbInput_ftdiPickVArMinSR2";
            this.rbInput_ftdiPickVArMinSR2.Size = new System.Drawing.Size( 110, 21 );
            this.rbInput_ftdiPickVArMinSR2.TabIndex = 42;
            this.rbInput_ftdiPickVArMinSR2.TabStop = true;
            this.rbInput_ftdiPickVArMinSR2.Text = "VAr-Min SR2";
            this.rbInput_ftdiPickVArMinSR2.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinSR2.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinSR2_CheckedChanged );
            // 
            // rbInput_ftdiPickDASCAMDX0
            // 
            this.rbInput_ftdiPickDASCAMDX0.AutoSize = true;
            this.rbInput_ftdiPickDASCAMDX0.Location = new System.Drawing.Point( 13, 255 );
            this.rbInput_ftdiPickDASCAMDX0.Name = "rbInput_ftdiPickDASCAMDX0";
            this.rbInput_ftdiPickDASCAMDX0.Size = new System.Drawing.Size( 117, 21 );
            this.rbInput_ftdiPickDASCAMDX0.TabIndex = 43;
            this.rbInput_ftdiPickDASCAMDX0.TabStop = true;
            this.rbInput_ftdiPickDASCAMDX0.Text = "DASCAM DX0";
            this.rbInput_ftdiPickDASCAMDX0.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickDASCAMDX0.CheckedChanged += new EventHandler( this.rbInput_ftdiPickDASCAMDX0_CheckedChanged );
            // 
            // rbInput_ftdiPickVArMinVT2
            // 
            this.rbInput_ftdiPickVArMinVT2.AutoSize = true;
            this.rbInput_ftdiPickVArMinVT2.Location = new System.Drawing.Point( 13, 197 );
            this.rbInput_ftdiPickVArMinVT2.Name = "rbInput_ftdiPickVArMinVT2";
            this.rbInput_ftdiPickVArMinVT2.Size = new System.Drawing.Size( 109, 21 );
            this.rbInput_ftdiPickVArMinVT2.TabIndex = 44;
            this.rbInput_ftdiPickVArMinVT2.TabStop = true;
            this.rbInput_ftdiPickVArMinVT2.Text = "VAr-Min VT2";
            this.rbInput_ftdiPickVArMinVT2.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinVT2.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinVT2_CheckedChanged );
            // 
            // cbInput_ftdiAutoIncSerialDASCAM
            // 
            this.cbInput_ftdiAutoIncSerialDASCAM.AutoSize = true;
            this.cbInput_ftdiAutoIncSerialDASCAM.Checked = true;
            this.cbInput_ftdiAutoIncSerialDASCAM.CheckState = CheckState.Checked;
            this.cbInput_ftdiAutoIncSerialDASCAM.Location = new System.Drawing.Point( 271, 255 );
            this.cbInput_ftdiAutoIncSerialDASCAM.Margin = new Padding( 4 );
            this.cbInput_ftdiAutoIncSerialDASCAM.Name = "cbInput_ftdiAutoIncSerialDASCAM";
            this.cbInput_ftdiAutoIncSerialDASCAM.RightToLeft = RightToLeft.Yes;
            this.cbInput_ftdiAutoIncSerialDASCAM.Size = new System.Drawing.Size( 82, 21 );
            this.cbInput_ftdiAutoIncSerialDASCAM.TabIndex = 47;
            this.cbInput_ftdiAutoIncSerialDASCAM.Text = "Auto-Inc";
            this.cbInput_ftdiAutoIncSerialDASCAM.UseVisualStyleBackColor = true;
            // 
            // nudInput_ftdiSerialDASCAM
            // 
            this.nudInput_ftdiSerialDASCAM.Location = new System.Drawing.Point( 188, 254 );
            this.nudInput_ftdiSerialDASCAM.Margin = new Padding( 4 );
            this.nudInput_ftdiSerialDASCAM.Maximum = new decimal( new int[] { 9999, 0, 0, 0 } );
            this.nudInput_ftdiSerialDASCAM.Minimum = new decimal( new int[] { 1000, 0, 0, 0 } );
            this.nudInput_ftdiSerialDASCAM.Name = "nudInput_ftdiSerialDASCAM";
            this.nudInput_ftdiSerialDASCAM.Size = new System.Drawing.Size( 67, 22 );
            this.nudInput_ftdiSerialDASCAM.TabIndex = 46;
            this.nudInput_ftdiSerialDASCAM.TextAlign = HorizontalAlignment.Center;
            this.nudInput_ftdiSerialDASCAM.Value = new decimal( new int[] { 2000, 0, 0, 0 } );
            // 
            // lblVSNDASCAM
            // 
            this.lblVSNDASCAM.AutoSize = true;
            this.lblVSNDASCAM.Location = new System.Drawing.Point( 152, 256 );
            this.lblVSNDASCAM.Margin = new Padding( 4, 0, 4, 0 );
            this.lblVSNDASCAM.Name = "lblVSNDASCAM";
            this.lblVSNDASCAM.Size = new System.Drawing.Size( 36, 17 );
            this.lblVSNDASCAM.TabIndex = 45;
            this.lblVSNDASCAM.Text = "VSN";
            // 
            // rbInput_ftdiPickDASCAMDX3
            // 
            this.rbInput_ftdiPickDASCAMDX3.AutoSize = true;
            this.rbInput_ftdiPickDASCAMDX3.Location = new System.Drawing.Point( 13, 309 );
            this.rbInput_ftdiPickDASCAMDX3.Name = "rbInput_ftdiPickDASCAMDX3";
            this.rbInput_ftdiPickDASCAMDX3.Size = new System.Drawing.Size( 117, 21 );
            this.rbInput_ftdiPickDASCAMDX3.TabIndex = 48;
            this.rbInput_ftdiPickDASCAMDX3.TabStop = true;
            this.rbInput_ftdiPickDASCAMDX3.Text = "DASCAM DX3";
            this.rbInput_ftdiPickDASCAMDX3.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickDASCAMDX3.CheckedChanged += new EventHandler( this.rbInput_ftdiPickDASCAMDX3_CheckedChanged );
            // 
            // rbInput_ftdiPickDASCAMDX1
            // 
            this.rbInput_ftdiPickDASCAMDX1.AutoSize = true;
            this.rbInput_ftdiPickDASCAMDX1.Location = new System.Drawing.Point( 13, 282 );
            this.rbInput_ftdiPickDASCAMDX1.Name = "rbInput_ftdiPickDASCAMDX1";
            this.rbInput_ftdiPickDASCAMDX1.Size = new System.Drawing.Size( 117, 21 );
            this.rbInput_ftdiPickDASCAMDX1.TabIndex = 49;
            this.rbInput_ftdiPickDASCAMDX1.TabStop = true;
            this.rbInput_ftdiPickDASCAMDX1.Text = "DASCAM DX1";
            this.rbInput_ftdiPickDASCAMDX1.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickDASCAMDX1.CheckedChanged += new EventHandler( this.rbInput_ftdiPickDASCAMDX1_CheckedChanged );
            // 
            // richTextBox1
            // 
            this.richTextBox1.Enabled = false;
            this.richTextBox1.Location = new System.Drawing.Point( 136, 283 );
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size( 222, 55 );
            this.richTextBox1.TabIndex = 51;
            this.richTextBox1.Text = "DX0 is VAr-Min w/ Relay\nDX1 is 1φ w/ DASCAM Drive\nDX3 is 3φ w/ DASCAM Drive\n";
            // 
            // rbInput_ftdiPickVArMinZMS4
            // 
            this.rbInput_ftdiPickVArMinZMS4.AutoSize = true;
            this.rbInput_ftdiPickVArMinZMS4.Location = new System.Drawing.Point( 136, 116 );
            this.rbInput_ftdiPickVArMinZMS4.Name = "rbInput_ftdiPickVArMinZMS4";
            this.rbInput_ftdiPickVArMinZMS4.Size = new System.Drawing.Size( 120, 21 );
            this.rbInput_ftdiPickVArMinZMS4.TabIndex = 52;
            this.rbInput_ftdiPickVArMinZMS4.TabStop = true;
            this.rbInput_ftdiPickVArMinZMS4.Text = "VAr-Min ZMS4";
            this.rbInput_ftdiPickVArMinZMS4.UseVisualStyleBackColor = true;
            this.rbInput_ftdiPickVArMinZMS4.CheckedChanged += new EventHandler( this.rbInput_ftdiPickVArMinZMS4_CheckedChanged );
            // 
            // richTextBox2
            // 
            this.richTextBox2.Enabled = false;
            this.richTextBox2.Location = new System.Drawing.Point( 136, 163 );
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size( 222, 55 );
            this.richTextBox2.TabIndex = 53;
            this.richTextBox2.Text = "ZMS4 is VAr-Min that controls\n 4x Z-Cap over comms";
            // 
            // frmFTDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 375, 421 );
            this.Controls.Add( this.richTextBox2 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinZMS4 );
            this.Controls.Add( this.richTextBox1 );
            this.Controls.Add( this.rbInput_ftdiPickDASCAMDX1 );
            this.Controls.Add( this.rbInput_ftdiPickDASCAMDX3 );
            this.Controls.Add( this.cbInput_ftdiAutoIncSerialDASCAM );
            this.Controls.Add( this.nudInput_ftdiSerialDASCAM );
            this.Controls.Add( this.lblVSNDASCAM );
            this.Controls.Add( this.rbInput_ftdiPickVArMinVT2 );
            this.Controls.Add( this.rbInput_ftdiPickDASCAMDX0 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinSR2 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinZV3 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinDT1 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinSR1 );
            this.Controls.Add( this.rbInput_ftdiPickVArMinVX1 );
            this.Controls.Add( this.lblResult );
            this.Controls.Add( this.cbInput_ftdiAutoIncSerialVArMin );
            this.Controls.Add( this.lblBits );
            this.Controls.Add( this.butVCS );
            this.Controls.Add( this.butExit );
            this.Controls.Add( this.nudInput_ftdiSerialVArMin );
            this.Controls.Add( this.lblVSNVArMin );
            this.Controls.Add( this.cboDevice );
            this.Controls.Add( this.lblDescription );
            this.Controls.Add( this.txtDescription );
            this.Controls.Add( this.chkInvertRS232 );
            this.Controls.Add( this.chkD2XX );
            this.Controls.Add( this.butFTDI );
            this.Controls.Add( this.lblDevices );
            this.Margin = new Padding( 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFTDI";
            this.Text = "frmFTDI";
            this.FormClosing += new FormClosingEventHandler( this.frmFTDI_FormClosing );
            this.Load += new EventHandler( this.frmFTDI_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.nudInput_ftdiSerialVArMin ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudInput_ftdiSerialDASCAM ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// The complete write path for one adapter: check that polling is off, flash, advance and
        /// save the counters, then re-enumerate.
        /// </summary>
        private void butFTDI_Click(object sender, EventArgs e)
        {
            // Cleared first, so a result left from an earlier write is not mistaken for this one.
            lblResult.Text = "";
            // Lets the cleared result label repaint before the blocking write starts.
            Application.DoEvents();
            // Writing is refused while polling is active, so the tool and polling never share the
            // adapter.
            if ( ftdi.zActive() )
            {
                lblResult.Text = "Polling is not stopped";
            }
            else
            {
                // ft_index is the combo box position. zUpdateDevices resets it to the first
                // adapter after every refresh.
                var pass = flashFTDIDevice( ft_index );
                if ( pass )
                {
                    lblResult.Text = "Write successful";
                    // The counter advances only after a successful write, so a failed write reuses
                    // the same serial number.
                    if ( cbInput_ftdiAutoIncSerialVArMin.Checked && devToProg.isVArMin ) nudInput_ftdiSerialVArMin.Value += 1;
                    // Only the counter for the chosen family moves. For example, with a VArMin
                    // type chosen and auto-increment on, 2000 becomes 2001 while the DASCAM
                    // counter stays put, because isDascam is false.
                    if ( cbInput_ftdiAutoIncSerialDASCAM.Checked && devToProg.isDascam ) nudInput_ftdiSerialDASCAM.Value += 1;
                    // Counters must be saved before zUpdateDevices, which reloads both from
                    // Settings. Saving after it would lose the increment.
                    Settings.Default.vsnSerial = nudInput_ftdiSerialVArMin.Value;
                    Settings.Default.dsnSerial = nudInput_ftdiSerialDASCAM.Value;
                    // Stored as its integer, matching the cast that Load uses to read it back.
                    Settings.Default.frmFTDI_device_selected = (int)devToProg.device_type;
                    Settings.Default.Save();
                }
                else lblResult.Text = "Write failed";

                // Re-enumerates after a write or failure, because the description and serial
                // number shown in the list may have changed.
                zUpdateDevices();
                return;
            }
        }

        /// <summary>
        /// Returns true when the write, cycle and reopen all succeed, and also when the adapter is
        /// not an FT232R. It returns false on a bad index, a read failure, no product selected, a
        /// write failure, or a device that does not come back. Each status failure is shown in a
        /// message box.
        /// </summary>
        private bool flashFTDIDevice( uint deviceIndex )
        {
            currentlyFlashing = true;
            // Rejects an index outside the last enumeration, or an empty slot, before any device
            // is opened.
            if ( deviceIndex >= ftdi_dev_count || deviceIndex >= ft_device_list.Length || ft_device_list[deviceIndex] == null )
            {
                currentlyFlashing = false;
                return false;
            }
            // Only FT232R parts are rewritten. Other adapter types skip the write and still return
            // true.
            if ( ft_device_list[deviceIndex].Type == FTDI.FT_DEVICE.FT_DEVICE_232R )
            {
                // An empty structure that ReadFT232REEPROM fills with the chip's current contents.
                FTDI.FT232R_EEPROM_STRUCTURE ee = new FTDI.FT232R_EEPROM_STRUCTURE();

                // Opens by the serial number recorded in the last enumeration, which is the
                // identity the chip has before the rewrite.
                ftStatus = ft_device.OpenBySerialNumber( ft_device_list[ft_index].SerialNumber );
                try
                {
                    ftStatus = ft_device.ReadFT232REEPROM( ee );
                }
                catch ( FTDI.FT_EXCEPTION )
                {
                    // The read threw before assigning ftStatus, so the status shown here is the
                    // one left by the open.
                    MessageBox.Show( ftStatus.ToString() );
                }
                if ( ftStatus != FTDI.FT_STATUS.FT_OK )
                {
                    MessageBox.Show( ftStatus.ToString() );
                    ft_device.Close();
                    return false;
                }

                // The selection is checked after the read, so the device is already open and must
                // be closed on this path.
                if ( !devToProg.device_valid )
                {
                    // Nothing has been written at this point, so the chip is unchanged.
                    MessageBox.Show( "No device selected!" );
                    ft_device.Close();
                    return false;
                }

                // The read-back structure is edited in place, so any field getFlashEE does not set
                // keeps the value already on the chip.
                ee = getFlashEE( ee );

                try
                {
                    // Writes the full structure, so the fields getFlashEE leaves untouched go back
                    // with the values just read.
                    ftStatus = ft_device.WriteFT232REEPROM( ee );
                }
                catch ( FTDI.FT_EXCEPTION )
                {
                    // A thrown write is mapped to FT_OTHER_ERROR so the check below fails and the
                    // handle is closed.
                    ftStatus = FTDI.FT_STATUS.FT_OTHER_ERROR;
                    MessageBox.Show( ftStatus.ToString() );
                }
                if ( ftStatus != FTDI.FT_STATUS.FT_OK )
                {
                    MessageBox.Show( ftStatus.ToString() );
                    ft_device.Close();
                    return false;
                }
                // CyclePort makes the adapter re-enumerate so the new settings take effect. The
                // handle is no longer usable afterwards.
                ftStatus = ft_device.CyclePort();
                // Counts reopen attempts. Because of the pre-increment test against 34, the loop
                // runs at most 34 times, which at 300 ms each is 34 × 300 = 10,200 ms.
                int tries = 0;
                do
                {
                    // Reopens by USB location rather than serial number, because the serial number
                    // was just rewritten. Retries every 300 ms, for up to 10 s, until the reopen
                    // reports FT_OK, so the write is not reported done before the device is back.
                    ftStatus = ft_device.OpenByLocation( ft_device_list[ft_index].LocId );
                    // The sleep also runs after a successful open, so every completed write spends
                    // at least 300 ms here. It runs on the UI thread, so the form does not respond
                    // meanwhile.
                    System.Threading.Thread.Sleep( 300 );
                } while ( ftStatus != FTDI.FT_STATUS.FT_OK && ++tries < 34 );
                if ( ftStatus != FTDI.FT_STATUS.FT_OK )
                {
                    MessageBox.Show( ftStatus.ToString() );
                    // The reopen never succeeded, so there is no handle to close on this path.
                    return false;
                }

                // Closes the handle opened by location. After this, tmrRcv stops reading and
                // zUpdateDevices enumerates with no handle held.
                ft_device.Close();

            }
            currentlyFlashing = false;
            return true;
        }     

        /// <summary>
        /// Overwrites power, strings, serial number, drive and signal inversion on top of the
        /// current chip contents.
        /// </summary>
        private FTDI.FT232R_EEPROM_STRUCTURE getFlashEE( FTDI.FT232R_EEPROM_STRUCTURE currentEE )
        {
            // Marks the device as bus-powered, which is the power mode the MaxPower request below
            // applies to.
            currentEE.SelfPowered = false;
            // The FT232R structure gives MaxPower in milliamps, so this requests 90 mA from the
            // host as a bus-powered device.
            currentEE.MaxPower = 90;
            // Allows the device to wake a suspended host.
            currentEE.RemoteWakeup = true;
            currentEE.PullDownEnable = false;
            currentEE.Manufacturer = "Zalteno Systems";
            // Cannot fall to description's default here, because flashFTDIDevice refuses to write
            // while device_valid is false.
            currentEE.Description = devToProg.description;

            // Makes the chip report SerialNumber. zUpdateDevices then lists that value, and the
            // next write's OpenBySerialNumber finds the device by it.
            currentEE.SerNumEnable = true;

            // The serial number is prefix plus counter. The counter is limited to 1000–9999, so it
            // is always four digits, e.g. "VSN" + 2000 gives "VSN2000".
            if ( devToProg.isVArMin ) currentEE.SerialNumber = devToProg.serialNumberPrefix + nudInput_ftdiSerialVArMin.Value.ToString();
            // The two checks are exclusive, since isDascam requires !isVArMin. With no valid type
            // neither runs and the chip's serial number is left unchanged.
            if ( devToProg.isDascam ) currentEE.SerialNumber = devToProg.serialNumberPrefix + nudInput_ftdiSerialDASCAM.Value.ToString();

            // Selects the stronger output drive on the chip's I/O pins.
            currentEE.HighDriveIOs = true;

            // Requests the D2XX driver for the device rather than the virtual COM port driver.
            // This is set every time, regardless of chkD2XX.
            currentEE.RIsD2XX = true;
            // Runs the chip from its internal oscillator.
            currentEE.UseExtOsc = false;

            // TXD, RXD, RTS and CTS are written inverted and the remaining lines are not, whatever
            // the form's check boxes show.
            currentEE.InvertTXD = true;
            currentEE.InvertRXD = true;
            currentEE.InvertRTS = true;
            currentEE.InvertCTS = true;
            currentEE.InvertDTR = false;
            currentEE.InvertDSR = false;
            currentEE.InvertDCD = false;
            currentEE.InvertRI = false;

            return currentEE;
        }      

        /// <summary>
        /// The button caption is the only record of the toggle state. Load stops polling but leaves
        /// the caption at "VCS Start", so the first click after opening starts polling.
        /// </summary>
        private void butVCS_Click(object sender, EventArgs e)
        {
            if ( butVCS.Text == "VCS Stop" )
            {
                butVCS.Text = "VCS Start";

                // Marks this form as holding the adapter while polling is stopped by hand.
                global.bootForm = true;
                // Polling is stopped before the title changes and before the adapter list is
                // refreshed.
                ftdi.zClose();
                global.mdv.Text = "VAr-Min Companion Software - Polling Stopped";
                // Spins until polling reports inactive, so the enumeration below does not race the
                // closing connection.
                while ( ftdi.zActive() )
                {
                }
                // Refreshes the list once the polling connection has released the adapter.
                this.zUpdateDevices();
            }
            else
            {
                butVCS.Text = "VCS Stop";
                global.bootForm = false;
                // While polling runs, butFTDI_Click refuses to write and reports that polling is
                // not stopped.
                ftdi.zOpen();
                global.mdv.Text = "VAr-Min Companion Software";
            }
        }
        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are added in enumeration order, so this index is also the ft_device_list slot.
            ft_index = Convert.ToUInt32( cboDevice.SelectedIndex );
        }

        /// <summary>
        /// Order matters here: stop polling, restore the saved choices, then enumerate adapters.
        /// </summary>
        private void frmFTDI_Load( object sender, EventArgs e )
        {
            // Polling is stopped on open and restarted in FormClosing, so a write never runs while
            // polling is active.
            global.bootForm = true;
            // Only closes polling when it is running, so an already stopped connection is not
            // closed again.
            if ( ftdi.zActive() ) ftdi.zClose();
            global.mdv.Text = "VAr-Min Companion Software - Polling Stopped";

            // Each product family restores its own auto-increment setting.
            cbInput_ftdiAutoIncSerialVArMin.Checked = Settings.Default.autoInc;
            cbInput_ftdiAutoIncSerialDASCAM.Checked = Settings.Default.autoInc2;

            // A saved integer outside the enum, or Unknown, falls to the default case and selects
            // VX1.
            devToProg.device_type = ( devToProg.device_t )Settings.Default.frmFTDI_device_selected;

            // Checking a radio button here fires its CheckedChanged handler, which assigns the
            // same type again.
            switch ( devToProg.device_type )
            {
                case devToProg.device_t.VArMin_VX1:
                    rbInput_ftdiPickVArMinVX1.Checked = true; break;
                case devToProg.device_t.VArMin_SR1:
                    rbInput_ftdiPickVArMinSR1.Checked = true; break;
                case devToProg.device_t.VArMin_SR2:
                    rbInput_ftdiPickVArMinSR2.Checked = true; break;
                case devToProg.device_t.VArMin_ZV3:
                    rbInput_ftdiPickVArMinZV3.Checked = true; break;
                case devToProg.device_t.VArMin_DT1:
                    rbInput_ftdiPickVArMinDT1.Checked = true; break;
                case devToProg.device_t.VArMin_VT2:
                    rbInput_ftdiPickVArMinVT2.Checked = true; break;
                case devToProg.device_t.VArMin_ZMS4:
                    rbInput_ftdiPickVArMinZMS4.Checked = true; break;
                case devToProg.device_t.DASCAM_DX0:
                    rbInput_ftdiPickDASCAMDX0.Checked = true; break;
                case devToProg.device_t.DASCAM_DX1:
                    rbInput_ftdiPickDASCAMDX1.Checked = true; break;
                case devToProg.device_t.DASCAM_DX3:
                    rbInput_ftdiPickDASCAMDX3.Checked = true; break;
                default:
                    // Sets the type explicitly as well as checking the button. If VX1 is already
                    // checked, its CheckedChanged handler would not fire.
                    devToProg.device_type = devToProg.device_t.VArMin_VX1;
                    rbInput_ftdiPickVArMinVX1.Checked = true; break;
            }

            // Runs after polling is stopped, so enumeration sees the adapter free. It also loads
            // the saved serial counters into the form.
            zUpdateDevices();
            return;
        }

        /// <summary>
        /// Rebuilds the device count, the combo list and both counters from scratch. It runs on
        /// load, after stopping polling by hand, and after every write attempt.
        /// </summary>
        private void zUpdateDevices()
        {
            // GetDeviceList fills the five-slot array in enumeration order, and the loop below
            // reads the same slots by position.
            ftStatus = ft_device.GetNumberOfDevices( ref ftdi_dev_count );
            ftStatus = ft_device.GetDeviceList( ft_device_list );

            // Both counters always come from Settings, so typed values that were never saved by a
            // successful write are replaced here.
            nudInput_ftdiSerialVArMin.Value = Settings.Default.vsnSerial;
            nudInput_ftdiSerialDASCAM.Value = Settings.Default.dsnSerial;

            // Singular label only for exactly one device.
            if ( ftdi_dev_count == 1 ) lblDevices.Text = "1 device"; else lblDevices.Text = ftdi_dev_count + " devices";

            cboDevice.Items.Clear();
            // Items follow enumeration order, so a combo index maps directly to a ft_device_list
            // slot.
            for ( uint i = 0; i < ftdi_dev_count; i++ )
            {
                // Each entry is the description, five spaces, then the serial number. For example,
                // a chip written with counter 2000 lists its serial as VSN2000.
                cboDevice.Items.Add( ft_device_list[i].Description.ToString() + "     " + ft_device_list[i].SerialNumber );
            }

            if ( ftdi_dev_count != 0 )
            {
                // Hidden when no adapter is found, so there is nothing to choose and ft_index
                // keeps its earlier value.
                cboDevice.Visible = true;
                // Picks the first adapter after every refresh, so the previous choice is not kept.
                cboDevice.SelectedIndex = 0;
            }
            else cboDevice.Visible = false;
        }

        /// <summary>
        /// Sets up 8N1 framing with no flow control at the given baud on the open handle.
        /// </summary>
        private FTDI.FT_STATUS zOpenCom( uint baud )
        {
            // Works on whatever handle ft_device has open at the time, so it must follow an open
            // call.
            ftStatus = ft_device.SetBaudRate( baud );
            ftStatus &= ft_device.SetDataCharacteristics( FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTDI.FT_PARITY.FT_PARITY_NONE );
            ftStatus &= ft_device.SetFlowControl( FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0, 0 );
            return ftStatus;
        }

        /// <summary>
        /// The bytes read land in a local string that is then dropped, so this only drains the
        /// receive buffer.
        /// </summary>
        private void tmrRcv_Tick( object sender, EventArgs e )
        {
            UInt32 numBytesAvailable = 0;
            UInt32 numBytesRead = 0;

            // Polls only while a handle is open, which happens only during the write sequence.
            if ( ft_device.IsOpen )
            {
                ftStatus = ft_device.GetRxBytesAvailable( ref numBytesAvailable );

                if ( numBytesAvailable > 0 && ftStatus == FTDI.FT_STATUS.FT_OK )
                {
                    // Asks for exactly the number of bytes reported as waiting, so the call does
                    // not wait for more data.
                    ftStatus = ft_device.Read( out string data, numBytesAvailable, ref numBytesRead );
                }
            }
        }

        /// <summary>
        /// The reverse of Load: hand the adapter back to polling, restore the title, then persist
        /// the choices.
        /// </summary>
        private void frmFTDI_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Cleared before polling restarts, the reverse of Load, which sets it before stopping
            // polling.
            global.bootForm = false;
            // Restarts polling only if it is not already running, so closing never opens it twice.
            if ( ftdi.zActive() == false ) ftdi.zOpen();
            global.mdv.Text = "VAr-Min Companion Software";
            // Saves the current type and auto-increment choices so the next session starts with
            // them.
            Settings.Default.frmFTDI_device_selected = (int)devToProg.device_type;
            Settings.Default.autoInc = cbInput_ftdiAutoIncSerialVArMin.Checked;
            Settings.Default.autoInc2 = cbInput_ftdiAutoIncSerialDASCAM.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Each handler acts only on the button that became checked. The unchecked button's event
        /// in the same switch is ignored.
        /// </summary>
        private void rbInput_ftdiPickVArMinVX1_CheckedChanged( object sender, EventArgs e )
        {
            // Also runs when Load checks this button, so the restored type and the checked button
            // agree.
            if ( rbInput_ftdiPickVArMinVX1.Checked ) devToProg.device_type = devToProg.device_t.VArMin_VX1;
        }

        private void rbInput_ftdiPickVArMinSR1_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinSR1.Checked ) devToProg.device_type = devToProg.device_t.VArMin_SR1;
        }

        private void rbInput_ftdiPickVArMinSR2_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinSR2.Checked ) devToProg.device_type = devToProg.device_t.VArMin_SR2;
        }

        private void rbInput_ftdiPickVArMinZV3_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinZV3.Checked ) devToProg.device_type = devToProg.device_t.VArMin_ZV3;
        }

        private void rbInput_ftdiPickVArMinDT1_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinDT1.Checked ) devToProg.device_type = devToProg.device_t.VArMin_DT1;
        }

        private void rbInput_ftdiPickVArMinVT2_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinVT2.Checked ) devToProg.device_type = devToProg.device_t.VArMin_VT2;
        }

        private void rbInput_ftdiPickVArMinZMS4_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickVArMinZMS4.Checked ) devToProg.device_type = devToProg.device_t.VArMin_ZMS4;
        }

        private void rbInput_ftdiPickDASCAMDX0_CheckedChanged( object sender, EventArgs e )
        {
            // The three DASCAM handlers feed isDascam, which selects nudInput_ftdiSerialDASCAM as
            // the serial counter used in getFlashEE.
            if ( rbInput_ftdiPickDASCAMDX0.Checked ) devToProg.device_type = devToProg.device_t.DASCAM_DX0;
        }

        private void rbInput_ftdiPickDASCAMDX1_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickDASCAMDX1.Checked ) devToProg.device_type = devToProg.device_t.DASCAM_DX1;
        }

        private void rbInput_ftdiPickDASCAMDX3_CheckedChanged( object sender, EventArgs e )
        {
            if ( rbInput_ftdiPickDASCAMDX3.Checked ) devToProg.device_type = devToProg.device_t.DASCAM_DX3;
        }
    }
}
