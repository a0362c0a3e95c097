/*
 * Loads one booking's rows by PNR number, shows its details, and lets the user change the fare of
 * each seat before saving. The constructor fetches the rows into Dt before the designer controls
 * exist, then styles those controls. On Load, header labels are filled from the first row, and one
 * seat-number label and one fare textbox are built per row, named with the row index so later
 * handlers can find them by name. Leaving the top fare box either overwrites every seat fare or
 * adds to each booked fare. OK packs seats and fares into one string and sends it with the ticket
 * and invoice numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmFareChangeModify : Form
    {
        /// <summary>
        /// Holds one row per booked seat. Row i belongs to the runtime controls "lblSeatNo" + i and
        /// "txtFare" + i, and row 0 alone supplies the header fields and the ticket and invoice
        /// numbers that are saved.
        /// </summary>
        DataTable Dt = new DataTable();
        /// <summary>
        /// Rebuilt by each OK click as seat|fare pairs joined by "*". Example: seats A1 at 450 and
        /// A2 at 500 give "A1|450*A2|500".
        /// </summary>
        string fareArray = "";

        /// <summary>
        /// FormFormating must run after InitializeComponent because it walks the designer controls.
        /// Dt is first read in Load, after both have run.
        /// </summary>
        public frmFareChangeModify(int ParaPNRNO)
        {
            string ParaError = "";
            Dt = ITSDatabase.FetchAllBookingDataByPNRNO(ParaPNRNO, AppShared.Company_Id_Session, AppShared.cSavedRecordStatus, out ParaError);
            InitializeComponent();
            FormFormating();
        }

        /// <summary>
        /// Recursively returns every descendant, at any depth, whose runtime type is exactly the
        /// given type, so subclasses are not matched. Each child's own descendants come before the
        /// direct children. For example, cmdOK is found through pnlGrid. The query is lazy and runs
        /// when it is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Styles the designer controls by exact type. The seat labels and textboxes from
        /// LoadControls do not exist yet, so they get their fonts there instead. TextBoxes are not
        /// styled here.
        /// </summary>
        public void FormFormating()
        {
            this.BackColor = AppShared.SearchBackColor;
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.Label)))
            {
                item.BackColor = AppShared.SearchBackColor;
                item.ForeColor = AppShared.PanelFromBackColor;
                item.Font = new Font("Calibri", AppShared.FormControlFontSize, FontStyle.Regular);
            }
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.Button)))
            {
                item.BackColor = AppShared.SearchBackColor;
                item.ForeColor = AppShared.PanelFromBackColor;
                item.Font = new Font("Calibri", AppShared.FormTitleFontSize, FontStyle.Bold);
            }
            // The RadioButtons inside grpFareType are reached by GetAll's recursion, not as direct
            // children of the form.
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.GroupBox)))
            {
                var item_GroupBox = item;
                item_GroupBox.BackColor = AppShared.SearchBackColor;
                item_GroupBox.ForeColor = AppShared.PanelFromBackColor;
                item_GroupBox.Font = new Font("Calibri", AppShared.FormTitleFontSize, FontStyle.Regular);
            }
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.Panel)))
            {
                var item_Panel = item;
                item_Panel.BackColor = AppShared.SearchBackColor;
                item_Panel.ForeColor = AppShared.SearchForeColor;
                item_Panel.Font = new Font("Calibri", AppShared.FormControlFontSize, FontStyle.Regular);
            }
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.RadioButton)))
            {
                item.BackColor = AppShared.SearchBackColor;
                item.ForeColor = AppShared.PanelFromBackColor;
                item.Font = new Font("Calibri", AppShared.FormControlFontSize, FontStyle.Regular);
            }
            foreach (var item in GetAll(this, typeof(System.Windows.Forms.CheckBox)))
            {
                item.BackColor = AppShared.SearchBackColor;
                item.ForeColor = AppShared.PanelFromBackColor;
                item.Font = new Font("Calibri", AppShared.FormControlFontSize, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Focus goes to the fare box last, so its Leave handler, which rewrites the seat fares,
        /// runs once the seat textboxes already exist.
        /// </summary>
        private void frmFareChangeModify_Load(object sender, EventArgs e)
        {
            LoadBusDetails();
            LoadControls();
            grpFarevalue.Focus();
        }

        /// <summary>
        /// With no rows, the designer placeholder texts stay in place. Any error in reading a
        /// column is shown in a message box, and the remaining labels keep their earlier text.
        /// </summary>
        private void LoadBusDetails()
        {
            try
            {
                if (Dt.Rows.Count > 0)
                {
                    lblTicket.Text = "Ticket No : " + AppShared.SafeString(Dt.Rows[0]["TicketNo"]);
                    lblInvoiceNo.Text = "Invoice No : " + AppShared.SafeString(Dt.Rows[0]["InvoiceNo"]);
                    lblPNRNO.Text = "PNR No : " + AppShared.SafeString(Dt.Rows[0]["PNRNO"]);
                    lblFromStation.Text = "From Station : " + AppShared.SafeString(Dt.Rows[0]["FromPlaceName"]);
                    lblUserName.Text = "Modified By : " + AppShared.CurrentUserName.ToUpper();
                    lblToStation.Text = "To Station : " + AppShared.SafeString(Dt.Rows[0]["ToPlaceName"]);
                    lblTotalKM.Text = "Total KM : " + AppShared.ConvertToDouble(Dt.Rows[0]["TotalKM"]);
                    lblBasicFare.Text = "Basic Fare : " + AppShared.ConvertToDouble(Dt.Rows[0]["BasicFareWithoutTax"]);
                    lblServiceTax.Text = "Service Tax : " + AppShared.ConvertToDouble(Dt.Rows[0]["ServiceTax"]);
                    lblAgentCode.Text = "Agent Code : " + AppShared.SafeString(Dt.Rows[0]["AgentCode"]);
                    lblServiceNo.Text = "Service No : " + AppShared.SafeString(Dt.Rows[0]["ServiceNo"]);
                    lblBkDate.Text = "Schedule Date : " + AppShared.SafeString(Dt.Rows[0]["ScheduleDate"]);
                }
            }
            catch (Exception pe)
            {
                var result2 = MessageBox.Show(pe.Message);
            }
        }

        /// <summary>
        /// Places each row 20 pixels below the previous one. Example: row 2 puts its label at y =
        /// 347 and its textbox at y = 345. Each textbox keeps its row index in Tag, accepts at most
        /// 5 characters, and starts with that seat's booked fare.
        /// </summary>
        private void LoadControls()
        {
            if (Dt.Rows.Count > 0)
            {
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    var CtlLabel = new Label();
                    CtlLabel.Name = "lblSeatNo" + i;
                    CtlLabel.Location = new System.Drawing.Point(18, 307 + (i * 20));
                    CtlLabel.Size = new Size(30, 15);
                    CtlLabel.Text = AppShared.SafeString(Dt.Rows[i]["SeatNo"]);
                    CtlLabel.ForeColor = AppShared.PanelFromBackColor;
                    this.Controls.Add(CtlLabel);

                    var CtlTextBox = new TextBox();
                    CtlTextBox.Name = "txtFare" + i;
                    CtlTextBox.Location = new System.Drawing.Point(65, 305 + (i * 20));
                    CtlTextBox.Size = new Size(80, 20);
                    CtlTextBox.Tag = i;
                    CtlTextBox.KeyPress += tb1_keypress;
                    CtlTextBox.KeyDown += SetFocusNextControl;
                    CtlTextBox.Text = AppShared.SafeString(Dt.Rows[i]["TotalBusFare"]);
                    CtlTextBox.CharacterCasing = CharacterCasing.Upper;
                    CtlTextBox.MaxLength = 5;
                    CtlTextBox.TextAlign = HorizontalAlignment.Right;
                    this.Controls.Add(CtlTextBox);
                }

                // Only the form's direct children are visited, so labels inside grpFareType and
                // buttons inside pnlGrid keep their earlier fonts. The size here is in pixels,
                // while FormFormating sizes its fonts in points.
                foreach (var item in this.Controls)
                {
                    if (item is TextBox)
                    {
                        (item as TextBox).Font = new Font(AppShared.FontFamilyName, AppShared.FormControlFontSize, FontStyle.Regular, GraphicsUnit.Pixel, 1);
                    }
                    else if (item is Label)
                    {
                        (item as Label).Font = new Font(AppShared.FontFamilyName, AppShared.FormControlFontSize, FontStyle.Regular, GraphicsUnit.Pixel, 1);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On Enter or Down, the key is marked handled, the sender is given a white background, and
        /// a Tab keystroke is sent to move focus on. On Down, a sender of the same type as cmdOK,
        /// which is any Button, keeps its colour.
        /// </summary>
        public void SetFocusNextControl(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                ((Control)sender).BackColor = Color.White;
                SendKeys.Send("{Tab}");
            }
            if (e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = true;
                if (sender.GetType() != cmdOK.GetType())
                {
                    ((Control)sender).BackColor = Color.White;
                }
                SendKeys.Send("{Tab}");
            }
        }
        /// <summary>
        /// Lets through control characters such as Backspace, digits, and "." and drops everything
        /// else. Typing "4a5" leaves "45". The number of dots is not limited here.
        /// </summary>
        public void tb1_keypress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar))) //Allow for BACKSPACE
            {
                if (!Char.IsDigit(e.KeyChar) )
                {
                    if (e.KeyChar.ToString() != ".")
                    {
                        e.Handled = true; //Eat the character
                    }
                }
            }
        }

        /// <summary>
        /// With Down or Right, focus moves to the next tab stop after the button. Nested controls
        /// count, and the search wraps around to the first control.
        /// </summary>
        private void cmdOK_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
            {
                bool hese = this.SelectNextControl(((Control)sender), true, true, true, true);
            }

            if (e.KeyCode.Equals(Keys.Enter))
            {
                SendKeys.Send("{Tab}");
            }
        }

        /// <summary>
        /// Clears the top fare box and then closes the form.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            grpFarevalue.Text = "";
            LoadControls();
            bool focus = grpFarevalue.Focus();
            Close();
        }

        /// <summary>
        /// Works through the rows in order and stops at the first row that has an empty seat label
        /// or an empty fare, leaving focus on that control. Controls are found through the form's
        /// name indexer, so the names must match the ones LoadControls gives.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                fareArray = "";
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // If there is no label with this name, the seat part of the pair is skipped
                    // and only the fare is appended.
                    var CtlLabel = (Label)this.Controls["lblSeatNo" + i];
                    if (CtlLabel != null)
                    {
                        if (CtlLabel.Text != "")
                        {
                            fareArray = fareArray + CtlLabel.Text.ToString().Trim() + "|";
                        }
                        else
                        {
                            MessageBox.Show("SeatNo Should Not Be Empty");
                            bool focus = CtlLabel.Focus();
                            return;
                        }
                    }

                    var CtlTextBox = (TextBox)this.Controls["txtFare" + i];
                    if (!string.IsNullOrEmpty(CtlTextBox.Text))
                    {
                        var SNo = CtlTextBox.Text.Trim();
                        fareArray = fareArray + SNo.Trim() + "|";
                    }
                    else
                    {
                        ZalviRen.Show("Seat Amount Should Not Be Empty", AppShared.cStrApplicationName, ZalviRen.MessageIcon.Information);
                        bool focus = CtlTextBox.Focus();
                        return;
                    }

                    // Each pair ends in "|" at this point. That "|" is dropped and "*" is added as
                    // the separator: "A1|450|" becomes "A1|450*".
                    if (fareArray.EndsWith("|"))
                    {
                        fareArray = fareArray.Remove((fareArray.Length - 1));
                    }
                    fareArray += "*";
                }
                // This drops the final "*". With no rows, the string is empty, Remove(-1) throws
                // ArgumentOutOfRangeException, and the catch below logs it and tells the user.
                fareArray = fareArray.Remove((fareArray.Length - 1));
                // The ticket and invoice numbers come from row 0, so they apply to every seat in
                // the string.
                bool Result = ITSDatabase.InsertSeatwiseFare(AppShared.ConvertToInt32(Dt.Rows[0]["TicketNo"]), AppShared.ConvertToInt32(Dt.Rows[0]["InvoiceNo"]), fareArray);
                // Fares the database did not save are told, and the form stays open.
                if (!Result)
                {
                    ZalviRen.Show("Fare(s) could not be saved.", AppShared.cStrApplicationName, ZalviRen.MessageIcon.Warning);
                    return;
                }
                // The table is disposed only after a successful save, right before the form
                // closes.
                Dt.Dispose();
                this.Close();
            }
            catch (Exception e1)
            {
                // On failure the error is logged, the user is told, and the form stays open.
                AppShared.SetErrorLog("Save : " + e1.ToString());
                ZalviRen.Show("Fare(s) could not be saved.", AppShared.cStrApplicationName, ZalviRen.MessageIcon.Warning);
            }
        }

        private void grpFarevalue_TextChanged(object sender, EventArgs e)
        {

        }

        private void rdbCommon_CheckedChanged(object sender, EventArgs e)
        {
            // Only the button being checked acts: each handler sets the other button, whose own
            // handler would set this one back, without end.
            if (!rdbCommon.Checked) return;
            rdbCommon.Checked = true;
            rdbIndividual.Checked = false;
        }

        private void rdbIndividual_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbIndividual.Checked) return;
            rdbIndividual.Checked = true;
            rdbCommon.Checked = false;
        }

        /// <summary>
        /// Runs when focus leaves the top fare box, and its effect depends on which fare type is
        /// checked at that moment.
        /// </summary>
        private void grpFarevalue_Leave(object sender, EventArgs e)
        {
            double AllseatFare = 0;
            if (rdbCommon.Checked)
            {
                // In "All Seats" mode, the typed text is converted to a double and then written
                // back as text into each seat box, so "300" becomes 300 and shows again as "300".
                AllseatFare = AppShared.ConvertToDouble(grpFarevalue.Text);

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    var CtlTextBox = (TextBox)this.Controls["txtFare" + i];
                    // Empty seat boxes stay empty, and an empty top box changes nothing.
                    if (!string.IsNullOrEmpty(CtlTextBox.Text))
                    {
                        if (!string.IsNullOrEmpty(grpFarevalue.Text))
                        {
                            // The assignment inside the call sets the seat box's text. comFare
                            // only receives the converted value of that same text.
                            double comFare = AppShared.ConvertToDouble(CtlTextBox.Text = AppShared.SafeString(AllseatFare));
                        }
                    }
                }
            }
            else if (rdbIndividual.Checked)
            {
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    var CtlTextBox = (TextBox)this.Controls["txtFare" + i];
                    int Wseats = 0;
                    int TotSeats = 0;
                    // In "Seatwise" mode, the entered amount is added to each seat's booked fare.
                    // Both must parse as whole numbers. Example: a fare of 450 plus 25 gives
                    // 475, but a fare of "450.5" is left unchanged. The sum starts from the booked
                    // fare each time focus leaves the box, so leaving it twice adds the amount once.
                    if (int.TryParse(AppShared.SafeString(Dt.Rows[i]["TotalBusFare"]), out TotSeats))
                    {
                        if (int.TryParse(grpFarevalue.Text, out Wseats))
                        {
                            CtlTextBox.Text  = (Wseats + TotSeats).ToString();
                        }
                    }
                }
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the cursor of the whole form, not just the picture box.
        /// </summary>
        private void picClose_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
    }
}
