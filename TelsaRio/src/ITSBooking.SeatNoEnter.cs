/*
 * Handles key presses on the passenger-entry controls of the booking form's seat panels. On Enter,
 * it validates the sender TextBox by its Tag (Name, Age, Phone, Address, AgentCode); the first
 * rule that fails shows a ZalviRen message, reselects the box and stops. For Phone boxes in the
 * multi-passenger layout it may also fill the following box from a matching row or from
 * AddPhoneBookPAX. It then runs the form-wide checks and moves focus to the next usable control in
 * the active panel, or out to the remarks, pickup or email fields at the end. On Tab, it clears
 * suppressAutoTab and hands off to MoveToNextPaxControl or a fallback control.
 */
using System;
using System.Windows.Forms;
using TelsaRio.Class;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using TelsaRio.Class.Properties;
using System.Xml.Serialization;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Only Enter and Tab are acted on; any other key returns with no effect. The focus walk's
        /// catch block calls this method again with another control as sender and the same event
        /// args, so the Enter path must tolerate being re-entered.
        /// </summary>
        private void txt_SeatNo_Enter(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Enter)
            {
                // This flag is set only from CheckAlphaNumericTagVlaue's result for a Name box.
                // When it is true, the handler reselects the text and returns before moving focus.
                bool _isallowneginum = false;
                // The flag is raised on every Enter press before any validation runs, so it stays
                // true even when a check below returns early; only the Tab branch lowers it again.
                suppressAutoTab = true;
                if (sender is TextBox)
                {
                    TextBox txtName = (sender as TextBox);
                    // Every required-field rule follows the same pattern: empty text plus a
                    // matching Tag shows a message, selects the text, refocuses the box and
                    // returns. That means only the first failing rule is ever reported. These Tag
                    // comparisons upper-case both sides, so "name" and "NAME" both match.
                    if (AppShared.SafeString(txtName.Text) == "")
                    {
                        if (AppShared.SafeString(txtName.Tag).ToUpper() == "Name".ToUpper())
                        {
                            msgBoxText = "Please enter your Name";
                            ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                            txtName.SelectionStart = 0;
                            txtName.SelectionLength = txtName.Text.Length;
                            txtName.Focus();
                            return;
                        }
                    }

                    // Text that AppShared.ConvertToInt32 turns into 0, such as "0", counts as
                    // missing just like empty text. An Age box that is not visible is never
                    // forced.
                    if (SyteVel.OS_AgeRequired == true)
                    {
                        if (AppShared.SafeString(txtName.Text) == "" || AppShared.ConvertToInt32(txtName.Text) == 0)
                        {
                            if (AppShared.SafeString(txtName.Tag).ToUpper() == "Age".ToUpper() && txtName.Visible == true)
                            {
                                msgBoxText = "Please enter Age";
                                ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                txtName.SelectionStart = 0;
                                txtName.SelectionLength = txtName.Text.Length;
                                txtName.Focus();
                                return;
                            }
                        }
                    }

                    // The two emptiness checks below split on the same condition. With fetch-all
                    // on and the checkbox unchecked, only the box named s_phone330332 must be
                    // filled. In every other combination, every Phone-tagged box must be filled.
                    if (SyteVel.PhoneRequired == true)
                    {
                        if (SyteVel.OS_AllowToFetchAllPaxDetail == true && cd441d5727eef1261333141ec2e50a891.Checked == false)
                        {
                            if (AppShared.SafeString(txtName.Text) == "")
                            {
                                if (AppShared.SafeString(txtName.Tag).ToUpper() == "Phone".ToUpper())
                                {
                                    if ((txtName.Name == s_phone330332))
                                    {
                                        msgBoxText = "Please enter Mobile number";
                                        ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                        txtName.SelectionStart = 0;
                                        txtName.SelectionLength = txtName.Text.Length;
                                        txtName.Focus();
                                        return;
                                    }

                                }
                            }
                        }
                        // This is the negation of the condition above, so exactly one of the two
                        // emptiness rules applies to a given press.
                        if (AppShared.SafeString(txtName.Text) == "" && !(SyteVel.OS_AllowToFetchAllPaxDetail == true && cd441d5727eef1261333141ec2e50a891.Checked == false))
                        {
                            if (AppShared.SafeString(txtName.Tag).ToUpper() == "Phone".ToUpper())
                            {
                                msgBoxText = "Please enter Mobile number";
                                ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                txtName.SelectionStart = 0;
                                txtName.SelectionLength = txtName.Text.Length;
                                txtName.Focus();
                                return;
                            }
                        }
                        // Any Phone text whose length is not exactly 10 fails. For example,
                        // "98765" (length 5) gets "Invalid Phone number", and text that trims to
                        // empty gets "Please enter Phone number". The nested fetch-all branch and
                        // the fallthrough after it produce the same message and return.
                        if (SyteVel.PhoneValidationNeed == true)
                        {
                            if (AppShared.SafeString(txtName.Tag).ToUpper() == "Phone".ToUpper())
                            {

                                if (AppShared.SafeString(txtName.Text).Length != 10)
                                {
                                    if (txtName.Text.Trim() == "")
                                    {
                                        ZalviRen.Show("Please enter Phone number",
                                            MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                        txtName.SelectionStart = 0;
                                        txtName.SelectionLength = txtName.Text.Length;
                                        txtName.Focus();
                                        return;
                                    }

                                    if (SyteVel.OS_AllowToFetchAllPaxDetail == true)
                                    {
                                        if (cd441d5727eef1261333141ec2e50a891.Checked == false)
                                        {
                                            if (txtName.Name == s_phone330332)
                                            {
                                                msgBoxText = "Invalid Phone number";
                                                ZalviRen.Show(msgBoxText, MessageHeading_Information,
                                                    ZalviRen.MessageIcon.Information);
                                                txtName.SelectionStart = 0;
                                                txtName.SelectionLength = txtName.Text.Length;
                                                txtName.Focus();
                                                return;
                                            }
                                        }
                                    }
                                    msgBoxText = "Invalid Phone number";
                                    ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                    txtName.SelectionStart = 0;
                                    txtName.SelectionLength = txtName.Text.Length;
                                    txtName.Focus();
                                    return;
                                }
                            }

                        }
                        // This first-character rule runs whenever PhoneRequired is set, even when
                        // PhoneValidationNeed is off. The Length > 0 guard keeps Substring(0, 1)
                        // from throwing on empty text, which the Phone rule allows in the
                        // single-panel layout for boxes other than s_phone330332.
                        if (AppShared.SafeString(txtName.Tag).ToUpper() == "Phone".ToUpper())
                        {
                            if (txtName.Text.Length > 0 && AppShared.CheckIsValiedFirstChar(txtName.Text.Substring(0, 1)) == false)
                            {
                                ZalviRen.Show("Invalid Phone number", MessageHeading_Information, ZalviRen.MessageIcon.Information);
                                txtName.SelectionStart = 0;
                                txtName.SelectionLength = txtName.Text.Length;
                                txtName.Focus();
                                return;
                            }
                        }
                    }

                    // The Address and AgentCode rules apply regardless of any SyteVel setting.
                    if (AppShared.SafeString(txtName.Text) == "")
                    {
                        if (AppShared.SafeString(txtName.Tag).ToUpper() == "Address".ToUpper())
                        {
                            msgBoxText = "Please enter Address";
                            ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                            txtName.SelectionStart = 0;
                            txtName.SelectionLength = txtName.Text.Length;
                            txtName.Focus();
                            return;
                        }
                    }

                    if (AppShared.SafeString(txtName.Text) == "")
                    {
                        if (AppShared.SafeString(txtName.Tag).ToUpper() == "AgentCode".ToUpper())
                        {
                            msgBoxText = "Please Enter Agent Code";
                            ZalviRen.Show(msgBoxText, MessageHeading_Information, ZalviRen.MessageIcon.Information);
                            txtName.SelectionStart = 0;
                            txtName.SelectionLength = txtName.Text.Length;
                            txtName.Focus();
                            return;
                        }
                    }


                    // The prefill applies only to a non-empty box whose Tag is exactly "Phone",
                    // since this comparison is case-sensitive unlike the ones above. It also
                    // requires the multi-passenger layout, which is the only case where
                    // pnlSeatsMulti is the active panel.
                    if (AppShared.SafeString(txtName.Text) != "")
                    {
                        if (AppShared.SafeString(txtName.Tag) == "Phone")
                        {
                            if (cd441d5727eef1261333141ec2e50a891.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true)
                            {

                                string myValue = "";
                                bool _prefil = false;
                                try
                                {
                                    // The prefill assumes the control right after the phone box in
                                    // pnlSeatsMulti.Controls is a TextBox. If the phone box is
                                    // last, the index goes out of range; if the next control is
                                    // not a TextBox, the "as" cast yields null. Either exception
                                    // is swallowed by the empty catch, so the prefill is simply
                                    // skipped.
                                    int r_indx = pnlSeatsMulti.Controls.IndexOf(txtName);
                                    r_indx = r_indx + 1;

                                    Control _txtname = pnlSeatsMulti.Controls[r_indx];
                                    string _txtage = (_txtname as TextBox).Text;
                                    // _prefil starts true and myValue holds the trimmed text, but
                                    // the out parameter of IsPhoneNumberValid overwrites myValue
                                    // before it is used.
                                    myValue = txtName.Text.Trim(); _prefil = true;

                                    // A non-empty following box is never replaced. With a valid
                                    // number and an empty following box, a matching row is tried
                                    // first and AddPhoneBookPAX only as a fallback.
                                    if (IsPhoneNumberValid(txtName.Text.Trim(), out myValue))
                                    {
                                        string _valname = "";

                                        if (_txtage == "")
                                        {
                                            foreach (Control _ctrl in pnlSeatsMulti.Controls)
                                            {
                                                // Only controls whose names are longer than 10
                                                // characters are considered, which also keeps
                                                // Substring(0, 9) in range. Index r_indx - 1 is the
                                                // phone box itself, so it never matches itself.
                                                if (_ctrl.Name.Length > 10)
                                                {
                                                    if (_ctrl.Name.ToString().Substring(0, 9) == "txt_Name_")
                                                    {
                                                        if (pnlSeatsMulti.Controls.IndexOf(_ctrl) != (r_indx - 1))
                                                        {
                                                            if (txtName.Text.Trim() == _ctrl.Text.Trim())
                                                            {
                                                                _prefil = false;
                                                                // On a match, the value is taken from the control
                                                                // just after the matching one, mirroring the
                                                                // phone-box/next-box pairing. If several controls
                                                                // match, the last one in collection order wins, and
                                                                // the phone book is not consulted.
                                                                Control _cctl = pnlSeatsMulti.Controls[pnlSeatsMulti.Controls.IndexOf(_ctrl) + 1];
                                                                _valname = (_cctl as TextBox).Text;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (_prefil == true)
                                            {
                                                // This runs only when no other row matched. The
                                                // booking type comes from cmbBookingType and is
                                                // converted with AppShared.ConvertToInt32.
                                                _valname = AddPhoneBookPAX(myValue, AppShared.ConvertToInt32(cmbBookingType.SelectedValue));
                                            }
                                        }
                                        // An empty result from both sources leaves the following
                                        // box with its existing text, which is empty on this path.
                                        _txtname.Text = _valname != "" ? _valname : _txtage;
                                    }
                                    else
                                    {
                                        string _valname = "";
                                        // For an invalid number, the following box keeps its
                                        // existing text, so an empty box stays empty.
                                        _txtname.Text = _txtage == "" ? _valname : _txtage;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                }


                // The special-character check below looks at the pnlSeats
                // panel whatever the sender is, and it also runs for non-TextBox senders.
                bool _isvalue = false;
                // When this reports true, only a TextBox sender gets its text reselected, but in
                // every case the handler stops before any focus move.
                if (CheckSpecialCharctor(pnlSeats) == true)
                {
                    if (sender is TextBox)
                    {
                        (sender as TextBox).SelectionStart = 0;
                        (sender as TextBox).SelectionLength = (sender as TextBox).Text.Length;
                        (sender as TextBox).Focus();
                    }
                    return;
                }

                if (sender is TextBox)
                {
                    if (AppShared.SafeString((sender as TextBox).Tag) == "Name")
                    {
                        // The result maps as follows: 1 stops the press and reselects the text; 0
                        // stops it too but focuses before selecting. Any other value lets the
                        // press continue. Only Tag exactly "Name" is checked here.
                        int _lenghvalue = CheckAlphaNumericTagVlaue((sender as TextBox).Text);
                        _isvalue = _lenghvalue == 1 ? true : false;
                        _isallowneginum = _lenghvalue == 0 ? true : false;
                    }
                }


                if (_isvalue == true)
                {
                    if (sender is TextBox)
                    {
                        (sender as TextBox).SelectionStart = 0;
                        (sender as TextBox).SelectionLength = (sender as TextBox).Text.Length;
                        (sender as TextBox).Focus();
                    }
                    return;
                }


                if (_isallowneginum == true)
                {
                    if (sender is TextBox)
                    {
                        (sender as TextBox).Focus();
                        (sender as TextBox).SelectionStart = 0;
                        (sender as TextBox).SelectionLength = (sender as TextBox).Text.Length;
                    }
                    return;
                }

                // A false result from this form-level check stops the press with focus left where
                // it is.
                if (ProceedNextToEnterPress() == false)
                {
                    return;
                }

                // This runs only when ced0e3fea6ace2167feca21729f26436e holds 1, the layout is
                // single-panel, and the sender is a ComboBox. The loop keeps only the last TextBox
                // text and the last ComboBox text in pnlSeats. For example, with controls TextBox,
                // ComboBox, TextBox, the second TextBox's text becomes strname.
                if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) == 1)
                {
                    if ((cd441d5727eef1261333141ec2e50a891.Checked == false && SyteVel.OS_AllowToFetchAllPaxDetail == false))
                    {
                        if (sender is ComboBox)
                        {
                            string strname = "";
                            string strage = "";
                            foreach (Control _ctrl in pnlSeats.Controls)
                            {
                                if (_ctrl is TextBox == true)
                                {
                                    strname = _ctrl.Text;
                                }
                                else if (_ctrl is ComboBox == true)
                                {
                                    strage = _ctrl.Text;
                                }
                            }

                            bool isValid = CheckIsValiedData(strname, strage);
                            if (isValid == false)
                            {
                                return;
                            }
                        }
                    }
                }
                // The same panel choice is repeated in the Tab branch, and the prefill above only
                // runs when it selects pnlSeatsMulti; all three must stay in agreement.
                Panel pnl_Seat = (cd441d5727eef1261333141ec2e50a891.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true ? pnlSeatsMulti : pnlSeats);

                Control.ControlCollection ctlcol = pnl_Seat.Controls;
                int ctrlColCount = ctlcol.Count;
                // IndexOf returns -1 when the sender is not in the panel, so the walk below starts
                // at index 0. On an empty panel, -1 equals ctrlColCount - 1, and focus leaves the
                // panel at once.
                int cur_indx = pnl_Seat.Controls.IndexOf(sender as Control);
                AppShared.BookingType _bookingtypeid = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
                double _travelcharges = getCompanyRules();


                // If this check fails, focus returns to the sender and nothing moves.
                if (CheckMinTravelAmount(_bookingtypeid,
                    modifyBookingData.BTM_BookingTypeID) == false)
                {
                    (sender as Control).Focus();
                    return;
                }

                // On the panel's last control, focus leaves the seat grid. With NeedStaticData
                // off, a non-empty dtRemarksType or a selected remarks type goes to
                // cmbRemarksType. Otherwise focus goes to the pickup combo if OS_IsFocusOnPickup
                // is set, else the visible c09f37c6e62ada3f1fdf73cbbdbb3308c, else
                // txtEmailAddress.
                if ((cur_indx == ctrlColCount - 1))
                {
                    if ((AppShared.UserRightsGA.NeedStaticData == false))
                    {
                        if ((dtRemarksType.Rows.Count == 0))
                        {
                            if (AppShared.ConvertToInt32(cmbRemarksType.SelectedValue) == 0)
                            {
                                if (SyteVel.OS_IsFocusOnPickup == true)
                                {
                                    cmbPickUpPoint.Focus();

                                }
                                else if (c09f37c6e62ada3f1fdf73cbbdbb3308c.Visible == true)
                                {
                                    c09f37c6e62ada3f1fdf73cbbdbb3308c.Focus();
                                }
                                else
                                {
                                    txtEmailAddress.Focus();
                                }
                            }
                            else
                            {
                                cmbRemarksType.Focus();
                            }
                        }
                        else
                        {
                            cmbRemarksType.Focus();
                        }

                    }
                    else
                    {
                        // This branch sets the border to None, while the equivalent step after the
                        // walk sets FixedSingle, so the border depends on which path left the
                        // grid.
                        ce14a228e8cd033d61b7424ab6fe9fb78.Focus();
                        c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = BorderStyle.None;
                    }
                }
                else
                {
                    // The single break at the bottom means the loop repeats only through continue,
                    // which skips Labels, CheckBoxes and hidden controls. For example, from sender
                    // index 3, with 4 a Label, 5 hidden and 6 a TextBox, index 6 gets focus.
                    // Running past the last index falls into the end-of-grid routing instead.
                    while (true)
                    {
                        cur_indx = cur_indx + 1;
                        if (cur_indx <= (ctrlColCount - 1))
                        {
                            Control _control;
                            try
                            {
                                _control = pnl_Seat.Controls[cur_indx];
                                if ((_control is Label || _control is CheckBox == true))
                                {
                                    continue;
                                }
                                if (_control.Visible == false)
                                {
                                    continue;
                                }
                                _control.Focus();

                            }
                            catch
                            {
                                // If reading or focusing a control throws, the handler re-enters
                                // itself with that control as sender and the same Enter args, so
                                // its validation and focus walk run from there. The control is
                                // then focused directly.
                                txt_SeatNo_Enter(pnl_Seat.Controls[cur_indx], e);
                                pnl_Seat.Controls[cur_indx].Focus();
                            }
                        }
                        else
                        {
                            // This mirrors the routing for the last control, except that
                            // OS_IsFocusOnPickup is not consulted. Any exception while reading
                            // cmbRemarksType falls back to focusing that combo.
                            if ((AppShared.UserRightsGA.NeedStaticData == false))
                            {
                                if ((dtRemarksType.Rows.Count == 0))
                                {
                                    try
                                    {
                                        if (AppShared.ConvertToInt32(cmbRemarksType.SelectedValue) == 0)
                                        {
                                            if (c09f37c6e62ada3f1fdf73cbbdbb3308c.Visible == true)
                                            {
                                                c09f37c6e62ada3f1fdf73cbbdbb3308c.Focus();
                                            }
                                            else
                                            {
                                                txtEmailAddress.Focus();
                                            }
                                        }
                                        else
                                        {
                                            cmbRemarksType.Focus();
                                        }
                                    }
                                    catch
                                    {
                                        cmbRemarksType.Focus();
                                    }

                                }
                                else
                                {
                                    cmbRemarksType.Focus();
                                }

                            }
                            else
                            {
                                ce14a228e8cd033d61b7424ab6fe9fb78.Focus();
                                c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = BorderStyle.FixedSingle;

                            }
                        }
                        break;
                    }
                }
                // This runs after focus has already moved. A non-empty Age TextBox passes itself
                // to AutoFillNames.
                if ((sender is TextBox == true))
                {
                    if (_isallowneginum == false)
                    {
                        if (AppShared.SafeString((sender as TextBox).Tag) == "Age")
                        {

                            if ((sender as TextBox).Text != "")
                            {
                                AutoFillNames(sender as Control);
                            }
                        }
                    }

                }
            }

            // Enter and Tab are exclusive values of KeyCode, so at most one of the two branches
            // runs per press. The Tab branch skips all validation.
            if (e.KeyCode == Keys.Tab)
            {
                suppressAutoTab = false;
                Panel pnl_Seat = (cd441d5727eef1261333141ec2e50a891.Checked == true ||
                    SyteVel.OS_AllowToFetchAllPaxDetail == true ? pnlSeatsMulti : pnlSeats);

                Control.ControlCollection ctlcol = pnl_Seat.Controls;
                int ctrlColCount = ctlcol.Count;
                int cur_indx = pnl_Seat.Controls.IndexOf(sender as Control);
                // MoveToNextPaxControl takes over for any sender found at index 1 or later. Index
                // 0 and -1 (a sender outside the panel) fall through to the fixed targets below.
                if ((cur_indx > 0))
                {
                    if ((cur_indx < ctlcol.Count))
                    {
                        MoveToNextPaxControl(cur_indx);
                        return;
                    }
                }

                // In the multi-passenger layout, focus goes back to
                // ced0e3fea6ace2167feca21729f26436e with its text fully selected. Otherwise it
                // goes to ccb1a625f8dcd87c9d8e770680f792929.
                if (cd441d5727eef1261333141ec2e50a891.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true)
                {
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                    ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                    ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                    return;
                }
                else
                {
                    ccb1a625f8dcd87c9d8e770680f792929.Focus();
                }
            }

        }
    }
}
