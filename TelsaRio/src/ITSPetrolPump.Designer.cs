namespace TelsaRio
{
    partial class ITSPetrolPump
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSPetrolPump));
            this.BankNameLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.RecieptLabel = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Server1Label = new System.Windows.Forms.Label();
            this.Server2Label = new System.Windows.Forms.Label();
            this.Server3Label = new System.Windows.Forms.Label();
            this.VehicleNoLabel = new System.Windows.Forms.Label();
            this.ThirdPartyNoIDLabel = new System.Windows.Forms.Label();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.txtReciept = new System.Windows.Forms.TextBox();
            this.txtServer3 = new System.Windows.Forms.TextBox();
            this.txtServer2 = new System.Windows.Forms.TextBox();
            this.txtServer1 = new System.Windows.Forms.TextBox();
            this.txtThirdPartyNoID = new System.Windows.Forms.TextBox();
            this.cb3rdParty = new System.Windows.Forms.ComboBox();
            this.cbSBC = new System.Windows.Forms.ComboBox();
            this.cbBank = new System.Windows.Forms.ComboBox();
            this.cbShortForm = new System.Windows.Forms.ComboBox();
            this.cbVehicleType = new System.Windows.Forms.ComboBox();
            this.txtVehRegNo = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.OCNoTxt = new System.Windows.Forms.TextBox();
            this.SGLabel = new System.Windows.Forms.Label();
            this.dtpDateTime = new System.Windows.Forms.DateTimePicker();
            this.FormTypeLabel = new System.Windows.Forms.Label();
            this.txtAgeRange = new System.Windows.Forms.TextBox();
            this.txtPrice2 = new System.Windows.Forms.TextBox();
            this.chkShowPump = new System.Windows.Forms.CheckBox();
            this.TermLabel = new System.Windows.Forms.Label();
            this.TxtTerm = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountPremium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGrossPremium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SNetPremium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SBC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbSBCPerc = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SBCAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevyAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetPremium = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NCDRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbAgeRange = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CovType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExcessProtector = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WindScreenPrem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RiotStrikePrem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PolAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarketValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbInsType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.labelYearManufacture = new System.Windows.Forms.Label();
            this.labelRateOfThirdParty = new System.Windows.Forms.Label();
            this.Server4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.chkBoxTerms = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btnCal = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BankNameLabel
            // 
            this.BankNameLabel.AutoSize = true;
            this.BankNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BankNameLabel.ForeColor = System.Drawing.Color.Yellow;
            this.BankNameLabel.Location = new System.Drawing.Point(36, 47);
            this.BankNameLabel.Name = "BankNameLabel";
            this.BankNameLabel.Size = new System.Drawing.Size(69, 13);
            this.BankNameLabel.TabIndex = 0;
            this.BankNameLabel.Text = "Bank Name :";
            // 
            // OKBtn
            // 
            this.OKBtn.ForeColor = System.Drawing.Color.Yellow;
            this.OKBtn.Location = new System.Drawing.Point(595, 395);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(91, 28);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OK_Btn_Click);
            this.OKBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            // 
            // PriceLabel
            // 
            this.PriceLabel.AutoSize = true;
            this.PriceLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PriceLabel.ForeColor = System.Drawing.Color.Yellow;
            this.PriceLabel.Location = new System.Drawing.Point(512, 45);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(35, 13);
            this.PriceLabel.TabIndex = 7;
            this.PriceLabel.Text = "Price :";
            // 
            // RecieptLabel
            // 
            this.RecieptLabel.AutoSize = true;
            this.RecieptLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RecieptLabel.ForeColor = System.Drawing.Color.Yellow;
            this.RecieptLabel.Location = new System.Drawing.Point(226, 45);
            this.RecieptLabel.Name = "RecieptLabel";
            this.RecieptLabel.Size = new System.Drawing.Size(53, 13);
            this.RecieptLabel.TabIndex = 7;
            this.RecieptLabel.Text = "Reciept :";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.ForeColor = System.Drawing.Color.Yellow;
            this.Label4.Location = new System.Drawing.Point(829, 45);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(61, 13);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Server3 :";
            this.Label4.Visible = false;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.ForeColor = System.Drawing.Color.Yellow;
            this.Label3.Location = new System.Drawing.Point(719, 45);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(61, 13);
            this.Label3.TabIndex = 7;
            this.Label3.Text = "Server2 :";
            this.Label3.Visible = false;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.ForeColor = System.Drawing.Color.Yellow;
            this.Label2.Location = new System.Drawing.Point(609, 46);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(61, 13);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Server1 :";
            this.Label2.Visible = false;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.ForeColor = System.Drawing.Color.Yellow;
            this.Label5.Location = new System.Drawing.Point(70, 100);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(36, 13);
            this.Label5.TabIndex = 11;
            this.Label5.Text = "Jf No :";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label6.ForeColor = System.Drawing.Color.Yellow;
            this.Label6.Location = new System.Drawing.Point(32, 124);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(73, 13);
            this.Label6.TabIndex = 11;
            this.Label6.Text = "Vehicle Type:";
            // 
            // Server1Label
            // 
            this.Server1Label.AutoSize = true;
            this.Server1Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Server1Label.ForeColor = System.Drawing.Color.Yellow;
            this.Server1Label.Location = new System.Drawing.Point(527, 123);
            this.Server1Label.Name = "Server1Label";
            this.Server1Label.Size = new System.Drawing.Size(90, 13);
            this.Server1Label.TabIndex = 37;
            this.Server1Label.Text = "ShortForm/SBC:";
            // 
            // Server2Label
            // 
            this.Server2Label.AutoSize = true;
            this.Server2Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Server2Label.ForeColor = System.Drawing.Color.Yellow;
            this.Server2Label.Location = new System.Drawing.Point(766, 123);
            this.Server2Label.Name = "Server2Label";
            this.Server2Label.Size = new System.Drawing.Size(35, 13);
            this.Server2Label.TabIndex = 39;
            this.Server2Label.Text = "Age :";
            // 
            // Server3Label
            // 
            this.Server3Label.AutoSize = true;
            this.Server3Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Server3Label.ForeColor = System.Drawing.Color.Yellow;
            this.Server3Label.Location = new System.Drawing.Point(829, 280);
            this.Server3Label.Name = "Server3Label";
            this.Server3Label.Size = new System.Drawing.Size(87, 13);
            this.Server3Label.TabIndex = 41;
            this.Server3Label.Text = "Discount/Prem";
            this.Server3Label.Visible = false;
            // 
            // VehicleNoLabel
            // 
            this.VehicleNoLabel.AutoSize = true;
            this.VehicleNoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VehicleNoLabel.ForeColor = System.Drawing.Color.Yellow;
            this.VehicleNoLabel.Location = new System.Drawing.Point(57, 175);
            this.VehicleNoLabel.Name = "VehicleNoLabel";
            this.VehicleNoLabel.Size = new System.Drawing.Size(54, 13);
            this.VehicleNoLabel.TabIndex = 12;
            this.VehicleNoLabel.Text = "Vehicle N";
            // 
            // ThirdPartyNoIDLabel
            // 
            this.ThirdPartyNoIDLabel.AutoSize = true;
            this.ThirdPartyNoIDLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ThirdPartyNoIDLabel.ForeColor = System.Drawing.Color.Yellow;
            this.ThirdPartyNoIDLabel.Location = new System.Drawing.Point(13, 151);
            this.ThirdPartyNoIDLabel.Name = "ThirdPartyNoIDLabel";
            this.ThirdPartyNoIDLabel.Size = new System.Drawing.Size(92, 13);
            this.ThirdPartyNoIDLabel.TabIndex = 0;
            this.ThirdPartyNoIDLabel.Text = "3rd Party/Own :";
            // 
            // txtBankName
            // 
            this.txtBankName.Enabled = false;
            this.txtBankName.Location = new System.Drawing.Point(123, 44);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(100, 20);
            this.txtBankName.TabIndex = 0;
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(560, 44);
            this.txtPrice.MaxLength = 5000;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(116, 20);
            this.txtPrice.TabIndex = 6;
            this.txtPrice.Leave += new System.EventHandler(this.txtPrice_Leave);
            this.txtPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFuel_KeyPress);
            // 
            // txtReciept
            // 
            this.txtReciept.Location = new System.Drawing.Point(280, 44);
            this.txtReciept.Name = "txtReciept";
            this.txtReciept.Size = new System.Drawing.Size(100, 20);
            this.txtReciept.TabIndex = 2;
            this.txtReciept.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            // 
            // txtServer3
            // 
            this.txtServer3.Location = new System.Drawing.Point(888, 42);
            this.txtServer3.Name = "txtServer3";
            this.txtServer3.Size = new System.Drawing.Size(116, 20);
            this.txtServer3.TabIndex = 8;
            this.txtServer3.Visible = false;
            this.txtServer3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtServer3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigitsOnly_KeyPress);
            // 
            // txtServer2
            // 
            this.txtServer2.Location = new System.Drawing.Point(776, 41);
            this.txtServer2.Name = "txtServer2";
            this.txtServer2.Size = new System.Drawing.Size(108, 20);
            this.txtServer2.TabIndex = 7;
            this.txtServer2.Visible = false;
            this.txtServer2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtServer2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigitsOnly_KeyPress);
            // 
            // txtServer1
            // 
            this.txtServer1.Location = new System.Drawing.Point(664, 40);
            this.txtServer1.Name = "txtServer1";
            this.txtServer1.Size = new System.Drawing.Size(116, 20);
            this.txtServer1.TabIndex = 6;
            this.txtServer1.Visible = false;
            this.txtServer1.TextChanged += new System.EventHandler(this.txtServer1_TextChanged);
            this.txtServer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtServer1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigitsOnly_KeyPress);
            this.txtServer1.Leave += new System.EventHandler(this.txtServer1_Leave);
            // 
            // txtThirdPartyNoID
            // 
            this.txtThirdPartyNoID.Enabled = false;
            this.txtThirdPartyNoID.Location = new System.Drawing.Point(110, 150);
            this.txtThirdPartyNoID.MaxLength = 500;
            this.txtThirdPartyNoID.Name = "txtThirdPartyNoID";
            this.txtThirdPartyNoID.Size = new System.Drawing.Size(118, 20);
            this.txtThirdPartyNoID.TabIndex = 8;
            this.txtThirdPartyNoID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtThirdPartyNoID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigitsOnly_KeyPress);
            this.txtThirdPartyNoID.Leave += new System.EventHandler(this.txtThirdPartyNoID_Leave);
            // 
            // cb3rdParty
            // 
            this.cb3rdParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3rdParty.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb3rdParty.FormattingEnabled = true;
            this.cb3rdParty.Location = new System.Drawing.Point(113, 149);
            this.cb3rdParty.Name = "cb3rdParty";
            this.cb3rdParty.Size = new System.Drawing.Size(118, 21);
            this.cb3rdParty.TabIndex = 9;
            this.cb3rdParty.DropDown += new System.EventHandler(this.cb3rdParty_DropDown);
            this.cb3rdParty.SelectedIndexChanged += new System.EventHandler(this.cb3rdParty_SelectedIndexChanged);
            this.cb3rdParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.cb3rdParty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnly_KeyPress);
            this.cb3rdParty.Leave += new System.EventHandler(this.cb3rdParty_Leave);
            // 
            // cbSBC
            // 
            this.cbSBC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSBC.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbSBC.FormattingEnabled = true;
            this.cbSBC.Items.AddRange(new object[] {
            "0",
            "10",
            "13",
            "13.5",
            "14",
            "14.5",
            "15",
            "15.5",
            "16",
            "16.5",
            "17",
            "17.5",
            "18",
            "18.5",
            "19",
            "19.5",
            "20",
            "20.5",
            "21",
            "21.5",
            "22",
            "22.5",
            "23",
            "23.5",
            "24",
            "24.5",
            "25",
            "25.5",
            "26",
            "26.5",
            "27",
            "27.5",
            "28",
            "28.5",
            "29",
            "29.5",
            "30"});
            this.cbSBC.Location = new System.Drawing.Point(601, 119);
            this.cbSBC.Name = "cbSBC";
            this.cbSBC.Size = new System.Drawing.Size(121, 21);
            this.cbSBC.TabIndex = 12;
            this.cbSBC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.cbSBC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnly_KeyPress);
            // 
            // cbBank
            // 
            this.cbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBank.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbBank.FormattingEnabled = true;
            this.cbBank.Items.AddRange(new object[] {
            "ABSA",
            "FNB",
            "Meeg/Attfield",
            "Moolman",
            "Nedbank",
            "Old Mutual",
            "Others",
            "Rand Merchant",
            "Standard Bank"});
            this.cbBank.Location = new System.Drawing.Point(7, 43);
            this.cbBank.Name = "cbBank";
            this.cbBank.Size = new System.Drawing.Size(28, 21);
            this.cbBank.TabIndex = 1;
            this.cbBank.Visible = false;
            this.cbBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.cbBank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnly_KeyPress);
            // 
            // cbShortForm
            // 
            this.cbShortForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShortForm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbShortForm.FormattingEnabled = true;
            this.cbShortForm.Location = new System.Drawing.Point(7, 43);
            this.cbShortForm.Name = "cbShortForm";
            this.cbShortForm.Size = new System.Drawing.Size(28, 21);
            this.cbShortForm.TabIndex = 2;
            this.cbShortForm.Tag = "";
            this.cbShortForm.Visible = false;
            this.cbShortForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.cbShortForm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnly_KeyPress);
            // 
            // cbVehicleType
            // 
            this.cbVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVehicleType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbVehicleType.FormattingEnabled = true;
            this.cbVehicleType.Items.AddRange(new object[] {
            "Motor Car",
            "Goods Delivery Vehicle ( Max Mass 3500 Kg )",
            "Taxi",
            "Motorcycle",
            "Intercity Bus             24 or 60 Seater",
            "Goods Delivery Vehicle (  Max Mass 3500-7000) Kg",
            "Motorbus/Private Bus                     36 Sea",
            "Goods Vehicle                          Heavy (M",
            "Trailer and Truck (semi-Trailer)  Heavy ( Max Masss )",
            "Motor Bus",
            "Machinery and Tools",
            "Licensed for Removal of Dang Goods",
            "Mobile Plant and Tools",
            "Personal Cover",
            "Goods Vehicle Trailer",
            "Transport of explosives",
            "Bell/Grader",
            "TLB",
            "Combi",
            "Wonder Bag Tipper",
            "Impala",
            "Sonora",
            "Motorcar",
            "Motor Car",
            "Motor Car",
            "Motor Car",
            "Motor Car",
            "Intercity Bus 24 or 60 Seater",
            "Motor Bus",
            "TLB",
            "Wonder Bag Tipper",
            "Goods Delivery Vehicle (  Max Mass 3500-7000) Kg",
            "Goods Vehicle             Heavy (Max Mass 16 Tons)",
            "Trailer and Truck (semi-Trailer)    Heavy ( Max Mass )"});
            this.cbVehicleType.Location = new System.Drawing.Point(108, 122);
            this.cbVehicleType.Name = "cbVehicleType";
            this.cbVehicleType.Size = new System.Drawing.Size(364, 21);
            this.cbVehicleType.TabIndex = 5;
            this.cbVehicleType.SelectedValueChanged += new System.EventHandler(this.cbVehicleType_SelectedValueChanged);
            this.cbVehicleType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbVehicleType_KeyDown);
            this.cbVehicleType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnly_KeyPress);
            // 
            // txtVehRegNo
            // 
            this.txtVehRegNo.Enabled = false;
            this.txtVehRegNo.Location = new System.Drawing.Point(110, 177);
            this.txtVehRegNo.Name = "txtVehRegNo";
            this.txtVehRegNo.Size = new System.Drawing.Size(118, 20);
            this.txtVehRegNo.TabIndex = 9;
            this.txtVehRegNo.Visible = false;
            this.txtVehRegNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            this.txtVehRegNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CharacterOnly_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(716, 98);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 64);
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(708, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 48;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.ForeColor = System.Drawing.Color.Yellow;
            this.Label7.Location = new System.Drawing.Point(528, 98);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(69, 13);
            this.Label7.TabIndex = 52;
            this.Label7.Text = "LOC Number:";
            this.Label7.Visible = false;
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.Yellow;
            this.button1.Location = new System.Drawing.Point(825, 395);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(117, 28);
            this.button1.TabIndex = 10;
            this.button1.Text = "View OC";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OC_Btn_Click);
            // 
            // OCNoTxt
            // 
            this.OCNoTxt.Location = new System.Drawing.Point(750, 95);
            this.OCNoTxt.Name = "OCNoTxt";
            this.OCNoTxt.Size = new System.Drawing.Size(222, 20);
            this.OCNoTxt.TabIndex = 54;
            this.OCNoTxt.Visible = false;
            // 
            // SGLabel
            // 
            this.SGLabel.AutoSize = true;
            this.SGLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SGLabel.ForeColor = System.Drawing.Color.Yellow;
            this.SGLabel.Location = new System.Drawing.Point(823, 17);
            this.SGLabel.Name = "SGLabel";
            this.SGLabel.Size = new System.Drawing.Size(110, 13);
            this.SGLabel.TabIndex = 55;
            this.SGLabel.Text = "Sales Rep  Name :";
            // 
            // dtpDateTime
            // 
            this.dtpDateTime.CustomFormat = "yyyy-MM-dd";
            this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTime.Location = new System.Drawing.Point(600, 42);
            this.dtpDateTime.Name = "dtpDateTime";
            this.dtpDateTime.Size = new System.Drawing.Size(98, 20);
            this.dtpDateTime.TabIndex = 56;
            this.dtpDateTime.ValueChanged += new System.EventHandler(this.dtpDateTime_ValueChanged);
            this.dtpDateTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVarField_KeyDown);
            // 
            // FormTypeLabel
            // 
            this.FormTypeLabel.AutoSize = true;
            this.FormTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormTypeLabel.ForeColor = System.Drawing.Color.Yellow;
            this.FormTypeLabel.Location = new System.Drawing.Point(7, 17);
            this.FormTypeLabel.Name = "FormTypeLabel";
            this.FormTypeLabel.Size = new System.Drawing.Size(94, 13);
            this.FormTypeLabel.TabIndex = 57;
            this.FormTypeLabel.Text = "Motor Insurance";
            // 
            // txtAgeRange
            // 
            this.txtAgeRange.Location = new System.Drawing.Point(833, 122);
            this.txtAgeRange.Name = "txtAgeRange";
            this.txtAgeRange.Size = new System.Drawing.Size(111, 20);
            this.txtAgeRange.TabIndex = 13;
            this.txtAgeRange.TextChanged += new System.EventHandler(this.txtAgeRange_TextChanged);
            // 
            // txtPrice2
            // 
            this.txtPrice2.Location = new System.Drawing.Point(560, 42);
            this.txtPrice2.Name = "txtPrice2";
            this.txtPrice2.Size = new System.Drawing.Size(116, 20);
            this.txtPrice2.TabIndex = 13;
            this.txtPrice2.Visible = false;
            // 
            // chkShowPump
            // 
            this.chkShowPump.AutoSize = true;
            this.chkShowPump.Location = new System.Drawing.Point(728, 42);
            this.chkShowPump.Name = "chkShowPump";
            this.chkShowPump.Size = new System.Drawing.Size(95, 17);
            this.chkShowPump.TabIndex = 15;
            this.chkShowPump.Text = "Show Details";
            this.chkShowPump.UseVisualStyleBackColor = true;
            this.chkShowPump.CheckedChanged += new System.EventHandler(this.chkShowPump_CheckedChanged);
            // 
            // TermLabel
            // 
            this.TermLabel.AutoSize = true;
            this.TermLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TermLabel.ForeColor = System.Drawing.Color.Yellow;
            this.TermLabel.Location = new System.Drawing.Point(73, 72);
            this.TermLabel.Name = "TermLabel";
            this.TermLabel.Size = new System.Drawing.Size(33, 13);
            this.TermLabel.TabIndex = 11;
            this.TermLabel.Text = "Term:";
            // 
            // TxtTerm
            // 
            this.TxtTerm.Location = new System.Drawing.Point(189, 68);
            this.TxtTerm.Name = "TxtTerm";
            this.TxtTerm.Size = new System.Drawing.Size(281, 20);
            this.TxtTerm.TabIndex = 3;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.sel,
            this.Price,
            this.DiscountPremium,
            this.SGrossPremium,
            this.SNetPremium,
            this.SBC,
            this.cbSBCPerc,
            this.SBCAmt,
            this.Vat,
            this.LevyAmt,
            this.NetPremium,
            this.NCDRate,
            this.cbAgeRange,
            this.CovType,
            this.ExcessProtector,
            this.WindScreenPrem,
            this.RiotStrikePrem,
            this.PolAmount,
            this.MarketValue,
            this.cbInsType,
            this.Server4});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1000, 355);
            this.dataGridView1.TabIndex = 53;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "IndexId";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.Width = 40;
            // 
            // sel
            // 
            this.sel.DataPropertyName = "IsChecked";
            this.sel.HeaderText = "Sel";
            this.sel.Name = "sel";
            this.sel.Width = 40;
            // 
            // Price
            // 
            this.Price.DataPropertyName = "Price";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Red;
            this.Price.DefaultCellStyle = dataGridViewCellStyle1;
            this.Price.HeaderText = "Sum Insured";
            this.Price.Name = "Price";
            this.Price.Width = 110;
            // 
            // DiscountPremium
            // 
            this.DiscountPremium.DataPropertyName = "DiscountPremium";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Red;
            this.DiscountPremium.DefaultCellStyle = dataGridViewCellStyle2;
            this.DiscountPremium.Frozen = true;
            this.DiscountPremium.HeaderText = "Gross Premium";
            this.DiscountPremium.Name = "DiscountPremium";
            this.DiscountPremium.Width = 110;
            // 
            // SGrossPremium
            // 
            this.SGrossPremium.DataPropertyName = "SGrossPremium";
            this.SGrossPremium.HeaderText = "Stamp Premium";
            this.SGrossPremium.Name = "SGrossPremium";
            this.SGrossPremium.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SGrossPremium.Width = 120;
            // 
            // SNetPremium
            // 
            this.SNetPremium.DataPropertyName = "SNetPremium";
            this.SNetPremium.HeaderText = "SNet Premium";
            this.SNetPremium.Name = "SNetPremium";
            this.SNetPremium.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SNetPremium.Width = 120;
            // 
            // SBC
            // 
            this.SBC.DataPropertyName = "StampBandAmt";
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.SBC.DefaultCellStyle = dataGridViewCellStyle3;
            this.SBC.HeaderText = "Stamp Amt";
            this.SBC.Name = "SBC";
            this.SBC.Visible = false;
            this.SBC.Width = 80;
            // 
            // cbSBCPerc
            // 
            this.cbSBCPerc.DataPropertyName = "SBCPerc";
            this.cbSBCPerc.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.cbSBCPerc.HeaderText = "SBC Perc";
            this.cbSBCPerc.Name = "cbSBCPerc";
            this.cbSBCPerc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cbSBCPerc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.cbSBCPerc.Width = 80;
            // 
            // SBCAmt
            // 
            this.SBCAmt.DataPropertyName = "SBCAmt";
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.SBCAmt.DefaultCellStyle = dataGridViewCellStyle4;
            this.SBCAmt.HeaderText = "SBC Amt";
            this.SBCAmt.Name = "SBCAmt";
            this.SBCAmt.Width = 80;
            // 
            // Vat
            // 
            this.Vat.DataPropertyName = "Vat";
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.Vat.DefaultCellStyle = dataGridViewCellStyle5;
            this.Vat.HeaderText = "Vat";
            this.Vat.Name = "Vat";
            this.Vat.Width = 80;
            // 
            // LevyAmt
            // 
            this.LevyAmt.DataPropertyName = "LevyAmt";
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.LevyAmt.DefaultCellStyle = dataGridViewCellStyle6;
            this.LevyAmt.HeaderText = "Levy";
            this.LevyAmt.Name = "LevyAmt";
            this.LevyAmt.Width = 80;
            // 
            // NetPremium
            // 
            this.NetPremium.DataPropertyName = "NetPremium";
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = null;
            this.NetPremium.DefaultCellStyle = dataGridViewCellStyle7;
            this.NetPremium.HeaderText = "Net Premium";
            this.NetPremium.Name = "NetPremium";
            this.NetPremium.Width = 100;
            // 
            // NCDRate
            // 
            this.NCDRate.DataPropertyName = "NCDRate";
            this.NCDRate.HeaderText = "NCD";
            this.NCDRate.Name = "NCDRate";
            this.NCDRate.Visible = false;
            this.NCDRate.Width = 50;
            // 
            // cbAgeRange
            // 
            this.cbAgeRange.DataPropertyName = "Duration";
            this.cbAgeRange.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.cbAgeRange.HeaderText = "Age Range";
            this.cbAgeRange.Name = "cbAgeRange";
            this.cbAgeRange.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cbAgeRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.cbAgeRange.Width = 120;
            // 
            // CovType
            // 
            this.CovType.DataPropertyName = "CovType";
            this.CovType.HeaderText = "Covtype";
            this.CovType.Name = "CovType";
            this.CovType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CovType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CovType.Width = 190;
            // 
            // ExcessProtector
            // 
            this.ExcessProtector.DataPropertyName = "ExcessProtectorPrem";
            this.ExcessProtector.HeaderText = "Excess Prem";
            this.ExcessProtector.Name = "ExcessProtector";
            this.ExcessProtector.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ExcessProtector.Width = 100;
            // 
            // WindScreenPrem
            // 
            this.WindScreenPrem.DataPropertyName = "WindScreenPrem";
            this.WindScreenPrem.HeaderText = "Windscreen Prem";
            this.WindScreenPrem.Name = "WindScreenPrem";
            this.WindScreenPrem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.WindScreenPrem.Width = 110;
            // 
            // RiotStrikePrem
            // 
            this.RiotStrikePrem.DataPropertyName = "RiotStrikePrem";
            this.RiotStrikePrem.HeaderText = "Riot And Strike Prem";
            this.RiotStrikePrem.Name = "RiotStrikePrem";
            this.RiotStrikePrem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RiotStrikePrem.Width = 110;
            // 
            // PolAmount
            // 
            this.PolAmount.DataPropertyName = "PolAmount";
            this.PolAmount.HeaderText = "Pol Amount";
            this.PolAmount.Name = "PolAmount";
            // 
            // MarketValue
            // 
            this.MarketValue.DataPropertyName = "MarketValue";
            this.MarketValue.HeaderText = "Market Value";
            this.MarketValue.Name = "MarketValue";
            this.MarketValue.Visible = false;
            // 
            // cbInsType
            // 
            this.cbInsType.DataPropertyName = "InsType";
            this.cbInsType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.cbInsType.HeaderText = "Ben Split";
            this.cbInsType.Name = "cbInsType";
            this.cbInsType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cbInsType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.cbInsType.Width = 110;
            // 
            // labelYearManufacture
            // 
            this.labelYearManufacture.AutoSize = true;
            this.labelYearManufacture.ForeColor = System.Drawing.Color.Red;
            this.labelYearManufacture.Location = new System.Drawing.Point(623, 27);
            this.labelYearManufacture.Name = "labelYearManufacture";
            this.labelYearManufacture.Size = new System.Drawing.Size(358, 13);
            this.labelYearManufacture.TabIndex = 58;
            this.labelYearManufacture.Text = "Kestrel Cover does not  deal on vehicles manufactured before Year of 1990  !!!";
            this.labelYearManufacture.Visible = false;
            // 
            // labelRateOfThirdParty
            // 
            this.labelRateOfThirdParty.AutoSize = true;
            this.labelRateOfThirdParty.ForeColor = System.Drawing.Color.Yellow;
            this.labelRateOfThirdParty.Location = new System.Drawing.Point(291, 279);
            this.labelRateOfThirdParty.Name = "labelRateOfThirdParty";
            this.labelRateOfThirdParty.Size = new System.Drawing.Size(199, 13);
            this.labelRateOfThirdParty.TabIndex = 59;
            this.labelRateOfThirdParty.Text = "LabelRate of  ThirdParty ....................";
            // 
            // Server4
            // 
            this.Server4.DataPropertyName = "Server6";
            this.Server4.HeaderText = "Basic Prem";
            this.Server4.Name = "Server4";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.chkBoxTerms);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.btnCal);
            this.panel1.Controls.Add(this.SGLabel);
            this.panel1.Controls.Add(this.txtPrice2);
            this.panel1.Controls.Add(this.cbVehicleType);
            this.panel1.Controls.Add(this.BankNameLabel);
            this.panel1.Controls.Add(this.FormTypeLabel);
            this.panel1.Controls.Add(this.cb3rdParty);
            this.panel1.Controls.Add(this.OKBtn);
            this.panel1.Controls.Add(this.dtpDateTime);
            this.panel1.Controls.Add(this.PriceLabel);
            this.panel1.Controls.Add(this.RecieptLabel);
            this.panel1.Controls.Add(this.Label4);
            this.panel1.Controls.Add(this.Label3);
            this.panel1.Controls.Add(this.Label2);
            this.panel1.Controls.Add(this.Label5);
            this.panel1.Controls.Add(this.Label6);
            this.panel1.Controls.Add(this.Server1Label);
            this.panel1.Controls.Add(this.Server2Label);
            this.panel1.Controls.Add(this.Server3Label);
            this.panel1.Controls.Add(this.VehicleNoLabel);
            this.panel1.Controls.Add(this.ThirdPartyNoIDLabel);
            this.panel1.Controls.Add(this.OCNoTxt);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.Label7);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.txtThirdPartyNoID);
            this.panel1.Controls.Add(this.txtBankName);
            this.panel1.Controls.Add(this.txtReciept);
            this.panel1.Controls.Add(this.txtPrice);
            this.panel1.Controls.Add(this.txtServer3);
            this.panel1.Controls.Add(this.txtServer1);
            this.panel1.Controls.Add(this.txtServer2);
            this.panel1.Controls.Add(this.txtAgeRange);
            this.panel1.Controls.Add(this.cbBank);
            this.panel1.Controls.Add(this.cbSBC);
            this.panel1.Controls.Add(this.cbShortForm);
            this.panel1.Controls.Add(this.txtVehRegNo);
            this.panel1.Controls.Add(this.labelRateOfThirdParty);
            this.panel1.Controls.Add(this.labelYearManufacture);
            this.panel1.Controls.Add(this.chkShowPump);
            this.panel1.Controls.Add(this.TxtTerm);
            this.panel1.Controls.Add(this.TermLabel);
            this.panel1.Location = new System.Drawing.Point(1, 358);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(991, 431);
            this.panel1.TabIndex = 60;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Yellow;
            this.label26.Location = new System.Drawing.Point(744, 67);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(206, 13);
            this.label26.TabIndex = 72;
            this.label26.Text = "Terms and Conditions Compulsory ";
            // 
            // chkBoxTerms
            // 
            this.chkBoxTerms.AutoSize = true;
            this.chkBoxTerms.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxTerms.FlatAppearance.BorderColor = System.Drawing.Color.Transparent;
            this.chkBoxTerms.Location = new System.Drawing.Point(952, 68);
            this.chkBoxTerms.Name = "chkBoxTerms";
            this.chkBoxTerms.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.chkBoxTerms.Size = new System.Drawing.Size(37, 17);
            this.chkBoxTerms.TabIndex = 14;
            this.chkBoxTerms.Text = "OK";
            this.chkBoxTerms.UseVisualStyleBackColor = false;
            this.chkBoxTerms.CheckedChanged += new System.EventHandler(this.chkBoxTerms_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Yellow;
            this.label23.Location = new System.Drawing.Point(174, 14);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(75, 13);
            this.label23.TabIndex = 64;
            this.label23.Text = "Client Name:";
            this.label23.Visible = false;
            // 
            // btnCal
            // 
            this.btnCal.ForeColor = System.Drawing.Color.Red;
            this.btnCal.Location = new System.Drawing.Point(17, 1);
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(107, 28);
            this.btnCal.TabIndex = 65;
            this.btnCal.Text = "Actuals";
            this.btnCal.UseVisualStyleBackColor = true;
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ForeColor = System.Drawing.Color.Red;
            this.btnEdit.Location = new System.Drawing.Point(66, 395);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(155, 28);
            this.btnEdit.TabIndex = 66;
            this.btnEdit.Text = "ViewPrintOnlynt";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // ITSPetrolPump
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(999, 788);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ITSPetrolPump";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ITSMotor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ITSPetrolPump_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ITSPetrolPump_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label BankNameLabel;
        private System.Windows.Forms.Label PriceLabel;
        private System.Windows.Forms.Label RecieptLabel;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Server1Label;
        private System.Windows.Forms.Label Server2Label;
        private System.Windows.Forms.Label Server3Label;
        private System.Windows.Forms.Label VehicleNoLabel;
        private System.Windows.Forms.Label ThirdPartyNoIDLabel;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.TextBox txtReciept;
        internal System.Windows.Forms.TextBox txtServer3;
        internal System.Windows.Forms.TextBox txtServer2;
        internal System.Windows.Forms.TextBox txtServer1;
        private System.Windows.Forms.TextBox txtThirdPartyNoID;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.ComboBox cb3rdParty;
        private System.Windows.Forms.ComboBox cbSBC;
        private System.Windows.Forms.ComboBox cbBank;
        private System.Windows.Forms.ComboBox cbShortForm;
        private System.Windows.Forms.ComboBox cbVehicleType;
        internal System.Windows.Forms.TextBox txtVehRegNo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.TextBox OCNoTxt;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label SGLabel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDateTime;
        private System.Windows.Forms.Label FormTypeLabel;
        private System.Windows.Forms.TextBox txtAgeRange;
        private System.Windows.Forms.TextBox txtPrice2;
        private System.Windows.Forms.CheckBox chkShowPump;
        private System.Windows.Forms.Label TermLabel;
        private System.Windows.Forms.TextBox TxtTerm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn sel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscountPremium;
        private System.Windows.Forms.DataGridViewTextBoxColumn SGrossPremium;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNetPremium;
        private System.Windows.Forms.DataGridViewTextBoxColumn SBC;
        private System.Windows.Forms.DataGridViewComboBoxColumn cbSBCPerc;
        private System.Windows.Forms.DataGridViewTextBoxColumn SBCAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevyAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetPremium;
        private System.Windows.Forms.DataGridViewTextBoxColumn NCDRate;
        private System.Windows.Forms.DataGridViewComboBoxColumn cbAgeRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn CovType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExcessProtector;
        private System.Windows.Forms.DataGridViewTextBoxColumn WindScreenPrem;
        private System.Windows.Forms.DataGridViewTextBoxColumn RiotStrikePrem;
        private System.Windows.Forms.DataGridViewTextBoxColumn PolAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn MarketValue;
        private System.Windows.Forms.DataGridViewComboBoxColumn cbInsType;
        private System.Windows.Forms.Label labelYearManufacture;
        private System.Windows.Forms.Label labelRateOfThirdParty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Server4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkBoxTerms;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnCal;
    }
}
