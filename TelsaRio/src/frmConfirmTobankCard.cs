/*
 * A Windows Forms dialog that records where a partial refund is paid: it shows the refund id it
 * was given, lets the user pick a bank card type from a database table and type a card number,
 * then sends both to a database update. The constructor stores the id before the controls are
 * built. Load then applies the theme colours through Change_Theme, which converts hex strings with
 * GetColorFromHex, and binds the bank list. Save calls ITSDatabase.UpdateConfirmToBankCard, shows
 * its message and closes the form, while the return picture closes it without saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace TelsaRio
{
    public class frmConfirmTobankCard : Form
    {
        /// <summary>
        /// Stays 0 until the constructor runs; it is used both in the label text and as the first
        /// argument of the update, so the id shown is always the one saved.
        /// </summary>
        private int NPartialRefund_PartialRefund_Id = 0;

        private IContainer components = null;
        private Button btn_Save;
        private Label lblMessage;
        private Label label1;
        private Label label3;
        private TextBox TextBoxBankCardNumber;
        private ComboBox cmbBankType;
        private PictureBox pictReturn;

        /// <summary>
        /// paraPNR is stored as the partial refund id shown on the form and sent with the update.
        /// </summary>
        public frmConfirmTobankCard(int paraPNR)
        {
            NPartialRefund_PartialRefund_Id = paraPNR;
            InitializeComponent();
        }

        /// <summary>
        /// Returns Black when the input is empty or cannot be parsed, so a bad theme value still
        /// yields a usable colour; the failure is only logged.
        /// </summary>
        Color GetColorFromHex(string AppTheme_Hex)
        {
            ColorConverter colorConverter = new ColorConverter();
            Color clr;
            clr = default(Color);
            clr = System.Drawing.Color.Black;
            try
            {
                if (AppShared.SafeString(AppTheme_Hex) != "")
                {
                    // Strips any leading "#" and adds one back, so "faf8ec" and "#faf8ec" both
                    // parse to the same colour.
                    AppTheme_Hex = AppTheme_Hex.Replace("#", "");
                    clr = (Color)colorConverter.ConvertFromString("#" + AppTheme_Hex);
                }
            }
            catch (Exception ex)
            {
                // When conversion throws, clr keeps the Black set above, so callers never receive
                // an unset colour.
                AppShared.SetErrorLog("Set Theme From Database at GetColorFromHex.." + ex.ToString());
            }
            return clr;
        }

        // Apply
        void Change_Theme()
        {
            // A ThemeID matching none of the branches changes nothing, so the designer colours
            // remain: red labels and a WhiteSmoke combo.
            if (SyteVel.ThemeID == (int)EnumITSWindows.THEME_RED)
            {
                BackColor = GetColorFromHex("#faf8ec");
                lblMessage.ForeColor = System.Drawing.Color.Yellow;
                // The labels copy lblMessage's colour, so lblMessage must be set first in each
                // branch.
                label1.ForeColor = lblMessage.ForeColor;
                label3.ForeColor = lblMessage.ForeColor;
                btn_Save.BackColor = AppShared.SearchBackColor;
                btn_Save.ForeColor = System.Drawing.Color.White;
                cmbBankType.BackColor = System.Drawing.Color.White;
            }
            else if (SyteVel.ThemeID == (int)EnumITSWindows.THEME_BLACK)
            {
                BackColor = GetColorFromHex("#000000");
                lblMessage.ForeColor = System.Drawing.Color.GreenYellow;
                label1.ForeColor = lblMessage.ForeColor;
                label3.ForeColor = lblMessage.ForeColor;
                btn_Save.BackColor = System.Drawing.Color.Black;
                btn_Save.ForeColor = System.Drawing.Color.White;
                cmbBankType.BackColor = GetColorFromHex("#021400");
            }
            else if (SyteVel.ThemeID == (int)EnumITSWindows.THEME_GREEN)
            {
                BackColor = GetColorFromHex("#0d1a0b");
                lblMessage.ForeColor = System.Drawing.Color.Yellow;
                label1.ForeColor = lblMessage.ForeColor;
                label3.ForeColor = lblMessage.ForeColor;
                btn_Save.BackColor = AppShared.SearchBackColor;
                btn_Save.ForeColor = System.Drawing.Color.White;
                cmbBankType.BackColor = GetColorFromHex("#021400");
            }
            else if (SyteVel.ThemeID == (int)EnumITSWindows.THEME_PASTEL)
            {
                // Pastel matches the six-theme group below in every colour except the Save text,
                // which is black here and white there.
                BackColor = AppShared.SearchBackColor;
                lblMessage.ForeColor = GetColorFromHex("#057e35");
                label1.ForeColor = lblMessage.ForeColor;
                label3.ForeColor = lblMessage.ForeColor;
                btn_Save.BackColor = AppShared.SearchBackColor;
                btn_Save.ForeColor = System.Drawing.Color.Black;
                cmbBankType.BackColor = GetColorFromHex("#efebdd");
            }
            else if (SyteVel.ThemeID == (int)EnumITSWindows.THEME_LIGHTBLUE
                || SyteVel.ThemeID == (int)EnumITSWindows.THEME_GRAY
                || SyteVel.ThemeID == (int)EnumITSWindows.THEME_ORANGE
                || SyteVel.ThemeID == (int)EnumITSWindows.THEME_GREENWHITE
                || SyteVel.ThemeID == (int)EnumITSWindows.THEME_DARKBLUE
                || SyteVel.ThemeID == (int)EnumITSWindows.THEME_YELLOW)
            {
                BackColor = AppShared.SearchBackColor;
                lblMessage.ForeColor = GetColorFromHex("#057e35");
                label1.ForeColor = lblMessage.ForeColor;
                label3.ForeColor = lblMessage.ForeColor;
                btn_Save.BackColor = AppShared.SearchBackColor;
                btn_Save.ForeColor = System.Drawing.Color.White;
                cmbBankType.BackColor = GetColorFromHex("#efebdd");
            }
        }

        private void frmConfirmTobankCard_Load(object sender, EventArgs e)
        {
            // Theme is applied on Load rather than in the constructor, so the controls from
            // InitializeComponent already exist.
            Change_Theme();
            //SETTING PARTIAL_REFUND_ID 
            lblMessage.Text = "Partial Refund ID: " + NPartialRefund_PartialRefund_Id.ToString();
            // The bound table replaces the designer's placeholder items; setting DataSource before
            // SelectedIndex = 0 means index 0 refers to the first table row, so an empty table
            // here would fail on that assignment.
            cmbBankType.DataSource = ITSDatabase.Dt_BankCardType;
            // SelectedValue in btn_Save_Click reads this "id" column, so renaming it in the table
            // would send a different or empty bank id.
            cmbBankType.ValueMember = "id";
            cmbBankType.DisplayMember = "BusIndonesia";
            cmbBankType.SelectedIndex = 0;
        }

        private void pictReturn_Click(object sender, EventArgs e)
        {
            // No DialogResult is set before closing, and nothing is saved.
            this.Close();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // The instrument type is fixed to card internal payment whatever bank is chosen; only
            // the bank id and card number vary.
            int changeType = (int)EnumInstrumentType.InstumentType_CARD_INTERNAL_PAYMENT;
            // No check is made on the card number, so an empty string reaches the database call
            // when nothing was typed.
            string BankCardNumber = AppShared.SafeString(TextBoxBankCardNumber.Text);
            // The value sent as the bank id is the "id" ValueMember of the bound row.
            int Bank_Id = AppShared.ConvertToInt32(cmbBankType.SelectedValue);
            int User_Id = AppShared.RegistrationID;

            string ResultMessage = "";

            // The returned table is not read; only ResultMessage is shown, and the dialog closes
            // whatever the outcome, so the user cannot retry from here.
            DataTable dtTransaction = ITSDatabase.UpdateConfirmToBankCard(NPartialRefund_PartialRefund_Id, AppShared.Company_Id_Session, changeType, BankCardNumber, Bank_Id, out ResultMessage);
            // The information icon is used for every ResultMessage, including one that reports a
            // failure.
            ZalviRen.Show(ResultMessage, "Bus Operation", (ZalviRen.MessageIcon)EnumMessageIcon.INFORMATION);
            this.Close();
        }

        private void cmbBankType_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace in the combo moves focus to the card number field; Enter keeps focus on
            // the combo.
            if (e.KeyCode == Keys.Back) { TextBoxBankCardNumber.Focus(); }
            if (e.KeyCode == Keys.Enter) { cmbBankType.Focus(); }
        }

        private void TextBoxBankCardNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the card number moves focus to Save, so the next Enter or Space triggers
            // the save.
            if (e.KeyCode == Keys.Enter) { btn_Save.Focus(); }
            // e.Handled is not set, so Backspace still deletes text in the box as usual; focus
            // simply stays in place.
            if (e.KeyCode == Keys.Back) { TextBoxBankCardNumber.Focus(); }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components container only during an explicit Dispose, and only when it
            // has been created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs combo (0), card number (1), Save (2), matching the Enter-key focus moves
        /// in the KeyDown handlers. DropDownList style limits the combo to bound rows, MaxLength
        /// caps the card number at 20 characters, and the icon and return image are loaded from the
        /// form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConfirmTobankCard));
            this.btn_Save = new Button();
            this.lblMessage = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.TextBoxBankCardNumber = new TextBox();
            this.cmbBankType = new ComboBox();
            this.pictReturn = new PictureBox();
            ((ISupportInitialize)(this.pictReturn)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Save
            // 
            this.btn_Save.FlatStyle = FlatStyle.Flat;
            this.btn_Save.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Save.Location = new Point(150, 160);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(100, 30);
            this.btn_Save.TabIndex = 2;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BorderStyle = BorderStyle.FixedSingle;
            this.lblMessage.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 45);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(376, 25);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Partial Refund ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(12, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(103, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Bank Card Type";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(12, 123);
            this.label3.Name = "label3";
            this.label3.Size = new Size(118, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "Bank Card Number";
            // 
            // TextBoxBankCardNumber
            // 
            this.TextBoxBankCardNumber.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxBankCardNumber.Location = new Point(150, 120);
            this.TextBoxBankCardNumber.MaxLength = 20;
            this.TextBoxBankCardNumber.Multiline = false;
            this.TextBoxBankCardNumber.Name = "TextBoxBankCardNumber";
            this.TextBoxBankCardNumber.Size = new Size(238, 23);
            this.TextBoxBankCardNumber.TabIndex = 1;
            this.TextBoxBankCardNumber.Text = "";
            this.TextBoxBankCardNumber.KeyDown += new KeyEventHandler(this.TextBoxBankCardNumber_KeyDown);
            // 
            // cmbBankType
            // 
            this.cmbBankType.BackColor = Color.WhiteSmoke;
            this.cmbBankType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBankType.FlatStyle = FlatStyle.Flat;
            this.cmbBankType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbBankType.FormattingEnabled = true;
            this.cmbBankType.Items.AddRange(new object[] {
            "Bank 1",
            "Bank 2",
            "Bank 3",
            "Bank 4",
            "Bank 5",
            "Bank 6",
            "Bank 7",
            "Bank 8"});
            this.cmbBankType.Location = new Point(150, 85);
            this.cmbBankType.Name = "cmbBankType";
            this.cmbBankType.Size = new Size(238, 24);
            this.cmbBankType.TabIndex = 0;
            this.cmbBankType.KeyDown += new KeyEventHandler(this.cmbBankType_KeyDown);
            // 
            // pictReturn
            // 
            this.pictReturn.Image = ((Image)(resources.GetObject("pictReturn.Image")));
            this.pictReturn.Location = new Point(356, 5);
            this.pictReturn.Name = "pictReturn";
            this.pictReturn.Size = new Size(32, 32);
            this.pictReturn.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictReturn.TabIndex = 6;
            this.pictReturn.TabStop = false;
            this.pictReturn.Click += new EventHandler(this.pictReturn_Click);
            // 
            // frmConfirmTobankCard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 205);
            this.Controls.Add(this.pictReturn);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TextBoxBankCardNumber);
            this.Controls.Add(this.cmbBankType);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfirmTobankCard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmConfirmTobankCard";
            this.Load += new EventHandler(this.frmConfirmTobankCard_Load);
            ((ISupportInitialize)(this.pictReturn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
