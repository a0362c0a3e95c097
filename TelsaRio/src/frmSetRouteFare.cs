/*
 * Sets up the labels, grid column headers and fare-entry controls of a route-fare form from
 * database data. BindFareCaption loads up to eight captions for a route time and spreads them over
 * four sets of six grid columns and three blocks of six category labels. SetArrangementwiseControl
 * copies the shared bus-arrangement table into the dtBusArragement field and turns each of six
 * seat categories on or off by which seat types a main arrangement uses. The Enabled flag of each
 * DGC_Category column then drives the visibility of the matching grid columns, text boxes and
 * labels.
 */
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        public void BindFareCaption(int RT_RouteTimeID)
        {
            // Captions are read by row position, so their order in the returned table decides
            // which control gets which text.
            DataTable dtCaption = ITSDatabase.GetFareCaptionByRouteTime(RT_RouteTimeID);
            // Any row count other than exactly eight leaves every caption and header as it was,
            // whether from the designer or an earlier call, rather than filling only some
            // controls.
            if (dtCaption.Rows.Count == 8)
            {
                lblCaption1.Text = dtCaption.Rows[0]["RTL_Caption"].ToString();
                lblCaption2.Text = dtCaption.Rows[1]["RTL_Caption"].ToString();
                lblPairCaption1.Text = dtCaption.Rows[2]["RTL_Caption"].ToString();
                lblPairCaption2.Text = dtCaption.Rows[3]["RTL_Caption"].ToString();
                lblSeatCaption1.Text = dtCaption.Rows[4]["RTL_Caption"].ToString();
                lblSeatCaption2.Text = dtCaption.Rows[5]["RTL_Caption"].ToString();
                lblCaptionAV1.Text = dtCaption.Rows[6]["RTL_Caption"].ToString();
                lblPairCaptionAV1.Text = dtCaption.Rows[7]["RTL_Caption"].ToString();

                // The column headers use rows 2 to 7, while the labels above use all eight rows,
                // so rows 0 and 1 reach only lblCaption1 and lblCaption2.
                DGC_Caption1.HeaderText = dtCaption.Rows[2]["RTL_Caption"].ToString();
                DGC_PairCaption1.HeaderText = dtCaption.Rows[3]["RTL_Caption"].ToString();
                DGC_SeatCaption1.HeaderText = dtCaption.Rows[4]["RTL_Caption"].ToString();
                DGC_CaptionAV1.HeaderText = dtCaption.Rows[5]["RTL_Caption"].ToString();
                DGC_PairCaptionAV1.HeaderText = dtCaption.Rows[6]["RTL_Caption"].ToString();
                DGC_SeatCaptionAV1.HeaderText = dtCaption.Rows[7]["RTL_Caption"].ToString();

                // Column sets 2, 3 and 4 repeat the same six captions as set 1, so they all share
                // one order of categories.
                DGC_Caption2.HeaderText = dtCaption.Rows[2]["RTL_Caption"].ToString();
                DGC_PairCaption2.HeaderText = dtCaption.Rows[3]["RTL_Caption"].ToString();
                DGC_SeatCaption2.HeaderText = dtCaption.Rows[4]["RTL_Caption"].ToString();
                DGC_CaptionAV2.HeaderText = dtCaption.Rows[5]["RTL_Caption"].ToString();
                DGC_PairCaptionAV2.HeaderText = dtCaption.Rows[6]["RTL_Caption"].ToString();
                DGC_SeatCaptionAV2.HeaderText = dtCaption.Rows[7]["RTL_Caption"].ToString();

                DGC_Caption3.HeaderText = dtCaption.Rows[2]["RTL_Caption"].ToString();
                DGC_PairCaption3.HeaderText = dtCaption.Rows[3]["RTL_Caption"].ToString();
                DGC_SeatCaption3.HeaderText = dtCaption.Rows[4]["RTL_Caption"].ToString();
                DGC_CaptionAV3.HeaderText = dtCaption.Rows[5]["RTL_Caption"].ToString();
                DGC_PairCaptionAV3.HeaderText = dtCaption.Rows[6]["RTL_Caption"].ToString();
                DGC_SeatCaptionAV3.HeaderText = dtCaption.Rows[7]["RTL_Caption"].ToString();

                DGC_Caption4.HeaderText = dtCaption.Rows[2]["RTL_Caption"].ToString();
                DGC_PairCaption4.HeaderText = dtCaption.Rows[3]["RTL_Caption"].ToString();
                DGC_SeatCaption4.HeaderText = dtCaption.Rows[4]["RTL_Caption"].ToString();
                DGC_CaptionAV4.HeaderText = dtCaption.Rows[5]["RTL_Caption"].ToString();
                DGC_PairCaptionAV4.HeaderText = dtCaption.Rows[6]["RTL_Caption"].ToString();
                DGC_SeatCaptionAV4.HeaderText = dtCaption.Rows[7]["RTL_Caption"].ToString();
            }
            // This runs whatever the row count, copying the set-1 headers into three identical
            // blocks of six labels; with a count other than eight it copies headers left from
            // before.
            lblCategory1.Text = DGC_Caption1.HeaderText;
            lblCategory2.Text = DGC_PairCaption1.HeaderText;
            lblCategory3.Text = DGC_SeatCaption1.HeaderText;
            lblCategory4.Text = DGC_CaptionAV1.HeaderText;
            lblCategory5.Text = DGC_PairCaptionAV1.HeaderText;
            lblCategory6.Text = DGC_SeatCaptionAV1.HeaderText;

            lblCategory7.Text = DGC_Caption1.HeaderText;
            lblCategory8.Text = DGC_PairCaption1.HeaderText;
            lblCategory9.Text = DGC_SeatCaption1.HeaderText;
            lblCategory10.Text = DGC_CaptionAV1.HeaderText;
            lblCategory11.Text = DGC_PairCaptionAV1.HeaderText;
            lblCategory12.Text = DGC_SeatCaptionAV1.HeaderText;

            lblCategory13.Text = DGC_Caption1.HeaderText;
            lblCategory14.Text = DGC_PairCaption1.HeaderText;
            lblCategory15.Text = DGC_SeatCaption1.HeaderText;
            lblCategory16.Text = DGC_CaptionAV1.HeaderText;
            lblCategory17.Text = DGC_PairCaptionAV1.HeaderText;
            lblCategory18.Text = DGC_SeatCaptionAV1.HeaderText;
        }

        /// <summary>
        /// Category numbering skips 4: the six categories are 1, 2, 3, 5, 6 and 7, and text boxes
        /// and labels number consecutively against them, so txtCategory4 follows Category5 and
        /// txtCategory6 follows Category7.
        /// </summary>
        public void SetArrangementwiseControl(int MainArragementID)
        {
            // With no table loaded the method changes nothing, so every control keeps its current
            // visibility.
            if (ITSDatabase.ds_BusArrangement.Tables.Count > 0)
            {
                // Working on a copy keeps the shared DataSet's table and its DefaultView filter
                // unchanged.
                dtBusArragement = ITSDatabase.ds_BusArrangement.Tables[0].Copy();

                // When seat-wise fare is off, the Enabled flags are not reset here, so the
                // visibility lines below show whatever was enabled before the call.
                if (AppShared.ConvertToBoolean(SyteVel.OS_IsSeatWiseFare))
                {
                    if (dtBusArragement.Rows.Count > 0)
                    {
                        // If the table has no rows, no filter is set; the table is then empty
                        // anyway, the loop never runs, and all six categories stay disabled and
                        // hidden.
                        dtBusArragement.DefaultView.RowFilter = "AR_MainArrangementID = " + MainArragementID + " AND AR_IsSeat = 1";
                    }

                    // ToTable applies the row filter, keeping only seat rows of the chosen main
                    // arrangement.
                    dtBusArragement = dtBusArragement.DefaultView.ToTable();
                    string[] selectedColumns = new[] { "SeatDataType" };
                    // The distinct overload reduces the table to one row per SeatDataType, so a
                    // seat type that appears on many seats is handled once.
                    dtBusArragement = dtBusArragement.DefaultView.ToTable(true, selectedColumns);

                    // Clearing all six flags first means only the seat types found below end up
                    // enabled.
                    DGC_Category1.Enabled = false;
                    DGC_Category2.Enabled = false;
                    DGC_Category3.Enabled = false;
                    DGC_Category5.Enabled = false;
                    DGC_Category6.Enabled = false;
                    DGC_Category7.Enabled = false;

                    // Example: if the arrangement's seats have only the Category1 and Category5
                    // types, DGC_Category1 and DGC_Category5 end enabled, and the four Caption and
                    // four CaptionAV columns plus txtCategory1, 4, 7, 10, 13, 16 and the matching
                    // labels become visible.
                    for (int i = 0; i < dtBusArragement.Rows.Count; i++)
                    {
                        // A seat type matching none of the six categories is skipped and enables
                        // nothing.
                        string SeatDataType = AppShared.SafeString(dtBusArragement.Rows[i]["SeatDataType"]);

                        if (SeatDataType == ITSShared.SeatTypeCategories.Category1)
                        {
                            // The Visible settings in this loop are set again from the Enabled
                            // flags once the loop ends.
                            DGC_Caption1.Visible = true;
                            DGC_Category1.Enabled = true;
                        }
                        else if (SeatDataType == ITSShared.SeatTypeCategories.Category2)
                        {
                            DGC_PairCaption1.Visible = true;
                            DGC_Category2.Enabled = true;
                        }
                        else if (SeatDataType == ITSShared.SeatTypeCategories.Category3)
                        {
                            DGC_SeatCaption1.Visible = true;
                            DGC_Category3.Enabled = true;
                        }
                        else if (SeatDataType == ITSShared.SeatTypeCategories.Category5)
                        {
                            DGC_CaptionAV1.Visible = true;
                            DGC_Category5.Enabled = true;
                        }
                        else if (SeatDataType == ITSShared.SeatTypeCategories.Category6)
                        {
                            DGC_PairCaptionAV1.Visible = true;
                            DGC_Category6.Enabled = true;
                        }
                        else if (SeatDataType == ITSShared.SeatTypeCategories.Category7)
                        {
                            DGC_SeatCaptionAV1.Visible = true;
                            DGC_Category7.Enabled = true;
                        }
                    }
                }

                // From here on each Enabled flag is the single source for visibility, and it runs
                // whether or not seat-wise fare is on.
                DGC_Caption1.Visible = DGC_Category1.Enabled;
                DGC_PairCaption1.Visible = DGC_Category2.Enabled;
                DGC_SeatCaption1.Visible = DGC_Category3.Enabled;
                DGC_CaptionAV1.Visible = DGC_Category5.Enabled;
                DGC_PairCaptionAV1.Visible = DGC_Category6.Enabled;
                DGC_SeatCaptionAV1.Visible = DGC_Category7.Enabled;

                DGC_Caption2.Visible = DGC_Category1.Enabled;
                DGC_PairCaption2.Visible = DGC_Category2.Enabled;
                DGC_SeatCaption2.Visible = DGC_Category3.Enabled;
                DGC_CaptionAV2.Visible = DGC_Category5.Enabled;
                DGC_PairCaptionAV2.Visible = DGC_Category6.Enabled;
                DGC_SeatCaptionAV2.Visible = DGC_Category7.Enabled;

                // Text boxes 1 to 6 and labels 1 to 6 form the first block, in the same category
                // order as the captions bound in BindFareCaption.
                txtCategory1.Visible = DGC_Category1.Enabled;
                txtCategory2.Visible = DGC_Category2.Enabled;
                txtCategory3.Visible = DGC_Category3.Enabled;
                txtCategory4.Visible = DGC_Category5.Enabled;
                txtCategory5.Visible = DGC_Category6.Enabled;
                txtCategory6.Visible = DGC_Category7.Enabled;

                lblCategory1.Visible = DGC_Category1.Enabled;
                lblCategory2.Visible = DGC_Category2.Enabled;
                lblCategory3.Visible = DGC_Category3.Enabled;
                lblCategory4.Visible = DGC_Category5.Enabled;
                lblCategory5.Visible = DGC_Category6.Enabled;
                lblCategory6.Visible = DGC_Category7.Enabled;

                DGC_Caption3.Visible = DGC_Category1.Enabled;
                DGC_PairCaption3.Visible = DGC_Category2.Enabled;
                DGC_SeatCaption3.Visible = DGC_Category3.Enabled;
                DGC_CaptionAV3.Visible = DGC_Category5.Enabled;
                DGC_PairCaptionAV3.Visible = DGC_Category6.Enabled;
                DGC_SeatCaptionAV3.Visible = DGC_Category7.Enabled;

                // Text boxes and labels 7 to 12 form the second block, tied to the same six flags.
                txtCategory7.Visible = DGC_Category1.Enabled;
                txtCategory8.Visible = DGC_Category2.Enabled;
                txtCategory9.Visible = DGC_Category3.Enabled;
                txtCategory10.Visible = DGC_Category5.Enabled;
                txtCategory11.Visible = DGC_Category6.Enabled;
                txtCategory12.Visible = DGC_Category7.Enabled;

                lblCategory7.Visible = DGC_Category1.Enabled;
                lblCategory8.Visible = DGC_Category2.Enabled;
                lblCategory9.Visible = DGC_Category3.Enabled;
                lblCategory10.Visible = DGC_Category5.Enabled;
                lblCategory11.Visible = DGC_Category6.Enabled;
                lblCategory12.Visible = DGC_Category7.Enabled;

                DGC_Caption4.Visible = DGC_Category1.Enabled;
                DGC_PairCaption4.Visible = DGC_Category2.Enabled;
                DGC_SeatCaption4.Visible = DGC_Category3.Enabled;
                DGC_CaptionAV4.Visible = DGC_Category5.Enabled;
                DGC_PairCaptionAV4.Visible = DGC_Category6.Enabled;
                DGC_SeatCaptionAV4.Visible = DGC_Category7.Enabled;

                // Text boxes and labels 13 to 18 form the third block, so each category controls
                // three text boxes and three labels.
                txtCategory13.Visible = DGC_Category1.Enabled;
                txtCategory14.Visible = DGC_Category2.Enabled;
                txtCategory15.Visible = DGC_Category3.Enabled;
                txtCategory16.Visible = DGC_Category5.Enabled;
                txtCategory17.Visible = DGC_Category6.Enabled;
                txtCategory18.Visible = DGC_Category7.Enabled;

                lblCategory13.Visible = DGC_Category1.Enabled;
                lblCategory14.Visible = DGC_Category2.Enabled;
                lblCategory15.Visible = DGC_Category3.Enabled;
                lblCategory16.Visible = DGC_Category5.Enabled;
                lblCategory17.Visible = DGC_Category6.Enabled;
                lblCategory18.Visible = DGC_Category7.Enabled;
            }
        }
    }
}
