/*
 * Handlers on the booking form that size combo-box dropdowns and load the seat layout for a chosen
 * booking type. The paint handler picks a dropdown width and visible-row count from the combo
 * box's Tag letter, measuring the bound rows' text for two of the tags. The link and button
 * handler may offer to save pending edits first, then fetches seat rows for the current route,
 * time and date and hands them to ShowSeatDetails. After that it marks the chosen type in the
 * twelve type labels and, while a form flag is set, runs itself once more.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Runs on every paint, so the dropdown settings are recomputed each time. The Tag is
        /// compared in upper case, so "r" and "R" select the same branch. Any failure, such as an
        /// item that is not a DataRowView, is caught and ignored, and the box keeps whatever was
        /// already set.
        /// </summary>
        private void CboJourney_Paint(object sender, EventArgs e)
        {
            Graphics graphics = null;
            try
            {
                ComboBox comboBox = (ComboBox)sender;
                int num = AppShared.ConvertToInt32(0);
                graphics = comboBox.CreateGraphics();
                // Holds the font the box had before it is switched to Verdana below; the text
                // measurements use this held font.
                Font font = comboBox.Font;
                comboBox.Font = new System.Drawing.Font("verdana", 9.75f, FontStyle.Regular);
                comboBox.BackColor = System.Drawing.Color.WhiteSmoke;
                comboBox.ForeColor = System.Drawing.Color.Black;
                if (AppShared.SafeString(comboBox.Tag).ToUpper() == "R".ToUpper())
                {
                    // Tag "R" uses a fixed 400-pixel dropdown showing up to 20 rows.
                    num = AppShared.ConvertToInt32(400);
                    comboBox.MaxDropDownItems = AppShared.ConvertToInt32(20);
                    comboBox.DropDownWidth = num;
                }
                else if (AppShared.SafeString(comboBox.Tag).ToUpper() == "S".ToUpper())
                {
                    int num2 = AppShared.ConvertToInt32(0);
                    // Tag "S" takes the widest ContactNo. For widths 83.4 and 120.6 the rounded
                    // values are 83 and 121, so the dropdown becomes 126. Math.Round rounds halves
                    // to even, so 120.5 becomes 120.
                    foreach (DataRowView dataRowView in comboBox.Items)
                    {
                        SizeF sizeF = graphics.MeasureString(AppShared.SafeString(dataRowView["ContactNo"]), font);
                        num2 = AppShared.ConvertToInt32(Math.Round((double)sizeF.Width, 0));
                        if (num < num2)
                        {
                            num = num2;
                        }
                    }
                    comboBox.DropDownWidth = num + AppShared.ConvertToInt32(5);
                    if (comboBox.Items.Count > AppShared.ConvertToInt32(10))
                    {
                        comboBox.MaxDropDownItems = AppShared.ConvertToInt32(10);
                    }
                    else if (comboBox.Items.Count > AppShared.ConvertToInt32(0))
                    {
                        comboBox.MaxDropDownItems = comboBox.Items.Count;
                    }
                }
                else if (AppShared.SafeString(comboBox.Tag).ToUpper() == "T".ToUpper())
                {
                    // Tag "T" uses a fixed 200-pixel dropdown and leaves the row count alone.
                    comboBox.DropDownWidth = AppShared.ConvertToInt32(200);
                }
                else if (AppShared.SafeString(comboBox.Tag).ToUpper() == "C".ToUpper())
                {
                    int num3 = AppShared.ConvertToInt32(0);
                    foreach (DataRowView dataRowView2 in comboBox.Items)
                    {
                        // Tag "C" cuts each CompanyName width down to a whole number before adding
                        // the 5-pixel margin, unlike the rounding in the "S" branch.
                        num3 = (int)graphics.MeasureString(AppShared.SafeString(dataRowView2["CompanyName"]), font).Width + AppShared.ConvertToInt32(5);
                        if (num < num3)
                        {
                            num = num3;
                        }
                    }
                    comboBox.DropDownWidth = num;
                    comboBox.MaxDropDownItems = AppShared.ConvertToInt32(5);
                }
            }
            catch
            {
            }
            finally
            {
                // The Graphics object from CreateGraphics is released here even when a measurement
                // throws.
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Selection changes in the journey box trigger no work in this handler.
        /// </summary>
        private void CboJourney_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by buttons and link labels whose Tag holds a booking type number. Errors are
        /// written through SetErrorLog and not shown to the user.
        /// </summary>
        private void L_Stadium_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // While the form is in modifying mode the user must choose. Yes saves and then
                // carries on loading. No puts focus back on the form and stops without loading.
                if (transactionMode == AppShared.TransactionType.Modifying)
                {
                    if ((int)ZalviRen.Show("Information is not Saved. Do you want Save first ?", ZalviRen.OutputMessage(ZalviRen.OutputMessageCode.CONFIRMATION_BOX), ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == (int)DialogResult.Yes)
                    {
                        BtnSave_Click();
                    }
                    else
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                        return;
                    }
                }
                // Any sender that is neither a Button nor a LinkLabel keeps NonAC.
                AppShared.BookingType bookingType = AppShared.BookingType.NonAC;
                if (sender is Button)
                {
                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32((sender as Button).Tag);
                }
                else if (sender is LinkLabel)
                {
                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32((sender as LinkLabel).Tag);
                }
                TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                dbParameters.CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID;
                dbParameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParameters.RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
                dbParameters.RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
                dbParameters.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
                // The date is sent as text: a two-digit day, the month abbreviation for the
                // current culture, and a four-digit year, joined by slashes.
                dbParameters.JM_JourneyStartDate = DtpDateTime.Value.ToString("dd/MMM/yyyy");
                dbParameters.BAM_ArrangementID = c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                dbParameters.BTM_BookingTypeID = bookingType;
                DataTable dataTable = ITSDatabase.FetchSeatDetailsByBookingType(dbParameters);
                Application.DoEvents();
                // The table is named after the numeric booking type, so ShowSeatDetails gets the
                // type along with the rows.
                dataTable.TableName = ((int)bookingType).ToString();
                // Set here, before ShowSeatDetails runs, so the seat display already knows whether
                // the type is Arrangement.
                isArrangementBooking = ((int)bookingType == (int)AppShared.BookingType.Arrangement);
                c8f774198ee30f8ace36f978cd8a157ec = AppShared.ConvertToInt32(0);
                cc708c772df9ebad0e0f2376dad238b4c.Enabled = (AppShared.ConvertToInt32(1) != 0);
                Application.DoEvents();
                ShowSeatDetails(dataTable);
                Application.DoEvents();
                // This default caption, the enum name in upper case, stays for any type without
                // its own caption below, for example NonAC or Arrangement.
                c7fed95d2ec2ea9bac624cb4f042da531.Text = bookingType.ToString().ToUpper() + " Seats :";
                // All twelve type labels are reset to 8.25 regular first. Then at most one of the
                // checks below sets the label for the current type to 9.75 bold, so only the
                // active type stands out.
                cd1d4e7001510f14d9ab866cef18300cb.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c59b5a030391050dea4a56a1fcdabe6ea.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c08c2b68b7e486897869e903d2bd66408.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c0d8684fae61fdddef897b3b9e6cf5520.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                cec7f07c9c4128a7956d01419ae2ab687.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c6244b37ef146e088ebc05aeeb16dd783.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c4ee227bc9cdb6e3d9f27baeae54a9d73.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c8c2110c720e8b463907182fd804c09e8.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c5429ce7ade9210bfb89769883d9d5b65.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c3ab33ed3e8f4b80a9cf542d57e2da8f1.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c2a31209b442f8fe6e6eb5d3ef03ad9f1.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                c169f3b75031e6a82ac3ee0f78eb7975f.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular);
                if ((int)bookingType == (int)AppShared.BookingType.AC)
                {
                    // AC is captioned as "REGULAR" and does not use its enum name.
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "REGULAR Seats :";
                    c3ab33ed3e8f4b80a9cf542d57e2da8f1.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SINGLE)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SINGLE SEATER Seats :";
                    c8c2110c720e8b463907182fd804c09e8.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.DOUBLE)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "DOUBLE SEATER Seats :";
                    cd1d4e7001510f14d9ab866cef18300cb.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.NonSleeper)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "NON-SLEEPER Seats :";
                    c4ee227bc9cdb6e3d9f27baeae54a9d73.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.NonSleeperAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "NON-SLEEPER AC Seats :";
                    c59b5a030391050dea4a56a1fcdabe6ea.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.NonSleeperNonAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "NON-SLEEPER NON-AC Seats :";
                    c5429ce7ade9210bfb89769883d9d5b65.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperBerthAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER BERTH AC Seats :";
                    c6244b37ef146e088ebc05aeeb16dd783.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperBerthNonAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER BERTH NON-AC Seats :";
                    c0d8684fae61fdddef897b3b9e6cf5520.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperRowAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER ROW AC Seats :";
                    cec7f07c9c4128a7956d01419ae2ab687.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperRowNonAC)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER ROW NON-AC Seats :";
                    c08c2b68b7e486897869e903d2bd66408.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperRowGender)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER ROW - GENDER Seats :";
                    c2a31209b442f8fe6e6eb5d3ef03ad9f1.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                if ((int)bookingType == (int)AppShared.BookingType.SleeperBerthGender)
                {
                    c7fed95d2ec2ea9bac624cb4f042da531.Text = "SLEEPER BERTH - GENDER Seats :";
                    c169f3b75031e6a82ac3ee0f78eb7975f.Font = new System.Drawing.Font("Verdana", 9.75f, FontStyle.Bold);
                }
                // The flag is cleared before the nested call, so the handler runs again once with
                // the same sender instead of calling itself without end. The second pass also goes
                // through the modifying-mode prompt.
                if (cf8d8788798ba59415320b5c9d0228b11)
                {
                    cf8d8788798ba59415320b5c9d0228b11 = (AppShared.ConvertToInt32(0) != 0);
                    Application.DoEvents();
                    L_Stadium_LinkClicked(sender, new EventArgs());
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                ITSDatabase.SetErrorLog(ex.ToString());
            }
        }
    }
}
