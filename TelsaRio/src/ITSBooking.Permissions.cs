/*
 * Decides whether the logged-in user may save, change or cancel the ticket described by a
 * PROP_SaveTicket, as part of the ITSBooking form. Getpermission first works out whether the
 * ticket belongs to another branch than the session's AppShared.Branch_Id. It then picks one
 * boolean right by booking type, transaction type and, for some types, CAM_IsOnline: from
 * AppShared.UserRightsBoooking on the own-branch path, and mostly from
 * AppShared.UserRightsOtherBranch on the other-branch path. Each chosen right comes with a Thai
 * message fragment. When the right is false the form shows a warning built from that fragment and
 * clears the ticket number box, and the boolean goes back to the caller either way.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.Security.Policy;
using prop = TelsaRio.Class.Properties;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns true when the current user may perform prop's transaction and false otherwise.
        /// It only reads prop: TranType, BTM_BookingTypeID, CAM_IsOnline, BM_BranchID and the two
        /// company ids. It is not a pure check, because it can also blank txt_Remark, set
        /// alertMessage, show a warning dialog and blank se_ticketno.
        /// </summary>
        bool Getpermission(PROP_SaveTicket prop)
        {
            // Starts as allowed. Any combination of booking type, transaction type and
            // CAM_IsOnline that matches no arm below leaves it true, so the method returns true
            // and shows nothing.
            bool roll = true;
            // Every arm below that assigns roll also assigns msg, so a refusal is always worded
            // with the fragment of the right that failed.
            string msg = Convert.ToString("AppShared.UserRightsBoooking.BookingCash");

            // Branch of the running session, compared with the ticket's own branch to choose
            // between the two rights tables.
            int Booking_branch = AppShared.Branch_Id;
            // Branch recorded on the ticket being saved; it only matters for transactions other
            // than TRAN_NEW.
            int Ticket_branch = prop.BM_BranchID;
            bool ismindb = false;
            // A new transaction always takes the own-branch path, whatever BM_BranchID holds. New
            // bookings are therefore checked only against UserRightsBoooking.
            if (prop.TranType == Enum_TranType.TRAN_NEW)
            {
                ismindb = false;
            }
            else
            {
                // For update, cancel or any other TranType, ismindb is true exactly when the two
                // branch ids differ. For example, session branch 3 and ticket branch 7 make the
                // comparison false, and "== false" turns that into true. Equal ids give false.
                ismindb = (Booking_branch == Ticket_branch ? true : false) == false;
            }
            // Own-branch path, taken for every new transaction and for updates or cancels of
            // tickets from the session's branch. The else-if chain stops at the first arm whose
            // booking type and transaction type both match.
            if (ismindb == false)
            {
                // Each booking type has up to three arms, one each for TRAN_NEW, TRAN_UPDATE and
                // TRAN_CANCEL. Each arm reads the matching Booking, Modify or Cancel flag.
                if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_TICKET && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    roll = AppShared.UserRightsBoooking.BookingConfirmTKT;
                    msg = "ของจอง";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_TICKET && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyConfirmTKT;
                    msg = "กับการแก้ไขของจอง";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_TICKET && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelConfirmTKT;
                    msg = "กับการยกเลิกของจอง";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Phone bookings read the Phone flags. On this path, unlike the other-branch
                    // path, txt_Remark is left alone.
                    roll = AppShared.UserRightsBoooking.BookingPhoneTKT;
                    msg = "การจองทางโทรศัพท์";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyPhoneTKT;
                    msg = "กับการแก้ไขการจองทางโทรศัพท์";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelPhoneTKT;
                    msg = "กับการยกเลิกการจองทางโทรศัพท์";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Agent bookings are split further by CAM_IsOnline cast to int, and 0, 1, 2
                    // and 3 each select their own right. Any other value, for example 4 or -1,
                    // matches none of them, so roll stays true and the new booking passes.
                    if ((int)prop.CAM_IsOnline == 0)
                    {
                        roll = AppShared.UserRightsBoooking.BookingAgentTKT;
                        msg = "การจองโดยตัวแทน";
                    }
                    else if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.BookingOnlineAgentTKT;
                        msg = "การจองโดยตัวแทนออนไลน์";
                    }
                    else if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.BookingAPITKT;
                        msg = "การจอง API";
                    }
                    else if ((int)prop.CAM_IsOnline == 3)
                    {
                        roll = AppShared.UserRightsBoooking.BookingB2CTKT;
                        msg = "การจอง B2C";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Updates of agent bookings use the same 0 to 3 split as new ones, reading the
                    // Modify flags. Other values again leave roll true.
                    if ((int)prop.CAM_IsOnline == 0)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyAgentTKT;
                        msg = "กับการแก้ไขการจองโดยตัวแทน";
                    }
                    else if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyOnlineAgentTKT;
                        msg = "กับการแก้ไขการจองโดยตัวแทนออนไลน์";
                    }
                    else if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyAPITKT;
                        msg = "กับการแก้ไขการจอง API";
                    }
                    else if ((int)prop.CAM_IsOnline == 3)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyB2CTKT;
                        msg = "ชการแก้ไขการจอง B2C";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    // Cancels of agent bookings use the same 0 to 3 split, reading the Cancel
                    // flags.
                    if ((int)prop.CAM_IsOnline == 0)
                    {
                        roll = AppShared.UserRightsBoooking.CancelAgentTKT;
                        msg = "กับการยกเลิกการจองโดยตัวแทน";
                    }
                    else if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.CancelOnlineAgentTKT;
                        msg = "กับการยกเลิกการจองโดยตัวแทนออนไลน์";
                    }
                    else if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.CancelAPITKT;
                        msg = "กับการยกเลิกการจอง API";
                    }
                    else if ((int)prop.CAM_IsOnline == 3)
                    {
                        roll = AppShared.UserRightsBoooking.CancelB2CTKT;
                        msg = "กับการยกเลิกการจอง B2C";
                    }
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BRANCH && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Branch bookings read the Branch flags, with no CAM_IsOnline test.
                    roll = AppShared.UserRightsBoooking.BookingBranchTKT;
                    msg = "การจองของสำนักงาน";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BRANCH && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyBranchTKT;
                    msg = "การแก้ไขการจองของสำนักงาน";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BRANCH && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelBranchTKT;
                    msg = "กับการยกเลิกการจองของสำนักงาน";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_GUEST && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Guest bookings read the Guest flags for each of the three transaction types.
                    roll = AppShared.UserRightsBoooking.BookingGuestTKT;
                    msg = "การจองของลูกค้าทั่วไป";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_GUEST && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyGuestTKT;
                    msg = "กับการแก้ไขการจอง";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_GUEST && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelGuestTKT;
                    msg = "กับการยกเลิกการจอง";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BANK && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Bank bookings map to the BankCard flags, so searching for the booking type
                    // name will not find the right name.
                    roll = AppShared.UserRightsBoooking.BookingBankCardTKT;
                    msg = "การจองของบัตรธนาคาร";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BANK && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyBankCardTKT;
                    msg = "กับการแก้ไขการจองของบัตรธนาคาร";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BANK && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelBankCardTKT;
                    msg = "กับการยกเลิกการจองของบัตรธนาคาร";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Company bookings map to the CompanyCard flags; the BK_ON_COMPANY_AGENT type
                    // further down uses a separate set.
                    roll = AppShared.UserRightsBoooking.BookingCompanyCardTKT;
                    msg = "การจองของบัตรบริษัท";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyCompanyCardTKT;
                    msg = "กับการแก้ไขการจอง บัตรของบัตรบริษัท";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelCompanyCardTKT;
                    msg = "กับการยกเลิกการจองของบัตรบริษัท";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WAITING && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Waiting bookings read the Waiting flags for new, update and cancel.
                    roll = AppShared.UserRightsBoooking.BookingWaitingTKT;
                    msg = "การจอง Waiting";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WAITING && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyWaitingTKT;
                    msg = "การแก้ไขการจอง Waiting";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WAITING && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelWaitingTKT;
                    msg = "การยกเลิกการจอง Waiting";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_QUOTA && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Quota bookings map to the AgentQuota flags, not to the plain Agent flags
                    // used by BK_ON_AGENT.
                    roll = AppShared.UserRightsBoooking.BookingAgentQuotaTKT;
                    msg = "การจอง Agent-Quota";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_QUOTA && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyAgentQuotaTKT;
                    msg = "การแก้ไขการจอง Agent-Quota";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_QUOTA && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelAgentQuotaTKT;
                    msg = "การยกเลิกการจอง Agent-Quota";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_OPEN && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Open bookings read the Open flags for new, update and cancel.
                    roll = AppShared.UserRightsBoooking.BookingOpenTKT;
                    msg = "การจอง Open-Ticket";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_OPEN && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyOpenTKT;
                    msg = "การแก้ไขการจอง Open-Ticket";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_OPEN && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelOpenTKT;
                    msg = "การยกเลิกการจอง Open-Ticket";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_ONLINE && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Phone-online bookings are checked only when CAM_IsOnline is 1. With any
                    // other value roll stays true and the transaction passes without a warning.
                    // The update and cancel arms below apply the same gate.
                    if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.BookingOnlineAgentPhoneTKT;
                        msg = "การจอง Online-Agent-Phone-Ticket";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_ONLINE && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyOnlineAgentPhoneTKT;
                        msg = "การแก้ไขการจอง Online-Agent-Phone-Ticket";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_ONLINE && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.CancelOnlineAgentPhoneTKT;
                        msg = "การยกเลิกการจอง Online-Agent-Phone-Ticket";
                    }
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_API && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // New phone-API bookings read BookingAPIPhoneTKT without looking at
                    // CAM_IsOnline. Update and cancel below read their flag only when CAM_IsOnline
                    // is 2.
                    roll = AppShared.UserRightsBoooking.BookingAPIPhoneTKT;
                    msg = "การจอง API-Phone-Ticket";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_API && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyAPIPhoneTKT;
                        msg = "การแก้ไขการจอง API-Phone-Ticket";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_API && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.CancelAPIPhoneTKT;
                        msg = "การยกเลิกการจอง API-Phone-Ticket";
                    }
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY_AGENT && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Company-agent bookings read the AgentCompanyCard flags, with no CAM_IsOnline
                    // test.
                    roll = AppShared.UserRightsBoooking.BookingAgentCompanyCard;
                    msg = "การจอง Agent-Company-Cart";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY_AGENT && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.ModifyAgentCompanyCard;
                    msg = "การแก้ไขการจอง Agent-Company-Cart";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY_AGENT && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelAgentCompanyCard;
                    msg = "การยกเลิกการจอง Agent-Company-Cart";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WALLET_CLOUD && prop.TranType == Enum_TranType.TRAN_NEW)
                {
                    // Wallet-cloud bookings map to the OnlineWalletCreate, OnlineWalletModify and
                    // OnlineWalletCancel flags. This is the last booking type on this path, so
                    // BK_ON_REMOTE and any unlisted type pass here unchecked.
                    roll = AppShared.UserRightsBoooking.OnlineWalletCreate;
                    msg = "การจอง OnlineWallet";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WALLET_CLOUD && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsBoooking.OnlineWalletModify;
                    msg = "การแก้ไขการจอง OnlineWallet";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WALLET_CLOUD && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.OnlineWalletCancel;
                    msg = "การยกเลิกการจอง OnlineWallet";
                }
            }
            else if (ismindb)
            {
                // Other-branch path, reached only for non-new transactions on a ticket whose
                // branch differs from the session's. Before any right is read, a user without
                // GA_ShowOtherBranchPhoneBookingDetails gets the remark box emptied for phone
                // bookings. This happens for update and cancel alike, even when the right checked
                // below is true.
                if (!AppShared.UserRightsGA.GA_ShowOtherBranchPhoneBookingDetails)
                {
                    if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE)
                    { this.txt_Remark.Text = ""; }
                }

                // There are no TRAN_NEW arms here because new transactions never reach this path.
                // Ticket, phone, branch, guest, bank, company, waiting, quota, open and wallet
                // rights come from UserRightsOtherBranch.
                if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_TICKET && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyConfirmTKT;
                    // Both ticket and phone arms use the same Thai wording, so the warning text
                    // alone does not tell which right failed; the booking type in txt does.
                    msg = "การแก้ไขการจองของสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_TICKET && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelConfirmTKT;
                    msg = "การยกเลิกการจองของสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyPhoneTKT;
                    msg = "การแก้ไขการจองของสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelPhoneTKT;
                    msg = "การยกเลิกการจองของสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // For agent bookings, only CAM_IsOnline 0 reads a UserRightsOtherBranch flag.
                    // Values 1 to 3 read the same UserRightsBoooking flags as the own-branch path,
                    // so for those the result does not depend on which branch owns the ticket.
                    if ((int)prop.CAM_IsOnline == 0)
                    {
                        roll = AppShared.UserRightsOtherBranch.ModifyAgentTKT;
                        msg = "การแก้ไขการจองของตัวแทนสาขาอื่น";
                    }
                    else if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyOnlineAgentTKT;
                        msg = "การแก้ไขการจองของตัวแทนออนไลน์สาขาอื่น";
                    }

                    else if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyAPITKT;
                        msg = "การแก้ไขการจอง API สาขาอื่น";
                    }
                    else if ((int)prop.CAM_IsOnline == 3)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyB2CTKT;
                        msg = "ชการแก้ไขการจอง B2C สาขาอื่น";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    // Cancels follow the same split as updates: value 0 reads
                    // UserRightsOtherBranch.CancelAgentTKT, and 1 to 3 read the UserRightsBoooking
                    // cancel flags.
                    if ((int)prop.CAM_IsOnline == 0)
                    {
                        roll = AppShared.UserRightsOtherBranch.CancelAgentTKT;
                        msg = "การยกเลิกการจองของตัวแทนสาขาอื่น";
                    }
                    else if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.CancelOnlineAgentTKT;
                        msg = "การยกเลิกการจองของตัวแทนออนไลน์สาขาอื่น";
                    }

                    else if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.CancelAPITKT;
                        msg = "การยกเลิกการจอง API สาขาอื่น";
                    }
                    else if ((int)prop.CAM_IsOnline == 3)
                    {
                        roll = AppShared.UserRightsBoooking.CancelB2CTKT;
                        msg = "ชการยกเลิกการจอง B2C สาขาอื่น";
                    }
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BRANCH && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Branch, guest, bank, company, waiting, quota and open bookings from another
                    // branch each read their own UserRightsOtherBranch Modify or Cancel flag, with
                    // no CAM_IsOnline test.
                    roll = AppShared.UserRightsOtherBranch.ModifyBranchTKT;
                    msg = "การแก้ไขการจองของสำนักงานสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BRANCH && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelBranchTKT;
                    msg = "การยกเลิกการจองของสำนักงานสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_GUEST && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyGuestTKT;
                    msg = "การแก้ไขการจองของลูกค้าทั่วไปสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_GUEST && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelGuestTKT;
                    msg = "การยกเลิกการจองของลูกค้าทั่วไปสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BANK && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyBankCardTKT;
                    msg = "การแก้ไขการจองของบัตรธนาคารสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_BANK && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelBankCardTKT;
                    msg = "การยกเลิกการจองของบัตรธนาคารสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyCompanyCardTKT;
                    msg = "การแก้ไขการจองของบัตรบริษัทสาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelCompanyCardTKT;
                    msg = "การยกเลิกการจองของบัตรบริษัทสาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WAITING && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyWaitingTKT;
                    msg = "การแก้ไขการจอง Waiting สาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WAITING && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelWaitingTKT;
                    msg = "การยกเลิกการจอง Waiting สาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_QUOTA && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyAgentQuotaTKT;
                    msg = "การแก้ไขการจอง Agent-Quota สาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_QUOTA && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelAgentQuotaTKT;
                    msg = "การยกเลิกการจอง Agent-Quota สาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_OPEN && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    roll = AppShared.UserRightsOtherBranch.ModifyOpenTKT;
                    msg = "การแก้ไขการจอง Open-Ticket สาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_OPEN && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelOpenTKT;
                    msg = "การยกเลิกการจอง Open-Ticket สาขาอื่น";
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_ONLINE && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Phone-online and phone-API arms read UserRightsBoooking flags, gated on
                    // CAM_IsOnline 1 and 2 as on the own-branch path. A non-matching value leaves
                    // roll true.
                    if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyOnlineAgentPhoneTKT;
                        msg = "การแก้ไขการจอง Online-Agent-Phone-Ticket สาขาอื่น";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_ONLINE && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    if ((int)prop.CAM_IsOnline == 1)
                    {
                        roll = AppShared.UserRightsBoooking.CancelOnlineAgentPhoneTKT;
                        msg = "การยกเลิกการจอง API-Phone-Ticket สาขาอื่น";
                    }
                }

                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_API && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.ModifyAPIPhoneTKT;
                        msg = "การแก้ไขการจอง API-Phone-Ticket สาขาอื่น";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_PHONE_API && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    if ((int)prop.CAM_IsOnline == 2)
                    {
                        roll = AppShared.UserRightsBoooking.CancelAPIPhoneTKT;
                        msg = "การยกเลิกการจอง API-Phone-Ticket สาขาอื่น";
                    }
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY_AGENT && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Company-agent bookings also read the UserRightsBoooking flags here, so the
                    // same user right covers own-branch and other-branch tickets.
                    roll = AppShared.UserRightsBoooking.ModifyAgentCompanyCard;
                    msg = "การแก้ไขการจอง Agent-Company-Cart สาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_COMPANY_AGENT && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsBoooking.CancelAgentCompanyCard;
                    msg = "การยกเลิกการจอง Agent-Company-Cart สาขาอื่น";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WALLET_CLOUD && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Wallet-cloud bookings read UserRightsOtherBranch.ModifyOnlineWallet and
                    // CancelOnlineWallet, which are separate from the OnlineWallet flags on the
                    // own-branch path.
                    roll = AppShared.UserRightsOtherBranch.ModifyOnlineWallet;
                    msg = "การแก้ไขการจอง OnlineWallet";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_WALLET_CLOUD && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelOnlineWallet;
                    msg = "การยกเลิกการจอง OnlineWallet";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_REMOTE && prop.TranType == Enum_TranType.TRAN_UPDATE)
                {
                    // Remote-payment bookings have arms only on this path. On the own-branch path
                    // they match nothing and pass.
                    roll = AppShared.UserRightsOtherBranch.ModifyRemotePayment;
                    msg = "การแก้ไขการจอง RemotePayment";
                }
                else if (prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_REMOTE && prop.TranType == Enum_TranType.TRAN_CANCEL)
                {
                    roll = AppShared.UserRightsOtherBranch.CancelRemotePayment;
                    msg = "การยกเลิกการจอง RemotePayment";
                }
            }
            // Builds the label placed after the Thai word for user. It starts with the upper-cased
            // text of TranType, then adds "-สาขาอื่น" when CM_CompanyID_BookBy differs from
            // CM_CompanyID. For agent bookings with CAM_IsOnline of 0 or more it then adds that
            // value, and it ends with a space and the text of BTM_BookingTypeID. The other pieces
            // add empty strings. The suffix follows the company ids, not the branch ids behind
            // ismindb, so another branch of the same company gets no suffix. Example: a
            // same-company agent update with CAM_IsOnline 2 gives the upper-cased TranType, then
            // 2, a space and the booking type.
            string txt = Convert.ToString("") + prop.TranType.ToString().ToUpper() + (prop.CM_CompanyID_BookBy != prop.CM_CompanyID ? "-สาขาอื่น" : "") + (Booking_branch != Ticket_branch && prop.CM_CompanyID_BookBy == prop.CM_CompanyID ? "" : "") + ("") + (prop.CAM_IsOnline >= 0 && prop.BTM_BookingTypeID == Enum_BookingType.BK_ON_AGENT ? ("" + prop.CAM_IsOnline + "") : "") + (" " + Convert.ToString(prop.BTM_BookingTypeID));
            // Only a false right produces any user-visible effect here. An allowed check returns
            // true with the form left as it was, apart from the remark clearing above.
            if (!roll)
            {
                // The warning is the Thai word for user, then txt, then the fixed phrase for
                // "cannot", then msg. No space is inserted between txt and the phrase. The text is
                // also kept in the form's alertMessage field.
                this.alertMessage = Convert.ToString("ผู้ใช้งาน ") + txt + "ท่านไม่สามารถ" + msg;
                // Shown through ZalviRen.Show with an empty caption and the Warning icon.
                ZalviRen.Show(this.alertMessage, "", ZalviRen.MessageIcon.Warning);
                // The ticket number box is emptied only on refusal; after an allowed check it
                // keeps what was entered.
                this.se_ticketno.Text = "";
            }
            // False reaches the caller only after the warning has been shown and the ticket number
            // box cleared. True needs no further action here.
            return roll;
        }
    }
}
