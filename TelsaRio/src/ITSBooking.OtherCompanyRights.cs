/*
 * Builds a fresh PROP_OtherCompanyRights object from one DataRow, copying each of its flags from
 * the column of the same name and passing every value through A.ConvertToBoolean. It reads and
 * writes no form state: the caller supplies the row and keeps the result. The row's table must
 * carry every column named below, because the DataRow string indexer throws ArgumentException for
 * a missing column. A query change that drops even one column therefore breaks the whole load.
 */
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Web;

using C = TelsaRio.Class;

namespace TelsaRio
{
    using A = TelsaRio.AppShared;
    public partial class ITSBooking : Form
    {
        #region load_db

        /// <summary>
        /// Returns a new object on each call, so two calls for the same row give separate instances
        /// that can be changed independently. A null dr fails at the first column read with a
        /// NullReferenceException, and no object is returned.
        /// </summary>
        private PROP_OtherCompanyRights LoadOtherCompanyRights(DataRow dr)
        {
            PROP_OtherCompanyRights cr = new PROP_OtherCompanyRights();

            // Channel-level flags come first, and most of them have matching Create, Modify and
            // Cancel flags further down. Those column names put either an underscore before the
            // action (OCBR_Phone_Create) or none (OCBR_WalletCreate), so each key has to be
            // matched exactly when columns are added or renamed.
            cr.OCBR_Confirm = A.ConvertToBoolean(dr["OCBR_Confirm"]);
            cr.OCBR_Phone = A.ConvertToBoolean(dr["OCBR_Phone"]);
            cr.OCBR_Agent = A.ConvertToBoolean(dr["OCBR_Agent"]);
            cr.OCBR_Branch = A.ConvertToBoolean(dr["OCBR_Branch"]);
            cr.OCBR_Guest = A.ConvertToBoolean(dr["OCBR_Guest"]);
            cr.OCBR_BankCard = A.ConvertToBoolean(dr["OCBR_BankCard"]);
            cr.OCBR_CompanyCard = A.ConvertToBoolean(dr["OCBR_CompanyCard"]);
            cr.OCBR_AgentQuota = A.ConvertToBoolean(dr["OCBR_AgentQuota"]);
            cr.OCBR_Waiting = A.ConvertToBoolean(dr["OCBR_Waiting"]);
            cr.OCBR_Open = A.ConvertToBoolean(dr["OCBR_Open"]);
            cr.OCBR_Wallet = A.ConvertToBoolean(dr["OCBR_Wallet"]);
            cr.OCBR_RemotePayment = A.ConvertToBoolean(dr["OCBR_RemotePayment"]);
            // AllowReprint has no per-action set, unlike the channel flags before it.
            cr.OCBR_AllowReprint = A.ConvertToBoolean(dr["OCBR_AllowReprint"]);

            cr.OCBR_Confirm_Create = A.ConvertToBoolean(dr["OCBR_Confirm_Create"]);
            cr.OCBR_Confirm_Modify = A.ConvertToBoolean(dr["OCBR_Confirm_Modify"]);
            cr.OCBR_Confirm_Cancel = A.ConvertToBoolean(dr["OCBR_Confirm_Cancel"]);

            cr.OCBR_Phone_Create = A.ConvertToBoolean(dr["OCBR_Phone_Create"]);
            cr.OCBR_Phone_Modify = A.ConvertToBoolean(dr["OCBR_Phone_Modify"]);
            cr.OCBR_Phone_Cancel = A.ConvertToBoolean(dr["OCBR_Phone_Cancel"]);

            cr.OCBR_Agent_Create = A.ConvertToBoolean(dr["OCBR_Agent_Create"]);
            cr.OCBR_Agent_Modify = A.ConvertToBoolean(dr["OCBR_Agent_Modify"]);
            cr.OCBR_Agent_Cancel = A.ConvertToBoolean(dr["OCBR_Agent_Cancel"]);

            // Online, API and B2C agent actions have only per-action flags here, with no matching
            // channel-level column read above.
            cr.OCBR_OnlineAgentCreate = A.ConvertToBoolean(dr["OCBR_OnlineAgentCreate"]);
            cr.OCBR_OnlineAgentModify = A.ConvertToBoolean(dr["OCBR_OnlineAgentModify"]);
            cr.OCBR_OnlineAgentCancel = A.ConvertToBoolean(dr["OCBR_OnlineAgentCancel"]);

            cr.OCBR_APIAgentCreate = A.ConvertToBoolean(dr["OCBR_APIAgentCreate"]);
            cr.OCBR_APIAgentModify = A.ConvertToBoolean(dr["OCBR_APIAgentModify"]);
            cr.OCBR_APIAgentCancel = A.ConvertToBoolean(dr["OCBR_APIAgentCancel"]);

            cr.OCBR_B2CAgentCreate = A.ConvertToBoolean(dr["OCBR_B2CAgentCreate"]);
            cr.OCBR_B2CAgentModify = A.ConvertToBoolean(dr["OCBR_B2CAgentModify"]);
            cr.OCBR_B2CAgentCancel = A.ConvertToBoolean(dr["OCBR_B2CAgentCancel"]);
            
            cr.OCBR_Branch_Create = A.ConvertToBoolean(dr["OCBR_Branch_Create"]);
            cr.OCBR_Branch_Modify = A.ConvertToBoolean(dr["OCBR_Branch_Modify"]);
            cr.OCBR_Branch_Cancel = A.ConvertToBoolean(dr["OCBR_Branch_Cancel"]);

            cr.OCBR_Guest_Create = A.ConvertToBoolean(dr["OCBR_Guest_Create"]);
            cr.OCBR_Guest_Modify = A.ConvertToBoolean(dr["OCBR_Guest_Modify"]);
            cr.OCBR_Guest_Cancel = A.ConvertToBoolean(dr["OCBR_Guest_Cancel"]);

            cr.OCBR_BankCard_Create = A.ConvertToBoolean(dr["OCBR_BankCard_Create"]);
            cr.OCBR_BankCard_Modify = A.ConvertToBoolean(dr["OCBR_BankCard_Modify"]);
            cr.OCBR_BankCard_Cancel = A.ConvertToBoolean(dr["OCBR_BankCard_Cancel"]);

            cr.OCBR_CompanyCard_Create = A.ConvertToBoolean(dr["OCBR_CompanyCard_Create"]);
            cr.OCBR_CompanyCard_Modify = A.ConvertToBoolean(dr["OCBR_CompanyCard_Modify"]);
            cr.OCBR_CompanyCard_Cancel = A.ConvertToBoolean(dr["OCBR_CompanyCard_Cancel"]);

            cr.OCBR_AgentQuota_Create = A.ConvertToBoolean(dr["OCBR_AgentQuota_Create"]);
            cr.OCBR_AgentQuota_Modify = A.ConvertToBoolean(dr["OCBR_AgentQuota_Modify"]);
            cr.OCBR_AgentQuota_Cancel = A.ConvertToBoolean(dr["OCBR_AgentQuota_Cancel"]);

            cr.OCBR_Waiting_Create = A.ConvertToBoolean(dr["OCBR_Waiting_Create"]);
            cr.OCBR_Waiting_Modify = A.ConvertToBoolean(dr["OCBR_Waiting_Modify"]);
            cr.OCBR_Waiting_Cancel = A.ConvertToBoolean(dr["OCBR_Waiting_Cancel"]);

            cr.OCBR_Open_Create = A.ConvertToBoolean(dr["OCBR_Open_Create"]);
            cr.OCBR_Open_Modify = A.ConvertToBoolean(dr["OCBR_Open_Modify"]);
            cr.OCBR_Open_Cancel = A.ConvertToBoolean(dr["OCBR_Open_Cancel"]);

            // From here on, most flags stand alone and are not split into Create, Modify and
            // Cancel; only Wallet and RemotePayment get their per-action sets below.
            cr.OCBR_ModifyonOtherRoute = A.ConvertToBoolean(dr["OCBR_ModifyonOtherRoute"]);
            cr.OCBR_AllowFromToCity = A.ConvertToBoolean(dr["OCBR_AllowFromToCity"]);

            // This column uses the OS_ prefix instead of OCBR_, so the row has to come from a
            // query that returns it alongside the OCBR_ columns; the property keeps the same
            // prefix.
            cr.OS_AllowModifyCharge = A.ConvertToBoolean(dr["OS_AllowModifyCharge"]);
            cr.OCBR_AllowNonReported = A.ConvertToBoolean(dr["OCBR_AllowNonReported"]);
            cr.OCBR_StopBooking = A.ConvertToBoolean(dr["OCBR_StopBooking"]);

            // These three, like the RemotePayment group after them, have no underscore before the
            // action, unlike the Confirm through Open groups.
            cr.OCBR_WalletCreate = A.ConvertToBoolean(dr["OCBR_WalletCreate"]);
            cr.OCBR_WalletModify = A.ConvertToBoolean(dr["OCBR_WalletModify"]);
            cr.OCBR_WalletCancel = A.ConvertToBoolean(dr["OCBR_WalletCancel"]);

            cr.OCBR_RemotePaymentCreate = A.ConvertToBoolean(dr["OCBR_RemotePaymentCreate"]);
            cr.OCBR_RemotePaymentModify = A.ConvertToBoolean(dr["OCBR_RemotePaymentModify"]);
            cr.OCBR_RemotePaymentCancel = A.ConvertToBoolean(dr["OCBR_RemotePaymentCancel"]);

            cr.OCBR_SentOwnBookingSMS = A.ConvertToBoolean(dr["OCBR_SentOwnBookingSMS"]);
            cr.OCBR_DisplayBookingTagToolTip = A.ConvertToBoolean(dr["OCBR_DisplayBookingTagToolTip"]);

            // Every property assigned above is set by this point. Any other property of
            // PROP_OtherCompanyRights keeps whatever value its constructor gives it.
            return cr;
        }
        #endregion
    }
}
