using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// The fuel entry window's constructor, controls and fields, which no file of the project holds
    /// (its designer file is another program's window): named and typed as its code uses them.
    /// </summary>
    public partial class ITSPetrolPump : Form
    {
        private IContainer c07526ae4f4ed817167a84f1216e2b29c = null;
        private Panel c8cf790fda6668bee4256f82e680654d4;
        private Label caba6d854a914f962709ff0113d21b89d;
        private ComboBox cf9e5687aac37a587abed879216a3a974;
        private ComboBox ce86cd07bab4cd690dca668fb2a9abb97;
        private ComboBox cf1197c2cc7f8e80bacf19fde99aea91d;
        private ComboBox cf35a6e802376bd64b2128941ebe08be9;
        private ComboBox c1fc5c75ee670122000860211f4e9f645;
        private TextBox c160d81eb10d5740efe1b647718dd9917;
        private TextBox cac9f058c7530e298c71830c21bb80d3d;
        private TextBox c358511ed7d67375bfbba6fe180ce101c;
        private TextBox cff042861e68966b22a31f035e512c37b;
        private TextBox c2c69e6f4229a6615e36a53be03e5665c;
        private TextBox c20489d08181bde7ea13ab2d240cdf2c7;
        private DateTimePicker cce88919ed4f00885a1d13d24760b6b9e;
        private TextBox c3db5319d9507908e6ab3e8bcbbf0d02c;
        private TextBox c61af56a6b8618f8760625f17e73ef910;
        private TextBox c89f10f1b841f30dc1210766aa9d55f8a;
        private TextBox c2f21d651b99c93cf58dbb31a131f12eb;
        private TextBox c09f37c6e62ada3f1fdf73cbbdbb3308c;
        private Label ca8bde984cd0fc2052d2fac10e9f43b3f;
        private TextBox cf3939b88ef136a8e153d9aedc3aca82b;
        private CheckBox cc165b0b414c2e9d0f448bece2e478dd7;
        private Button c5e88dd4009c1a42974db845c68cc3b20;
        private Button c9217bc6fefe77799acd3d304d04142ce;
        private Button cfb282f29944f718adc2dec0957ae9cde;
        private Button c2abc0cd7ad6f167bbe049e621e5e0329;
        private CheckBox c7f8f3429e4654b651589363829996e83;
        private Label cb73e9a18256d73dc5eff725bdde1bc02;
        private PictureBox cff120ce10bcaa44da29532f1aa4fd1cc;
        private TextBox ca316e3f1684328f2c9919e0a52dba92a;
        private DataGridView c284bdb63f51de879cd3f8fafc1c2d1f2;
        private DataGridViewTextBoxColumn c358de141640ead38123f360be4953b71;
        private DataGridViewCheckBoxColumn ce25940008d6d4790ab35779dae0a9e67;
        private DataGridViewTextBoxColumn c4f8bb8d23fe024eb8d5ff7696a92c2fa;
        private DataGridViewComboBoxColumn ce40653b81e9e7285b93b789b807d8891;
        private DataGridViewComboBoxColumn c3cfc65247b2571b31662dcd593212118;
        private BackgroundWorker c2cc0091c5d255e5122e4dc5389d0d15d;
        private BackgroundWorker ceafc81d9fcf04e2e2dc4da3d1e0ca0ca;
        private BackgroundWorker backgroundWorkerSelect;
        private BackgroundWorker backgroundWorkerDate;
        private BackgroundWorker backgroundWorkerInsert;
        private TextBox txtSearch;
        private ComboBox cboPetrolPumpUserName;
        private Label lblBusCount;
        private Label lblLitersFilled;
        private CheckBox chkDate;
        private TextBox txtCurDate;

        private DataTable cee91cb9555b0fe34a54c2ce10e93dc21 = new DataTable();
        private DataTable c93e34ca58de7b1d99fc90717825715a7 = new DataTable();
        private DataTable c3981f61a6094300d699189b90822a8ce = new DataTable();
        private DataTable cae59eccc33e485790aca149a9950fcbf = new DataTable();
        private DataTable dtAllBusNumber = new DataTable();
        private bool c85d160697eb0f0b87f820a1b8eb3037a;
        private int Driver1ID, Driver2ID, RM_RouteID, RT_RouteTimeID, BS_ScheduleID;
        private DateTime ScheduleDate;

        public ITSPetrolPump()
        {
            InitializeComponent();
            cae59eccc33e485790aca149a9950fcbf.Columns.Add("CityName");
        }

        /// <summary>Saves the entry through the insert worker, which rebinds the grid with the day's entries.</summary>
        private void c8744816c5bd75f88aa00673343639057(Prop_FuelDetail Property)
        {
            backgroundWorkerInsert.RunWorkerAsync(Property);
        }

        /// <summary>The average of the entry: kilometres run (the trip difference) per litre filled.</summary>
        private void cc01ffa9d9179eef72590b9084daec225(object sender, EventArgs e)
        {
            double liters = AppShared.ConvertToDouble(c3db5319d9507908e6ab3e8bcbbf0d02c.Text.Trim());
            double diff = AppShared.ConvertToDouble(c2c69e6f4229a6615e36a53be03e5665c.Text.Trim());
            c2f21d651b99c93cf58dbb31a131f12eb.Text = liters > 0 ? Math.Round(diff / liters, 2).ToString() : "0";
        }

        /// <summary>Loads the pump and route lists, sets the form for a new entry and loads the day's list (called from Load).</summary>
        private void ErrorBinder()
        {
            FetchPetrolPumpDetails(this, null);
            SelectRouteMaster(this, null);
            AddNewRow();
            c2cc0091c5d255e5122e4dc5389d0d15d.RunWorkerAsync();
        }

        private void InitializeComponent()
        {
            this.c07526ae4f4ed817167a84f1216e2b29c = new Container();
            this.c8cf790fda6668bee4256f82e680654d4 = new Panel();
            this.caba6d854a914f962709ff0113d21b89d = new Label();
            this.cf9e5687aac37a587abed879216a3a974 = new ComboBox();
            this.ce86cd07bab4cd690dca668fb2a9abb97 = new ComboBox();
            this.cf1197c2cc7f8e80bacf19fde99aea91d = new ComboBox();
            this.cf35a6e802376bd64b2128941ebe08be9 = new ComboBox();
            this.c1fc5c75ee670122000860211f4e9f645 = new ComboBox();
            this.c160d81eb10d5740efe1b647718dd9917 = new TextBox();
            this.cac9f058c7530e298c71830c21bb80d3d = new TextBox();
            this.c358511ed7d67375bfbba6fe180ce101c = new TextBox();
            this.cff042861e68966b22a31f035e512c37b = new TextBox();
            this.c2c69e6f4229a6615e36a53be03e5665c = new TextBox();
            this.c20489d08181bde7ea13ab2d240cdf2c7 = new TextBox();
            this.cce88919ed4f00885a1d13d24760b6b9e = new DateTimePicker();
            this.c3db5319d9507908e6ab3e8bcbbf0d02c = new TextBox();
            this.c61af56a6b8618f8760625f17e73ef910 = new TextBox();
            this.c89f10f1b841f30dc1210766aa9d55f8a = new TextBox();
            this.c2f21d651b99c93cf58dbb31a131f12eb = new TextBox();
            this.c09f37c6e62ada3f1fdf73cbbdbb3308c = new TextBox();
            this.ca8bde984cd0fc2052d2fac10e9f43b3f = new Label();
            this.cf3939b88ef136a8e153d9aedc3aca82b = new TextBox();
            this.cc165b0b414c2e9d0f448bece2e478dd7 = new CheckBox();
            this.c5e88dd4009c1a42974db845c68cc3b20 = new Button();
            this.c9217bc6fefe77799acd3d304d04142ce = new Button();
            this.cfb282f29944f718adc2dec0957ae9cde = new Button();
            this.c2abc0cd7ad6f167bbe049e621e5e0329 = new Button();
            this.c7f8f3429e4654b651589363829996e83 = new CheckBox();
            this.cb73e9a18256d73dc5eff725bdde1bc02 = new Label();
            this.cff120ce10bcaa44da29532f1aa4fd1cc = new PictureBox();
            this.ca316e3f1684328f2c9919e0a52dba92a = new TextBox();
            this.c284bdb63f51de879cd3f8fafc1c2d1f2 = new DataGridView();
            this.c358de141640ead38123f360be4953b71 = new DataGridViewTextBoxColumn();
            this.ce25940008d6d4790ab35779dae0a9e67 = new DataGridViewCheckBoxColumn();
            this.c4f8bb8d23fe024eb8d5ff7696a92c2fa = new DataGridViewTextBoxColumn();
            this.ce40653b81e9e7285b93b789b807d8891 = new DataGridViewComboBoxColumn();
            this.c3cfc65247b2571b31662dcd593212118 = new DataGridViewComboBoxColumn();
            this.c2cc0091c5d255e5122e4dc5389d0d15d = new BackgroundWorker();
            this.ceafc81d9fcf04e2e2dc4da3d1e0ca0ca = new BackgroundWorker();
            this.backgroundWorkerSelect = new BackgroundWorker();
            this.backgroundWorkerDate = new BackgroundWorker();
            this.backgroundWorkerInsert = new BackgroundWorker();
            this.txtSearch = new TextBox();
            this.cboPetrolPumpUserName = new ComboBox();
            this.lblBusCount = new Label();
            this.lblLitersFilled = new Label();
            this.chkDate = new CheckBox();
            this.txtCurDate = new TextBox();
            ((ISupportInitialize)(this.c284bdb63f51de879cd3f8fafc1c2d1f2)).BeginInit();
            this.c8cf790fda6668bee4256f82e680654d4.SuspendLayout();
            this.SuspendLayout();
            // header and entry panel: a label over each field, in rows of six
            this.caba6d854a914f962709ff0113d21b89d.Text = "Petrol Pump";
            this.caba6d854a914f962709ff0113d21b89d.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.caba6d854a914f962709ff0113d21b89d.Location = new Point(8, 4);
            this.caba6d854a914f962709ff0113d21b89d.AutoSize = true;
            this.c8cf790fda6668bee4256f82e680654d4.Controls.Add(this.caba6d854a914f962709ff0113d21b89d);
            this.cf35a6e802376bd64b2128941ebe08be9.Tag = "ROUTE";
            this.cac9f058c7530e298c71830c21bb80d3d.Text = "1";
            this.cf3939b88ef136a8e153d9aedc3aca82b.Visible = false;
            this.ca8bde984cd0fc2052d2fac10e9f43b3f.Visible = false;
            this.cce88919ed4f00885a1d13d24760b6b9e.Format = DateTimePickerFormat.Custom;
            this.cce88919ed4f00885a1d13d24760b6b9e.CustomFormat = "dd-MM-yyyy";
            Control[] fields = {
                this.cf9e5687aac37a587abed879216a3a974, this.ce86cd07bab4cd690dca668fb2a9abb97, this.cf1197c2cc7f8e80bacf19fde99aea91d,
                this.cf35a6e802376bd64b2128941ebe08be9, this.c1fc5c75ee670122000860211f4e9f645, this.c160d81eb10d5740efe1b647718dd9917,
                this.cac9f058c7530e298c71830c21bb80d3d, this.cff042861e68966b22a31f035e512c37b, this.c358511ed7d67375bfbba6fe180ce101c,
                this.c2c69e6f4229a6615e36a53be03e5665c, this.c20489d08181bde7ea13ab2d240cdf2c7, this.cce88919ed4f00885a1d13d24760b6b9e,
                this.c3db5319d9507908e6ab3e8bcbbf0d02c, this.c61af56a6b8618f8760625f17e73ef910, this.c89f10f1b841f30dc1210766aa9d55f8a,
                this.c2f21d651b99c93cf58dbb31a131f12eb, this.c09f37c6e62ada3f1fdf73cbbdbb3308c, this.cf3939b88ef136a8e153d9aedc3aca82b };
            string[] captions = { "Bus No", "Pump City", "Petrol Pump", "Route", "City", "Driver / Route",
                "Trip", "Last KM", "Current KM", "Trip Diff", "Bill No", "Bill Date",
                "Fuel Ltr", "Rate", "Amount", "Average", "Remarks", "Other Route Remarks" };
            for (int i = 0; i < fields.Length; i++)
            {
                Label caption = (fields[i] == this.cf3939b88ef136a8e153d9aedc3aca82b) ? this.ca8bde984cd0fc2052d2fac10e9f43b3f : new Label();
                caption.Text = captions[i];
                caption.AutoSize = true;
                caption.Location = new Point(8 + (i % 6) * 170, 32 + (i / 6) * 48);
                fields[i].Location = new Point(8 + (i % 6) * 170, 48 + (i / 6) * 48);
                fields[i].Size = new Size(160, 21);
                fields[i].Name = fields[i].GetType().Name.Substring(0, 3).ToLower() + i;
                this.c8cf790fda6668bee4256f82e680654d4.Controls.Add(caption);
                this.c8cf790fda6668bee4256f82e680654d4.Controls.Add(fields[i]);
                fields[i].KeyDown += new KeyEventHandler(this.c10630e7f2528e8261c4ee683a9292c90);
                if (fields[i] is ComboBox)
                {
                    ((ComboBox)fields[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                    ((ComboBox)fields[i]).DropDown += new EventHandler(this.ComboBox_DropDown);
                }
            }
            // the code compares some controls by their names (c10630e7f2528e8261c4ee683a9292c90)
            this.c358511ed7d67375bfbba6fe180ce101c.Name = "c358511ed7d67375bfbba6fe180ce101c";
            this.cff042861e68966b22a31f035e512c37b.Name = "cff042861e68966b22a31f035e512c37b";
            this.cce88919ed4f00885a1d13d24760b6b9e.Name = "dtpBillDate";
            this.cf9e5687aac37a587abed879216a3a974.Name = "cboBusNumber";
            this.cf1197c2cc7f8e80bacf19fde99aea91d.Name = "cboPetrolPump";
            this.ce86cd07bab4cd690dca668fb2a9abb97.Name = "cboPetrolPumpCity";
            this.cf35a6e802376bd64b2128941ebe08be9.Name = "cboPetrolPumpRoute";
            this.cboPetrolPumpUserName.Name = "cboPetrolPumpUserName";
            this.cf9e5687aac37a587abed879216a3a974.SelectedIndexChanged += new EventHandler(this.CmbRoute_SelectedIndexChanged);
            this.cf9e5687aac37a587abed879216a3a974.SelectionChangeCommitted += new EventHandler(this.c37fd1582e6b9c57fbcd2db8976577c65);
            this.cf9e5687aac37a587abed879216a3a974.KeyPress += new KeyPressEventHandler(this.ca9015b7e12931fdb244a0786da56572d);
            this.cf1197c2cc7f8e80bacf19fde99aea91d.KeyPress += new KeyPressEventHandler(this.ca9015b7e12931fdb244a0786da56572d);
            this.ce86cd07bab4cd690dca668fb2a9abb97.KeyPress += new KeyPressEventHandler(this.ca9015b7e12931fdb244a0786da56572d);
            this.ce86cd07bab4cd690dca668fb2a9abb97.SelectionChangeCommitted += new EventHandler(this.PetrolPumpFilter_Changed);
            this.cf35a6e802376bd64b2128941ebe08be9.DropDown += new EventHandler(this.ParentComboBox_DropDown);
            this.c358511ed7d67375bfbba6fe180ce101c.Leave += new EventHandler(this.ca517c0169b9c8b8dbf414cbf0ea3cae3);
            this.c358511ed7d67375bfbba6fe180ce101c.KeyPress += new KeyPressEventHandler(this.c9484ff09c878a5bb98112868c62e2c7c);
            this.c3db5319d9507908e6ab3e8bcbbf0d02c.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
            this.c89f10f1b841f30dc1210766aa9d55f8a.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
            this.cf3939b88ef136a8e153d9aedc3aca82b.VisibleChanged += new EventHandler(this.TextBox_VisibleChanged);
            this.cc165b0b414c2e9d0f448bece2e478dd7.Text = "Check KM";
            this.cc165b0b414c2e9d0f448bece2e478dd7.Location = new Point(8, 176);
            this.cc165b0b414c2e9d0f448bece2e478dd7.AutoSize = true;
            this.c5e88dd4009c1a42974db845c68cc3b20.Text = "Save";
            this.c5e88dd4009c1a42974db845c68cc3b20.Location = new Point(178, 172);
            this.c5e88dd4009c1a42974db845c68cc3b20.Click += new EventHandler(this.c09236eab99825a71a39e49a7fe86d6ad);
            this.c2abc0cd7ad6f167bbe049e621e5e0329.Text = "Hide";
            this.c2abc0cd7ad6f167bbe049e621e5e0329.Location = new Point(263, 172);
            this.c2abc0cd7ad6f167bbe049e621e5e0329.Click += new EventHandler(this.bDelete_Click);
            this.c9217bc6fefe77799acd3d304d04142ce.Text = "Refresh";
            this.c9217bc6fefe77799acd3d304d04142ce.Location = new Point(348, 172);
            this.c9217bc6fefe77799acd3d304d04142ce.Click += new EventHandler(this.btnRefresh_Click);
            this.cfb282f29944f718adc2dec0957ae9cde.Text = "Report";
            this.cfb282f29944f718adc2dec0957ae9cde.Location = new Point(433, 172);
            this.cfb282f29944f718adc2dec0957ae9cde.Click += new EventHandler(this.btnReport_Click);
            this.c7f8f3429e4654b651589363829996e83.Text = "Select All";
            this.c7f8f3429e4654b651589363829996e83.Location = new Point(518, 176);
            this.c7f8f3429e4654b651589363829996e83.AutoSize = true;
            this.c7f8f3429e4654b651589363829996e83.CheckedChanged += new EventHandler(this.cbxSelectAllStatus_CheckedChanged);
            this.cb73e9a18256d73dc5eff725bdde1bc02.Text = "Port";
            this.cb73e9a18256d73dc5eff725bdde1bc02.Location = new Point(618, 178);
            this.cb73e9a18256d73dc5eff725bdde1bc02.AutoSize = true;
            this.cff120ce10bcaa44da29532f1aa4fd1cc.Location = new Point(668, 170);
            this.cff120ce10bcaa44da29532f1aa4fd1cc.Size = new Size(24, 24);
            this.cff120ce10bcaa44da29532f1aa4fd1cc.SizeMode = PictureBoxSizeMode.StretchImage;
            this.cff120ce10bcaa44da29532f1aa4fd1cc.Visible = false;
            this.ca316e3f1684328f2c9919e0a52dba92a.Location = new Point(700, 172);
            this.lblBusCount.Location = new Point(720, 178);
            this.lblBusCount.AutoSize = true;
            this.lblLitersFilled.Location = new Point(840, 178);
            this.lblLitersFilled.AutoSize = true;
            this.ca316e3f1684328f2c9919e0a52dba92a.Visible = false;
            this.c8cf790fda6668bee4256f82e680654d4.Controls.AddRange(new Control[] {
                this.cc165b0b414c2e9d0f448bece2e478dd7, this.c5e88dd4009c1a42974db845c68cc3b20, this.c2abc0cd7ad6f167bbe049e621e5e0329,
                this.c9217bc6fefe77799acd3d304d04142ce, this.cfb282f29944f718adc2dec0957ae9cde, this.c7f8f3429e4654b651589363829996e83,
                this.cb73e9a18256d73dc5eff725bdde1bc02, this.cff120ce10bcaa44da29532f1aa4fd1cc, this.ca316e3f1684328f2c9919e0a52dba92a,
                this.lblBusCount, this.lblLitersFilled });
            this.c8cf790fda6668bee4256f82e680654d4.Location = new Point(0, 0);
            this.c8cf790fda6668bee4256f82e680654d4.Size = new Size(1030, 204);
            // grid of the day's entries
            this.c358de141640ead38123f360be4953b71.HeaderText = "SNo";
            this.c358de141640ead38123f360be4953b71.Width = 40;
            this.ce25940008d6d4790ab35779dae0a9e67.HeaderText = "Hide";
            this.ce25940008d6d4790ab35779dae0a9e67.Width = 40;
            this.c4f8bb8d23fe024eb8d5ff7696a92c2fa.DataPropertyName = "BFM_ID";
            this.c4f8bb8d23fe024eb8d5ff7696a92c2fa.HeaderText = "ID";
            this.c4f8bb8d23fe024eb8d5ff7696a92c2fa.Width = 50;
            this.ce40653b81e9e7285b93b789b807d8891.DataPropertyName = "PM_PumpID";
            this.ce40653b81e9e7285b93b789b807d8891.HeaderText = "Pump";
            this.c3cfc65247b2571b31662dcd593212118.DataPropertyName = "CM_CityID";
            this.c3cfc65247b2571b31662dcd593212118.HeaderText = "City";
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.Columns.AddRange(new DataGridViewColumn[] {
                this.c358de141640ead38123f360be4953b71, this.ce25940008d6d4790ab35779dae0a9e67, this.c4f8bb8d23fe024eb8d5ff7696a92c2fa,
                this.ce40653b81e9e7285b93b789b807d8891, this.c3cfc65247b2571b31662dcd593212118 });
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.AllowUserToAddRows = false;
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.RowHeadersVisible = false;
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.Location = new Point(0, 206);
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.Size = new Size(1030, 360);
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.DataGridViewForStatus_DataBindingComplete);
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.DataError += new DataGridViewDataErrorEventHandler(this.DataGridViewForStatus_RowEvent);
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.c284bdb63f51de879cd3f8fafc1c2d1f2.MouseLeave += new EventHandler(this.Control_MouseLeave);
            // workers: the day's list (two share the refresh), bus current reading, save
            this.c2cc0091c5d255e5122e4dc5389d0d15d.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.c2cc0091c5d255e5122e4dc5389d0d15d.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.ceafc81d9fcf04e2e2dc4da3d1e0ca0ca.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.ceafc81d9fcf04e2e2dc4da3d1e0ca0ca.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.backgroundWorkerDate.DoWork += new DoWorkEventHandler(this.SetCurrentDate);
            this.backgroundWorkerDate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SetCurrentDateCompleted);
            this.backgroundWorkerSelect.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.backgroundWorkerSelect.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.backgroundWorkerInsert.DoWork += new DoWorkEventHandler(this.InsertFuelDetails);
            this.backgroundWorkerInsert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.InsertFuelDetailsCompleted);
            // ITSPetrolPump
            this.ClientSize = new Size(1030, 566);
            this.Controls.Add(this.c284bdb63f51de879cd3f8fafc1c2d1f2);
            this.Controls.Add(this.c8cf790fda6668bee4256f82e680654d4);
            this.Text = "Petrol Pump";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ITSPetrolPump_Load);
            ((ISupportInitialize)(this.c284bdb63f51de879cd3f8fafc1c2d1f2)).EndInit();
            this.c8cf790fda6668bee4256f82e680654d4.ResumeLayout(false);
            this.c8cf790fda6668bee4256f82e680654d4.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>Window settings the fuel entry window reads (config keys HideSettings, IsInstallerMode; unset: 0).</summary>
    internal static class Global
    {
        public static string HideSettings = AppConfig.GetStringConfigKeyValue("HideSettings");
        public static string IsInstallerMode = AppConfig.GetStringConfigKeyValue("IsInstallerMode");
    }

    /// <summary>
    /// The language texts of the program, looked up by key. The language resources are not in this
    /// build, so the texts stay unavailable (empty).
    /// </summary>
    internal static class ITSGlobalization
    {
        public static string GetMessageString(string key) => "";
        public static string GetString(string key) => "";
    }

    /// <summary>Keys of the language texts (ITSGlobalization).</summary>
    internal static class Resource_it
    {
        public const string DataStillLoading = "DataStillLoading";
        public const string Message = "Message";
    }

    /// <summary>The colour themes of the fuel entry window, numbered as AppShared.Theme (SyteVel.ThemeID).</summary>
    internal enum FormLayout
    {
        LightBlue = AppShared.Theme.LightBlue, Black = AppShared.Theme.Black, LightBlackGreen = AppShared.Theme.Light_sea_green,
        LightBlue_Grid = AppShared.Theme.Blue, LightGreen = AppShared.Theme.Green, LightGreen_Grid = AppShared.Theme.Tea,
        LightOrange = AppShared.Theme.Orange, LightOrange_Grid = AppShared.Theme.Blaze_Orange, Gray = AppShared.Theme.Grey,
        LightBlueYellow = AppShared.Theme.Yellow
    }
}
