/*
 * Looks up the card and pickup data for the selected stop on the current journey and turns row 0
 * into the text of the pickup/drop-off labels, their layout, their print copies and an optional
 * pre-filled payment amount. The work runs as a chain of blocks keyed on whether the
 * Provider_Remarks and Card_Remarks columns are blank. Later blocks overwrite label text, fonts,
 * sizes and visibility set by earlier ones, so reordering them changes what the user sees. State
 * passes between steps through form fields and control Tags: dgvPassengerDetail.Tag and
 * lblPickupPointInstruction.Tag are the bases of the payment pre-fill, and ldPointLabelAutoResizeH
 * holds the label height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Web;
using System.Xml.Serialization;
using System.Media;
using System.Management;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Diagnostics.Eventing.Reader;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Web.Security;
using System.Xml.Xsl;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Drawing.Text;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Loads the first pickup-point row for the current journey and stop, then fills the
        /// on-screen and print labels and may pre-fill the payment amount. Everything reads only
        /// row 0, so extra rows returned for the same stop are ignored. Any exception is logged at
        /// the bottom; the remaining steps are then skipped, and the manual-edit flag is not
        /// cleared. The local announcement service is called without waiting.
        /// </summary>
        private void SelectPickupPoint(string vStationDetail)
        {
            try
            {
                String vErrorMsg = "";
                // The journey start date goes in as yyyy-MM-dd text. The returned table replaces
                // the dtPickupPoints field, which every later block reads. vErrorMsg is filled by
                // reference and is only looked at when no rows come back.
                dtPickupPoints = ITSDatabase.FetchCompanyCardDetailData(cscReportSetting.CM_CompanyID,
                                                                            vStationDetail,
                                                                            cscBookingJourneyInfo.JM_JourneyStartDate.ToString("yyyy-MM-dd"),
                                                                            cscBookingJourneyInfo.RM_RouteID,
                                                                            cscBookingJourneyInfo.RT_RouteTimeID,
                                                                            cscBookingJourneyInfo.RTM_FromCityID,
                                                                            cscBookingJourneyInfo.RTM_ToCityID,
                                                                            ref vErrorMsg);
                // Clear the labels first so that text from the previous stop never survives a
                // selection that doesn't set them again.
                lblPickUpDropOff.Text = "";
                lblPickupPointShort.Text = "";
                lblPickupPointShort.Tag = "0";
                lblPickupPointRemarks.Text = "";
                lblPickUpDropOff.AutoSize = SyteVel.PickupPointDropOffPointWidthStretch != 0 ? true : false;

                if (AppShared.intAppTheme == AppShared.ThemeLoginOnly)
                {
                    lblPickUpDropOff.ForeColor = Color.WhiteSmoke;

                }
                else
                {
                    lblPickUpDropOff.ForeColor = Color.DarkBlue;

                }
                // This sets the form's own background to the panel colour, not a label's.
                BackColor = pnlAll.BackColor;
                string vPickupPoint;
                vPickupPoint = "";
                // With at least one row the label text is composed from the row. Otherwise the
                // else branch shows a warning and substitutes the invalid-pickup message.
                if (dtPickupPoints.Rows.Count > 0)
                {

                    // The text starts with CardDetail. The remark columns and the split pieces
                    // below are appended after it, in that order.
                    vPickupPoint = vPickupPoint + AppShared.SafeString(dtPickupPoints.Rows[0]["CardDetail"]);
                    strPickupProvider = AppShared.SafeString(dtPickupPoints.Rows[0]["ProviderName"]);
                    String vPickupRemarks = "";
                    String vPickUpPickUpRemarks = "";
                    String vPickUpPickUpRemarksPickList = "";
                    vPickupRemarks = AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]);
                    vPickUpPickUpRemarks = AppShared.SafeString(dtPickupPoints.Rows[0]["PickUpPickUpRemarks"]);
                    // Each remark is added only when non-empty, wrapped in a line break on both
                    // sides so it stands on its own line.
                    vPickupPoint += vPickupRemarks != "" ? "\r\n" + vPickupRemarks + "\r\n" : "";
                    vPickupPoint += vPickUpPickUpRemarks != "" ? "\r\n" + vPickUpPickUpRemarks + "\r\n" : "";
                    vPickupPoint += "\r\n";
                    try
                    {
                        String vList = vPickUpPickUpRemarks;
                        // The pickup remark, already added whole above, is also cut at every '<',
                        // ';' or '/' and each trimmed piece added on its own line. For example
                        // "A<B;C" adds A, B and C as three separate lines.
                        String[] split = vList.Split(new Char[] { '<', ';', '/' });
                        foreach (var split2 in split)
                        {
                            vPickUpPickUpRemarksPickList = split2;
                            vPickupPoint += "\r\n" + vPickUpPickUpRemarksPickList.Trim() + "\r\n";
                        }
                    }
                    catch
                    {
                        // If splitting fails, the whole remark is appended once more instead of
                        // its pieces.
                        vPickupPoint += "\r\n" + vPickUpPickUpRemarks;
                    }

                    if (vPickupPoint.EndsWith("\r\n"))
                        vPickupPoint = vPickupPoint.Remove(vPickupPoint.Length - 2);
                    // ToString turns a DBNull column into an empty string, so a null remark counts
                    // as empty here. The quota marker is added only when both remark columns are
                    // empty.
                    if (dtPickupPoints.Rows[0]["Provider_Remarks"].ToString() == "")
                    {
                        if (dtPickupPoints.Rows[0]["Card_Remarks"].ToString() == "")
                        {
                            // The card quota wins and is shown in parentheses. The provider quota
                            // is shown in square brackets only when the card quota is not
                            // positive.
                            if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) > 0)
                            {
                                vPickupPoint = vPickupPoint + "\r\n\r\n" + "(" + dtPickupPoints.Rows[0]["Card_Quota_Left"].ToString() + ")";
                            }
                            else if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"]) > 0)
                            {
                                vPickupPoint = vPickupPoint + "\r\n\r\n" + "[" + dtPickupPoints.Rows[0]["Provider_Quota_Left"].ToString() + "]";
                            }
                            else
                            {
                                vPickupPoint = vPickupPoint + "\r\n\r\n" + "[" + dtPickupPoints.Rows[0]["Provider_Remarks"].ToString() + "]" + "(" + dtPickupPoints.Rows[0]["Card_Remarks"].ToString() + ")";
                            }
                        }
                    }
                    lblPickupPointLongHD.Text = vPickupPoint;
                    // This provider name is only a first value: block 2 replaces it with the
                    // bracketed short name, and blocks 3, 4 and 6 replace it with the common
                    // instruction text.
                    if (strPickupProvider.Trim() != "")
                        lblPickupPointLong.Text = strPickupProvider;
                    // The e-mail box is overwritten from the company row on every selection that
                    // returns rows.
                    txtEmailAddress.Text = AppShared.SafeString(dtPickupPoints.Rows[0]["CM_Email"].ToString());
                }
                else
                {
                    // A database error message takes priority over the generic no-pickup message.
                    // Both use the journey detail text as the message title.
                    if (vErrorMsg != "")
                    {
                        ZalviRen.Show(vErrorMsg, lblJourneyDetail.Text, ZalviRen.MessageIcon.Warning);
                    }
                    else
                    {
                        ZalviRen.Show(frmMsgResource.No_Pickup_Point_Available, lblJourneyDetail.Text, ZalviRen.MessageIcon.Warning);

                        // Focus goes back to the ticket number box with all of its text selected,
                        // so the user can type over it straight away.
                        bool comd = txtTicketNo.Focus();
                        this.txtTicketNo.SelectionStart = 0;
                        this.txtTicketNo.SelectionLength = this.txtTicketNo.Text.Length;
                    }
                    vPickupPoint = Config.CommonPointResource.InvalidPickupMessage;
                    lblPickUpDropOff.ForeColor = Color.Red;
                }
                if (vPickupPoint.EndsWith("\r\n"))
                    vPickupPoint = vPickupPoint.Remove(vPickupPoint.Length - 2);
                lblPickUpDropOff.Text = vPickupPoint;

                ldPointLabelAutoResizeH = lblPickUpDropOff.Height;

                // Both payment-reference controls follow one setting. The text box copies the
                // label's visibility.
                lblPaymentRef.Visible = intPaymentRefStartDateOn != 0 ? true : false;
                txtPaymentRef.Visible = lblPaymentRef.Visible;
                lblPickupPointInstruction.Visible = intPassengerCollectPaymentOn != 0 ? true : false;
                lblPickupPointInstruction.Tag = "";


                lblPickupPointShort.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Italic, GraphicsUnit.Pixel, ((byte)(204)));

                // The common instruction text is loaded before the blocks below copy it into the
                // long label and its print copy.
                lblCommanPointInstruction.Text = string.Concat(Config.CommonPointResource.CommanPointInstruction);
                // Block 1 runs when either remark column holds text. It pre-fills the payment
                // amount and posts the pop-up text.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim() != "" || AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]).Trim() != "")
                    {
                        // The pre-fill needs a positive card quota. A positive provider quota
                        // gives a ratio, and otherwise the card quota is halved.
                        if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) > 0)
                        {
                            if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"]) > 0)
                            {
                                // Rule 0 fills for any booking type. Rule 1 fills only for
                                // passenger-type bookings, and any other rule value never fills.
                                // Every fill requires the box to be empty, so a typed amount, or
                                // one filled by an earlier block, is kept.
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // The provider quota is known to be positive here, so the
                                        // division is safe. Math.Round on a double rounds halves
                                        // to even. For example a base of 10 with quotas 5 and 4
                                        // gives 12.5, which rounds to 12 and shows as "12.00".
                                        txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(dgvPassengerDetail.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0.00");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(dgvPassengerDetail.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0.00");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // There is no rounding on this path. For example a base of
                                        // 7 with a card quota of 3 gives 7 × 1.5 = 10.5, shown as
                                        // "10.50".
                                        txtPaymentAmount.Text = (AppShared.ConvertToDouble(dgvPassengerDetail.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0.00");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = (AppShared.ConvertToDouble(dgvPassengerDetail.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0.00");
                                        }
                                    }
                                }

                            }
                        }


                        // The pop-up text goes URL-encoded in the query string of an empty-bodied
                        // POST to a service on this machine. The post is sent asynchronously, so a
                        // missing or slow service does not hold up the rest of the method. The
                        // same PointPopUp text is also posted by the later blocks whose conditions
                        // match, so one selection can send it more than once.
                        string vPksPopup;
                        vPksPopup = AppShared.SafeString(dtPickupPoints.Rows[0]["PointPopUp"]).Trim();
                        if (vPksPopup != "")
                        {

                            var c = new WebClient();
                            c.Headers.Add("user-agent", "User-Agent: " + AppShared.CurrentTelsaRioAssembly);
                            string myParameters = "";
                            myParameters = HttpUtility.UrlEncode(vPksPopup);
                            myParameters = "PlayMessageString=" + myParameters;
                            c.UploadStringAsync(new Uri("http://localhost:61884/PlayMessage?" + myParameters), "POST", "");
                        }

                    }
                }
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim() == "")
                    {
                        // The row's company ID is kept in the ticket box Tag. Blocks 4 and 6 store
                        // the same value again.
                        txtTicketNo.Tag = dtPickupPoints.Rows[0]["CM_CompanyID"].ToString();
                        lblPickupPointShort.Text = "*";
                        lblPickupPointShort.ReadOnly = true;
                        lblPickupPointLong.ForeColor = txtTicketNo.ForeColor;
                        lblPickupPointLong.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Italic, GraphicsUnit.Pixel, ((byte)(204)));
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointLong.Text = "[" + AppShared.SafeString(dtPickupPoints.Rows[0]["ProviderShortName"]) + "]";
                        lblPickupPointRemarks.Visible = intPointRemarkOn != 0 ? true : false;
                        lblPickupPointRemarks.Tag = AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim();
                        lblPickupPointRemarks.Height = txtTicketNo.Height;
                        lblPickupPointRemarks.Font = txtTicketNo.Font;
                        // The remarks label sits 12 px right of the long label's right edge, on
                        // the same row. For example a long label at X=100 that is 200 wide puts it
                        // at X=312.
                        lblPickupPointRemarks.Location = new System.Drawing.Point(lblPickupPointLong.Location.X + lblPickupPointLong.Width + 12, lblPickupPointLong.Location.Y);
                        // This size replaces the height set two lines up: font height plus 14, so
                        // a 13 px font gives 27. The width comes from the drop-off width setting.
                        lblPickupPointRemarks.Size = new System.Drawing.Size(cscBookingPassengerPickUp.DropOffPointMSww, (int.Parse(txtTicketNo.Font.Height.ToString())) + 14);
                        lblPickupPointInstruction.Visible = intPassengerCollectPaymentOn != 0 ? true : false;
                        lblPickupPointInstruction.ForeColor = lblCommanPointInstruction.ForeColor;

                        // When both remarks are blank, block 1 is skipped, so this is the first
                        // block that can fill the amount. Otherwise it only fills if block 1 left
                        // the box empty.
                        if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) > 0)
                        {
                            if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"]) > 0)
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // The base is dgvPassengerDetail.Tag, as in the first
                                        // block (lblPickupPointInstruction.Tag was cleared above).
                                        // It formats with "0", which means whole numbers with no
                                        // decimals, unlike the "0.00" of the first block.
                                        txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(dgvPassengerDetail.Tag) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(dgvPassengerDetail.Tag) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // The product is not passed to Math.Round here. The "0"
                                        // format alone drops the decimals when it is turned into
                                        // text. For example 6 × (5 / 2) gives 15, shown as "15".
                                        txtPaymentAmount.Text = (AppShared.ConvertToDouble(dgvPassengerDetail.Tag) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = (AppShared.ConvertToDouble(dgvPassengerDetail.Tag) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0");
                                        }
                                    }
                                }
                            }
                        }

                        string vPopUpMessage;
                        vPopUpMessage = AppShared.SafeString(dtPickupPoints.Rows[0]["PointPopUp"]).Trim();
                        if (vPopUpMessage != "")
                        {

                            var c = new WebClient();
                            c.Headers.Add("user-agent", "User-Agent: " + AppShared.CurrentTelsaRioAssembly);
                            string myParameters = "";
                            myParameters = HttpUtility.UrlEncode(vPopUpMessage);
                            myParameters = "PlayMessageString=" + myParameters;
                            c.UploadStringAsync(new Uri("http://localhost:61884/PlayMessage?" + myParameters), "POST", "");
                        }
                    }
                }
                // Block 3 handles rows whose provider remark has text. It moves the bracketed
                // short name into the short label and the common instruction into the long label.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim() != "")
                    {
                        // This brackets the same short name that block 2 puts into the long label,
                        // but here it goes into the short label.
                        lblPickupPointShort.Text = "[" + AppShared.SafeString(dtPickupPoints.Rows[0]["ProviderShortName"]) + "]";
                        lblPickupPointLong.ForeColor = txtTicketNo.ForeColor;
                        lblPickupPointLong.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Italic, GraphicsUnit.Pixel, ((byte)(204)));
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointLong.Text = lblCommanPointInstruction.Text;
                        lblPickupPointRemarks.Visible = intPointRemarkOn != 0 ? true : false;
                        lblPickupPointRemarks.Tag = AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim();
                        lblPickupPointRemarks.Height = txtTicketNo.Height;
                        lblPickupPointRemarks.Font = txtTicketNo.Font;
                        lblPickupPointRemarks.Location = new System.Drawing.Point(lblPickupPointLong.Location.X + lblPickupPointLong.Width + 12, lblPickupPointLong.Location.Y);
                        lblPickupPointRemarks.Size = new System.Drawing.Size(cscBookingPassengerPickUp.DropOffPointMSww, (int.Parse(txtTicketNo.Font.Height.ToString())) + 14);

                        if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) > 0)
                        {
                            if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"]) > 0)
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0.00");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0.00");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // With no positive provider quota the card quota is
                                        // halved, as in the other blocks, and the result keeps two
                                        // decimals.
                                        txtPaymentAmount.Text = (AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0.00");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = (AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0.00");
                                        }
                                    }

                                }

                            }
                        }

                        string vProQutoPopup;
                        vProQutoPopup = AppShared.SafeString(dtPickupPoints.Rows[0]["PointPopUp"]).Trim();
                        if (vProQutoPopup != "")
                        {
                            var c = new WebClient();
                            c.Headers.Add("user-agent", "User-Agent: " + AppShared.CurrentTelsaRioAssembly);
                            string myParameters = "";
                            myParameters = HttpUtility.UrlEncode(vProQutoPopup);
                            myParameters = "PlayMessageString=" + myParameters;
                            c.UploadStringAsync(new Uri("http://localhost:61884/PlayMessage?" + myParameters), "POST", "");
                        }

                    }
                }
                // Block 4 runs on the card remark. Both branches apply the visibility settings for
                // the long and short labels, so these are set whenever rows exist.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]).Trim() != "")
                    {
                        txtTicketNo.Tag = dtPickupPoints.Rows[0]["CM_CompanyID"].ToString();
                        lblPickupPointLong.ForeColor = txtTicketNo.ForeColor;
                        lblPickupPointLong.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Italic, GraphicsUnit.Pixel, ((byte)(204)));
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointLong.Text = lblCommanPointInstruction.Text;
                        lblPickupPointRemarks.Visible = intPointRemarkOn != 0 ? true : false;
                        // When both remarks have text, this card remark replaces the provider
                        // remark block 3 stored in the Tag.
                        lblPickupPointRemarks.Tag = AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]).Trim();
                        lblPickupPointRemarks.Height = txtTicketNo.Height;
                        lblPickupPointRemarks.Font = txtTicketNo.Font;
                        lblPickupPointRemarks.Location = new System.Drawing.Point(lblPickupPointLong.Location.X + lblPickupPointLong.Width + 12, lblPickupPointLong.Location.Y);
                        lblPickupPointRemarks.Size = new System.Drawing.Size(cscBookingPassengerPickUp.DropOffPointMSww, (int.Parse(txtTicketNo.Font.Height.ToString())) + 14);
                        lblPickUpDropOff.Size = new Size(ldPointLabelResizeMSww, ldPointLabelAutoResizeH);
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointShort.Visible = intPickupInstructionShortOn != 0 ? true : false;
                    }
                    else
                    {
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointShort.Visible = intPickupInstructionShortOn != 0 ? true : false;
                    }


                    // These three print copies are cleared first, so they stay empty when the
                    // format check below fails.
                    lblPrintPickUpDropOff.Text = "";
                    lblPrintPickupPointLongHD.Text = "";
                    lblPrintPickupPointLong.Text = "";

                    // Format 1 always fills the print copies. Format 2 fills them only at a screen
                    // resolution index of 8 or more, so format 2 at index 7 leaves them empty.
                    if ((AppShared.intPickUpPointOnSalesScreenFormat == 1) || (AppShared.intPickUpPointOnSalesScreenFormat == 2 && SyteVel.ScreenResolutionIndex >= 8))
                    {
                        lblPrintPickUpDropOff.Text = lblPickUpDropOff.Text != "" ? string.Concat(FrmPrintResource.PickUpPointString, lblPickUpDropOff.Text) : "";
                        lblPrintPickupPointLongHD.Text = lblPickupPointLongHD.Text != "" ? string.Concat(FrmPrintResource.CommanPointString, lblPickupPointLongHD.Text) : "";
                        lblPrintPickupPointLong.Text = lblPickupPointLong.Text != "" ? string.Concat(FrmPrintResource.CommanPointString, lblPickupPointLong.Text) : "";
                    }

                    if ((AppShared.intQuotaOnSalesScreenFormat == 1) || (AppShared.intQuotaOnSalesScreenFormat == 2 && SyteVel.ScreenResolutionIndex >= 8))
                    {
                        // These three print copies are not cleared before the check, so when the
                        // quota format check fails they keep the text from an earlier call.
                        lblPrintPickupPointShort.Text = lblPickupPointShort.Text != "" ? string.Concat(FrmPrintResource.ProvidersQutoString, lblPickupPointShort.Text) : "";
                        lblPrintPickupPointRemarks.Text = lblPickupPointRemarks.Text != "" ? string.Concat(FrmPrintResource.Collect_NotificationRemarkString, lblPickupPointRemarks.Text) : "";
                        lblPrintPassengerPointCollection.Text = lblPaymentAmount.Text != "" ? string.Concat(string.Concat(FrmPrintResource.PassengerPointCollectionString, lblPaymentAmount.Text), FrmPrintResource.PassengerPointCollectionString2) : "";
                    }

                }
                // Reset the passenger grid tag to "0" only after the pre-fill blocks above have
                // read it, so the next selection starts from a zero base.
                dgvPassengerDetail.Tag = "0";
                // This default instruction text and 12 px font stand when neither remark has text.
                // Block 5 replaces both.
                lblPickupPointInstruction.Font = new System.Drawing.Font("Tahoma", 12.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
                lblPickupPointInstruction.Text = FrmBookingResource.PrintCurrentSaleInstruction;

                // Block 5 runs on the same condition as block 1. It rebuilds the instruction
                // label, stores the card quota as the pre-fill base and posts the pop-up again.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]).Trim() != "" || AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]).Trim() != "")
                    {
                        lblPickupPointInstruction.ForeColor = lblPickUpDropOff.ForeColor;
                        lblPickupPointInstruction.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
                        // The instruction reads as the row's pickup/drop-off time followed by the
                        // payment-required text.
                        lblPickupPointInstruction.Text = string.Concat(AppShared.SafeString(dtPickupPoints.Rows[0]["PickUpDropOffTime"]), FrmBookingResource.PaymentRequired);
                        lblPickUpDropOff.Location = new System.Drawing.Point(lblPickupPointInstruction.Location.X + lblPickupPointInstruction.Width + 5, lblPickupPointInstruction.Location.Y);
                        lblPickupPointInstruction.Visible = intPassengerCollectPaymentOn != 0 ? true : false;
                        // The trimmed card quota becomes the base for the pre-fill in this block.
                        lblPickupPointInstruction.Tag = AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Quota_Left"]).Trim();
                        lblPickupPointInstruction.Height = dgvPassengerDetail.Height;
                        lblPickupPointInstruction.Font = dgvPassengerDetail.Font;
                        lblPickupPointInstruction.Location = new System.Drawing.Point(cscBookingPassengerPickUp.DepartureDateX, cscBookingPassengerPickUp.PickUpPointY);
                        lblPickupPointInstruction.Size = new System.Drawing.Size(cscBookingPassengerPickUp.PickupTimeW, cscBookingPassengerPickUp.CommPointH);
                        txtPaymentAmount.Location = new System.Drawing.Point(cscBookingPassengerPickUp.PickUpPointH, cscBookingPassengerPickUp.PickUpPointY);

                        lblPrintPickupPointInstruction.Text = "";
                        lblPrintPickupPointInstruction.Text = lblPickupPointInstruction.Text != "" ? string.Concat(FrmPrintResource.PickUpInstructionString, lblPickupPointInstruction.Text) : "";
                        lblPrintPassengerPointCollection.Text = "";
                        lblPrintPassengerPointCollection.Text = lblPaymentAmount.Text != "" ? string.Concat(string.Concat(FrmPrintResource.PassengerPointCollectionString, lblPaymentAmount.Text), FrmPrintResource.PassengerPointCollectionString2) : "";

                        if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) > 0)
                        {
                            if (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"]) > 0)
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // The base here is the card quota itself, so the amount is
                                        // card × card ÷ provider. For example quotas 4 and 8 give
                                        // 4 × 0.5 = 2, shown as "2".
                                        txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = Math.Round(AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Provider_Quota_Left"])))).ToString("0");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (AppShared.intQuotaPaymentCalculationRule == 0)
                                {
                                    if (txtPaymentAmount.Text.ToString().Trim() == "")
                                    {
                                        // With no positive provider quota this is card × card ÷ 2.
                                        // For example a card quota of 4 gives 8, shown as "8".
                                        txtPaymentAmount.Text = (AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0");
                                    }
                                }
                                if (AppShared.intQuotaPaymentCalculationRule == 1)
                                {
                                    if (cscBookingAddPaymentInfo.BTM_BookingTypeID == ITSBookingType.Payment_Type_Passenger)
                                    {
                                        if (txtPaymentAmount.Text.ToString().Trim() == "")
                                        {
                                            txtPaymentAmount.Text = (AppShared.ConvertToDouble(lblPickupPointInstruction.Tag.ToString()) * (AppShared.ConvertToDouble(dtPickupPoints.Rows[0]["Card_Quota_Left"]) / 2)).ToString("0");
                                        }
                                    }
                                }

                            }
                        }


                        string vPop;
                        vPop = AppShared.SafeString(dtPickupPoints.Rows[0]["PointPopUp"]).Trim();
                        if (vPop != "")
                        {

                            var c = new WebClient();
                            c.Headers.Add("user-agent", "User-Agent: " + AppShared.CurrentTelsaRioAssembly);
                            string myParameters = "";
                            myParameters = HttpUtility.UrlEncode(vPop);
                            myParameters = "PlayMessageString=" + myParameters;
                            c.UploadStringAsync(new Uri("http://localhost:61884/PlayMessage?" + myParameters), "POST", "");
                        }
                    }
                }

                // Block 6 tests the raw column text, with no SafeString and no Trim, unlike blocks
                // 2 and 3.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (dtPickupPoints.Rows[0]["Provider_Remarks"].ToString() == "")
                    {
                        txtTicketNo.Tag = dtPickupPoints.Rows[0]["CM_CompanyID"].ToString();
                        lblPickupPointShort.ForeColor = txtTicketNo.ForeColor;
                        lblPickupPointShort.Text = string.Concat(dtPickupPoints.Rows[0]["Card_Quota_Left"], " pts");
                        lblPickupPointLong.ForeColor = txtTicketNo.ForeColor;
                        lblPickupPointLong.Font = dtCollectNotificationRemarks.Font;
                        lblPickupPointLong.Visible = intPickupInstructionOn != 0 ? true : false;
                        lblPickupPointLong.Text = lblCommanPointInstruction.Text;
                        lblPrintPickupPointLong.Text = lblCommanPointInstruction.Text;
                        lblPickupPointShort.Visible = intPickupInstructionShortOn != 0 ? true : false;
                        lblPickupPointInstruction.Visible = intPassengerCollectPaymentOn != 0 ? true : false;
                        lblPickupPointInstruction.ForeColor = lblCommanPointInstruction.ForeColor;
                    }
                }
                lblPickUpDropOff.Size = new Size(cscBookingPassengerPickUp.PickupTimeW, ldPointLabelAutoResizeH);

                // This last step decides whether the instruction label shows, and it overrides the
                // visibility set by blocks 2, 5 and 6.
                if (dtPickupPoints.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtPickupPoints.Rows[0]["Provider_Remarks"]) != "")
                    {
                        lblPickupPointInstruction.Visible = false;
                        lblPrintPickupPointInstruction.Text = "";
                    }
                    else
                    {
                        if (AppShared.SafeString(dtPickupPoints.Rows[0]["Card_Remarks"]) != "")
                        {
                            // This is a text comparison, so only exactly "0" hides the label. A
                            // value such as "0.00" or an empty one leaves it as it was.
                            if (dtPickupPoints.Rows[0]["Card_Quota_Left"].ToString() == "0")
                            {
                                lblPickupPointInstruction.Visible = false;
                                lblPrintPickupPointInstruction.Text = "";
                            }
                        }
                    }
                }
                else
                {
                    // With no rows there is no instruction to show or print.
                    lblPickupPointInstruction.Visible = false;
                    lblPrintPickupPointInstruction.Text = "";
                }
                // This is reached only when every step above completed without an exception.
                bolManuallyEditPickupPoint = false;
            }
            catch (Exception ex)
            {
                // ex.ToString() logs the exception type, message and stack trace. Nothing is
                // rethrown, so the labels keep whatever state they reached before the failure.
                AppShared.SetErrorLog("Error Selecting Pickup Point at Booking Screen :- " + ex.ToString());
            }


        }
    }
}
