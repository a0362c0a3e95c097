/*
 * Builds the booking-type list for the ITSBooking form and loads display colours from the same
 * data. GenerateBookingType gets its data set in one of two ways, chosen by
 * AppShared.XmlSourceMemory: from the file BookingType.dat through AppShared.Decrypt_ReadXml, or
 * as a copy of ITSDatabase.ds_BookingType. From rows named for colours in the first table it sets
 * the form's TextboxColor and BlockSeatColor and shared colour fields on AppShared and SyteVel. It
 * then copies into dtBTypes each booking-type row that the user's rights in
 * AppShared.UserRightsBoooking allow. dtBTypes is bound to cmbBookingType, with a one-row
 * placeholder when nothing qualifies. The selection goes to SyteVel.DefaultBookingType when that
 * type is listed, and otherwise to the first row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads colours first and then builds the list, all inside one try block. If any step
        /// throws, the steps before it keep their effect: colours already assigned stay assigned.
        /// The steps after it never run, so dtBTypes and the combo box keep whatever they held
        /// before.
        /// </summary>
        public void GenerateBookingType()
        {
            // Every exception, from file loading, colour parsing or binding alike, ends up in the
            // single catch at the bottom. There it is logged and the method returns without
            // rethrowing.
            try
            {
                DataSet ds_BookingType = new DataSet();
                // When XmlSourceMemory is false the data is read from the file on every call. When
                // it is true the in-memory set is used, and DataSet.Copy gives this method its own
                // schema and rows, so nothing done below touches ITSDatabase.ds_BookingType.
                if (AppShared.XmlSourceMemory == false)
                {
                    ds_BookingType = AppShared.Decrypt_ReadXml("BookingType.dat");
                }
                else
                {
                    ds_BookingType = ITSDatabase.ds_BookingType.Copy();
                }

                // With no tables, both the colour lookups and the list rebuild are skipped.
                // Control goes straight to the placeholder check, which then looks at whatever
                // dtBTypes already held.
                if (ds_BookingType.Tables.Count > 0)
                {
                    {
                        // Each colour block filters a fresh copy of the first table. Setting
                        // RowFilter on the copy's DefaultView and then calling ToTable produces a
                        // new table with only the matching rows, and the source table's view is
                        // left unfiltered. When several rows share the name, only the first one is
                        // used.
                        DataTable dt_textbox = ds_BookingType.Tables[0].Copy();
                        dt_textbox.DefaultView.RowFilter = "name='Textbox Color'";
                        dt_textbox = dt_textbox.DefaultView.ToTable();
                        if (dt_textbox.Rows.Count > 0)
                        {
                            // The value is stored without a leading hash, so one is added before
                            // parsing. For example, a value of FF0000 becomes "#FF0000", which
                            // ColorConverter reads as pure red. An empty value falls back to
                            // White.
                            if (AppShared.SafeString(dt_textbox.Rows[0]["value"]) != "")
                            {
                                var converter = new System.Drawing.ColorConverter();
                                TextboxColor = (System.Drawing.Color)converter.ConvertFromString("#" + dt_textbox.Rows[0]["value"]);
                            }
                            else
                            {
                                var converter = new System.Drawing.ColorConverter();
                                TextboxColor = (System.Drawing.Color)converter.ConvertFromString("White");
                            }
                        }
                        else
                        {
                            // A missing 'Textbox Color' row also gives White, so TextboxColor is
                            // always assigned once this block runs.
                            var converter = new System.Drawing.ColorConverter();
                            TextboxColor = (System.Drawing.Color)converter.ConvertFromString("White");
                        }
                    }

                    {
                        DataTable dt_textbox = ds_BookingType.Tables[0].Copy();
                        // The row named 'Seat Height' is read as a hex colour in the same way. The
                        // result goes to both the form's BlockSeatColor and
                        // AppShared.BlockSeatColor.
                        dt_textbox.DefaultView.RowFilter = "name='Seat Height'";
                        dt_textbox = dt_textbox.DefaultView.ToTable();
                        // This block has no else branch, so a missing 'Seat Height' row leaves
                        // both BlockSeatColor fields as they were before the call.
                        if (dt_textbox.Rows.Count > 0)
                        {
                            if (!String.IsNullOrEmpty(dt_textbox.Rows[0]["value"].ToString()))
                            {
                                var converter = new System.Drawing.ColorConverter();
                                AppShared.BlockSeatColor = BlockSeatColor = (System.Drawing.Color)converter.ConvertFromString("#" + dt_textbox.Rows[0]["value"].ToString());
                            }
                            else
                            {
                                var converter = new System.Drawing.ColorConverter();
                                AppShared.BlockSeatColor = BlockSeatColor = (System.Drawing.Color)converter.ConvertFromString("White");
                            }
                        }
                    }

                    // The default is assigned before the lookup. It is replaced only when a 'Chart
                    // Seat Color' row exists and its value is not empty.
                    AppShared.ChartSeatBackColor = System.Drawing.Color.DarkGray;
                    {
                        DataTable dt_textbox = ds_BookingType.Tables[0].Copy();
                        // The count check is on the unfiltered copy. On an empty table no filter
                        // is set, ToTable returns an empty table, and the DarkGray default stays.
                        if (dt_textbox.Rows.Count > 0)
                            dt_textbox.DefaultView.RowFilter = "name='Chart Seat Color'";
                        dt_textbox = dt_textbox.DefaultView.ToTable();
                        if (dt_textbox.Rows.Count > 0 && AppShared.SafeString(dt_textbox.Rows[0]["value"]) != "")
                        {
                            var converter = new System.Drawing.ColorConverter();
                            // Unlike the text box colour, an empty value here keeps the DarkGray
                            // default instead of White.
                            AppShared.ChartSeatBackColor = (System.Drawing.Color)converter.ConvertFromString("#" + dt_textbox.Rows[0]["value"]);
                        }
                    }

                    // Blue is the default. It is replaced whenever a 'Reserve Seat Color' row
                    // exists, and this block does not check for an empty value.
                    AppShared.ReserveSeatBackColor = System.Drawing.Color.Blue;
                    {
                        DataTable dt_textbox = ds_BookingType.Tables[0].Copy();
                        if (dt_textbox.Rows.Count > 0)
                            dt_textbox.DefaultView.RowFilter = "name='Reserve Seat Color'";
                        dt_textbox = dt_textbox.DefaultView.ToTable();
                        if (dt_textbox.Rows.Count > 0)
                        {
                            var converter = new System.Drawing.ColorConverter();
                            AppShared.ReserveSeatBackColor = (System.Drawing.Color)converter.ConvertFromString("#" + dt_textbox.Rows[0]["value"]);
                        }
                    }

                    // Green is the default for SyteVel.ChartStopBookingColor. It is replaced by
                    // the first 'StopBooking Color' row's value, parsed with a leading hash.
                    SyteVel.ChartStopBookingColor = System.Drawing.Color.Green;
                    {
                        DataTable dt_textbox = ds_BookingType.Tables[0].Copy();
                        if (dt_textbox.Rows.Count > 0)
                            dt_textbox.DefaultView.RowFilter = "name='StopBooking Color'";
                        dt_textbox = dt_textbox.DefaultView.ToTable();
                        if (dt_textbox.Rows.Count > 0)
                        {
                            var converter = new System.Drawing.ColorConverter();
                            SyteVel.ChartStopBookingColor = (System.Drawing.Color)converter.ConvertFromString("#" + dt_textbox.Rows[0]["value"]);
                        }
                    }

                    dtBTypes = new DataTable();
                    // Clone copies the first table's columns but none of its rows. This gives
                    // dtBTypes the loaded schema, including the value, name, bookBy and validField
                    // columns filled in below.
                    dtBTypes = ds_BookingType.Tables[0].Clone();
                    // Rows are visited in source order, so the combo box lists types in the order
                    // the data stores them. Each row's value is converted to an int and compared
                    // against the AppShared.BookingType cases in turn, and the first matching case
                    // decides. A row whose type the user has no right to, or whose value matches
                    // none of the cases, is left out.
                    for (int BT = 0; BT < ds_BookingType.Tables[0].Rows.Count; BT++)
                    {
                        if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.Ticket &&
                            AppShared.UserRightsBoooking.BookingConfirmTKT)
                        {
                            // Every accepted row is copied the same way: value through
                            // ConvertToInt32, and name, bookBy and validField through SafeString.
                            // Any other cloned columns stay unset in the new row.
                            var drConfirmTKT = dtBTypes.NewRow();
                            drConfirmTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drConfirmTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drConfirmTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drConfirmTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drConfirmTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.Phone &&
                                 AppShared.UserRightsBoooking.BookingPhoneTKT)
                        {
                            var drPhoneTKT = dtBTypes.NewRow();
                            drPhoneTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drPhoneTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drPhoneTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drPhoneTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drPhoneTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.OnlineAgentPhone)
                        {
                            // Online agent phone bookings are listed when the user may either
                            // modify or cancel them. No create right is checked for this type.
                            if (AppShared.UserRightsBoooking.ModifyOnlineAgentPhoneTKT ||
                                AppShared.UserRightsBoooking.CancelOnlineAgentPhoneTKT)
                            {
                                var drOnlineAgentPhone = dtBTypes.NewRow();
                                drOnlineAgentPhone["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                drOnlineAgentPhone["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                drOnlineAgentPhone["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                drOnlineAgentPhone["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                dtBTypes.Rows.Add(drOnlineAgentPhone);
                            }
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.ONLINE)
                        {
                            // The ONLINE type is listed when the user holds any one of these seven
                            // booking or modify rights.
                            if (AppShared.UserRightsBoooking.BookingAgentTKT ||
                                AppShared.UserRightsBoooking.BookingAPITKT ||
                                AppShared.UserRightsBoooking.BookingB2CTKT ||
                                AppShared.UserRightsBoooking.BookingOnlineAgentTKT ||
                                AppShared.UserRightsBoooking.ModifyAPITKT ||
                                AppShared.UserRightsBoooking.ModifyB2CTKT ||
                                AppShared.UserRightsBoooking.ModifyOnlineAgentTKT)
                            {
                                var drOnlineTKT = dtBTypes.NewRow();
                                drOnlineTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                drOnlineTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                drOnlineTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                drOnlineTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                dtBTypes.Rows.Add(drOnlineTKT);
                            }
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.Branch &&
                                 AppShared.UserRightsBoooking.BookingBranchTKT)
                        {
                            var drBranchTKT = dtBTypes.NewRow();
                            drBranchTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drBranchTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drBranchTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drBranchTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drBranchTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.Guest &&
                                 AppShared.UserRightsBoooking.BookingGuestTKT)
                        {
                            var drGuestTKT = dtBTypes.NewRow();
                            drGuestTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drGuestTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drGuestTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drGuestTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drGuestTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.BankCard &&
                                 AppShared.UserRightsBoooking.BookingBankCardTKT)
                        {
                            var drBankCardTKT = dtBTypes.NewRow();
                            drBankCardTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drBankCardTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drBankCardTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drBankCardTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drBankCardTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.CompanyCard &&
                                 AppShared.UserRightsBoooking.BookingCompanyCardTKT)
                        {
                            var drCompanyCardTKT = dtBTypes.NewRow();
                            drCompanyCardTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drCompanyCardTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drCompanyCardTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drCompanyCardTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drCompanyCardTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.Waiting &&
                                 AppShared.UserRightsBoooking.BookingWaitingTKT)
                        {
                            var drWaiting = dtBTypes.NewRow();
                            drWaiting["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drWaiting["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drWaiting["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drWaiting["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drWaiting);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.AgentQuota &&
                                 AppShared.UserRightsBoooking.BookingAgentQuotaTKT)
                        {
                            var drAgentQuotaTKT = dtBTypes.NewRow();
                            drAgentQuotaTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drAgentQuotaTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drAgentQuotaTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drAgentQuotaTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drAgentQuotaTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.OpenTicket &&
                                 AppShared.UserRightsBoooking.BookingOpenTKT)
                        {
                            var drOpenTKT = dtBTypes.NewRow();
                            drOpenTKT["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                            drOpenTKT["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                            drOpenTKT["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                            drOpenTKT["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                            dtBTypes.Rows.Add(drOpenTKT);
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.APIPhone)
                        {
                            // API phone bookings follow the same rule as online agent phone: a
                            // modify right or a cancel right is enough.
                            if (AppShared.UserRightsBoooking.ModifyAPIPhoneTKT ||
                                AppShared.UserRightsBoooking.CancelAPIPhoneTKT)
                            {
                                var drAPIPhone = dtBTypes.NewRow();
                                drAPIPhone["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                drAPIPhone["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                drAPIPhone["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                drAPIPhone["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                dtBTypes.Rows.Add(drAPIPhone);
                            }
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.AgentCompanyCard)
                        {
                            // Agent company card bookings are listed on a modify or cancel right.
                            if (AppShared.UserRightsBoooking.ModifyAgentCompanyCard ||
                                AppShared.UserRightsBoooking.CancelAgentCompanyCard)
                            {
                                var drAgentCompanyCard = dtBTypes.NewRow();
                                drAgentCompanyCard["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                drAgentCompanyCard["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                drAgentCompanyCard["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                drAgentCompanyCard["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                dtBTypes.Rows.Add(drAgentCompanyCard);
                            }
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.OnlineWallet)
                        {
                            // OnlineWallet needs two things. ITSDatabase.dtOnlineWallets must have
                            // at least one row, and the user must hold a create, modify or cancel
                            // right. An empty wallet table hides the type whatever the rights are.
                            if (ITSDatabase.dtOnlineWallets.Rows.Count > 0)
                            {
                                if (AppShared.UserRightsBoooking.OnlineWalletCreate ||
                                    AppShared.UserRightsBoooking.OnlineWalletModify ||
                                    AppShared.UserRightsBoooking.OnlineWalletCancel)
                                {
                                    var drOnlineWallet = dtBTypes.NewRow();
                                    drOnlineWallet["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                    drOnlineWallet["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                    drOnlineWallet["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                    drOnlineWallet["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                    dtBTypes.Rows.Add(drOnlineWallet);
                                }
                            }
                        }
                        else if (AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]) == (int)AppShared.BookingType.RemotePayment)
                        {
                            // Remote payment is listed on any one of its create, modify or cancel
                            // rights.
                            if (AppShared.UserRightsBoooking.RemotePaymentCreate ||
                                AppShared.UserRightsBoooking.RemotePaymentModify ||
                                AppShared.UserRightsBoooking.RemotePaymentCancel)
                            {
                                var drRemotePayment = dtBTypes.NewRow();
                                drRemotePayment["value"] = AppShared.ConvertToInt32(ds_BookingType.Tables[0].Rows[BT]["value"]);
                                drRemotePayment["name"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["name"]);
                                drRemotePayment["bookBy"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["bookBy"]);
                                drRemotePayment["validField"] = AppShared.SafeString(ds_BookingType.Tables[0].Rows[BT]["validField"]);
                                dtBTypes.Rows.Add(drRemotePayment);
                            }
                        }
                    }
                }

                // After this step dtBTypes has at least one row, because either types qualified or
                // the placeholder is added. The placeholder table is built with only value, name
                // and bookBy columns, and value is typed as int. Its single row has value 0 and
                // bookBy "Online".
                if (dtBTypes.Rows.Count == 0)
                {
                    dtBTypes = new DataTable();
                    DataColumn dc = dtBTypes.Columns.Add("value", typeof(int));
                    DataColumn dc2 = dtBTypes.Columns.Add("name", typeof(string));
                    DataColumn dc3 = dtBTypes.Columns.Add("bookBy", typeof(string));
                    DataRow chkRow = dtBTypes.NewRow();
                    chkRow["value"] = 0;
                    chkRow["name"] = "No type(s) grant to you";
                    chkRow["bookBy"] = "Online";
                    dtBTypes.Rows.Add(chkRow);
                }

                // _IsKeyArea is set false both before and after the binding. It therefore reads
                // false once DataSource has been assigned.
                _IsKeyArea = false;
                // DisplayMember and ValueMember are set before DataSource. This way the binding
                // shows the name column and reports the value column from the moment the list is
                // attached.
                this.cmbBookingType.DisplayMember = "name";
                this.cmbBookingType.ValueMember = "value";
                this.cmbBookingType.DataSource = dtBTypes;
                _IsKeyArea = false;

                // The text alignment follows the value selected right after binding. That value is
                // cast from int to AppShared.BookingType, and it can change again when the default
                // selection is applied below.
                this.SetComboBoxTextAlign((AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue));

                // The default is looked up in a copy, so filtering here does not change the bound
                // table's view. "Value" resolves to the value column because DataTable column
                // lookups fall back to a case-insensitive match.
                DataTable dtBTypesDefault = dtBTypes.Copy();
                // The filter is applied whenever there is at least one row, so the check below
                // passes only when SyteVel.DefaultBookingType is among the listed rows.
                if (dtBTypesDefault.Rows.Count > 0)
                    dtBTypesDefault.DefaultView.RowFilter = "Value=" + SyteVel.DefaultBookingType;
                dtBTypesDefault = dtBTypesDefault.DefaultView.ToTable();
                int defValue = 0;
                // Example: listed values 1, 3 and 5. With SyteVel.DefaultBookingType 3, the filter
                // keeps one row and 3 is selected. With 7, nothing matches and the first row's
                // value, 1, is selected. For the placeholder, any default other than 0 falls back
                // to 0. Because dtBTypes is never empty here, defValue is always set by one of the
                // first two branches. The final assignment converts defValue to the value column's
                // type; if the loaded schema stores value as a string, 3 becomes "3".
                if (dtBTypesDefault.Rows.Count > 0)
                    defValue = SyteVel.DefaultBookingType;
                else if (dtBTypes.Rows.Count > 0)
                    defValue = AppShared.ConvertToInt32(dtBTypes.Rows[0]["Value"]);
                // Selecting by value matches the ValueMember set above. A value not in the list
                // leaves the combo box's selection up to its own handling.
                // Mono: the combo compares values as they are (.NET's DataView converts to the column's type).
                cmbBookingType.SelectedValue = Convert.ChangeType(defValue, dtBTypes.Columns["value"].DataType);
            }
            catch (Exception ex)
            {
                // The log entry starts with the form and method name. ex.ToString adds the
                // exception type, message and stack trace.
                AppShared.SetErrorLog("ITSBooking_GenerateBookingType>>" + ex.ToString());
            }
        }
    }
}
