/*
 * A dialog that records bank-note and coin quantities and amounts against one booking. The
 * constructor stores a DataTable whose first row fills the header labels on Load, including the
 * payable amount. Load then asks SelvoLin.GetBankNote for any saved entry, copies it into the ten
 * boxes, and keeps its id in a hidden label. Load also numbers the boxes through Tag so the Up and
 * Down arrows move between them, and adds a key filter to the boxes named txtNote. Save adds up
 * the amount column, checks it against the payable amount and two validators, then sends five
 * quantity and amount pairs with the session values from AppShared to
 * SelvoLin.InsertOrUpdateBankNote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Holds no entry data of its own apart from the booking table; the entered values live only in
    /// the text boxes until Save reads them.
    /// </summary>
    public class FrmBankNoteEntry : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// label3 and label10 to label17 are maroon bars one or two pixels thick that draw the grid
        /// lines; the other numbered labels are captions.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Button btnSave;
        private Button btnCancel;


        /// <summary>
        /// Ten entry boxes in a five-row grid, with rows 40 pixels apart: X 215 is the Quantity
        /// column and X 410 is the Amount column.
        /// </summary>
        private TextBox txtNote50;
        private TextBox txtNote100;
        private TextBox txtNote200;
        private TextBox txtNote500;
        private TextBox txtNote1000;
        private TextBox txtNote2000;
        private TextBox txtCoins1;
        private TextBox txtCoins2;
        private TextBox txtCoins5;
        private TextBox txtCoins10;
        /// <summary>
        /// The DarkGray labels at Y 34 show booking values filled on Load, and the Gray labels at Y
        /// 12 above them are their captions; the caption names do not match their texts.
        /// </summary>
        private Label labelBookingId;
        private Label labelAmount;
        private Label labelDeposited;
        private Label labelBalance;
        private Label labelAdjustment;
        private Label labelUser;
        private Label labelDate;
        private Label labelNewBalance;
        private Label labelAdjustmentNewBalance;
        private Label labelAdjustmentDate;
        private Label labelAdjustmentUser;
        private Label labelAdjustmentBalance;
        private Label labelAdjustmentAmount;
        private Label label19;
        private Button button1;
        private Label labelRemark;
        /// <summary>
        /// Hidden label (Visible is false) that carries the saved entry's id from GetBalanceNote to
        /// Save.
        /// </summary>
        private Label lblidShow;
        /// <summary>
        /// Backing field for dtBooking; only its first row is ever read.
        /// </summary>
        private DataTable _dtBooking;
        #region Constructor

        /// <summary>
        /// FormFormating must come after InitializeComponent because it walks the controls that
        /// call creates. The table is only stored here and is first read when Load fires.
        /// </summary>
        public FrmBankNoteEntry(DataTable dtBankNote)
        {
            InitializeComponent();
            this.dtBooking = dtBankNote;
            FormFormating();
        }

        #endregion
        /// <summary>
        /// Load reads dtBooking.Rows directly, so the table must be set to a non-null value before
        /// the form is shown.
        /// </summary>
        public DataTable dtBooking
        {
            get => _dtBooking;
            set => _dtBooking = value;
        }

        #region Get All Controls

        /// <summary>
        /// The result is a deferred LINQ sequence, so the control tree is walked again each time it
        /// is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAllControls(Control control)
        {
            var items = control.Controls.Cast<Control>();
            // This is recursive and depth-first: the descendants of each child come before the
            // direct children themselves. It returns every nested control, not just the top level.
            return items.SelectMany(c => GetAllControls(c)).Concat(items);
        }

        #endregion

        #region Form Formating

        /// <summary>
        /// The constructor calls this after InitializeComponent. Controls of any type other than
        /// the six listed and Panel or GroupBox keep their own colours.
        /// </summary>
        public void FormFormating()
        {
            BackColor = AppShared.SearchBackColor;
            foreach (Control ctrl in GetAllControls(this))
            {
                // The input and caption controls get the search back colour, which overrides the
                // per-control colours set in InitializeComponent, including the white input boxes
                // and the maroon line labels.
                if (ctrl is Label || ctrl is Button || ctrl is ComboBox || ctrl is CheckBox || ctrl is RadioButton || ctrl is TextBox) //Control Label
                {
                    ctrl.BackColor = AppShared.SearchBackColor;
                    ctrl.ForeColor = AppShared.PanelFromBackColor;
                }
                else
                {
                    if (ctrl is Panel || ctrl is GroupBox) //Group BoX
                    {
                        ctrl.BackColor = AppShared.PanelToBackColor;
                        ctrl.ForeColor = AppShared.SearchBackColor;
                    }
                }
            }
        }
        #endregion

        #region Cancel Button
        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, so a modal caller sees Cancel; Close ends
        /// the form in either case.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Save Button
        private void btnSave_Click(object sender, EventArgs e)
        {
            int? idShow = !string.IsNullOrEmpty(lblidShow.Text) ? (int?)AppShared.ConvertToInt32(lblidShow.Text) : null;
            // The booking id is read back from the header label rather than from dtBooking, and
            // the int result is widened to long.
            long bookingId = AppShared.ConvertToInt32(labelBookingId.Text);
            // Each quantity is paired with the amount box placed beside it on the form (the box at
            // X 410 on the same row), not with the box of matching name: txtNote50 goes with
            // txtNote100, txtNote200 with txtCoins1, and so on. The database call takes these
            // pairs in this order.
            int Note50 = AppShared.ConvertToInt32(txtNote50.Text);
            double Total50 = AppShared.ConvertToDouble(txtNote100.Text);

            int Note100 = AppShared.ConvertToInt32(txtNote200.Text);
            double Total100 = AppShared.ConvertToDouble(txtCoins1.Text);

            int Note200 = AppShared.ConvertToInt32(txtNote500.Text);
            double Total200 = AppShared.ConvertToDouble(txtCoins2.Text);

            int Note500 = AppShared.ConvertToInt32(txtNote1000.Text);
            double Total500 = AppShared.ConvertToDouble(txtCoins5.Text);

            int Note1000 = AppShared.ConvertToInt32(txtNote2000.Text);
            double Total1000 = AppShared.ConvertToDouble(txtCoins10.Text);

            // These three values come from shared AppShared state, not from the form, so they are
            // whatever the session holds at the moment Save is clicked.
            int BranchUserId = AppShared.Branch_User_Id;
            string IP = AppShared.LiveIP;
            int RegistrationID = AppShared.RegistrationID;

            // An empty amount box counts as 0. The sum only uses the five amount-column boxes, so
            // the quantities never add to the total checked against the payable amount.
            double totalNote50 = string.IsNullOrEmpty(txtNote100.Text) ? 0 : AppShared.ConvertToDouble(txtNote100.Text);
            double totalNote100 = string.IsNullOrEmpty(txtCoins1.Text) ? 0 : AppShared.ConvertToDouble(txtCoins1.Text);
            double totalNote200 = string.IsNullOrEmpty(txtCoins2.Text) ? 0 : AppShared.ConvertToDouble(txtCoins2.Text);
            double totalNote500 = string.IsNullOrEmpty(txtCoins5.Text) ? 0 : AppShared.ConvertToDouble(txtCoins5.Text);
            double totalNote1000 = string.IsNullOrEmpty(txtCoins10.Text) ? 0 : AppShared.ConvertToDouble(txtCoins10.Text);

            // Example: amounts 500, 200, empty, empty and 100 give 800. With a payable amount of
            // 1000 the save proceeds; with 700 it is refused below.
            double totalCoins = totalNote50 + totalNote100 + totalNote200 + totalNote500 + totalNote1000;
            double clientTotal = AppShared.ConvertToDouble(labelAmount.Text);

            // The names are swapped against the fields: hasNoteInput looks at the amount column
            // and hasCoinsInput at the quantity column. Save goes ahead if either column has any
            // text.
            bool hasNoteInput = !string.IsNullOrWhiteSpace(txtNote100.Text) ||
                                !string.IsNullOrWhiteSpace(txtCoins1.Text) ||
                                !string.IsNullOrWhiteSpace(txtCoins2.Text) ||
                                !string.IsNullOrWhiteSpace(txtCoins5.Text) ||
                                !string.IsNullOrWhiteSpace(txtCoins10.Text);

            bool hasCoinsInput = !string.IsNullOrWhiteSpace(txtNote50.Text) ||
                                 !string.IsNullOrWhiteSpace(txtNote200.Text) ||
                                 !string.IsNullOrWhiteSpace(txtNote500.Text) ||
                                 !string.IsNullOrWhiteSpace(txtNote1000.Text) ||
                                 !string.IsNullOrWhiteSpace(txtNote2000.Text);

            if (!hasNoteInput && !hasCoinsInput)
            {
                ZalviRen.Show("Please enter at least one Note quantity or one Coin quantity before saving.", "Validation Error", ZalviRen.MessageIcon.Warning);
                return;
            }

            // The payable amount comes from the label text filled on Load. A total equal to the
            // payable amount passes; only a total above it is refused.
            if (totalCoins > clientTotal)
            {
                ZalviRen.Show("Total amount exceeds payable amount. Please adjust and save again.", "Validation Error", ZalviRen.MessageIcon.Warning);
                return;
            }
            // These checks run after the total comparison, so an over-total entry is reported
            // before a malformed one.
            if (!ValidateNumericOnly() || !ValidateInputMaximums())
                return;
            bool result = false;
            // After the early return above this condition always holds here.
            if (totalCoins <= clientTotal)
            {
                // The arguments follow the pairing above: each quantity is sent as an int and each
                // amount as a double, followed by the session values.
                result = SelvoLin.InsertOrUpdateBankNote(
                    idShow,
                    bookingId,
                    Note50, Total50,
                    Note100, Total100,
                    Note200, Total200,
                    Note500, Total500,
                    Note1000, Total1000,
                    BranchUserId,
                    IP,
                    RegistrationID
                );
                // On success the form closes. btnSave has DialogResult.OK, so the caller gets OK
                // whenever the form closes this way.
                if (result)
                {
                    lblidShow.Text = string.Empty;
                    foreach (var textBox in new[]
                    {
                        txtNote50, txtNote100, txtNote200, txtCoins1, txtNote500, txtCoins2,
                        txtNote1000, txtCoins5, txtNote2000, txtCoins10
                    })
                    {
                        textBox.Clear();
                    }

                    Close();
                }
                else
                {
                    // A false result only shows this warning; the boxes and the hidden id keep
                    // their values.
                    ZalviRen.Show("All denomination database fields are mandatory. Please ensure no empty values.", "Validation Error", ZalviRen.MessageIcon.Warning);
                }
            }

        }

        #endregion

        #region Booking User And Adjustemnet
        /// <summary>
        /// Runs before the form is first displayed, after the constructor has stored dtBooking and
        /// applied the colours.
        /// </summary>
        private void FrmBankNoteEntry_Load(object sender, EventArgs e)
        {
            // Load data from DataTable into controls

            if (dtBooking.Rows.Count > 0)
            {
                // Only the first row is read, and each column value goes through SafeString before
                // it reaches a label.
                labelBookingId.Text = AppShared.SafeString(dtBooking.Rows[0]["Booking_Id"]);
                labelUser.Text = AppShared.SafeString(dtBooking.Rows[0]["user_Name"]);

                labelAdjustmentDate.Text = AppShared.SafeString(dtBooking.Rows[0]["Adjustment_Date"]);
                labelAdjustmentUser.Text = AppShared.SafeString(dtBooking.Rows[0]["Adjustment_User"]);
                labelAdjustmentBalance.Text = AppShared.SafeString(dtBooking.Rows[0]["Adjustment_Balance"]);
                labelAdjustmentAmount.Text = AppShared.SafeString(dtBooking.Rows[0]["Adjustment_Amount"]);
                labelAmount.Text = AppShared.SafeString(dtBooking.Rows[0]["Amount"]);
            }

            GetBalanceNote();

            // Example: Down from txtCoins1 (index 3) goes to txtNote500 (index 4), and Up from
            // txtNote50 (index 0) finds no box.
            TextBox[] allTextBoxes = {
                txtNote50, txtNote100, txtNote200, txtCoins1, txtNote500, txtCoins2,
                txtNote1000, txtCoins5, txtNote2000, txtCoins10
            };

            // The Tag gives each box its position in this array, and the up and down arrows move
            // by that index. The order runs row by row, quantity then amount, and matches the
            // designer TabIndex values 0 to 9.
            for (int i = 0; i < allTextBoxes.Length; i++)
            {
                allTextBoxes[i].Tag = i;

                // Limit KeyPress only for Note fields
                if (allTextBoxes[i].Name.StartsWith("txtNote"))
                {
                    // The StartsWith test matches six boxes: the five quantity boxes and
                    // txtNote100, which sits in the amount column. These six drop from the
                    // designer MaxLength of 10 to 8, while the four txtCoins boxes keep 10 and
                    // accept any key.
                    AllowOnlyNumbersAndLimitLength(allTextBoxes[i], 8);
                }

                // The handler is attached each time Load runs. Load runs once per form instance,
                // so each box gets one handler.
                allTextBoxes[i].KeyDown += TextBox_KeyDown;
            }

            // Places the caret in the first quantity box so entry can start without a click.
            txtNote50.Focus();
        }

        /// <summary>
        /// This is added on top of any existing KeyPress handlers. Control keys such as Backspace
        /// still pass. The single-point check only sees the text as it is now, so pasted text is
        /// not filtered.
        /// </summary>
        public void AllowOnlyNumbersAndLimitLength(TextBox textBox, int maxLength = 8)
        {
            // Replaces any MaxLength already set on the box, so the designer value of 10 becomes 8
            // here.
            textBox.MaxLength = maxLength;

            // Example: with "12." already in the box, a second '.' is blocked, and a letter such
            // as 'a' is blocked before CharacterCasing can raise it.
            textBox.KeyPress += (s, e) =>
            {
                // Allow digits and one decimal point only
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }

                // Prevent multiple decimal points
                if (e.KeyChar == '.' && textBox.Text.Contains("."))
                {
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// Loads the saved entry for this booking into the boxes when one exists; otherwise it
        /// empties them.
        /// </summary>
        private void GetBalanceNote()
        {
            // The booking id is read back from the label filled just above, so Load must set it
            // before this call. When no row is loaded, the label keeps its designer text and the
            // conversion gets non-numeric input.
            DataTable dtBankNote = SelvoLin.GetBankNote(AppShared.ConvertToInt32(labelBookingId.Text));
            if (dtBankNote.Rows.Count > 0)
            {
                DataRow row = dtBankNote.Rows[0];
                // The saved row's id (BN_ID) is kept in the hidden label. On Save a non-empty
                // value is passed as the id, which makes the call update the row; an empty value
                // is passed as null.
                lblidShow.Text = row["BN_ID"].ToString();
                // Each column goes into the box with the matching name. With this layout, Note50,
                // Note200, Note500, Note1000 and Note2000 fill the quantity column, and Note100
                // and Coin1 to Coin10 fill the amount column.
                txtNote50.Text = row["Note50"].ToString();
                txtNote100.Text = row["Note100"].ToString();
                txtNote200.Text = row["Note200"].ToString();
                txtNote500.Text = row["Note500"].ToString();
                txtNote1000.Text = row["Note1000"].ToString();
                txtNote2000.Text = row["Note2000"].ToString();
                txtCoins1.Text = row["Coin1"].ToString();
                txtCoins2.Text = row["Coin2"].ToString();
                txtCoins5.Text = row["Coin5"].ToString();
                txtCoins10.Text = row["Coin10"].ToString();
            }
            else
            {
                ClearValues();
            }
        }

        /// <summary>
        /// Clears only the ten boxes. lblidShow keeps its designer empty text, so a later Save
        /// sends a null id.
        /// </summary>
        private void ClearValues()
        {
            TextBox[] allTextBoxes = { txtNote50, txtNote100, txtNote200, txtNote500, txtNote1000, txtNote2000, txtCoins1, txtCoins2, txtCoins5, txtCoins10 };
            foreach (TextBox textBox in allTextBoxes)
            {
                textBox.Clear();
            }
        }

        /// <summary>
        /// Only Up and Down move focus and other keys pass through, but the current box's colour is
        /// reset on any key.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // C# pattern matching: this returns early for any sender that is not a TextBox and
            // binds the sender otherwise.
            if (!(sender is TextBox currentTextBox)) return;

            // Convert.ToInt32 on the designer Tag "" would throw, so this handler relies on Load
            // having replaced every Tag with an int first.
            int currentIndex = Convert.ToInt32(currentTextBox.Tag);
            // Leaving a box resets its highlight; the box that gets focus is painted LightYellow
            // below.
            currentTextBox.BackColor = AppShared.SearchBackColor;

            if (e.KeyCode == Keys.Down)
            {
                TextBox nextTextBox = GetTextBoxByIndex(currentIndex + 1);
                if (nextTextBox != null)
                {
                    nextTextBox.Focus();
                    nextTextBox.BackColor = Color.LightYellow;
                }

                // Marking the key handled keeps the TextBox from using the arrow itself. At the
                // first or last box, focus stays where it is.
                e.Handled = true; // prevent cursor movement
            }
            else if (e.KeyCode == Keys.Up)
            {
                TextBox previousTextBox = GetTextBoxByIndex(currentIndex - 1);
                if (previousTextBox != null)
                {
                    previousTextBox.Focus();
                    previousTextBox.BackColor = Color.LightYellow;
                }

                e.Handled = true; // prevent cursor movement
            }
        }

        /// <summary>
        /// This searches only the direct children of the form, so a box moved into a panel would no
        /// longer be found. Any other TextBox with an int Tag would be matched as well.
        /// </summary>
        private TextBox GetTextBoxByIndex(int index)
        {
            // Scans the form's controls in collection order and returns the first TextBox whose
            // Tag converts to the index. Because the ten tags are unique, the order does not
            // matter. It returns null past either end, which KeyDown treats as no move.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is TextBox && Convert.ToInt32(ctrl.Tag) == index)
                    return (TextBox)ctrl;
            }
            return null;
        }

        /// <summary>
        /// Checks the five quantity-column boxes in row order. The first failure shows a warning,
        /// focuses that box and returns false, which ends Save before the database call.
        /// </summary>
        private bool ValidateNumericOnly()
        {
            TextBox[] textBoxes = {
                txtNote50, txtNote200, txtNote500, txtNote1000, txtNote2000
            };

            foreach (var tb in textBoxes)
            {
                string value = tb.Text.Trim();

                if (!string.IsNullOrEmpty(value)) // Only validate if not empty
                {
                    // A value is rejected only when it is longer than 8 characters and also not a
                    // plain decimal number, so short non-numeric text passes. The key filter
                    // already caps these boxes at 8 characters.
                    if (value.Length > 8 && !System.Text.RegularExpressions.Regex.IsMatch(value, @"^\d+(\.\d+)?$"))
                    {
                        ZalviRen.Show("Only digits are allowed.", "Validation Error", ZalviRen.MessageIcon.Warning);
                        tb.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the five amount-column boxes in row order and, like ValidateNumericOnly, stops at
        /// the first failure. Example: "12.50" and "99999999999999999999" both pass, and "abc"
        /// fails.
        /// </summary>
        private bool ValidateInputMaximums()
        {
            TextBox[] textBoxes = {
                txtNote100, txtCoins1, txtCoins2, txtCoins5, txtCoins10
            };

            foreach (var tb in textBoxes)
            {
                string value = tb.Text.Trim();

                if (!string.IsNullOrEmpty(value))
                {
                    // decimal.TryParse uses the current culture. Text that cannot be parsed stops
                    // the save and focuses that box. A parsed value is accepted whatever its size.
                    if (decimal.TryParse(value, out decimal amount))
                    {
                        if (amount > 999999999999999999M)
                        {
                            continue; // valid case
                        }
                    }
                    else
                    {
                        ZalviRen.Show("Please enter a valid number.", "Validation Error", ZalviRen.MessageIcon.Warning);
                        tb.Focus();
                        return false;
                    }
                }
            }

            return true; // All valid
        }

        #endregion

        #region Dispose

        /// <summary>
        /// disposing is true when called through Dispose() and false from the finalizer;
        /// base.Dispose also disposes the child controls on the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The layout is a header strip of caption and value labels, then a three-column grid
        /// bounded by vertical bars at X 200, 395 and 609, with Save, Cancel and the hidden id
        /// label below it. Every TextBox starts with Tag "" until Load assigns its index.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.txtNote50 = new TextBox();
            this.txtNote100 = new TextBox();
            this.txtNote200 = new TextBox();
            this.txtNote500 = new TextBox();
            this.txtNote1000 = new TextBox();
            this.txtNote2000 = new TextBox();
            this.txtCoins1 = new TextBox();
            this.txtCoins2 = new TextBox();
            this.txtCoins5 = new TextBox();
            this.txtCoins10 = new TextBox();
            this.labelBookingId = new Label();
            this.labelDeposited = new Label();
            this.labelAmount = new Label();
            this.labelBalance = new Label();
            this.labelAdjustmentUser = new Label();
            this.labelAdjustment = new Label();
            this.labelAdjustmentBalance = new Label();
            this.labelDate = new Label();
            this.labelAdjustmentAmount = new Label();
            this.labelNewBalance = new Label();
            this.labelUser = new Label();
            this.labelAdjustmentNewBalance = new Label();
            this.labelAdjustmentDate = new Label();
            this.label19 = new Label();
            this.button1 = new Button();
            this.labelRemark = new Label();
            this.lblidShow = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(20, 75);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Denomination";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(215, 75);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 17);
            this.label2.TabIndex = 13;
            this.label2.Text = "Quantity";
            // 
            // label3
            // 
            this.label3.BackColor = Color.Maroon;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Maroon;
            this.label3.Location = new Point(20, 100);
            this.label3.Name = "label3";
            this.label3.Size = new Size(590, 2);
            this.label3.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(410, 75);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "Amount";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(20, 115);
            this.label5.Name = "label5";
            this.label5.Size = new Size(52, 16);
            this.label5.TabIndex = 16;
            this.label5.Text = "Note 1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(20, 155);
            this.label6.Name = "label6";
            this.label6.Size = new Size(52, 16);
            this.label6.TabIndex = 17;
            this.label6.Text = "Note 2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(20, 195);
            this.label7.Name = "label7";
            this.label7.Size = new Size(52, 16);
            this.label7.TabIndex = 18;
            this.label7.Text = "Note 3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(20, 235);
            this.label8.Name = "label8";
            this.label8.Size = new Size(52, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "Note 4";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(20, 275);
            this.label9.Name = "label9";
            this.label9.Size = new Size(52, 16);
            this.label9.TabIndex = 20;
            this.label9.Text = "Note 5";
            // 
            // label10
            // 
            this.label10.BackColor = Color.Maroon;
            this.label10.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.Maroon;
            this.label10.Location = new Point(20, 143);
            this.label10.Name = "label10";
            this.label10.Size = new Size(590, 1);
            this.label10.TabIndex = 21;
            // 
            // label11
            // 
            this.label11.BackColor = Color.Maroon;
            this.label11.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = Color.Maroon;
            this.label11.Location = new Point(20, 183);
            this.label11.Name = "label11";
            this.label11.Size = new Size(590, 1);
            this.label11.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.BackColor = Color.Maroon;
            this.label12.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = Color.Maroon;
            this.label12.Location = new Point(20, 223);
            this.label12.Name = "label12";
            this.label12.Size = new Size(590, 1);
            this.label12.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.BackColor = Color.Maroon;
            this.label13.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = Color.Maroon;
            this.label13.Location = new Point(20, 263);
            this.label13.Name = "label13";
            this.label13.Size = new Size(590, 1);
            this.label13.TabIndex = 24;
            // 
            // label14
            // 
            this.label14.BackColor = Color.Maroon;
            this.label14.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.Maroon;
            this.label14.Location = new Point(20, 303);
            this.label14.Name = "label14";
            this.label14.Size = new Size(590, 1);
            this.label14.TabIndex = 25;
            // 
            // label15
            // 
            this.label15.BackColor = Color.Maroon;
            this.label15.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = Color.Maroon;
            this.label15.Location = new Point(200, 100);
            this.label15.Name = "label15";
            this.label15.Size = new Size(1, 204);
            this.label15.TabIndex = 26;
            // 
            // label16
            // 
            this.label16.BackColor = Color.Maroon;
            this.label16.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = Color.Maroon;
            this.label16.Location = new Point(395, 100);
            this.label16.Name = "label16";
            this.label16.Size = new Size(1, 204);
            this.label16.TabIndex = 27;
            // 
            // label17
            // 
            this.label17.BackColor = Color.Maroon;
            this.label17.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = Color.Maroon;
            this.label17.Location = new Point(609, 100);
            this.label17.Name = "label17";
            this.label17.Size = new Size(1, 204);
            this.label17.TabIndex = 28;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.Brown;
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(410, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 34);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Brown;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(500, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 34);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtNote50
            // 
            this.txtNote50.BackColor = Color.White;
            this.txtNote50.CharacterCasing = CharacterCasing.Upper;
            this.txtNote50.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote50.ForeColor = Color.Black;
            this.txtNote50.Location = new Point(215, 111);
            this.txtNote50.MaxLength = 10;
            this.txtNote50.Name = "txtNote50";
            this.txtNote50.Size = new Size(170, 27);
            this.txtNote50.TabIndex = 0;
            this.txtNote50.Tag = "";
            // 
            // txtNote100
            // 
            this.txtNote100.BackColor = Color.White;
            this.txtNote100.CharacterCasing = CharacterCasing.Upper;
            this.txtNote100.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote100.ForeColor = Color.Black;
            this.txtNote100.Location = new Point(410, 111);
            this.txtNote100.MaxLength = 10;
            this.txtNote100.Name = "txtNote100";
            this.txtNote100.Size = new Size(170, 27);
            this.txtNote100.TabIndex = 1;
            this.txtNote100.Tag = "";
            // 
            // txtNote200
            // 
            this.txtNote200.BackColor = Color.White;
            this.txtNote200.CharacterCasing = CharacterCasing.Upper;
            this.txtNote200.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote200.ForeColor = Color.Black;
            this.txtNote200.Location = new Point(215, 151);
            this.txtNote200.MaxLength = 10;
            this.txtNote200.Name = "txtNote200";
            this.txtNote200.Size = new Size(170, 27);
            this.txtNote200.TabIndex = 2;
            this.txtNote200.Tag = "";
            // 
            // txtNote500
            // 
            this.txtNote500.BackColor = Color.White;
            this.txtNote500.CharacterCasing = CharacterCasing.Upper;
            this.txtNote500.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote500.ForeColor = Color.Black;
            this.txtNote500.Location = new Point(215, 191);
            this.txtNote500.MaxLength = 10;
            this.txtNote500.Name = "txtNote500";
            this.txtNote500.Size = new Size(170, 27);
            this.txtNote500.TabIndex = 4;
            this.txtNote500.Tag = "";
            // 
            // txtNote1000
            // 
            this.txtNote1000.BackColor = Color.White;
            this.txtNote1000.CharacterCasing = CharacterCasing.Upper;
            this.txtNote1000.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote1000.ForeColor = Color.Black;
            this.txtNote1000.Location = new Point(215, 231);
            this.txtNote1000.MaxLength = 10;
            this.txtNote1000.Name = "txtNote1000";
            this.txtNote1000.Size = new Size(170, 27);
            this.txtNote1000.TabIndex = 6;
            this.txtNote1000.Tag = "";
            // 
            // txtNote2000
            // 
            this.txtNote2000.BackColor = Color.White;
            this.txtNote2000.CharacterCasing = CharacterCasing.Upper;
            this.txtNote2000.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNote2000.ForeColor = Color.Black;
            this.txtNote2000.Location = new Point(215, 271);
            this.txtNote2000.MaxLength = 10;
            this.txtNote2000.Name = "txtNote2000";
            this.txtNote2000.Size = new Size(170, 27);
            this.txtNote2000.TabIndex = 8;
            this.txtNote2000.Tag = "";
            // 
            // txtCoins1
            // 
            this.txtCoins1.BackColor = Color.White;
            this.txtCoins1.CharacterCasing = CharacterCasing.Upper;
            this.txtCoins1.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCoins1.ForeColor = Color.Black;
            this.txtCoins1.Location = new Point(410, 151);
            this.txtCoins1.MaxLength = 10;
            this.txtCoins1.Name = "txtCoins1";
            this.txtCoins1.Size = new Size(170, 27);
            this.txtCoins1.TabIndex = 3;
            this.txtCoins1.Tag = "";
            // 
            // txtCoins2
            // 
            this.txtCoins2.BackColor = Color.White;
            this.txtCoins2.CharacterCasing = CharacterCasing.Upper;
            this.txtCoins2.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCoins2.ForeColor = Color.Black;
            this.txtCoins2.Location = new Point(410, 191);
            this.txtCoins2.MaxLength = 10;
            this.txtCoins2.Name = "txtCoins2";
            this.txtCoins2.Size = new Size(170, 27);
            this.txtCoins2.TabIndex = 5;
            this.txtCoins2.Tag = "";
            // 
            // txtCoins5
            // 
            this.txtCoins5.BackColor = Color.White;
            this.txtCoins5.CharacterCasing = CharacterCasing.Upper;
            this.txtCoins5.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCoins5.ForeColor = Color.Black;
            this.txtCoins5.Location = new Point(410, 231);
            this.txtCoins5.MaxLength = 10;
            this.txtCoins5.Name = "txtCoins5";
            this.txtCoins5.Size = new Size(170, 27);
            this.txtCoins5.TabIndex = 7;
            this.txtCoins5.Tag = "";
            // 
            // txtCoins10
            // 
            this.txtCoins10.BackColor = Color.White;
            this.txtCoins10.CharacterCasing = CharacterCasing.Upper;
            this.txtCoins10.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCoins10.ForeColor = Color.Black;
            this.txtCoins10.Location = new Point(410, 271);
            this.txtCoins10.MaxLength = 10;
            this.txtCoins10.Name = "txtCoins10";
            this.txtCoins10.Size = new Size(170, 27);
            this.txtCoins10.TabIndex = 9;
            this.txtCoins10.Tag = "";
            // 
            // labelBookingId
            // 
            this.labelBookingId.BackColor = Color.DarkGray;
            this.labelBookingId.BorderStyle = BorderStyle.FixedSingle;
            this.labelBookingId.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelBookingId.ForeColor = Color.Yellow;
            this.labelBookingId.Location = new Point(12, 34);
            this.labelBookingId.Name = "labelBookingId";
            this.labelBookingId.Size = new Size(86, 24);
            this.labelBookingId.TabIndex = 29;
            this.labelBookingId.Text = "Booking Id";
            this.labelBookingId.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelDeposited
            // 
            this.labelDeposited.AutoSize = true;
            this.labelDeposited.BackColor = Color.Gray;
            this.labelDeposited.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelDeposited.ForeColor = Color.White;
            this.labelDeposited.Location = new Point(12, 12);
            this.labelDeposited.Name = "labelDeposited";
            this.labelDeposited.Size = new Size(70, 14);
            this.labelDeposited.TabIndex = 30;
            this.labelDeposited.Text = "Booking Id";
            // 
            // labelAmount
            // 
            this.labelAmount.BackColor = Color.DarkGray;
            this.labelAmount.BorderStyle = BorderStyle.FixedSingle;
            this.labelAmount.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAmount.ForeColor = Color.Yellow;
            this.labelAmount.Location = new Point(102, 34);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new Size(86, 24);
            this.labelAmount.TabIndex = 31;
            this.labelAmount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelBalance
            // 
            this.labelBalance.AutoSize = true;
            this.labelBalance.BackColor = Color.Gray;
            this.labelBalance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelBalance.ForeColor = Color.White;
            this.labelBalance.Location = new Point(102, 12);
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Size = new Size(52, 14);
            this.labelBalance.TabIndex = 32;
            this.labelBalance.Text = "Amount";
            // 
            // labelAdjustmentUser
            // 
            this.labelAdjustmentUser.BackColor = Color.DarkGray;
            this.labelAdjustmentUser.BorderStyle = BorderStyle.FixedSingle;
            this.labelAdjustmentUser.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustmentUser.ForeColor = Color.Yellow;
            this.labelAdjustmentUser.Location = new Point(192, 34);
            this.labelAdjustmentUser.Name = "labelAdjustmentUser";
            this.labelAdjustmentUser.Size = new Size(86, 24);
            this.labelAdjustmentUser.TabIndex = 33;
            this.labelAdjustmentUser.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelAdjustment
            // 
            this.labelAdjustment.AutoSize = true;
            this.labelAdjustment.BackColor = Color.Gray;
            this.labelAdjustment.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustment.ForeColor = Color.White;
            this.labelAdjustment.Location = new Point(192, 12);
            this.labelAdjustment.Name = "labelAdjustment";
            this.labelAdjustment.Size = new Size(62, 14);
            this.labelAdjustment.TabIndex = 34;
            this.labelAdjustment.Text = "Adj. User";
            // 
            // labelAdjustmentBalance
            // 
            this.labelAdjustmentBalance.BackColor = Color.DarkGray;
            this.labelAdjustmentBalance.BorderStyle = BorderStyle.FixedSingle;
            this.labelAdjustmentBalance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustmentBalance.ForeColor = Color.Yellow;
            this.labelAdjustmentBalance.Location = new Point(282, 34);
            this.labelAdjustmentBalance.Name = "labelAdjustmentBalance";
            this.labelAdjustmentBalance.Size = new Size(86, 24);
            this.labelAdjustmentBalance.TabIndex = 35;
            this.labelAdjustmentBalance.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.BackColor = Color.Gray;
            this.labelDate.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelDate.ForeColor = Color.White;
            this.labelDate.Location = new Point(282, 12);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new Size(82, 14);
            this.labelDate.TabIndex = 36;
            this.labelDate.Text = "Adj. Balance";
            // 
            // labelAdjustmentAmount
            // 
            this.labelAdjustmentAmount.BackColor = Color.DarkGray;
            this.labelAdjustmentAmount.BorderStyle = BorderStyle.FixedSingle;
            this.labelAdjustmentAmount.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustmentAmount.ForeColor = Color.Yellow;
            this.labelAdjustmentAmount.Location = new Point(372, 34);
            this.labelAdjustmentAmount.Name = "labelAdjustmentAmount";
            this.labelAdjustmentAmount.Size = new Size(86, 24);
            this.labelAdjustmentAmount.TabIndex = 37;
            this.labelAdjustmentAmount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelNewBalance
            // 
            this.labelNewBalance.AutoSize = true;
            this.labelNewBalance.BackColor = Color.Gray;
            this.labelNewBalance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelNewBalance.ForeColor = Color.White;
            this.labelNewBalance.Location = new Point(372, 12);
            this.labelNewBalance.Name = "labelNewBalance";
            this.labelNewBalance.Size = new Size(80, 14);
            this.labelNewBalance.TabIndex = 38;
            this.labelNewBalance.Text = "Adj. Amount";
            // 
            // labelUser
            // 
            this.labelUser.BackColor = Color.DarkGray;
            this.labelUser.BorderStyle = BorderStyle.FixedSingle;
            this.labelUser.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelUser.ForeColor = Color.Yellow;
            this.labelUser.Location = new Point(462, 34);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new Size(86, 24);
            this.labelUser.TabIndex = 39;
            this.labelUser.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelAdjustmentNewBalance
            // 
            this.labelAdjustmentNewBalance.AutoSize = true;
            this.labelAdjustmentNewBalance.BackColor = Color.Gray;
            this.labelAdjustmentNewBalance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustmentNewBalance.ForeColor = Color.White;
            this.labelAdjustmentNewBalance.Location = new Point(462, 12);
            this.labelAdjustmentNewBalance.Name = "labelAdjustmentNewBalance";
            this.labelAdjustmentNewBalance.Size = new Size(34, 14);
            this.labelAdjustmentNewBalance.TabIndex = 40;
            this.labelAdjustmentNewBalance.Text = "User";
            // 
            // labelAdjustmentDate
            // 
            this.labelAdjustmentDate.BackColor = Color.DarkGray;
            this.labelAdjustmentDate.BorderStyle = BorderStyle.FixedSingle;
            this.labelAdjustmentDate.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustmentDate.ForeColor = Color.Yellow;
            this.labelAdjustmentDate.Location = new Point(552, 34);
            this.labelAdjustmentDate.Name = "labelAdjustmentDate";
            this.labelAdjustmentDate.Size = new Size(86, 24);
            this.labelAdjustmentDate.TabIndex = 41;
            this.labelAdjustmentDate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Gray;
            this.label19.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = Color.White;
            this.label19.Location = new Point(552, 12);
            this.label19.Name = "label19";
            this.label19.Size = new Size(62, 14);
            this.label19.TabIndex = 42;
            this.label19.Text = "Adj. Date";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new Point(20, 330);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 43;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // labelRemark
            // 
            this.labelRemark.AutoSize = true;
            this.labelRemark.BackColor = Color.Transparent;
            this.labelRemark.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.labelRemark.ForeColor = Color.Black;
            this.labelRemark.Location = new Point(20, 380);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Size = new Size(55, 17);
            this.labelRemark.TabIndex = 44;
            this.labelRemark.Text = "Remark";
            // 
            // lblidShow
            // 
            this.lblidShow.AutoSize = true;
            this.lblidShow.BackColor = Color.Gray;
            this.lblidShow.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblidShow.ForeColor = Color.White;
            this.lblidShow.Location = new Point(120, 380);
            this.lblidShow.Name = "lblidShow";
            this.lblidShow.Size = new Size(62, 14);
            this.lblidShow.TabIndex = 45;
            this.lblidShow.Text = string.Empty;
            this.lblidShow.Visible = false;
            // 
            // FrmBankNoteEntry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(650, 420);
            this.Controls.Add(this.lblidShow);
            this.Controls.Add(this.labelRemark);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelAdjustmentDate);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelAdjustmentNewBalance);
            this.Controls.Add(this.labelAdjustmentAmount);
            this.Controls.Add(this.labelNewBalance);
            this.Controls.Add(this.labelAdjustmentBalance);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelAdjustmentUser);
            this.Controls.Add(this.labelAdjustment);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelBalance);
            this.Controls.Add(this.labelBookingId);
            this.Controls.Add(this.labelDeposited);
            this.Controls.Add(this.txtCoins10);
            this.Controls.Add(this.txtCoins5);
            this.Controls.Add(this.txtCoins2);
            this.Controls.Add(this.txtCoins1);
            this.Controls.Add(this.txtNote2000);
            this.Controls.Add(this.txtNote1000);
            this.Controls.Add(this.txtNote500);
            this.Controls.Add(this.txtNote200);
            this.Controls.Add(this.txtNote100);
            this.Controls.Add(this.txtNote50);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBankNoteEntry";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmBankNoteEntry";
            this.Load += new EventHandler(this.FrmBankNoteEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
