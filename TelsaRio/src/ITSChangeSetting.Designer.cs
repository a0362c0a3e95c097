namespace TelsaRio
{
    public partial class ITSChangeSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelsaRio.ITSChangeSetting));
            this._label1 = new System.Windows.Forms.Label();
            this._ManufactorKey = new System.Windows.Forms.ComboBox();
            this._label2 = new System.Windows.Forms.Label();
            this._lb_Ver = new System.Windows.Forms.Label();
            this._ComportSetup = new System.Windows.Forms.ComboBox();
            this._BarCodePrintSetup = new System.Windows.Forms.ComboBox();
            this._label3 = new System.Windows.Forms.Label();
            this._HTSPrinterSetup = new System.Windows.Forms.ComboBox();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._lb_PrinterSize = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this._label12 = new System.Windows.Forms.Label();
            this._label9 = new System.Windows.Forms.Label();
            this._label6 = new System.Windows.Forms.Label();
            this._label4 = new System.Windows.Forms.Label();
            this._label22 = new System.Windows.Forms.Label();
            this._label21 = new System.Windows.Forms.Label();
            this._label20 = new System.Windows.Forms.Label();
            this._label19 = new System.Windows.Forms.Label();
            this._label18 = new System.Windows.Forms.Label();
            this._label17 = new System.Windows.Forms.Label();
            this._label16 = new System.Windows.Forms.Label();
            this._label15 = new System.Windows.Forms.Label();
            this._label14 = new System.Windows.Forms.Label();
            this._label13 = new System.Windows.Forms.Label();
            this._label11 = new System.Windows.Forms.Label();
            this._label10 = new System.Windows.Forms.Label();
            this._label8 = new System.Windows.Forms.Label();
            this._label7 = new System.Windows.Forms.Label();
            this._label38 = new System.Windows.Forms.Label();
            this._label5 = new System.Windows.Forms.Label();
            this._label23 = new System.Windows.Forms.Label();
            this._label24 = new System.Windows.Forms.Label();
            this._label25 = new System.Windows.Forms.Label();
            this._btnRefFontSet = new System.Windows.Forms.Button();
            this._btnAlertFontSet = new System.Windows.Forms.Button();
            this._btnListHeadFontSet = new System.Windows.Forms.Button();
            this._btnListFontSet = new System.Windows.Forms.Button();
            this._btnSatisfyFontSet = new System.Windows.Forms.Button();
            this._btnBackColorSet = new System.Windows.Forms.Button();
            this._btnShowInfoFontSet = new System.Windows.Forms.Button();
            this._btnInputFontSet = new System.Windows.Forms.Button();
            this._btnInputLabelFontSet = new System.Windows.Forms.Button();
            this._btnTableHeadFontSet = new System.Windows.Forms.Button();
            this._btnTableRowFontSet = new System.Windows.Forms.Button();
            this._btnMenuLabelFontSet = new System.Windows.Forms.Button();
            this._label26 = new System.Windows.Forms.Label();
            this._label27 = new System.Windows.Forms.Label();
            this._chkForceCloseProgram = new System.Windows.Forms.CheckBox();
            this._chkMultiLine = new System.Windows.Forms.CheckBox();
            this._chkShowCashierButton = new System.Windows.Forms.CheckBox();
            this._btnPopupBackColorSet = new System.Windows.Forms.Button();
            this._label28 = new System.Windows.Forms.Label();
            this._label29 = new System.Windows.Forms.Label();
            this._btnPopupFontSet = new System.Windows.Forms.Button();
            this._label30 = new System.Windows.Forms.Label();
            this._label31 = new System.Windows.Forms.Label();
            this._chkShowNextPrevButton = new System.Windows.Forms.CheckBox();
            this._btnKeyBoardBackColor = new System.Windows.Forms.Button();
            this._label32 = new System.Windows.Forms.Label();
            this._label33 = new System.Windows.Forms.Label();
            this._btnEtcSet = new System.Windows.Forms.Button();
            this._label34 = new System.Windows.Forms.Label();
            this._label35 = new System.Windows.Forms.Label();
            this._chkAutoSearch_Arrive = new System.Windows.Forms.CheckBox();
            this._chkAutoPayCalcu = new System.Windows.Forms.CheckBox();
            this._rdb_NormalFont = new System.Windows.Forms.RadioButton();
            this._rdb_VSmallFont = new System.Windows.Forms.RadioButton();
            this._chk_SeatShareSearch = new System.Windows.Forms.CheckBox();
            this._tb_PrinterFilterA = new System.Windows.Forms.TextBox();
            this._label36 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _label1
            // 
            this._label1.AutoSize = true;
            this._label1.BackColor = System.Drawing.Color.Transparent;
            this._label1.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label1.ForeColor = System.Drawing.Color.Black;
            this._label1.Location = new System.Drawing.Point(21, 19);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(82, 18);
            this._label1.TabIndex = 0;
            this._label1.Text = "제조공급사";
            // 
            // _ManufactorKey
            // 
            this._ManufactorKey.BackColor = System.Drawing.Color.WhiteSmoke;
            this._ManufactorKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ManufactorKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ManufactorKey.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._ManufactorKey.FormattingEnabled = true;
            this._ManufactorKey.Items.AddRange(new object[] {
            "타사",
            "ITS"});
            this._ManufactorKey.Location = new System.Drawing.Point(129, 15);
            this._ManufactorKey.Name = "_ManufactorKey";
            this._ManufactorKey.Size = new System.Drawing.Size(121, 21);
            this._ManufactorKey.TabIndex = 1;
            this._ManufactorKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ManufactorKey_KeyDown);
            // 
            // _label2
            // 
            this._label2.AutoSize = true;
            this._label2.BackColor = System.Drawing.Color.Transparent;
            this._label2.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label2.ForeColor = System.Drawing.Color.Black;
            this._label2.Location = new System.Drawing.Point(21, 42);
            this._label2.Name = "_label2";
            this._label2.Size = new System.Drawing.Size(104, 18);
            this._label2.TabIndex = 2;
            this._label2.Text = "프로그램버젼";
            // 
            // _lb_Ver
            // 
            this._lb_Ver.AutoSize = true;
            this._lb_Ver.BackColor = System.Drawing.Color.Transparent;
            this._lb_Ver.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._lb_Ver.ForeColor = System.Drawing.Color.Black;
            this._lb_Ver.Location = new System.Drawing.Point(129, 42);
            this._lb_Ver.Name = "_lb_Ver";
            this._lb_Ver.Size = new System.Drawing.Size(42, 18);
            this._lb_Ver.TabIndex = 3;
            this._lb_Ver.Text = "1.0.0";
            // 
            // _ComportSetup
            // 
            this._ComportSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this._ComportSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ComportSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ComportSetup.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._ComportSetup.FormattingEnabled = true;
            this._ComportSetup.Items.AddRange(new object[] {
            "NOT USE",
            "COM3",
            "COM4"});
            this._ComportSetup.Location = new System.Drawing.Point(129, 173);
            this._ComportSetup.Name = "_ComportSetup";
            this._ComportSetup.Size = new System.Drawing.Size(121, 21);
            this._ComportSetup.TabIndex = 8;
            this._ComportSetup.SelectedIndexChanged += new System.EventHandler(this._ComportSetup_SelectedIndexChanged);
            this._ComportSetup.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ComportSetup_KeyDown);
            // 
            // _BarCodePrintSetup
            // 
            this._BarCodePrintSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this._BarCodePrintSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._BarCodePrintSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._BarCodePrintSetup.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._BarCodePrintSetup.FormattingEnabled = true;
            this._BarCodePrintSetup.Location = new System.Drawing.Point(129, 200);
            this._BarCodePrintSetup.Name = "_BarCodePrintSetup";
            this._BarCodePrintSetup.Size = new System.Drawing.Size(121, 21);
            this._BarCodePrintSetup.TabIndex = 9;
            this._BarCodePrintSetup.KeyDown += new System.Windows.Forms.KeyEventHandler(this._BarCodePrintSetup_KeyDown);
            // 
            // _label3
            // 
            this._label3.AutoSize = true;
            this._label3.BackColor = System.Drawing.Color.Transparent;
            this._label3.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label3.ForeColor = System.Drawing.Color.Black;
            this._label3.Location = new System.Drawing.Point(21, 208);
            this._label3.Name = "_label3";
            this._label3.Size = new System.Drawing.Size(95, 18);
            this._label3.TabIndex = 10;
            this._label3.Text = "바코드 프린터";
            // 
            // _HTSPrinterSetup
            // 
            this._HTSPrinterSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this._HTSPrinterSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._HTSPrinterSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._HTSPrinterSetup.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._HTSPrinterSetup.FormattingEnabled = true;
            this._HTSPrinterSetup.Items.AddRange(new object[] {
            "USB EMPIRON PRINTER",
            "USB EMPIRON PRINTER1"});
            this._HTSPrinterSetup.Location = new System.Drawing.Point(129, 227);
            this._HTSPrinterSetup.Name = "_HTSPrinterSetup";
            this._HTSPrinterSetup.Size = new System.Drawing.Size(121, 21);
            this._HTSPrinterSetup.TabIndex = 11;
            this._HTSPrinterSetup.KeyDown += new System.Windows.Forms.KeyEventHandler(this._HTSPrinterSetup_KeyDown);
            // 
            // _btnSave
            // 
            this._btnSave.Font = new System.Drawing.Font("맑은 고딕", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnSave.Location = new System.Drawing.Point(240, 639);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(71, 24);
            this._btnSave.TabIndex = 29;
            this._btnSave.Text = "저　장";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            this._btnSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this._btnSave_KeyDown);
            // 
            // _btnCancel
            // 
            this._btnCancel.Font = new System.Drawing.Font("맑은 고딕", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnCancel.Location = new System.Drawing.Point(315, 639);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(71, 24);
            this._btnCancel.TabIndex = 30;
            this._btnCancel.Text = "취　소";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _lb_PrinterSize
            // 
            this._lb_PrinterSize.BackColor = System.Drawing.Color.Transparent;
            this._lb_PrinterSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lb_PrinterSize.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._lb_PrinterSize.ForeColor = System.Drawing.Color.Black;
            this._lb_PrinterSize.Location = new System.Drawing.Point(16, 96);
            this._lb_PrinterSize.Name = "_lb_PrinterSize";
            this._lb_PrinterSize.Size = new System.Drawing.Size(82, 18);
            this._lb_PrinterSize.TabIndex = 50;
            // 
            // _label12
            // 
            this._label12.AutoSize = true;
            this._label12.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label12.Location = new System.Drawing.Point(16, 112);
            this._label12.Name = "_label12";
            this._label12.Size = new System.Drawing.Size(231, 16);
            this._label12.TabIndex = 51;
            this._label12.Text = "NOT USE";
            // 
            // _label9
            // 
            this._label9.AutoSize = true;
            this._label9.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label9.Location = new System.Drawing.Point(16, 163);
            this._label9.Name = "_label9";
            this._label9.Size = new System.Drawing.Size(231, 16);
            this._label9.TabIndex = 52;
            this._label9.Text = "COM3";
            // 
            // _label6
            // 
            this._label6.AutoSize = true;
            this._label6.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label6.Location = new System.Drawing.Point(16, 275);
            this._label6.Name = "_label6";
            this._label6.Size = new System.Drawing.Size(231, 16);
            this._label6.TabIndex = 53;
            this._label6.Text = "COM4";
            // 
            // _label4
            // 
            this._label4.AutoSize = true;
            this._label4.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label4.Location = new System.Drawing.Point(16, 258);
            this._label4.Name = "_label4";
            this._label4.Size = new System.Drawing.Size(68, 18);
            this._label4.TabIndex = 54;
            this._label4.Text = "조회 버튼";
            // 
            // _label22
            // 
            this._label22.AutoSize = true;
            this._label22.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label22.Location = new System.Drawing.Point(32, 154);
            this._label22.Name = "_label22";
            this._label22.Size = new System.Drawing.Size(36, 18);
            this._label22.TabIndex = 55;
            this._label22.Text = "설정";
            // 
            // _label21
            // 
            this._label21.AutoSize = true;
            this._label21.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label21.Location = new System.Drawing.Point(32, 205);
            this._label21.Name = "_label21";
            this._label21.Size = new System.Drawing.Size(83, 18);
            this._label21.TabIndex = 56;
            this._label21.Text = "입력Label폰트";
            // 
            // _label20
            // 
            this._label20.AutoSize = true;
            this._label20.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label20.Location = new System.Drawing.Point(32, 317);
            this._label20.Name = "_label20";
            this._label20.Size = new System.Drawing.Size(63, 18);
            this._label20.TabIndex = 57;
            this._label20.Text = "Table 헤더";
            // 
            // _label19
            // 
            this._label19.AutoSize = true;
            this._label19.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label19.Location = new System.Drawing.Point(32, 341);
            this._label19.Name = "_label19";
            this._label19.Size = new System.Drawing.Size(66, 18);
            this._label19.TabIndex = 58;
            this._label19.Text = "Table 행　";
            // 
            // _label18
            // 
            this._label18.AutoSize = true;
            this._label18.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label18.Location = new System.Drawing.Point(32, 130);
            this._label18.Name = "_label18";
            this._label18.Size = new System.Drawing.Size(82, 18);
            this._label18.TabIndex = 59;
            this._label18.Text = "Label　　폰트";
            // 
            // _label17
            // 
            this._label17.AutoSize = true;
            this._label17.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label17.Location = new System.Drawing.Point(32, 397);
            this._label17.Name = "_label17";
            this._label17.Size = new System.Drawing.Size(89, 18);
            this._label17.TabIndex = 60;
            this._label17.Text = "예매정보 폰트";
            // 
            // _label16
            // 
            this._label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label16.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label16.Location = new System.Drawing.Point(32, 293);
            this._label16.Name = "_label16";
            this._label16.Size = new System.Drawing.Size(115, 18);
            this._label16.TabIndex = 61;
            // 
            // _label15
            // 
            this._label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label15.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label15.Location = new System.Drawing.Point(32, 369);
            this._label15.Name = "_label15";
            this._label15.Size = new System.Drawing.Size(82, 18);
            this._label15.TabIndex = 62;
            // 
            // _label14
            // 
            this._label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label14.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label14.Location = new System.Drawing.Point(32, 567);
            this._label14.Name = "_label14";
            this._label14.Size = new System.Drawing.Size(63, 18);
            this._label14.TabIndex = 63;
            // 
            // _label13
            // 
            this._label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label13.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label13.Location = new System.Drawing.Point(32, 592);
            this._label13.Name = "_label13";
            this._label13.Size = new System.Drawing.Size(62, 18);
            this._label13.TabIndex = 64;
            // 
            // _label11
            // 
            this._label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label11.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label11.Location = new System.Drawing.Point(43, 483);
            this._label11.Name = "_label11";
            this._label11.Size = new System.Drawing.Size(73, 18);
            this._label11.TabIndex = 65;
            // 
            // _label10
            // 
            this._label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label10.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label10.Location = new System.Drawing.Point(16, 383);
            this._label10.Name = "_label10";
            this._label10.Size = new System.Drawing.Size(77, 18);
            this._label10.TabIndex = 66;
            // 
            // _label8
            // 
            this._label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label8.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label8.Location = new System.Drawing.Point(21, 181);
            this._label8.Name = "_label8";
            this._label8.Size = new System.Drawing.Size(62, 18);
            this._label8.TabIndex = 67;
            // 
            // _label7
            // 
            this._label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label7.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label7.Location = new System.Drawing.Point(21, 234);
            this._label7.Name = "_label7";
            this._label7.Size = new System.Drawing.Size(88, 18);
            this._label7.TabIndex = 68;
            // 
            // _label38
            // 
            this._label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label38.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label38.Location = new System.Drawing.Point(16, 428);
            this._label38.Name = "_label38";
            this._label38.Size = new System.Drawing.Size(231, 16);
            this._label38.TabIndex = 69;
            // 
            // _label5
            // 
            this._label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label5.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label5.Location = new System.Drawing.Point(33, 276);
            this._label5.Name = "_label5";
            this._label5.Size = new System.Drawing.Size(96, 18);
            this._label5.TabIndex = 70;
            // 
            // _label23
            // 
            this._label23.BackColor = System.Drawing.Color.Transparent;
            this._label23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label23.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label23.ForeColor = System.Drawing.Color.Black;
            this._label23.Location = new System.Drawing.Point(33, 301);
            this._label23.Name = "_label23";
            this._label23.Size = new System.Drawing.Size(95, 18);
            this._label23.TabIndex = 71;
            // 
            // _label24
            // 
            this._label24.AutoSize = true;
            this._label24.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label24.Location = new System.Drawing.Point(16, 337);
            this._label24.Name = "_label24";
            this._label24.Size = new System.Drawing.Size(97, 18);
            this._label24.TabIndex = 72;
            this._label24.Text = "Table 폰트";
            // 
            // _label25
            // 
            this._label25.AutoSize = true;
            this._label25.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label25.Location = new System.Drawing.Point(16, 357);
            this._label25.Name = "_label25";
            this._label25.Size = new System.Drawing.Size(231, 16);
            this._label25.TabIndex = 73;
            this._label25.Text = "표시 폰트";
            // 
            // _btnRefFontSet
            // 
            this._btnRefFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnRefFontSet.Location = new System.Drawing.Point(212, 276);
            this._btnRefFontSet.Name = "_btnRefFontSet";
            this._btnRefFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnRefFontSet.TabIndex = 18;
            this._btnRefFontSet.Text = "...";
            this._btnRefFontSet.UseVisualStyleBackColor = true;
            this._btnRefFontSet.Click += new System.EventHandler(this._btnRefFontSet_Click);
            // 
            // _btnAlertFontSet
            // 
            this._btnAlertFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnAlertFontSet.Location = new System.Drawing.Point(212, 291);
            this._btnAlertFontSet.Name = "_btnAlertFontSet";
            this._btnAlertFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnAlertFontSet.TabIndex = 19;
            this._btnAlertFontSet.Text = "...";
            this._btnAlertFontSet.UseVisualStyleBackColor = true;
            this._btnAlertFontSet.Click += new System.EventHandler(this._btnAlertFontSet_Click);
            // 
            // _btnListHeadFontSet
            // 
            this._btnListHeadFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnListHeadFontSet.Location = new System.Drawing.Point(212, 316);
            this._btnListHeadFontSet.Name = "_btnListHeadFontSet";
            this._btnListHeadFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnListHeadFontSet.TabIndex = 20;
            this._btnListHeadFontSet.Text = "...";
            this._btnListHeadFontSet.UseVisualStyleBackColor = true;
            this._btnListHeadFontSet.Click += new System.EventHandler(this._btnListHeadFontSet_Click);
            // 
            // _btnListFontSet
            // 
            this._btnListFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnListFontSet.Location = new System.Drawing.Point(212, 341);
            this._btnListFontSet.Name = "_btnListFontSet";
            this._btnListFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnListFontSet.TabIndex = 21;
            this._btnListFontSet.Text = "...";
            this._btnListFontSet.UseVisualStyleBackColor = true;
            this._btnListFontSet.Click += new System.EventHandler(this._btnListFontSet_Click);
            // 
            // _btnSatisfyFontSet
            // 
            this._btnSatisfyFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnSatisfyFontSet.Location = new System.Drawing.Point(212, 292);
            this._btnSatisfyFontSet.Name = "_btnSatisfyFontSet";
            this._btnSatisfyFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnSatisfyFontSet.TabIndex = 22;
            this._btnSatisfyFontSet.Text = "...";
            this._btnSatisfyFontSet.UseVisualStyleBackColor = true;
            this._btnSatisfyFontSet.Click += new System.EventHandler(this._btnSatisfyFontSet_Click);
            // 
            // _btnBackColorSet
            // 
            this._btnBackColorSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnBackColorSet.Location = new System.Drawing.Point(212, 202);
            this._btnBackColorSet.Name = "_btnBackColorSet";
            this._btnBackColorSet.Size = new System.Drawing.Size(29, 20);
            this._btnBackColorSet.TabIndex = 23;
            this._btnBackColorSet.Text = "...";
            this._btnBackColorSet.UseVisualStyleBackColor = true;
            this._btnBackColorSet.Click += new System.EventHandler(this._btnBackColorSet_Click);
            // 
            // _btnShowInfoFontSet
            // 
            this._btnShowInfoFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnShowInfoFontSet.Location = new System.Drawing.Point(212, 394);
            this._btnShowInfoFontSet.Name = "_btnShowInfoFontSet";
            this._btnShowInfoFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnShowInfoFontSet.TabIndex = 24;
            this._btnShowInfoFontSet.Text = "...";
            this._btnShowInfoFontSet.UseVisualStyleBackColor = true;
            this._btnShowInfoFontSet.Click += new System.EventHandler(this._btnShowInfoFontSet_Click);
            // 
            // _btnInputFontSet
            // 
            this._btnInputFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnInputFontSet.Location = new System.Drawing.Point(212, 568);
            this._btnInputFontSet.Name = "_btnInputFontSet";
            this._btnInputFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnInputFontSet.TabIndex = 25;
            this._btnInputFontSet.Text = "...";
            this._btnInputFontSet.UseVisualStyleBackColor = true;
            this._btnInputFontSet.Click += new System.EventHandler(this._btnInputFontSet_Click);
            // 
            // _btnInputLabelFontSet
            // 
            this._btnInputLabelFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnInputLabelFontSet.Location = new System.Drawing.Point(212, 205);
            this._btnInputLabelFontSet.Name = "_btnInputLabelFontSet";
            this._btnInputLabelFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnInputLabelFontSet.TabIndex = 26;
            this._btnInputLabelFontSet.Text = "...";
            this._btnInputLabelFontSet.UseVisualStyleBackColor = true;
            this._btnInputLabelFontSet.Click += new System.EventHandler(this._btnInputLabelFontSet_Click);
            // 
            // _btnTableHeadFontSet
            // 
            this._btnTableHeadFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnTableHeadFontSet.Location = new System.Drawing.Point(212, 318);
            this._btnTableHeadFontSet.Name = "_btnTableHeadFontSet";
            this._btnTableHeadFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnTableHeadFontSet.TabIndex = 27;
            this._btnTableHeadFontSet.Text = "...";
            this._btnTableHeadFontSet.UseVisualStyleBackColor = true;
            this._btnTableHeadFontSet.Click += new System.EventHandler(this._btnTableHeadFontSet_Click);
            // 
            // _btnTableRowFontSet
            // 
            this._btnTableRowFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnTableRowFontSet.Location = new System.Drawing.Point(212, 341);
            this._btnTableRowFontSet.Name = "_btnTableRowFontSet";
            this._btnTableRowFontSet.Size = new System.Drawing.Size(29, 20);
            this._btnTableRowFontSet.TabIndex = 28;
            this._btnTableRowFontSet.Text = "...";
            this._btnTableRowFontSet.UseVisualStyleBackColor = true;
            this._btnTableRowFontSet.Click += new System.EventHandler(this._btnTableRowFontSet_Click);
            // 
            // _btnMenuLabelFontSet
            // 
            this._btnMenuLabelFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnMenuLabelFontSet.Location = new System.Drawing.Point(212, 130);
            this._btnMenuLabelFontSet.Name = "_btnMenuLabelFontSet";
            this._btnMenuLabelFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnMenuLabelFontSet.TabIndex = 17;
            this._btnMenuLabelFontSet.Text = "...";
            this._btnMenuLabelFontSet.UseVisualStyleBackColor = true;
            this._btnMenuLabelFontSet.Click += new System.EventHandler(this._btnMenuLabelFontSet_Click);
            // 
            // _label26
            // 
            this._label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label26.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label26.Location = new System.Drawing.Point(16, 469);
            this._label26.Name = "_label26";
            this._label26.Size = new System.Drawing.Size(231, 16);
            this._label26.TabIndex = 74;
            // 
            // _label27
            // 
            this._label27.AutoSize = true;
            this._label27.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label27.Location = new System.Drawing.Point(16, 553);
            this._label27.Name = "_label27";
            this._label27.Size = new System.Drawing.Size(231, 16);
            this._label27.TabIndex = 75;
            this._label27.Text = "배경 색상";
            // 
            // _chkForceCloseProgram
            // 
            this._chkForceCloseProgram.AutoSize = true;
            this._chkForceCloseProgram.Checked = true;
            this._chkForceCloseProgram.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkForceCloseProgram.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkForceCloseProgram.Location = new System.Drawing.Point(8, 17);
            this._chkForceCloseProgram.Name = "_chkForceCloseProgram";
            this._chkForceCloseProgram.Size = new System.Drawing.Size(176, 22);
            this._chkForceCloseProgram.TabIndex = 33;
            this._chkForceCloseProgram.Text = "프로그램 자동 종료";
            this._chkForceCloseProgram.UseVisualStyleBackColor = true;
            // 
            // _chkMultiLine
            // 
            this._chkMultiLine.AutoSize = true;
            this._chkMultiLine.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkMultiLine.Location = new System.Drawing.Point(8, 42);
            this._chkMultiLine.Name = "_chkMultiLine";
            this._chkMultiLine.Size = new System.Drawing.Size(139, 22);
            this._chkMultiLine.TabIndex = 34;
            this._chkMultiLine.Text = "구간 Line Hide";
            this._chkMultiLine.UseVisualStyleBackColor = true;
            // 
            // _chkShowCashierButton
            // 
            this._chkShowCashierButton.AutoSize = true;
            this._chkShowCashierButton.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkShowCashierButton.Location = new System.Drawing.Point(8, 68);
            this._chkShowCashierButton.Name = "_chkShowCashierButton";
            this._chkShowCashierButton.Size = new System.Drawing.Size(181, 22);
            this._chkShowCashierButton.TabIndex = 35;
            this._chkShowCashierButton.Text = "시재보고서 차수 Button";
            this._chkShowCashierButton.UseVisualStyleBackColor = true;
            // 
            // _btnPopupBackColorSet
            // 
            this._btnPopupBackColorSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnPopupBackColorSet.Location = new System.Drawing.Point(212, 508);
            this._btnPopupBackColorSet.Name = "_btnPopupBackColorSet";
            this._btnPopupBackColorSet.Size = new System.Drawing.Size(29, 20);
            this._btnPopupBackColorSet.TabIndex = 31;
            this._btnPopupBackColorSet.Text = "...";
            this._btnPopupBackColorSet.UseVisualStyleBackColor = true;
            this._btnPopupBackColorSet.Click += new System.EventHandler(this._btnPopupBackColorSet_Click);
            // 
            // _label28
            // 
            this._label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label28.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label28.Location = new System.Drawing.Point(16, 620);
            this._label28.Name = "_label28";
            this._label28.Size = new System.Drawing.Size(231, 16);
            this._label28.TabIndex = 76;
            // 
            // _label29
            // 
            this._label29.AutoSize = true;
            this._label29.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label29.Location = new System.Drawing.Point(32, 204);
            this._label29.Name = "_label29";
            this._label29.Size = new System.Drawing.Size(118, 18);
            this._label29.TabIndex = 77;
            this._label29.Text = "예매정보　배경";
            // 
            // _btnPopupFontSet
            // 
            this._btnPopupFontSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnPopupFontSet.Location = new System.Drawing.Point(212, 402);
            this._btnPopupFontSet.Name = "_btnPopupFontSet";
            this._btnPopupFontSet.Size = new System.Drawing.Size(29, 21);
            this._btnPopupFontSet.TabIndex = 32;
            this._btnPopupFontSet.Text = "...";
            this._btnPopupFontSet.UseVisualStyleBackColor = true;
            this._btnPopupFontSet.Click += new System.EventHandler(this._btnPopupFontSet_Click);
            // 
            // _label30
            // 
            this._label30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label30.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label30.Location = new System.Drawing.Point(16, 540);
            this._label30.Name = "_label30";
            this._label30.Size = new System.Drawing.Size(83, 18);
            this._label30.TabIndex = 78;
            // 
            // _label31
            // 
            this._label31.AutoSize = true;
            this._label31.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label31.Location = new System.Drawing.Point(43, 508);
            this._label31.Name = "_label31";
            this._label31.Size = new System.Drawing.Size(73, 18);
            this._label31.TabIndex = 79;
            this._label31.Text = "배경 : ";
            // 
            // _chkShowNextPrevButton
            // 
            this._chkShowNextPrevButton.AutoSize = true;
            this._chkShowNextPrevButton.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkShowNextPrevButton.Location = new System.Drawing.Point(8, 140);
            this._chkShowNextPrevButton.Name = "_chkShowNextPrevButton";
            this._chkShowNextPrevButton.Size = new System.Drawing.Size(191, 22);
            this._chkShowNextPrevButton.TabIndex = 85;
            this._chkShowNextPrevButton.Text = "예매발권 전날계획 버튼";
            this._chkShowNextPrevButton.UseVisualStyleBackColor = true;
            // 
            // _btnKeyBoardBackColor
            // 
            this._btnKeyBoardBackColor.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnKeyBoardBackColor.Location = new System.Drawing.Point(212, 460);
            this._btnKeyBoardBackColor.Name = "_btnKeyBoardBackColor";
            this._btnKeyBoardBackColor.Size = new System.Drawing.Size(29, 20);
            this._btnKeyBoardBackColor.TabIndex = 82;
            this._btnKeyBoardBackColor.Text = "...";
            this._btnKeyBoardBackColor.UseVisualStyleBackColor = true;
            this._btnKeyBoardBackColor.Click += new System.EventHandler(this._btnKeyBoardBackColor_Click);
            // 
            // _label32
            // 
            this._label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label32.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label32.Location = new System.Drawing.Point(43, 403);
            this._label32.Name = "_label32";
            this._label32.Size = new System.Drawing.Size(141, 18);
            this._label32.TabIndex = 80;
            // 
            // _label33
            // 
            this._label33.AutoSize = true;
            this._label33.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label33.Location = new System.Drawing.Point(16, 492);
            this._label33.Name = "_label33";
            this._label33.Size = new System.Drawing.Size(231, 16);
            this._label33.TabIndex = 81;
            this._label33.Text = "폰트 : ";
            // 
            // _btnEtcSet
            // 
            this._btnEtcSet.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._btnEtcSet.Location = new System.Drawing.Point(212, 484);
            this._btnEtcSet.Name = "_btnEtcSet";
            this._btnEtcSet.Size = new System.Drawing.Size(29, 20);
            this._btnEtcSet.TabIndex = 91;
            this._btnEtcSet.Text = "...";
            this._btnEtcSet.UseVisualStyleBackColor = true;
            this._btnEtcSet.Click += new System.EventHandler(this._btnEtcSet_Click);
            // 
            // _label34
            // 
            this._label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._label34.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label34.Location = new System.Drawing.Point(16, 452);
            this._label34.Name = "_label34";
            this._label34.Size = new System.Drawing.Size(231, 16);
            this._label34.TabIndex = 83;
            // 
            // _label35
            // 
            this._label35.AutoSize = true;
            this._label35.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label35.Location = new System.Drawing.Point(16, 435);
            this._label35.Name = "_label35";
            this._label35.Size = new System.Drawing.Size(109, 18);
            this._label35.TabIndex = 84;
            this._label35.Text = "가상 키보드 배경";
            // 
            // _chkAutoSearch_Arrive
            // 
            this._chkAutoSearch_Arrive.AutoSize = true;
            this._chkAutoSearch_Arrive.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkAutoSearch_Arrive.Location = new System.Drawing.Point(8, 93);
            this._chkAutoSearch_Arrive.Name = "_chkAutoSearch_Arrive";
            this._chkAutoSearch_Arrive.Size = new System.Drawing.Size(186, 22);
            this._chkAutoSearch_Arrive.TabIndex = 86;
            this._chkAutoSearch_Arrive.Text = "예매발권 도착시간 순";
            this._chkAutoSearch_Arrive.UseVisualStyleBackColor = true;
            // 
            // _chkAutoPayCalcu
            // 
            this._chkAutoPayCalcu.AutoSize = true;
            this._chkAutoPayCalcu.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chkAutoPayCalcu.Location = new System.Drawing.Point(8, 191);
            this._chkAutoPayCalcu.Name = "_chkAutoPayCalcu";
            this._chkAutoPayCalcu.Size = new System.Drawing.Size(153, 22);
            this._chkAutoPayCalcu.TabIndex = 87;
            this._chkAutoPayCalcu.Text = "자동 수입금 계산";
            this._chkAutoPayCalcu.UseVisualStyleBackColor = true;
            // 
            // _rdb_NormalFont
            // 
            this._rdb_NormalFont.AutoSize = true;
            this._rdb_NormalFont.Checked = true;
            this._rdb_NormalFont.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this._rdb_NormalFont.Location = new System.Drawing.Point(32, 117);
            this._rdb_NormalFont.Name = "_rdb_NormalFont";
            this._rdb_NormalFont.Size = new System.Drawing.Size(86, 22);
            this._rdb_NormalFont.TabIndex = 5;
            this._rdb_NormalFont.TabStop = true;
            this._rdb_NormalFont.Text = "보통(5)";
            this._rdb_NormalFont.UseVisualStyleBackColor = true;
            // 
            // _rdb_VSmallFont
            // 
            this._rdb_VSmallFont.AutoSize = true;
            this._rdb_VSmallFont.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this._rdb_VSmallFont.Location = new System.Drawing.Point(144, 117);
            this._rdb_VSmallFont.Name = "_rdb_VSmallFont";
            this._rdb_VSmallFont.Size = new System.Drawing.Size(86, 22);
            this._rdb_VSmallFont.TabIndex = 6;
            this._rdb_VSmallFont.Text = "작게(3)";
            this._rdb_VSmallFont.UseVisualStyleBackColor = true;
            // 
            // _chk_SeatShareSearch
            // 
            this._chk_SeatShareSearch.AutoSize = true;
            this._chk_SeatShareSearch.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._chk_SeatShareSearch.Location = new System.Drawing.Point(8, 117);
            this._chk_SeatShareSearch.Name = "_chk_SeatShareSearch";
            this._chk_SeatShareSearch.Size = new System.Drawing.Size(18, 17);
            this._chk_SeatShareSearch.TabIndex = 88;
            this._chk_SeatShareSearch.Text = "좌석 공유 조회";
            this._chk_SeatShareSearch.UseVisualStyleBackColor = true;
            // 
            // _tb_PrinterFilterA
            // 
            this._tb_PrinterFilterA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._tb_PrinterFilterA.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._tb_PrinterFilterA.Location = new System.Drawing.Point(129, 254);
            this._tb_PrinterFilterA.Name = "_tb_PrinterFilterA";
            this._tb_PrinterFilterA.Size = new System.Drawing.Size(121, 23);
            this._tb_PrinterFilterA.TabIndex = 89;
            this._tb_PrinterFilterA.Text = "HP7600DN";
            // 
            // _label36
            // 
            this._label36.AutoSize = true;
            this._label36.BackColor = System.Drawing.Color.Transparent;
            this._label36.Font = new System.Drawing.Font("맑은 고딕", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._label36.ForeColor = System.Drawing.Color.Black;
            this._label36.Location = new System.Drawing.Point(98, 258);
            this._label36.Name = "_label36";
            this._label36.Size = new System.Drawing.Size(26, 18);
            this._label36.TabIndex = 90;
            this._label36.Text = "A :";
            // 
            // ITSChangeSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(402, 678);
            this.Controls.Add(this._label36);
            this.Controls.Add(this._tb_PrinterFilterA);
            this.Controls.Add(this._chk_SeatShareSearch);
            this.Controls.Add(this._rdb_VSmallFont);
            this.Controls.Add(this._rdb_NormalFont);
            this.Controls.Add(this._chkAutoPayCalcu);
            this.Controls.Add(this._chkAutoSearch_Arrive);
            this.Controls.Add(this._btnEtcSet);
            this.Controls.Add(this._label34);
            this.Controls.Add(this._label35);
            this.Controls.Add(this._btnKeyBoardBackColor);
            this.Controls.Add(this._label32);
            this.Controls.Add(this._label33);
            this.Controls.Add(this._chkShowNextPrevButton);
            this.Controls.Add(this._btnPopupFontSet);
            this.Controls.Add(this._label30);
            this.Controls.Add(this._label31);
            this.Controls.Add(this._btnPopupBackColorSet);
            this.Controls.Add(this._label28);
            this.Controls.Add(this._label29);
            this.Controls.Add(this._chkShowCashierButton);
            this.Controls.Add(this._chkMultiLine);
            this.Controls.Add(this._chkForceCloseProgram);
            this.Controls.Add(this._btnMenuLabelFontSet);
            this.Controls.Add(this._label26);
            this.Controls.Add(this._label27);
            this.Controls.Add(this._btnTableRowFontSet);
            this.Controls.Add(this._btnInputLabelFontSet);
            this.Controls.Add(this._btnTableHeadFontSet);
            this.Controls.Add(this._btnSatisfyFontSet);
            this.Controls.Add(this._btnBackColorSet);
            this.Controls.Add(this._btnShowInfoFontSet);
            this.Controls.Add(this._btnInputFontSet);
            this.Controls.Add(this._btnListFontSet);
            this.Controls.Add(this._btnListHeadFontSet);
            this.Controls.Add(this._btnAlertFontSet);
            this.Controls.Add(this._btnRefFontSet);
            this.Controls.Add(this._label25);
            this.Controls.Add(this._label24);
            this.Controls.Add(this._label23);
            this.Controls.Add(this._label10);
            this.Controls.Add(this._label8);
            this.Controls.Add(this._label7);
            this.Controls.Add(this._label38);
            this.Controls.Add(this._label5);
            this.Controls.Add(this._label11);
            this.Controls.Add(this._label13);
            this.Controls.Add(this._label14);
            this.Controls.Add(this._label15);
            this.Controls.Add(this._label16);
            this.Controls.Add(this._label17);
            this.Controls.Add(this._label18);
            this.Controls.Add(this._label19);
            this.Controls.Add(this._label20);
            this.Controls.Add(this._label21);
            this.Controls.Add(this._label22);
            this.Controls.Add(this._label4);
            this.Controls.Add(this._label6);
            this.Controls.Add(this._label9);
            this.Controls.Add(this._label12);
            this.Controls.Add(this._lb_PrinterSize);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._label3);
            this.Controls.Add(this._HTSPrinterSetup);
            this.Controls.Add(this._label1);
            this.Controls.Add(this._ManufactorKey);
            this.Controls.Add(this._label2);
            this.Controls.Add(this._lb_Ver);
            this.Controls.Add(this._ComportSetup);
            this.Controls.Add(this._BarCodePrintSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSChangeSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "환경설정";
            this.Load += new System.EventHandler(this.ITSChangeSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
