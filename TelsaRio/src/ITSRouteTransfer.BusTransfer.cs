/*
 * Handles the transfer button that checks whether seat arrangements can move from one bus route to
 * another. It refuses to start while IsTransferInProgress reports true, then reads the text of a
 * button named btnReturn in panelInformationBusa to decide between starting the check and only
 * setting flagTransfered. When starting, it locks the input areas, loads the bus arrangement table
 * from an encrypted XML file or from memory, and checks the rows in dtTransfer either against the
 * seat buttons or against the arrangement rows of two routes, leaving the result in AreaTransfer.
 * It then restarts tInterval, and RestoreTransferControls undoes the locking when there is no
 * table or an exception is caught.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        private Panel panelInformationBusa;
        private Panel panelExitBusa;
        /// <summary>
        /// dt holds the arrangement rows for route BusIndex and dtNew those for route RouteNo.
        /// dtTransfer holds the rows GetDataTableByMachineID returns.
        /// </summary>
        private DataTable dt, dtNew, dtTransfer;
        /// <summary>
        /// Result of the seat check. It is reset to false on each click that starts a check, so a
        /// value from an earlier click is not reused.
        /// </summary>
        private bool AreaTransfer;
        /// <summary>
        /// Set only on the path where no check is started.
        /// </summary>
        private bool flagTransfered;
        private int RouteNo, BusIndex;
        private GroupBox gbMain;
        private Panel panelLoad;
        private ProgressBar progressBar1;
        private Panel panelBusIn;
        private Panel panelFare;
        private Timer tInterval;
        private CheckBox chkSource;
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click while a transfer runs only shows a warning and leaves all state
                // unchanged.
                if (IsTransferInProgress())
                {
                    string strMessage = "Information:M14";
                    ZalviRen.Show(strMessage, "3125:Message title info", ZalviRen.MessageIcon.Warning);
                    return;
                }

                // If no button with this name exists, flagValidate stays true and the click only
                // sets flagTransfered.
                Control btnReturn = null;
                foreach (Control c in panelInformationBusa.Controls)
                {
                    if (c is Button)
                    {
                        if ((c as Button).Name == "btnReturn")
                        {
                            btnReturn = c;
                            break;
                        }
                    }
                }
                bool flagValidate = true;
                if (btnReturn != null)
                {
                    // A check starts only when the button exists and its text differs from
                    // "822:Return".
                    flagValidate = btnReturn.Text == "822:Return";
                }

                if (!flagValidate)
                {
                    // The input areas stay locked until the timer finishes the job. Only a missing
                    // arrangement table or the catch enables them again in this method.
                    gbMain.Enabled = false;
                    groupBox2.Enabled = false;
                    panelInformationBusa.Enabled = false;
                    panelBusIn.Enabled = false;
                    panelExitBusa.Enabled = false;
                    panelFare.Enabled = false;
                    AreaTransfer = false;
                    panelLoad.Visible = true;
                    // Lets the disabled areas and the loading panel repaint before the work below
                    // holds the UI thread.
                    Application.DoEvents();
                    DataSet ds = new DataSet();
                    if (!(AppShared.XmlSourceMemory))
                    {
                        ds = AppShared.Decrypt_ReadXml(DatabaseTableName.TB_BUSARRANGEMENT);
                    }
                    else
                    {
                        // Copy gives a separate DataSet, so the row filters set later do not
                        // change the shared ITSDatabase object.
                        ds = ITSDatabase.ds_BusArrangement.Copy();
                    }
                    DataTable NewData = new DataTable();
                    // A DataSet with no tables skips the check and unlocks the controls again.
                    if (ds.Tables.Count > 0)
                    {
                        NewData = ds.Tables[0].DefaultView.ToTable();
                        // ToTable keeps only the rows that pass the filter, so with RouteNo 7 the
                        // filter ROUTENO='7' leaves only route 7 rows.
                        NewData.DefaultView.RowFilter = "ROUTENO='" + RouteNo + "'";
                        NewData = NewData.DefaultView.ToTable();

                        dtTransfer = new DataTable();
                        GetDataTableByMachineID("MACHINEID1", out dtTransfer);
                        // The bar runs from zero to one step per row in dtTransfer.
                        progressBar1.Maximum = dtTransfer.Rows.Count;
                        progressBar1.Minimum = 0;
                        progressBar1.Step = 1;

                        // Unchecked: each seat in dtTransfer is compared with the seat buttons in
                        // panelExitBusa.
                        if (!chkSource.Checked)
                        {
                            for (int step = 0; step < dtTransfer.Rows.Count; step++)
                            {
                                AreaTransfer = true;
                                progressBar1.Update();
                                string SeatNo = dtTransfer.Rows[step]["SEATNO"].ToString().Trim();
                                foreach (Control ctrl in panelExitBusa.Controls)
                                {
                                    if (ctrl is Button)
                                    {
                                        // Removes P, - and Z, so a button showing "P-12" compares
                                        // as "12" with a SEATNO of "12".
                                        string btnText = (ctrl as Button).Text.Trim().Replace("P", "").Replace("-", "").Replace("Z", "");
                                        // Only buttons painted in the chart seat colour count as a
                                        // match.
                                        if (ctrl.BackColor == AppShared.ChartSeatBackColor)
                                        {
                                            if (btnText == SeatNo)
                                            {
                                                // One matching seat makes the result false and ends
                                                // both loops. The result stays true only when every
                                                // row was checked without a match, and stays false
                                                // when dtTransfer has no rows.
                                                AreaTransfer = false;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (!AreaTransfer)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Checked: seats are matched through arrangement rows, always read
                            // from the in-memory dataset whatever XmlSourceMemory says.
                            DataSet dsNeedLoadingMACH1 = new DataSet();
                            dsNeedLoadingMACH1 = ITSDatabase.ds_BusArrangement.Copy();
                            dt = dsNeedLoadingMACH1.Tables[0];
                            // BusIndex is used as a route number here.
                            dt.DefaultView.RowFilter = "ROUTENO='" + BusIndex + "'";
                            dt = dt.DefaultView.ToTable();
                            GetDataTableByMachineID("MACHINEID2", out dtTransfer);
                            // dt was already copied out by ToTable, so setting a new filter on the
                            // same table's view does not change dt.
                            dtNew = dsNeedLoadingMACH1.Tables[0];
                            dtNew.DefaultView.RowFilter = "ROUTENO='" + RouteNo + "'";
                            dtNew = dtNew.DefaultView.ToTable();
                            // dtTransfer is filled again here, so the loop reads the MACHINEID1
                            // rows.
                            GetDataTableByMachineID("MACHINEID1", out dtTransfer);

                            for (int i = 0; i < dtTransfer.Rows.Count; i++)
                            {
                                string SeatNo = dtTransfer.Rows[i]["SEATNO"].ToString().Trim();
                                // Each seat filters its own copy, leaving dt unfiltered for the
                                // next seat.
                                DataTable whereNewRouteNoDt = dt.Copy();
                                whereNewRouteNoDt.DefaultView.RowFilter = "SEATNO='" + SeatNo.ToString() + "'";
                                whereNewRouteNoDt = whereNewRouteNoDt.DefaultView.ToTable();
                                if (whereNewRouteNoDt.Rows.Count > 0)
                                {
                                    int PurInvoiceNo = Convert.ToInt32(whereNewRouteNoDt.Rows[0]["PURINVOICENO"]);
                                    int SerialNo = Convert.ToInt32(whereNewRouteNoDt.Rows[0]["SERIALNO"]);
                                    int BorrowSeats = AppShared.ConvertToInt32(whereNewRouteNoDt.Rows[0]["BORROWSEATS"]);
                                    int CollectStartNo = AppShared.ConvertToInt32(whereNewRouteNoDt.Rows[0]["COLLECTSTARTNO"]);
                                    int CollectEndNo = AppShared.ConvertToInt32(whereNewRouteNoDt.Rows[0]["COLLECTENDNO"]);
                                    // Finds the target route row for the same purchase. With
                                    // PurInvoiceNo 501, SerialNo 3, BorrowSeats 0, CollectStartNo
                                    // 1 and CollectEndNo 40, only the RouteNo row with all five
                                    // values passes.
                                    string selectFilter = "PURINVOICENO  = '" + PurInvoiceNo + "'  And SERIALNO = '" + SerialNo + "'  And BORROWSEATS = '" + BorrowSeats + "'  And  COLLECTSTARTNO = '" + CollectStartNo + "'  And COLLECTENDNO = '" + CollectEndNo + "'";
                                    DataTable NewRouteNodt = dtNew.Copy();
                                    NewRouteNodt.DefaultView.RowFilter = selectFilter;
                                    NewRouteNodt = NewRouteNodt.DefaultView.ToTable();
                                    if (NewRouteNodt.Rows.Count > 0)
                                    {
                                        // In this branch the result stays true once any seat has a
                                        // match on the target route.
                                        AreaTransfer = true;
                                        progressBar1.Update();
                                        SeatNo = NewRouteNodt.Rows[0]["SEATNO"].ToString().Trim();
                                        if (!AreaTransfer)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Stop before Start restarts the interval from zero even if the timer was
                        // already running.
                        tInterval.Stop();
                        tInterval.Start();
                    }
                    else
                    {
                        RestoreTransferControls();
                    }
                }
                else
                {
                    flagTransfered = true;
                }
            }
            catch (Exception Exp)
            {
                // Any failure is logged and the controls are enabled again.
                AppShared.SetErrorLog("CheckIfTransferedDone: " + Exp.ToString());
                RestoreTransferControls();
            }
        }

        /// <summary>
        /// Reverses the locking done before the check: enables the six input areas again and hides
        /// the loading panel.
        /// </summary>
        private void RestoreTransferControls()
        {
            gbMain.Enabled = true;
            groupBox2.Enabled = true;
            panelInformationBusa.Enabled = true;
            panelBusIn.Enabled = true;
            panelExitBusa.Enabled = true;
            panelFare.Enabled = true;
            panelLoad.Visible = false;
        }
    }
}
