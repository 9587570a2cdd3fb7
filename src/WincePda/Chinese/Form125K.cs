/*
 * Drives an RFID reader through static RFID_LF calls from a four-tab form. The card-ID tab reads
 * one of six tag types once or on a timer, the Hitag and EM4305 tabs each read and write one page,
 * and the version tab shows the hardware version string. The constructor loads localized texts
 * into the controls and stores in RFID_LF.NewModule whether Hardware_version returns true. Load
 * then calls InitModule and RF_ISO14443A_init, and Closed stops the timer and calls freeMode and
 * RF_ISO14443A_free. Read handlers keep their totals as integers in label text, and most read
 * results are put in front of the log so the newest is on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WincePda.Chinese
{
    public class Form125K : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lookup of localized strings by key and section; every lookup in this form uses section
        /// "LF_Demo", which the constructor passes to UIInfo.GetControlName before the first
        /// lookup.
        /// </summary>
        UIInfo.ControlName controlName = new UIInfo.ControlName();
        //cmbCardType indexes
        private const int IDcard = 0;
        /// <summary>
        /// These values must match the item order in InitializeComponent and in
        /// InitializationControlsName: 0 ID card, 1 animal tag (FDX), 2 HiTag. Indices 3 to 5
        /// appear as literals in btnScan_Click.
        /// </summary>
        private const int Hitag = 2;
        private const int AnimalTags = 1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.CheckBox checkBoxMul;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label lblMillisecond;
        private System.Windows.Forms.ComboBox cmbCardType;
        private System.Windows.Forms.Timer timerScan;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblSuccessCount;
        private System.Windows.Forms.Label labelTolTime;
        private System.Windows.Forms.Label labelSucceTime;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage CardID;
        private System.Windows.Forms.TabPage HitagS;
        private System.Windows.Forms.TabPage EM4305;
        private System.Windows.Forms.TabPage Version;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtData_Hitag;
        private System.Windows.Forms.Label lblSuccessCount_Hitag;
        private System.Windows.Forms.Label lblTotal_Hitag;
        private System.Windows.Forms.Button btnScan_Hitag;
        private System.Windows.Forms.Button btnClear_Hitag;
        private System.Windows.Forms.Button btnRead_EM4305;
        private System.Windows.Forms.Label lblSuccessCount_EM4305;
        private System.Windows.Forms.Label lblTotal_EM4305;
        private System.Windows.Forms.Button btnWrite_EM4305;
        private System.Windows.Forms.Button btnClear_EM4305;
        private System.Windows.Forms.Label lblPage_EM4305;
        private System.Windows.Forms.TextBox txtData_EM4305;
        private System.Windows.Forms.TextBox txtPage_Hitag;
        private System.Windows.Forms.Label lblPage_Hitag;
        private System.Windows.Forms.Label lblSuccessCount_HitagData;
        private System.Windows.Forms.Label lblTotal_HitagData;
        private System.Windows.Forms.Label lblSuccessCount_EM4305Data;
        private System.Windows.Forms.Label lblTotal_EM4305Data;
        /// <summary>
        /// Range 0 to 31 (Maximum 31, Minimum left at its default of 0); the write handler narrows
        /// this further to pages 0, 3 and 5 to 13.
        /// </summary>
        private System.Windows.Forms.NumericUpDown EM4305PageNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Source of the four bytes for a Hitag write; starts as "11223344".
        /// </summary>
        private System.Windows.Forms.TextBox txtWriteBuf;
        private System.Windows.Forms.Button btnHsWrite;


        public Form125K()
        {
            // Must run first, since the calls below set texts on the controls it creates.
            InitializeComponent();
            UIInfo.GetControlName("RFID_LF", "LF_Demo");
            InitializationControlsName();
            // This instance is used only for the version query; the result is kept in the static
            // NewModule flag, not on the instance. The query runs before FormMain_Load calls
            // InitModule.
            RFID_LF rfid = new RFID_LF();
            if(rfid.Hardware_version())
            {
                RFID_LF.NewModule = true;
            }
            else
            {
                RFID_LF.NewModule = false;
            }
            textBox1.Text = string.Empty;
            // Set after InitializationControlsName because that method clears and refills the
            // items, which drops any earlier selection; index 0 is the ID card reader.
            this.cmbCardType.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads one tag of the type chosen in cmbCardType and logs it. Called by the Read button
        /// and by timerScan_Tick with null arguments, which works because sender and e are not
        /// used.
        /// </summary>
        private void btnScan_Click(object sender, System.EventArgs e)
        {
            string strTemp = string.Empty;
            string strData = string.Empty;
            // One-byte placeholder; the read calls take it by ref, and the output prints
            // bDataBuf.Length bytes, so the length shown is whatever the read call leaves in it.
            byte[] bDataBuf = new byte[1];
            UInt32[] dwLoc = new UInt32[1];

            // The total rises on every attempt, before the read, while the success count rises
            // only when the read returns true. Both counters are label text, so they must always
            // hold an integer for int.Parse; btnClear_Click resets them to "0".
            labelTolTime.Text  = (int.Parse( labelTolTime.Text )+1).ToString();
            switch (cmbCardType.SelectedIndex)
            {
                case IDcard://id card
                    if(RFID_LF.ReadIDCard(ref bDataBuf))
                    {
                        RFID_LF.PlaySound();
                        // BitConverter gives "AB-CD" and the dashes are removed, so bytes {0xAB,
                        // 0xCD} show as "ABCD". The new line goes in front of the old text.
                        textBox1.Text = "ID Card:" +  BitConverter.ToString(bDataBuf,0,bDataBuf.Length).Replace("-","")   +  "\r\n" + textBox1.Text;
                        labelSucceTime.Text =(int.Parse(labelSucceTime.Text)+1).ToString();
                    }
                    break;
                case AnimalTags: // FDX
                    RFID_LF.animalCard bAnimalTags = new RFID_LF.animalCard();
                    if(RFID_LF.readAnimalTags_FDX(ref bAnimalTags))
                    {
                        RFID_LF.PlaySound();
                        // NationalID is padded to twelve digits with leading zeros, so 12345
                        // becomes "000000012345".
                        strTemp = string.Format("{0:000000000000}",bAnimalTags.NationalID);
                        string strInfo = "CountryID:" + bAnimalTags.CountryID.ToString() + "\r\n";
                        strInfo = strInfo + "NationalID:" + strTemp + "\r\n";
                        strInfo = strInfo + "Reserved:" + bAnimalTags.Reserved.ToString() + "\r\n";
                        textBox1.Text = strInfo + textBox1.Text;
                        labelSucceTime.Text = (int.Parse(labelSucceTime.Text) + 1).ToString();
                    }
                    break;
                case Hitag:
                    if(RFID_LF.ReadHiTag(ref bDataBuf))
                    {
                        RFID_LF.PlaySound();
                        textBox1.Text = "HiTag:" +  BitConverter.ToString(bDataBuf,0,bDataBuf.Length).Replace("-","")   +  "\r\n" + textBox1.Text;
                        labelSucceTime.Text =(int.Parse(labelSucceTime.Text)+1).ToString();
                    }
                    break;
                // Indices 3 to 5 have no named constant; they follow the item order HDX, EM4450,
                // HID PROXIMITY from InitializeComponent.
                case 3://HDX
                    RFID_LF.animalCard HDXBuf = new RFID_LF.animalCard();
                    if(RFID_LF.readAnimalTags_HDX(ref HDXBuf))
                    {
                        RFID_LF.PlaySound();
                        strTemp = string.Format("{0:000000000000}",HDXBuf.NationalID);
                        string strInfo = "CountryID:" + HDXBuf.CountryID.ToString() + "\r\n";
                        strInfo = strInfo + "NationalID:" + strTemp + "\r\n";
                        strInfo = strInfo + "Reserved:" + HDXBuf.Reserved.ToString() + "\r\n";
                        textBox1.Text = strInfo + textBox1.Text;
                        labelSucceTime.Text = (int.Parse(labelSucceTime.Text) + 1).ToString();
                    }
                    break;
                case 4://EM4450
                    if(RFID_LF.ReadEM4450UID(ref bDataBuf))
                    {
                        RFID_LF.PlaySound();
                        textBox1.Text = "EM4450:" + BitConverter.ToString(bDataBuf, 0, bDataBuf.Length).Replace("-", "") + "\r\n" + textBox1.Text;
                        labelSucceTime.Text = (int.Parse(labelSucceTime.Text) + 1).ToString();
                    }
                    break;
                case 5:
                    if (RFID_LF.HID_ReadUID(dwLoc))
                    {
                        RFID_LF.PlaySound();
                        // Adding 100000 and then dropping the first character keeps five digits
                        // with their leading zeros: dwLoc[0] = 42 gives 100042, then "00042".
                        UInt32 dwUID = 100000 + dwLoc[0];
                        // Unlike the other cases, this one replaces the whole log rather than
                        // prepending, and on failure it writes a message into the box.
                        textBox1.Text = "HID Card:" + dwUID.ToString().Substring(1, 5) + "\r\n";
                        labelSucceTime.Text = (int.Parse(labelSucceTime.Text) + 1).ToString();
                    }
                    else
                        textBox1.Text = "Reading failed!";
                    break;

            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            textBox1.Text = string.Empty;
            labelTolTime.Text = "0";
            labelSucceTime.Text = "0";
        }

        private void FormMain_Closed(object sender, System.EventArgs e)
        {
            // Stops continuous scanning, then calls the two release methods that pair with the two
            // init calls in FormMain_Load.
            timerScan.Enabled = false;
            RFID_LF.freeMode();
            RFID_LF.RF_ISO14443A_free();
        }

        private void FormMain_Load(object sender, System.EventArgs e)
        {
            // Runs after the constructor, so the Hardware_version query there happens before
            // InitModule.
            RFID_LF.InitModule();
            RFID_LF.RF_ISO14443A_init();
        }

        /// <summary>
        /// Turns continuous scanning on or off. Checking asks for confirmation: OK starts timerScan
        /// and locks the Read button and the interval box while scanning, and Cancel unchecks the
        /// box again.
        /// </summary>
        private void checkBoxMul_Click(object sender, EventArgs e)
        {
            if (checkBoxMul.Checked)
            {
                if (DialogResult.OK == MessageBox.Show(controlName["MSG_AutoScan", "LF_Demo"], 
                    controlName["MSG_Prompt", "LF_Demo"], MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    this.btnScan.Enabled = false;
                    // numericUpDown1 allows 100 to 1000 in steps of 100, so the interval is 100 to
                    // 1000 ms; this replaces the designer default of 1000.
                    timerScan.Interval = (int)this.numericUpDown1.Value;
                    this.numericUpDown1.Enabled = false;
                    timerScan.Enabled = true;
                }
                else
                    checkBoxMul.Checked = false;
            }
            else
            {
                timerScan.Enabled = false;
                this.numericUpDown1.Enabled = true;
                this.btnScan.Enabled = true;
            }
        }

        private void timerScan_Tick(object sender, System.EventArgs e)
        {
            // Each tick performs one full scan, including the total count.
            btnScan_Click(null, null);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 3 is the Version tab, and the version is queried each time that tab is
                // selected. Any exception is swallowed, and label1 keeps its previous text.
                if (this.tabControl1.SelectedIndex == 3)
                {
                    label1.Text = RFID_LF.GetHardware_version();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads the Hitag page typed in txtPage_Hitag. The total is counted only when the page
        /// text passes IsNumber, so a rejected page leaves both counters unchanged.
        /// </summary>
        private void btnScan_Hitag_Click(object sender, EventArgs e)
        {
            if (RFID_LF.IsNumber(txtPage_Hitag.Text) == false)
            {
                MessageBox.Show(controlName["MSG_PageTip", "LF_Demo"]);
            }
            else
            {
                string str = "";
                // EM125k_ReadHitag fills str by ref, and str is shown only when the call returns
                // true.
                if (RFID_LF.EM125k_ReadHitag(int.Parse(txtPage_Hitag.Text), ref str))
                {
                    RFID_LF.PlaySound();
                    txtData_Hitag.Text = "HiTag:" + str + "\r\n" + txtData_Hitag.Text;
                    lblSuccessCount_HitagData.Text = (int.Parse(lblSuccessCount_HitagData.Text) + 1).ToString();
                }
                lblTotal_HitagData.Text = (int.Parse(lblTotal_HitagData.Text) + 1).ToString();
            }
        }

        private void btnClear_Hitag_Click(object sender, EventArgs e)
        {
            txtData_Hitag.Text = "";
            lblTotal_HitagData.Text = "0";
            lblSuccessCount_HitagData.Text = "0";
        }

        private void btnRead_EM4305_Click(object sender, EventArgs e)
        {
            string str = "";
            // EM4305PageNumber is limited to 0 to 31 by its Maximum, so the value always fits an
            // int.
            if (RFID_LF.EM125k_ReadEM4305((int)EM4305PageNumber.Value, ref str))
            {
                RFID_LF.PlaySound();
                txtData_EM4305.Text = "EM4305:" + str + "\r\n" + txtData_EM4305.Text;
                lblSuccessCount_EM4305Data.Text = (int.Parse(lblSuccessCount_EM4305Data.Text) + 1).ToString();
            }
            // Here the total counts every attempt, since the page always comes from the bounded
            // numeric box.
            lblTotal_EM4305Data.Text = (int.Parse(lblTotal_EM4305Data.Text) + 1).ToString();
        }

        /// <summary>
        /// Writes four bytes to one EM4305 page. Only pages 0, 3 and 5 to 13 are accepted; for any
        /// other page, such as 4 or 14, MSG_1 is shown and nothing is sent.
        /// </summary>
        private void btnWrite_EM4305_Click(object sender, EventArgs e)
        {
            int index = (int)EM4305PageNumber.Value;
            if (index == 0 || index == 3 || (index >= 5 && index <= 13))
            {
                // As in the Hitag write, the text is trimmed before the check. Exactly eight hex
                // characters are needed, meaning four bytes.
                String strHex = txtData_EM4305.Text.Trim();
                if (strHex.Length != 8 || !uint.TryParse(strHex, System.Globalization.NumberStyles.HexNumber, null, out _))
                {
                    MessageBox.Show(controlName["MSG_StringLeng", "LF_Demo"]);
                    return;
                }
                byte[] data = new byte[4];
                // Each pair of hex digits becomes one byte in order, so "11223344" gives {0x11,
                // 0x22, 0x33, 0x44}.
                for (int i = 0; i < 4; i++)
                {
                    data[i] = Convert.ToByte(strHex.Substring(2 * i, 2), 16);
                }
                if (RFID_LF.EM125k_WriteEM4305(index, data))
                    MessageBox.Show(controlName["MSG_WriteSuccess", "LF_Demo"]);
                else
                    MessageBox.Show(controlName["MSG_WriteFailure", "LF_Demo"]);


            }
            else
            {
                MessageBox.Show(controlName["MSG_1", "LF_Demo"]);
            }
        }

        private void btnClear_EM4305_Click(object sender, EventArgs e)
        {
            lblTotal_EM4305Data.Text = "0";
            lblSuccessCount_EM4305Data.Text = "0";
            txtData_EM4305.Text = "";
        }

        public void InitializationControlsName()
        {
            // Keys are control names looked up in section "LF_Demo". Some keys are reused: btnScan
            // and btnClear for the Hitag buttons, and lblPage_Hitag for the EM4305 page label.
            this.Text = controlName["FormText", "LF_Demo"];
            this.tabControl1.TabPages[0].Text = controlName["CardID", "LF_Demo"];
            this.checkBoxMul.Text = controlName["checkBoxMul", "LF_Demo"];
            this.lblInterval.Text = controlName["lblInterval", "LF_Demo"];
            this.lblMillisecond.Text = controlName["lblMillisecond", "LF_Demo"];
            this.btnScan.Text = controlName["btnScan", "LF_Demo"];
            this.btnClear.Text = controlName["btnClear", "LF_Demo"];
            this.lblTotal.Text = controlName["lblTotal", "LF_Demo"];
            this.lblSuccessCount.Text = controlName["lblSuccessCount", "LF_Demo"];
            // The six localized items replace the designer items, so their order must stay aligned
            // with the indices switched on in btnScan_Click.
            this.cmbCardType.Items.Clear();
            this.cmbCardType.Items.Add(controlName["cmbCardType_1", "LF_Demo"]);
            this.cmbCardType.Items.Add(controlName["cmbCardType_2", "LF_Demo"]);
            this.cmbCardType.Items.Add(controlName["cmbCardType_3", "LF_Demo"]);
            this.cmbCardType.Items.Add(controlName["cmbCardType_4", "LF_Demo"]);
            this.cmbCardType.Items.Add(controlName["cmbCardType_5", "LF_Demo"]);
            this.cmbCardType.Items.Add(controlName["cmbCardType_6", "LF_Demo"]);

            this.tabControl1.TabPages[1].Text = controlName["HitagS", "LF_Demo"];
            this.lblPage_Hitag.Text = controlName["lblPage_Hitag", "LF_Demo"];
            this.btnScan_Hitag.Text = controlName["btnScan", "LF_Demo"];
            this.btnClear_Hitag.Text = controlName["btnClear", "LF_Demo"];
            this.lblTotal_Hitag.Text = controlName["lblTotal", "LF_Demo"];
            this.lblSuccessCount_Hitag.Text = controlName["lblSuccessCount", "LF_Demo"];

            this.tabControl1.TabPages[2].Text = controlName["EM4305", "LF_Demo"];
            this.lblPage_EM4305.Text = controlName["lblPage_Hitag", "LF_Demo"];
            this.btnClear_EM4305.Text = controlName["btnClear", "LF_Demo"];
            this.lblTotal_EM4305.Text = controlName["lblTotal", "LF_Demo"];
            this.lblSuccessCount_EM4305.Text = controlName["lblSuccessCount", "LF_Demo"];
            this.btnRead_EM4305.Text = controlName["btnRead_EM4305", "LF_Demo"];
            this.btnWrite_EM4305.Text = controlName["btnWrite_EM4305", "LF_Demo"];

            this.tabControl1.TabPages[3].Text = controlName["Version", "LF_Demo"];
            this.lblVersion.Text = controlName["lblVersion", "LF_Demo"];

        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes four bytes to the Hitag page given in txtPage_Hitag, the same page field the read
        /// uses. The outcome replaces the whole content of txtData_Hitag and leaves the counters
        /// unchanged.
        /// </summary>
        private void btnHsWrite_Click(object sender, EventArgs e)
        {
            if (RFID_LF.IsNumber(txtPage_Hitag.Text) == false)
            {
                MessageBox.Show(controlName["MSG_PageTip", "LF_Demo"]);
            }
            else
            {
                int intPage = int.Parse(txtPage_Hitag.Text);
                String str = txtWriteBuf.Text.Trim();
                byte[] data = new byte[4];
                // The length is checked after trimming. Surrounding spaces are therefore accepted
                // as long as eight hex characters remain.
                if (str.Length != 8 || !uint.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out _))
                {
                    MessageBox.Show("Please input 4 bytes hex");
                    return;
                }
                // The hex pairs map to bytes in text order: the default "11223344" becomes {0x11,
                // 0x22, 0x33, 0x44}.
                for (int i = 0; i < 4; i++)
                {
                    data[i] = Convert.ToByte(str.Substring(2 * i, 2), 16);
                }
                if (RFID_LF.EM125k_WriteHitag(intPage, data))
                    txtData_Hitag.Text = "Writing succeeded!";
                else
                    txtData_Hitag.Text = "Writing failed!";

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the four tab pages and their controls and wires the event handlers. Layout is
        /// suspended on the tab control, on each page and on the form while children are added, and
        /// resumed at the end. InitializationControlsName replaces the combo items and most texts
        /// at runtime. The numeric limits set here (interval 100 to 1000 in steps of 100, EM4305
        /// page up to 31) are the ranges the handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnScan = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.checkBoxMul = new System.Windows.Forms.CheckBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.lblMillisecond = new System.Windows.Forms.Label();
            this.cmbCardType = new System.Windows.Forms.ComboBox();
            this.timerScan = new System.Windows.Forms.Timer();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblSuccessCount = new System.Windows.Forms.Label();
            this.labelTolTime = new System.Windows.Forms.Label();
            this.labelSucceTime = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.CardID = new System.Windows.Forms.TabPage();
            this.HitagS = new System.Windows.Forms.TabPage();
            this.btnHsWrite = new System.Windows.Forms.Button();
            this.txtWriteBuf = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSuccessCount_HitagData = new System.Windows.Forms.Label();
            this.lblTotal_HitagData = new System.Windows.Forms.Label();
            this.txtPage_Hitag = new System.Windows.Forms.TextBox();
            this.lblPage_Hitag = new System.Windows.Forms.Label();
            this.lblSuccessCount_Hitag = new System.Windows.Forms.Label();
            this.lblTotal_Hitag = new System.Windows.Forms.Label();
            this.btnScan_Hitag = new System.Windows.Forms.Button();
            this.btnClear_Hitag = new System.Windows.Forms.Button();
            this.txtData_Hitag = new System.Windows.Forms.TextBox();
            this.EM4305 = new System.Windows.Forms.TabPage();
            this.EM4305PageNumber = new System.Windows.Forms.NumericUpDown();
            this.lblSuccessCount_EM4305Data = new System.Windows.Forms.Label();
            this.lblTotal_EM4305Data = new System.Windows.Forms.Label();
            this.btnRead_EM4305 = new System.Windows.Forms.Button();
            this.lblSuccessCount_EM4305 = new System.Windows.Forms.Label();
            this.lblTotal_EM4305 = new System.Windows.Forms.Label();
            this.btnWrite_EM4305 = new System.Windows.Forms.Button();
            this.btnClear_EM4305 = new System.Windows.Forms.Button();
            this.lblPage_EM4305 = new System.Windows.Forms.Label();
            this.txtData_EM4305 = new System.Windows.Forms.TextBox();
            this.Version = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.CardID.SuspendLayout();
            this.HitagS.SuspendLayout();
            this.EM4305.SuspendLayout();
            this.Version.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(102, 41);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(50, 29);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Read";
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(158, 41);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(73, 29);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(1, 72);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(233, 136);
            this.textBox1.TabIndex = 14;
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(87, 15);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(65, 20);
            this.lblInterval.Text = "Interval";
            // 
            // checkBoxMul
            // 
            this.checkBoxMul.Location = new System.Drawing.Point(0, 14);
            this.checkBoxMul.Name = "checkBoxMul";
            this.checkBoxMul.Size = new System.Drawing.Size(100, 20);
            this.checkBoxMul.TabIndex = 16;
            this.checkBoxMul.Text = "Continuous";
            this.checkBoxMul.Click += new System.EventHandler(this.checkBoxMul_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(135, 12);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 24);
            this.numericUpDown1.TabIndex = 17;
            this.numericUpDown1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblMillisecond
            // 
            this.lblMillisecond.Location = new System.Drawing.Point(191, 15);
            this.lblMillisecond.Name = "lblMillisecond";
            this.lblMillisecond.Size = new System.Drawing.Size(43, 20);
            this.lblMillisecond.Text = "ms";
            // 
            // cmbCardType
            // 
            this.cmbCardType.Items.Add("ID Card");
            this.cmbCardType.Items.Add("Animal Tag");
            this.cmbCardType.Items.Add("HiTag");
            this.cmbCardType.Items.Add("HDX");
            this.cmbCardType.Items.Add("EM4450");
            this.cmbCardType.Items.Add("HID PROXIMITY");
            this.cmbCardType.Location = new System.Drawing.Point(0, 43);
            this.cmbCardType.Name = "cmbCardType";
            this.cmbCardType.Size = new System.Drawing.Size(100, 23);
            this.cmbCardType.TabIndex = 19;
            // 
            // timerScan
            // 
            this.timerScan.Interval = 1000;
            this.timerScan.Tick += new System.EventHandler(this.timerScan_Tick);
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(3, 213);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(80, 20);
            this.lblTotal.Text = "Total: ";
            // 
            // lblSuccessCount
            // 
            this.lblSuccessCount.Location = new System.Drawing.Point(131, 212);
            this.lblSuccessCount.Name = "lblSuccessCount";
            this.lblSuccessCount.Size = new System.Drawing.Size(82, 20);
            this.lblSuccessCount.Text = "Success:";
            // 
            // labelTolTime
            // 
            this.labelTolTime.Location = new System.Drawing.Point(55, 213);
            this.labelTolTime.Name = "labelTolTime";
            this.labelTolTime.Size = new System.Drawing.Size(56, 20);
            this.labelTolTime.Text = "0";
            // 
            // labelSucceTime
            // 
            this.labelSucceTime.Location = new System.Drawing.Point(196, 211);
            this.labelSucceTime.Name = "labelSucceTime";
            this.labelSucceTime.Size = new System.Drawing.Size(40, 20);
            this.labelSucceTime.Text = "0";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.CardID);
            this.tabControl1.Controls.Add(this.HitagS);
            this.tabControl1.Controls.Add(this.EM4305);
            this.tabControl1.Controls.Add(this.Version);
            this.tabControl1.Location = new System.Drawing.Point(0, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(243, 267);
            this.tabControl1.TabIndex = 22;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // CardID
            // 
            this.CardID.Controls.Add(this.numericUpDown1);
            this.CardID.Controls.Add(this.lblInterval);
            this.CardID.Controls.Add(this.labelTolTime);
            this.CardID.Controls.Add(this.labelSucceTime);
            this.CardID.Controls.Add(this.checkBoxMul);
            this.CardID.Controls.Add(this.lblSuccessCount);
            this.CardID.Controls.Add(this.lblMillisecond);
            this.CardID.Controls.Add(this.lblTotal);
            this.CardID.Controls.Add(this.cmbCardType);
            this.CardID.Controls.Add(this.textBox1);
            this.CardID.Controls.Add(this.btnScan);
            this.CardID.Controls.Add(this.btnClear);
            this.CardID.Location = new System.Drawing.Point(4, 25);
            this.CardID.Name = "CardID";
            this.CardID.Size = new System.Drawing.Size(235, 238);
            this.CardID.Text = "Card ID";
            // 
            // HitagS
            // 
            this.HitagS.Controls.Add(this.btnHsWrite);
            this.HitagS.Controls.Add(this.txtWriteBuf);
            this.HitagS.Controls.Add(this.label2);
            this.HitagS.Controls.Add(this.lblSuccessCount_HitagData);
            this.HitagS.Controls.Add(this.lblTotal_HitagData);
            this.HitagS.Controls.Add(this.txtPage_Hitag);
            this.HitagS.Controls.Add(this.lblPage_Hitag);
            this.HitagS.Controls.Add(this.lblSuccessCount_Hitag);
            this.HitagS.Controls.Add(this.lblTotal_Hitag);
            this.HitagS.Controls.Add(this.btnScan_Hitag);
            this.HitagS.Controls.Add(this.btnClear_Hitag);
            this.HitagS.Controls.Add(this.txtData_Hitag);
            this.HitagS.Location = new System.Drawing.Point(4, 25);
            this.HitagS.Name = "HitagS";
            this.HitagS.Size = new System.Drawing.Size(235, 238);
            this.HitagS.Text = "HitagS";
            // 
            // btnHsWrite
            // 
            this.btnHsWrite.Location = new System.Drawing.Point(159, 42);
            this.btnHsWrite.Name = "btnHsWrite";
            this.btnHsWrite.Size = new System.Drawing.Size(45, 22);
            this.btnHsWrite.TabIndex = 39;
            this.btnHsWrite.Text = "Write";
            this.btnHsWrite.Click += new System.EventHandler(this.btnHsWrite_Click);
            // 
            // txtWriteBuf
            // 
            this.txtWriteBuf.Location = new System.Drawing.Point(68, 41);
            this.txtWriteBuf.Name = "txtWriteBuf";
            this.txtWriteBuf.Size = new System.Drawing.Size(85, 23);
            this.txtWriteBuf.TabIndex = 38;
            this.txtWriteBuf.Text = "11223344";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.Text = "4 bytes";
            // 
            // lblSuccessCount_HitagData
            // 
            this.lblSuccessCount_HitagData.Location = new System.Drawing.Point(199, 209);
            this.lblSuccessCount_HitagData.Name = "lblSuccessCount_HitagData";
            this.lblSuccessCount_HitagData.Size = new System.Drawing.Size(33, 20);
            this.lblSuccessCount_HitagData.Text = "0";
            // 
            // lblTotal_HitagData
            // 
            this.lblTotal_HitagData.Location = new System.Drawing.Point(77, 209);
            this.lblTotal_HitagData.Name = "lblTotal_HitagData";
            this.lblTotal_HitagData.Size = new System.Drawing.Size(33, 20);
            this.lblTotal_HitagData.Text = "0";
            // 
            // txtPage_Hitag
            // 
            this.txtPage_Hitag.Location = new System.Drawing.Point(42, 16);
            this.txtPage_Hitag.Name = "txtPage_Hitag";
            this.txtPage_Hitag.Size = new System.Drawing.Size(33, 23);
            this.txtPage_Hitag.TabIndex = 33;
            this.txtPage_Hitag.Text = "0";
            // 
            // lblPage_Hitag
            // 
            this.lblPage_Hitag.Location = new System.Drawing.Point(3, 19);
            this.lblPage_Hitag.Name = "lblPage_Hitag";
            this.lblPage_Hitag.Size = new System.Drawing.Size(40, 20);
            this.lblPage_Hitag.Text = "Page:";
            // 
            // lblSuccessCount_Hitag
            // 
            this.lblSuccessCount_Hitag.Location = new System.Drawing.Point(124, 209);
            this.lblSuccessCount_Hitag.Name = "lblSuccessCount_Hitag";
            this.lblSuccessCount_Hitag.Size = new System.Drawing.Size(80, 20);
            this.lblSuccessCount_Hitag.Text = "Success:";
            // 
            // lblTotal_Hitag
            // 
            this.lblTotal_Hitag.Location = new System.Drawing.Point(5, 210);
            this.lblTotal_Hitag.Name = "lblTotal_Hitag";
            this.lblTotal_Hitag.Size = new System.Drawing.Size(82, 20);
            this.lblTotal_Hitag.Text = "Total:";
            // 
            // btnScan_Hitag
            // 
            this.btnScan_Hitag.Location = new System.Drawing.Point(113, 13);
            this.btnScan_Hitag.Name = "btnScan_Hitag";
            this.btnScan_Hitag.Size = new System.Drawing.Size(40, 22);
            this.btnScan_Hitag.TabIndex = 22;
            this.btnScan_Hitag.Text = "Read";
            this.btnScan_Hitag.Click += new System.EventHandler(this.btnScan_Hitag_Click);
            // 
            // btnClear_Hitag
            // 
            this.btnClear_Hitag.Location = new System.Drawing.Point(159, 13);
            this.btnClear_Hitag.Name = "btnClear_Hitag";
            this.btnClear_Hitag.Size = new System.Drawing.Size(73, 22);
            this.btnClear_Hitag.TabIndex = 23;
            this.btnClear_Hitag.Text = "Clear";
            this.btnClear_Hitag.Click += new System.EventHandler(this.btnClear_Hitag_Click);
            // 
            // txtData_Hitag
            // 
            this.txtData_Hitag.Location = new System.Drawing.Point(1, 70);
            this.txtData_Hitag.Multiline = true;
            this.txtData_Hitag.Name = "txtData_Hitag";
            this.txtData_Hitag.ReadOnly = true;
            this.txtData_Hitag.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData_Hitag.Size = new System.Drawing.Size(232, 136);
            this.txtData_Hitag.TabIndex = 1;
            // 
            // EM4305
            // 
            this.EM4305.Controls.Add(this.EM4305PageNumber);
            this.EM4305.Controls.Add(this.lblSuccessCount_EM4305Data);
            this.EM4305.Controls.Add(this.lblTotal_EM4305Data);
            this.EM4305.Controls.Add(this.btnRead_EM4305);
            this.EM4305.Controls.Add(this.lblSuccessCount_EM4305);
            this.EM4305.Controls.Add(this.lblTotal_EM4305);
            this.EM4305.Controls.Add(this.btnWrite_EM4305);
            this.EM4305.Controls.Add(this.btnClear_EM4305);
            this.EM4305.Controls.Add(this.lblPage_EM4305);
            this.EM4305.Controls.Add(this.txtData_EM4305);
            this.EM4305.Location = new System.Drawing.Point(4, 25);
            this.EM4305.Name = "EM4305";
            this.EM4305.Size = new System.Drawing.Size(235, 238);
            this.EM4305.Text = "EM4305";
            // 
            // EM4305PageNumber
            // 
            this.EM4305PageNumber.Location = new System.Drawing.Point(42, 10);
            this.EM4305PageNumber.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.EM4305PageNumber.Name = "EM4305PageNumber";
            this.EM4305PageNumber.Size = new System.Drawing.Size(100, 24);
            this.EM4305PageNumber.TabIndex = 46;
            // 
            // lblSuccessCount_EM4305Data
            // 
            this.lblSuccessCount_EM4305Data.Location = new System.Drawing.Point(205, 209);
            this.lblSuccessCount_EM4305Data.Name = "lblSuccessCount_EM4305Data";
            this.lblSuccessCount_EM4305Data.Size = new System.Drawing.Size(15, 20);
            this.lblSuccessCount_EM4305Data.Text = "0";
            // 
            // lblTotal_EM4305Data
            // 
            this.lblTotal_EM4305Data.Location = new System.Drawing.Point(78, 209);
            this.lblTotal_EM4305Data.Name = "lblTotal_EM4305Data";
            this.lblTotal_EM4305Data.Size = new System.Drawing.Size(33, 20);
            this.lblTotal_EM4305Data.Text = "0";
            // 
            // btnRead_EM4305
            // 
            this.btnRead_EM4305.Location = new System.Drawing.Point(5, 40);
            this.btnRead_EM4305.Name = "btnRead_EM4305";
            this.btnRead_EM4305.Size = new System.Drawing.Size(55, 29);
            this.btnRead_EM4305.TabIndex = 42;
            this.btnRead_EM4305.Text = "Read";
            this.btnRead_EM4305.Click += new System.EventHandler(this.btnRead_EM4305_Click);
            // 
            // lblSuccessCount_EM4305
            // 
            this.lblSuccessCount_EM4305.Location = new System.Drawing.Point(124, 209);
            this.lblSuccessCount_EM4305.Name = "lblSuccessCount_EM4305";
            this.lblSuccessCount_EM4305.Size = new System.Drawing.Size(80, 20);
            this.lblSuccessCount_EM4305.Text = "Success: ";
            // 
            // lblTotal_EM4305
            // 
            this.lblTotal_EM4305.Location = new System.Drawing.Point(8, 210);
            this.lblTotal_EM4305.Name = "lblTotal_EM4305";
            this.lblTotal_EM4305.Size = new System.Drawing.Size(82, 20);
            this.lblTotal_EM4305.Text = "Total: ";
            // 
            // btnWrite_EM4305
            // 
            this.btnWrite_EM4305.Location = new System.Drawing.Point(68, 40);
            this.btnWrite_EM4305.Name = "btnWrite_EM4305";
            this.btnWrite_EM4305.Size = new System.Drawing.Size(55, 29);
            this.btnWrite_EM4305.TabIndex = 33;
            this.btnWrite_EM4305.Text = "Write";
            this.btnWrite_EM4305.Click += new System.EventHandler(this.btnWrite_EM4305_Click);
            // 
            // btnClear_EM4305
            // 
            this.btnClear_EM4305.Location = new System.Drawing.Point(165, 40);
            this.btnClear_EM4305.Name = "btnClear_EM4305";
            this.btnClear_EM4305.Size = new System.Drawing.Size(75, 29);
            this.btnClear_EM4305.TabIndex = 34;
            this.btnClear_EM4305.Text = "Clear";
            this.btnClear_EM4305.Click += new System.EventHandler(this.btnClear_EM4305_Click);
            // 
            // lblPage_EM4305
            // 
            this.lblPage_EM4305.Location = new System.Drawing.Point(5, 14);
            this.lblPage_EM4305.Name = "lblPage_EM4305";
            this.lblPage_EM4305.Size = new System.Drawing.Size(118, 20);
            this.lblPage_EM4305.Text = "Page:";
            // 
            // txtData_EM4305
            // 
            this.txtData_EM4305.Location = new System.Drawing.Point(1, 75);
            this.txtData_EM4305.Multiline = true;
            this.txtData_EM4305.Name = "txtData_EM4305";
            this.txtData_EM4305.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData_EM4305.Size = new System.Drawing.Size(232, 131);
            this.txtData_EM4305.TabIndex = 32;
            // 
            // Version
            // 
            this.Version.Controls.Add(this.label1);
            this.Version.Controls.Add(this.lblVersion);
            this.Version.Location = new System.Drawing.Point(4, 25);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(235, 238);
            this.Version.Text = "Version";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(229, 142);
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblVersion.Location = new System.Drawing.Point(3, 17);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(229, 24);
            this.lblVersion.Text = "Hardware Version:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Form125K
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(247, 270);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form125K";
            this.Text = "LF_FDX";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.tabControl1.ResumeLayout(false);
            this.CardID.ResumeLayout(false);
            this.HitagS.ResumeLayout(false);
            this.EM4305.ResumeLayout(false);
            this.Version.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
