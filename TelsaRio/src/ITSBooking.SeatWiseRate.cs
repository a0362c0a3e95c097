/*
 * Builds a small seat-wise fare panel on the booking form for a clicked seat button, but only when
 * a fare table has a row for that seat. Both builders cut the button's caption down to its first
 * space-separated word, filter a copy of a fare table on that seat number and, when a row matches,
 * clear pnlSeatWiseRate, fill it with new controls and handlers, and return true.
 * WriteSeatWiseRate reads ITSDatabase.dtSeatWiseFare and also fills objPROP_SeatWiseFare from the
 * first matching row. GetSeatWiseFare reads the form's own dtSeathWiseFare and lays out link
 * labels instead. Exceptions are caught and shown in a message box, and the returned flag keeps
 * whatever value it had when the failure happened.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Security.Cryptography;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the seat has at least one row in ITSDatabase.dtSeatWiseFare. As a side
        /// effect it rewrites the button's caption, rebuilds the panel's controls and replaces
        /// objPROP_SeatWiseFare.
        /// </summary>
        private bool WriteSeatWiseRate(Button _objBtnSeat)
        {
            bool isSeatWiseFare = false;
            try
            {
                pnlSeatWiseRate.BackColor = SeatRatesPopUp.BackColor;
                Color lblForeColor = Color.White;
                Color lblBackColor = Color.White;
                pnlSeatWiseRate.BorderStyle = BorderStyle.FixedSingle;
                pnlSeatWiseRate.Width = 130;
                System.Drawing.Font _Font = new System.Drawing.Font(ITSWIN.Globals.GwFont, 8, FontStyle.Bold);
                System.Drawing.Size _LabelSize = new System.Drawing.Size(60, 15);
                Size _TextBoxSize = new Size(60, 15);
                BorderStyle _LabelBorderStyle = BorderStyle.None;
                String[] ArrSeatNo;
                if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart == true)
                {
                    // Split on a space always yields at least one element, even for empty text, so
                    // index 0 is always valid. A caption such as "12 450" becomes "12", and the
                    // button keeps that shorter text afterwards.
                    ArrSeatNo = _objBtnSeat.Text.ToString().Split(' ');
                    _objBtnSeat.Text = ArrSeatNo[0].ToString();
                }
                else
                {
                    ArrSeatNo = _objBtnSeat.Text.ToString().Split(' ');
                    _objBtnSeat.Text = ArrSeatNo[0].ToString();
                }


                // Filtering a copy leaves the RowFilter of the shared table's DefaultView
                // untouched. ToTable then returns a new table holding only the matching rows.
                DataTable dtSeathWiseFare = ITSDatabase.dtSeatWiseFare.Copy();
                // The seat number is compared as a quoted string, so it must match the SeatNo
                // column text exactly once surrounding spaces are trimmed.
                dtSeathWiseFare.DefaultView.RowFilter = "SeatNo = '" + _objBtnSeat.Text.Trim() + "'";
                dtSeathWiseFare = dtSeathWiseFare.DefaultView.ToTable();


                if (dtSeathWiseFare.Rows.Count > 0)
                {
                    isSeatWiseFare = true;
                    // Clearing first keeps controls from an earlier seat from piling up under the
                    // new ones. This matters because the panel is reused for every call.
                    pnlSeatWiseRate.Controls.Clear();
                    int _SeatX = 4;
                    // The height steps add up to 20 + 5 + 10 + 20 + 25 = 80, and the last step grows
                    // the panel until its client area reaches the bottom of the Save button and cross
                    // placed at y 65 with height 25 and 20.
                    pnlSeatWiseRate.Height = 20;
                    pnlSeatWiseRate.BringToFront();
                    pnlSeatWiseRate.Height += 5;
                    Label _LblSeatRate = new Label();
                    _LblSeatRate.Location = new Point(_SeatX, 0);
                    _LblSeatRate.Text = "Seat Wise Price";
                    _LblSeatRate.Size = new System.Drawing.Size(125, 20);
                    _LblSeatRate.BorderStyle = _LabelBorderStyle;
                    _LblSeatRate.Font = _Font;
                    _LblSeatRate.ForeColor = lblForeColor;
                    _LblSeatRate.Enabled = true;
                    pnlSeatWiseRate.Controls.Add(_LblSeatRate);
                    pnlSeatWiseRate.Height += 10;
                    Label _SeatNo = new Label();
                    _SeatNo.Location = new Point(_SeatX, 20);
                    _SeatNo.Text = "Seat No : ";
                    _SeatNo.Size = _LabelSize;
                    _SeatNo.BorderStyle = _LabelBorderStyle;
                    _SeatNo.Font = _Font;
                    _SeatNo.ForeColor = lblForeColor;
                    _SeatNo.Enabled = false;
                    pnlSeatWiseRate.Controls.Add(_SeatNo);
                    pnlSeatWiseRate.Height += 20;
                    TextBox _TxtSeatNo = new TextBox();
                    _TxtSeatNo.Name = "_TxtSeatNo";
                    // Only the first matching row is used here and for every field copied below,
                    // so duplicate rows for one seat are ignored.
                    _TxtSeatNo.Text = AppShared.SafeString(dtSeathWiseFare.Rows[0]["SeatNo"]);
                    _TxtSeatNo.Location = new Point(_SeatNo.Width, 20);
                    _TxtSeatNo.Size = _LabelSize;
                    _TxtSeatNo.Font = _Font;
                    _TxtSeatNo.BorderStyle = BorderStyle.FixedSingle;
                    // Every new text box gets its own handler, which accepts digits and control
                    // keys only. MaxLength caps typed input at five characters.
                    _TxtSeatNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(TxtSeatNo_KeyPress);
                    _TxtSeatNo.MaxLength = 5;
                    pnlSeatWiseRate.Controls.Add(_TxtSeatNo);
                    pnlSeatWiseRate.Height += 25;
                    Button _BtnSaveFare = new Button();
                    _BtnSaveFare.ForeColor = lblForeColor;
                    _BtnSaveFare.Name = "_BtnSaveFare";
                    // SaveFare is attached to each freshly built Save button, so it fires only for
                    // the panel built by the latest call.
                    _BtnSaveFare.Click += new System.EventHandler(SaveFare);
                    _BtnSaveFare.Location = new System.Drawing.Point(_SeatX + 25, 65);
                    _BtnSaveFare.Text = "Save";
                    _BtnSaveFare.Size = new System.Drawing.Size(40, 25);
                    _BtnSaveFare.FlatStyle = FlatStyle.Flat;
                    _BtnSaveFare.Font = _Font;
                    _BtnSaveFare.Cursor = Cursors.Hand;
                    pnlSeatWiseRate.Controls.Add(_BtnSaveFare);
                    PictureBox _FareCross = new PictureBox();
                    // The cross image is taken from frmPopScreen's resources under the key
                    // "pbDelCross.Image". If that key is missing, GetObject returns null and the
                    // box shows no image.
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPopScreen));
                    _FareCross.Image = ((System.Drawing.Image)(resources.GetObject("pbDelCross.Image")));
                    _FareCross.Cursor = Cursors.Hand;
                    _FareCross.Name = "pbDelCross";
                    _FareCross.Size = new System.Drawing.Size(20, 20);
                    _FareCross.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                    _FareCross.TabStop = false;
                    // X is 40 + 30 = 70, which puts the 20-pixel cross at 70..90, just right of
                    // the Save button at 29..69 and within the 130-pixel panel.
                    _FareCross.Location = new System.Drawing.Point(_BtnSaveFare.Width + 30, 65);
                    _FareCross.Click += new System.EventHandler(FareCross_Click);
                    _FareCross.BringToFront();
                    pnlSeatWiseRate.Controls.Add(_FareCross);
                    pnlSeatWiseRate.Height += _BtnSaveFare.Bottom - pnlSeatWiseRate.ClientSize.Height;
                    // The text box is looked up by the Name given above, so renaming it would make
                    // this cast fail. At this point it holds the SeatNo text set from the row.
                    String _PerSeatPrice2 = ((System.Windows.Forms.TextBox)(pnlSeatWiseRate.Controls["_TxtSeatNo"])).Text;
                    // objPROP_SeatWiseFare is replaced only when that text is non-empty; otherwise
                    // the object from a previous seat stays in place.
                    if (_PerSeatPrice2.ToString() != "")
                    {
                        this.objPROP_SeatWiseFare = new PROP_SeatWiseFare();
                        objPROP_SeatWiseFare.SF_SeatNo = AppShared.SafeString(dtSeathWiseFare.Rows[0]["SeatNo"]);
                        objPROP_SeatWiseFare.SF_SeatRate = AppShared.ConvertToInt32(_PerSeatPrice2);
                        objPROP_SeatWiseFare.RM_RouteID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["RouteID"]);
                        objPROP_SeatWiseFare.RT_RouteTimeID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["RTime_ID"]);
                        objPROP_SeatWiseFare.RTM_FromCityID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["RTM_FromCityID"]);
                        objPROP_SeatWiseFare.RTM_ToCityID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["RTM_ToCityID"]);
                        objPROP_SeatWiseFare.SF_IsActive = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["IsActive"]);
                        objPROP_SeatWiseFare.AM_ArragnementID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["AM_ArragnementID"]);
                        // The date is stored as a "dd-MMM-yyyy" string. The month abbreviation
                        // follows the current culture.
                        objPROP_SeatWiseFare.IN_DateString = AppShared.ConvertToDateTime(dtSeathWiseFare.Rows[0]["IN_Date"]).ToString("dd-MMM-yyyy");
                        // These two flags mark the record as unchanged and as coming from the
                        // pop-up screen path.
                        objPROP_SeatWiseFare.SF_ISChange = (int)SpecialFareChange.No;
                        objPROP_SeatWiseFare.ISFareChangeType = (int)SpecialFareChangeType.PopUpScreen;

                        objPROP_SeatWiseFare.CM_CompanyID = AppShared.ConvertToInt32(dtSeathWiseFare.Rows[0]["CM_CompanyID"]);
                        // The owning company comes from the fare row, while the booking company
                        // comes from the current session. The two can differ.
                        objPROP_SeatWiseFare.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a bad cast or a missing column, ends up here. The
                // method then returns the flag as it was set before the failure.
                ZalviRen.Show(ex.Message, "Seat Wise Rate", ZalviRen.MessageIcon.Error);
            }
            return isSeatWiseFare;
        }
        /// <summary>
        /// Same matching as WriteSeatWiseRate, but it reads the form's dtSeathWiseFare, does not
        /// trim the seat text and fills no fare object. Returns true only when a row matches.
        /// </summary>
        private bool GetSeatWiseFare(Button _objBtnSeat)
        {
            bool isSeatWiseFare = false;
            try
            {
                pnlSeatWiseRate.BackColor = SeatRatesPopUp.BackColor;
                Color lblForeColor = Color.White;
                Color lblBackColor = Color.White;
                pnlSeatWiseRate.BorderStyle = BorderStyle.FixedSingle;
                pnlSeatWiseRate.Width = 130;
                System.Drawing.Font _Font = new System.Drawing.Font(ITSWIN.Globals.GwFont, 8, FontStyle.Bold);
                System.Drawing.Size _LabelSize = new System.Drawing.Size(60, 15);
                Size _TextBoxSize = new Size(60, 15);
                BorderStyle _LabelBorderStyle = BorderStyle.None;
                String[] ArrSeatNo;
                ArrSeatNo = _objBtnSeat.Text.ToString().Split(' ');
                _objBtnSeat.Text = ArrSeatNo[0].ToString();

                DataTable dtSeatFare = dtSeathWiseFare.Copy();
                // An empty source table skips the filter step entirely and leaves the flag false.
                if (dtSeatFare.Rows.Count > 0)
                {
                    dtSeatFare.DefaultView.RowFilter = "SeatNo = '" + _objBtnSeat.Text + "'";
                    dtSeatFare = dtSeatFare.DefaultView.ToTable();

                    if (dtSeatFare.Rows.Count > 0)
                    {
                        isSeatWiseFare = true;
                        pnlSeatWiseRate.Controls.Clear();
                        int _SeatX = 4;
                        // A fixed height of 50 fits the lowest controls, which sit at y 25 with
                        // height 20 and so end at 45.
                        pnlSeatWiseRate.Height = 50;
                        pnlSeatWiseRate.BringToFront();
                        LinkLabel _LnkSeatNo = new LinkLabel();
                        _LnkSeatNo.LinkBehavior = LinkBehavior.NeverUnderline;
                        _LnkSeatNo.LinkColor = lblForeColor;
                        _LnkSeatNo.Location = new Point(_SeatX, 4);
                        _LnkSeatNo.Text = _objBtnSeat.Text;
                        _LnkSeatNo.Size = new System.Drawing.Size(60, 15);
                        _LnkSeatNo.BorderStyle = _LabelBorderStyle;
                        // The seat number is stored in Tag on this link and on the two links
                        // below. A handler that receives one of them as sender can read the seat
                        // from there.
                        _LnkSeatNo.Tag = _objBtnSeat.Text;
                        _LnkSeatNo.Font = _Font;
                        _LnkSeatNo.Enabled = true;
                        pnlSeatWiseRate.Controls.Add(_LnkSeatNo);
                        LinkLabel _LnkSeat = new LinkLabel();
                        _LnkSeat.LinkBehavior = LinkBehavior.NeverUnderline;
                        _LnkSeat.LinkColor = lblForeColor;
                        _LnkSeat.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSeat_LinkClicked);
                        // Both link columns start at x = 60 + 5 = 65, to the right of the 60-pixel
                        // seat link and text box.
                        _LnkSeat.Location = new Point(_LnkSeatNo.Width + 5, 4);
                        _LnkSeat.Text = "Link1";
                        _LnkSeat.Tag = _objBtnSeat.Text;
                        _LnkSeat.Size = _LabelSize;
                        _LnkSeat.BorderStyle = _LabelBorderStyle;
                        _LnkSeat.Font = _Font;
                        _LnkSeat.Enabled = true;
                        pnlSeatWiseRate.Controls.Add(_LnkSeat);
                        TextBox _TxtSeatNo = new TextBox();
                        _TxtSeatNo.Location = new Point(_SeatX, 25);
                        _TxtSeatNo.Size = new System.Drawing.Size(60, 20);
                        _TxtSeatNo.Text = _objBtnSeat.Text;
                        _TxtSeatNo.BorderStyle = BorderStyle.FixedSingle;
                        _TxtSeatNo.Font = _Font;
                        // This text box has no Name, unlike the one in WriteSeatWiseRate, so
                        // Controls["_TxtSeatNo"] cannot find it. Its Tag "SeatTag" is what marks
                        // it.
                        _TxtSeatNo.Tag = "SeatTag";
                        _TxtSeatNo.Enabled = true;
                        pnlSeatWiseRate.Controls.Add(_TxtSeatNo);
                        LinkLabel _LnkSeatFare = new LinkLabel();
                        _LnkSeatFare.LinkBehavior = LinkBehavior.NeverUnderline;
                        _LnkSeatFare.LinkColor = lblForeColor;
                        _LnkSeatFare.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSeatFare_LinkClicked);
                        _LnkSeatFare.Location = new Point(_TxtSeatNo.Width + 5, 25);
                        _LnkSeatFare.Text = "Link2";
                        _LnkSeatFare.Size = _LabelSize;
                        _LnkSeatFare.Tag = _objBtnSeat.Text;
                        _LnkSeatFare.BorderStyle = _LabelBorderStyle;
                        _LnkSeatFare.Font = _Font;
                        pnlSeatWiseRate.Controls.Add(_LnkSeatFare);
                    }
                }

            }
            catch (Exception ex)
            {
                ZalviRen.Show(ex.Message, "Seat Wise Rate", ZalviRen.MessageIcon.Error);
            }
            return isSeatWiseFare;
        }


        private void TxtSeatNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Handled set to true drops the key. For example, '7' and Backspace pass, while 'a' or
            // '.' is blocked. The non-short-circuit | gives the same result as || here.
            e.Handled = !(char.IsDigit(e.KeyChar) | char.IsControl(e.KeyChar));
        }
        private void FareCross_Click(object sender, System.EventArgs e)
        {
            // Only hides the panel. Its controls stay until the next builder call clears them.
            pnlSeatWiseRate.Visible = false;
        }
    }
}
