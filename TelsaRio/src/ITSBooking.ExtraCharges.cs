/*
 * Works out the extra charges added to a booking on the ITSBooking form and holds a few helper
 * checks. GetMagicBoxCharge and GetInsuranceCharge each start from a form-level flag and the
 * selected booking type. They also read the online state in c2b74b71f18f61206f2ef0788f969e3d7,
 * then look up an amount in a cached ITSDatabase table or in ITSCompanySetting. CheckAgentLogin
 * resolves the agent IDs for the chosen agent code, and CheckAvailableField compares field names.
 * The two MouseEnter handlers hide c074932f32cfdcf470b6afc143dcc6f2c when the pointer enters the
 * main containers.
 */
using CrystalDecisions.CrystalReports.Engine;
using TelsaRio.Class;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns the magic box charge for a transport type, or 0 when nothing applies; only the
        /// first active row for that transport type is read.
        /// </summary>
        private double GetMagicBoxCharge(int iTransportTypeID)
        {
            double dResult = 0;

            // When cc86f97e7d664713ed5d6560b2f083dc7 is false the route table is never read and
            // the charge is 0.
            if (!cc86f97e7d664713ed5d6560b2f083dc7)
            {
                return dResult;
            }

            // Filtering a copy leaves the DefaultView of the shared cached table untouched for
            // other callers.
            DataTable dt = ITSDatabase.dtMagicboxAssignRoute.Copy();
            dt.DefaultView.RowFilter = "TransportTypeID=" + iTransportTypeID + " AND Status=1";
            dt = dt.DefaultView.ToTable();
            if (dt.Rows.Count > 0)
            {
                #region  Agent/OnlineCash = Cash/DTJ + OnlineCash=1

                // For booking type "1" the tiers are tried in a fixed order (online, counter,
                // normal, express), and the first one whose flag is "1", whose online condition
                // holds and whose amount is above 0 wins.
                if (cmbBookingType.SelectedValue.ToString() == "1")
                {
                    if (AppShared.SafeString(dt.Rows[0]["isDtjOnline"]) == "1")
                    {
                        // The online tier applies only when CAM_IsOnline is 0, while the later
                        // tiers need it to be 1.
                        if ((int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 0)
                        {
                            if (AppShared.ConvertToDouble(dt.Rows[0]["DtjAgentOnlineCash"]) > 0)
                            {
                                dResult = AppShared.ConvertToDouble(dt.Rows[0]["DtjAgentOnlineCash"]);
                                return dResult;
                            }
                        }
                    }
                    // Example: with CAM_IsOnline 1, isDtjCounter "1" and DtjAgentCounterCash 20,
                    // the result is 20; if that cash were 0, the normal tier would be tried next.
                    if (AppShared.SafeString(dt.Rows[0]["isDtjCounter"]) == "1")
                    {
                        if ((int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 1)
                        {
                            if (AppShared.ConvertToDouble(dt.Rows[0]["DtjAgentCounterCash"]) > 0)
                            {
                                dResult = AppShared.ConvertToDouble(dt.Rows[0]["DtjAgentCounterCash"]);
                                return dResult;
                            }
                        }
                    }
                    if (AppShared.SafeString(dt.Rows[0]["isDtjNormal"]) == "1")
                    {
                        if ((int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 1)
                        {
                            if (AppShared.ConvertToDouble(dt.Rows[0]["DtjNormalCash"]) > 0)
                            {
                                dResult = AppShared.ConvertToDouble(dt.Rows[0]["DtjNormalCash"]);
                                return dResult;
                            }
                        }
                    }
                    // Express is the last tier, so it needs no early return and falls through to
                    // the final return.
                    if (AppShared.SafeString(dt.Rows[0]["isDtjExpress"]) == "1" && (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 1)
                    {
                        if (AppShared.ConvertToDouble(dt.Rows[0]["DtjExpressCash"]) > 0)
                        {
                            dResult = AppShared.ConvertToDouble(dt.Rows[0]["DtjExpressCash"]);
                        }
                    }

                    #endregion
                }
                else if (AppShared.SafeString(dt.Rows[0]["isGeneric"]) == "1")
                {
                    // Any booking type other than "1" uses GenericCash, but only when isGeneric is
                    // "1" and the amount is positive; otherwise the result stays 0.
                    if (AppShared.ConvertToDouble(dt.Rows[0]["GenericCash"]) > 0)
                    {
                        dResult = AppShared.ConvertToDouble(dt.Rows[0]["GenericCash"]);
                    }
                }
            }

            return dResult;
        }

        /// <summary>
        /// Returns the insurance charge for the current booking, either as a company-wide flat
        /// amount or from the route-time table; it is 0 when c0f659d5c3bcc9f1a19dde822fb25ab93 is
        /// false.
        /// </summary>
        private double GetInsuranceCharge(int iTransportTypeID)
        {
            double iCharge = 0;

            if (!c0f659d5c3bcc9f1a19dde822fb25ab93)
            {
                return iCharge;
            }

            #region Insurance By Company Setting

            // Because && binds tighter than ||, this reads as three alternatives: login setting
            // with online type 1, offline setting with offline type 1, or branch setting with any
            // other booking type.
            if (ITSCompanySetting.OS_InsuranceLogin &&
                (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1 && (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 1) ||
                ((ITSCompanySetting.OS_InsuranceOffline &&
                  (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1 && (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 0)) ||
                 (ITSCompanySetting.OS_InsuranceBranch && AppShared.ConvertToInt32(cmbBookingType.SelectedValue) != 1)))
            {
                // A matching company setting overrides the route-time table completely.
                iCharge = ITSCompanySetting.OS_InsuranceAmount;
            }
            else
            {
                // Otherwise the row for RT_RouteTimeID is filtered on the visibility column for
                // the channel, and the first match's IsurChargeTotalAmount is used; with no match
                // the charge stays 0.
                DataTable dt = ITSDatabase.dt_RouteTimeInsuranceCharge.Copy();

                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1 && (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 1)
                {
                    dt.DefaultView.RowFilter = "RouteTimeID=" + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                                               " AND isShowOnline=1";
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        iCharge = AppShared.ConvertToDouble(dt.Rows[0]["IsurChargeTotalAmount"]);
                    }
                }
                else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1 && (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 0)
                {
                    dt.DefaultView.RowFilter = "RouteTimeID=" + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                                               " AND isShowOffline=1";
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        iCharge = AppShared.ConvertToDouble(dt.Rows[0]["IsurChargeTotalAmount"]);
                    }
                }
                else
                {
                    // Booking types other than 1 fall here and use the isShowBranch column.
                    dt.DefaultView.RowFilter = "RouteTimeID=" + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                                               " AND isShowBranch=1";
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        iCharge = AppShared.ConvertToDouble(dt.Rows[0]["IsurChargeTotalAmount"]);
                    }
                }
            }

            #endregion

            return iCharge;
        }

        /// <summary>
        /// Fills the agent ID and agent account ID for the selected agent code, for new bookings or
        /// when modifying a booking whose type is 1; the out values stay 0 when no row matches.
        /// </summary>
        private bool CheckAgentLogin(out int iAgentID, out int iAgentAccountID)
        {
            iAgentID = 0;
            iAgentAccountID = 0;

            if (transactionMode == AppShared.TransactionType.NEW || (transactionMode == AppShared.TransactionType.Modify && (int)modifyBookingData.BTM_BookingTypeID == 1))
            {
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1)
                {
                    DataTable dt = ITSDatabase.ds_AllAgent.Tables[0].Copy();
                    // The selected value is converted to an int and then quoted, so the filter
                    // compares AgentCode as text.
                    dt.DefaultView.RowFilter = "AgentCode='" + AppShared.ConvertToInt32(cec1f85beffcd589cb355b5847ff7751b.SelectedValue) + "'";
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        iAgentID = AppShared.ConvertToInt32(dt.Rows[0]["AgentID"]);
                        iAgentAccountID = AppShared.ConvertToInt32(dt.Rows[0]["AgentAccountID"]);

                        return true;
                    }
                }
            }

            // Both exit paths return true, so a match can only be seen in the out values.
            return true;
        }

        /// <summary>
        /// Reports whether each name at an even index of the comma-separated strUseField appears in
        /// strPassengerField.
        /// </summary>
        private bool CheckAvailableField(string[] strPassengerField, string strUseField)
        {
            bool bResult = true;

            string[] arrUseField = strUseField.Split(',');

            // The step of 2 skips odd indexes: for "A,x,B,y" only "A" and "B" are checked.
            for (int iList = 0; iList < arrUseField.Length; iList += 2)
            {
                if (!strPassengerField.Contains(arrUseField[iList]))
                {
                    // The loop does not stop here, so a single missing name makes the result
                    // false.
                    bResult = false;
                }
            }

            return bResult;
        }

        //---------------------------------------------------------------------------
        //! \brief		Control Mouse move out packcage inser/update control 
        //! \param[in]	sender (object)
        //---------------------------------------------------------------------------
        private void pnlMain_MouseEnter(object sender, EventArgs e)
        {
            // Entering the panel hides c074932f32cfdcf470b6afc143dcc6f2c if it is shown;
            // tlpMain_MouseEnter does the same check.
            if (c074932f32cfdcf470b6afc143dcc6f2c.Visible)
            {
                c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
            }
        }

        //---------------------------------------------------------------------------
        //! \brief		Control Mouse move out packcage inser/update control 
        //! \param[in]	sender (object)
        //---------------------------------------------------------------------------
        private void tlpMain_MouseEnter(object sender, EventArgs e)
        {
            if (c074932f32cfdcf470b6afc143dcc6f2c.Visible)
            {
                c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
            }
        }
    }
}
