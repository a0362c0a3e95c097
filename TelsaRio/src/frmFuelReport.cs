/*
 * Builds a fuel consumption report for fleet vehicles from petrol receipts and diesel bills. The
 * constructor fills the filter combo boxes and caps both date pickers at the server time. Clicking
 * Go runs GenerateReport, which adds a WHERE clause to a fixed SQL join, built from the date range
 * and every filter not set to "ALL". It loads the result into dtBillItems and writes it as
 * comma-separated text to fuelreport.txt in the current directory. When rows came back and the
 * user agrees, it passes both the table and that file path to the Excel export. Clear resets the
 * filters so the next run starts from the defaults.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using ValdeFen;

namespace TelsaRio
{
    public partial class frmFuelReport : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnl_main;
        private System.Windows.Forms.Label lbl_toDate;
        private System.Windows.Forms.DateTimePicker dt_toDate;
        private System.Windows.Forms.Label lbl_fromDate;
        private System.Windows.Forms.DateTimePicker dt_fromdate;
        private System.Windows.Forms.Label lbl_area;
        private System.Windows.Forms.Label lbl_station;
        private System.Windows.Forms.Label lbl_route;
        private System.Windows.Forms.Label lbl_bus;
        private System.Windows.Forms.Label lbl_fleetno;
        private System.Windows.Forms.ComboBox cmbArea;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.ComboBox cmbRoute;
        private System.Windows.Forms.ComboBox cmbBus;
        private System.Windows.Forms.ComboBox cmbCarrier;
        private System.Windows.Forms.Button btn_go;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.TextBox txt_fleetno;
        private System.Windows.Forms.Button btn_close;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv_report;
        private System.Windows.Forms.Panel pnl_header;
        private System.Windows.Forms.PictureBox pic_header;
        private System.Windows.Forms.Label lbl_description;
        private System.Windows.Forms.RadioButton rb_option1;
        private System.Windows.Forms.GroupBox grp_options;
        private System.Windows.Forms.RadioButton rb_option2;
        private System.Windows.Forms.RadioButton rb_option3;
        private System.Windows.Forms.CheckBox chk_Time;

        public frmFuelReport()
        {
            InitializeComponent();
            // dtCarriers gets its one string column, with an empty name, before LoadCarriers is
            // called, so that method already sees a table with a column.
            dtCarriers.Columns.Add("", typeof(string));
            LoadCarriers();
            // Both pickers are capped at the server's clock rather than the local one; under the
            // usual DateTimePicker behaviour, a current Value later than the new MaxDate is pulled
            // back to it.
            dt_fromdate.MaxDate = AppShared.ServerDateTime;
            dt_toDate.MaxDate = AppShared.ServerDateTime;
            LoadCombos();
            Set_Round_Corner();
            // Pending window messages are processed before the constructor returns, so the rounded
            // controls and bound combos are painted before the form is first used.
            Application.DoEvents();
        }

        ReportDocument oRpt = new ReportDocument();
        /// <summary>
        /// Holds the result of the latest query; each GenerateReport call replaces it and then
        /// hands it by reference to the Excel export.
        /// </summary>
        DataTable dtBillItems = new DataTable();
        DataTable dtCarriers = new DataTable();

        private void Set_Round_Corner()
        {
            Shared.Set_Round_Corner_All(cmbArea);
            Shared.Set_Round_Corner_All(cmbBus);
            Shared.Set_Round_Corner_All(cmbRoute);
            Shared.Set_Round_Corner_All(cmbStation);
            Shared.Set_Round_Corner_All(txt_fleetno);
            Shared.Set_Round_Corner_All(btn_close);
            Shared.Set_Round_Corner_All(btn_clear);
            Shared.Set_Round_Corner_All(btn_go);
        }

        /// <summary>
        /// Each filter combo is bound from a SQL text looked up by numeric id through
        /// AppShared.Get_Sql_Str on the shared connection. GenerateReport later compares each
        /// combo's Text with "ALL" to decide whether to filter, and reads SelectedValue otherwise.
        /// </summary>
        private void LoadCombos()
        {
            Shared.ComboDataBind(ref cmbArea, AppShared.Get_Sql_Str(20819), AppShared.conStr);
            Shared.ComboDataBind(ref cmbStation, AppShared.Get_Sql_Str(20820), AppShared.conStr);
            Shared.ComboDataBind(ref cmbRoute, AppShared.Get_Sql_Str(20821), AppShared.conStr);
            Shared.ComboDataBind(ref cmbBus, AppShared.Get_Sql_Str(20822), AppShared.conStr);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Dispose();
            Close();
        }

        /// <summary>
        /// Resets every filter to its starting state: both dates to the server time, the combos
        /// rebound, the fleet text emptied, and time-of-day filtering switched off so the next run
        /// covers whole days.
        /// </summary>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            dt_fromdate.Value = AppShared.ServerDateTime;
            dt_toDate.Value = AppShared.ServerDateTime;
            LoadCombos();
            txt_fleetno.Clear();
            lbl_description.Text = "";
            chk_Time.Checked = false;
        }

        private void btn_go_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        /// <summary>
        /// Runs on the UI thread in fixed order: query text, database read, text file, then the
        /// export prompt. Every step finishes before the next begins, so the file is complete and
        /// closed before the export sees its path.
        /// </summary>
        private void GenerateReport()
        {
            // ODO_RUN_KM comes from subquery B, which takes the previous bill's odometer for each
            // fleet through LAG ordered by CONDUCT_DATE then RNO. A fleet's first bill gets 0, and
            // an A row with no match in B also gets 0 through ISNULL, so its KMS equals the full
            // reading. The inner joins to FLEETMS, ROUTEMST and STATIONMST drop bills whose fleet
            // has no route or terminal station.
            string sSql = "";

            // Two bill sources are merged: petrol receipts (PETROL_RCP_*) and diesel bills
            // (PTL_DIESEL_CM_BILL_*). Each supplies an odometer text, which is converted to
            // decimal only when ISNUMERIC reports it as numeric; otherwise KMS, FE and RATIO fall
            // back to 0. FE divides AMOUNT by the distance and is 0 when the distance is not
            // positive. For example, reading 1500 with ODO_RUN_KM 300 gives 1200
            // km, and an amount of 2400 then gives an FE of 2. NO_TIMES is QTY / F_CAPACITY and is
            // 0 when the capacity is 0.
            sSql = "SELECT A.CARRIER_CODE , A.BILLNO, A.BILLDATE , A.FLEETCODE , CONDUCT_DATE as ARR_DATE,  A.FLOCATION , A.F_CAPACITY , A.QTY, A.AMOUNT, "
                + "(CASE WHEN ISNUMERIC(ISNULL(ODOMETERREADING,0))=1 THEN CASE WHEN ISNULL(CONVERT(decimal(18,2),ODOMETERREADING),0) > 0 THEN CONVERT(decimal(18,2),ODOMETERREADING) - ISNULL(ODO_RUN_KM,0) ELSE 0 END ELSE 0 END) AS KMS ,  ODOMETERREADING, ODO_RUN_KM,"
                + "(ISNULL(ISNULL(A.AMOUNT,0)/NULLIF(CASE WHEN ISNUMERIC(ISNULL(ODOMETERREADING,0))=1 THEN CASE WHEN  ISNULL(CONVERT(decimal(18,2),ODOMETERREADING),0) - ISNULL(ODO_RUN_KM ,0) > 0 THEN  ISNULL(CONVERT(decimal(18,2),ODOMETERREADING),0) - ISNULL(ODO_RUN_KM,0)  ELSE 0 END ELSE 0 END ,0),0) ) AS FE , "
                + "(ISNUmERIC(ISNULL(ODOMETERREADING,0))*  (CASE WHEN ISNUMERIC(ISNULL(ODOMETERREADING,0))=1 THEN CASE WHEN ISNULL(CONVERT(decimal(18,2),ODOMETERREADING),0)  - ISNULL(ODO_RUN_KM,0) > 0 THEN ISNULL(CONVERT(decimal(18,2),ODOMETERREADING),0) - ISNULL(ODO_RUN_KM,0) ELSE 0 END ELSE 0 END))   AS RATIO , "
                + "(CASE WHEN A.F_CAPACITY > 0  THEN ISNULL(A.QTY,0)/ A.F_CAPACITY ELSE 0 END) AS NO_TIMES, F_DESC FROM  "
                + "(SELECT Isnull(PRC_CARRIER,'0')AS CARRIER_CODE,PRH_BILLNO AS BILLNO,PRH_BL_DATE as BILLDATE , PRH_VECH_CD AS FLEETCODE , PRD_PTI_CD AS FLOCATION ,ISNULL(PRD_OI_COMPANY_AMT,0) AS F_CAPACITY,ISNULL(PRD_QTY,0) AS QTY,ISNUMERIC(ISNULL(PRH_REMARKS,0)) AS REMARKS_NUM, ISNULL(PRH_REMARKS,0) AS ODOMETERREADING,  "
                + "PRH_BILLAMT AS AMOUNT "
                + "FROM PETROL_RCP_HDR (NOLOCK) , PETROL_RCP_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK)  "
                + "WHERE  PRH_SER_TYPE='PET'  AND PRH_RCNO=PRD_RCNO "
                + "and PRD_ITEM_CD = PTI_CD "
                + "and PRD_OI_COMPANY=PRC_CARRIER "
                + "and PRD_OI_COMPANY_AMT>0 "
                + "UNION ALL "
                + "SELECT Isnull(PRH_CARRIER,'0') AS CARRIER_CODE,PRH_BILLNO AS BILLNO,PRH_BL_DATE as BILLDATE , PRD_VECH_NO AS FLEETCODE , PRD_PTI_CD AS FLOCATION ,ISNULL(PRD_CM_UNIT_PRICE,0) AS F_CAPACITY,ISNULL(PRD_QTY,0) AS QTY,ISNUMERIC(ISNULL(PRD_ODOMETER,0)) AS REMARKS_NUM , ISNULL(PRD_ODOMETER,0) AS ODOMETERREADING, "
                + "PRH_NET_AMT  AS AMOUNT  "
                + "FROM PTL_DIESEL_CM_BILL_HDR (NOLOCK) , PTL_DIESEL_CM_BILL_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK)  "
                + "WHERE    PRH_BILLNO=PRD_BILLNO "
                + "and PRD_PTI_CD = PTI_CD "
                + "and PRH_CARRIER=PRC_CARRIER ) A "
                + "Left join "
                + "(SELECT ISNULL(LAG(CASE WHEN ISNUMERIC(ODO_NUMBERS)=1 THEN CONVERT(decimal(18,2),ODO_NUMBERS) ELSE 0 END,1) OVER(PARTITION BY FLEETCODE ORDER BY CONDUCT_DATE,RNO  ASC),0) AS ODO_RUN_KM, * FROM  "
                + "(SELECT 0 AS KM_VALUE , Isnull(PRH_CARRIER,'0') AS CARRIER_CODE,PRH_BILLNO AS BILLNO,PRH_BL_DATE as BILLDATE , PRD_VECH_NO AS FLEETCODE , PRD_PTI_CD AS FLOCATION ,ISNULL(PRD_CM_UNIT_PRICE,0) AS F_CAPACITY,ISNULL(PRD_QTY,0) AS QTY,ISNUMERIC(ISNULL(PRD_ODOMETER,0)) AS REMARKS_NUM , ISNULL(PRD_ODOMETER,0) AS ODO_NUMBERS , "
                + "PRH_NET_AMT  AS AMOUNT , ISNULL(PRD_OI_COMPANY_AMT,0) AS FUEL_CAPCITY ,X.BILLNO_1, X.CONDUCT_DATE, X.RNO "
                + "FROM PTL_DIESEL_CM_BILL_HDR (NOLOCK) , PTL_DIESEL_CM_BILL_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK) , ( SELECT PRH_BILLNO AS BILLNO_1, PRH_BL_DATE as CONDUCT_DATE , ROW_NUMBER() OVER (ORDER BY PRH_BL_DATE) RNO ,PRD_VECH_NO AS FLEETCODE  FROM PTL_DIESEL_CM_BILL_HDR (NOLOCK) , PTL_DIESEL_CM_BILL_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK) "
                + "WHERE    PRH_BILLNO=PRD_BILLNO and PRD_PTI_CD = PTI_CD "
                + "and PRH_CARRIER=PRC_CARRIER ) X "
                + "WHERE     PRH_BILLNO=PRD_BILLNO and X.BILLNO_1=PRD_BILLNO "
                + "and PRD_PTI_CD = PTI_CD "
                + "and PRH_CARRIER=PRC_CARRIER "
                + " UNION ALL "
                + "SELECT 1 AS KM_VALUE , PRH_CARRIER AS CARRIER_CODE,PRH_BILLNO AS BILLNO,PRH_BL_DATE as BILLDATE , PRH_VECH_CD AS FLEETCODE , PRD_PTI_CD AS FLOCATION ,ISNULL(PRD_OI_COMPANY_AMT,0) AS F_CAPACITY,ISNULL(PRD_QTY,0) AS QTY,ISNUMERIC(ISNULL(PRH_REMARKS,0)) AS REMARKS_NUM, ISNULL(PRH_REMARKS,0) AS ODO_NUMBERS , PRH_BILLAMT AS AMOUNT, PRD_OI_COMPANY_AMT AS FUEL_CAPACITY , X.BILLNO_1, X.CONDUCT_DATE, X.RNO "
                + "FROM PETROL_RCP_HDR (NOLOCK) , PETROL_RCP_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK) , ( SELECT PRH_RCNO AS BILLNO_1 , PRH_BL_DATE as CONDUCT_DATE , ROW_NUMBER() OVER (ORDER BY PRH_BL_DATE) RNO ,PRH_VECH_CD AS FLEETCODE  FROM PETROL_RCP_HDR (NOLOCK) , PETROL_RCP_DET (NOLOCK) ,  PETROL_TYPE_INFO (NOLOCK) , PETROL_CARRIER_INFO (NOLOCK) "
                + "WHERE  PRH_SER_TYPE='PET'  AND PRH_RCNO=PRD_RCNO and PRD_ITEM_CD = PTI_CD and PRD_OI_COMPANY=PRC_CARRIER ) X "
                + "WHERE PRH_RCNO=PRD_RCNO and X.BILLNO_1=PRD_RCNO "
                + "and PRD_ITEM_CD = PTI_CD "
                + "and PRD_OI_COMPANY=PRC_CARRIER ) YY ) B ON "
                + "A.BILLNO = B.BILLNO "
                + "AND A.BILLDATE = B.CONDUCT_DATE "
                + "AND A.FLEETCODE = B.FLEETCODE "
                + "Inner Join FLEETMS ON  A.FLEETCODE = FLEETMS.FLEETNUMBER "
                + "Inner Join ROUTEMST on FLEETMS.ROUTEID = ROUTEMST.ROUTEID "
                + "Inner Join STATIONMST ON ROUTEMST.TERMINALID = STATIONMST.STATIONID "
                + "Left Join CTRLDETAIL on CTRLDETAIL.CTRLCODE = STATIONMST.REGDAREA "
                + "Left Join FUELCAP on FUELCAP.FLEETNO = A.FLEETCODE ";

            // The date condition is always written straight after WHERE, so every later filter can
            // safely begin with AND.
            sSql = sSql + " WHERE ";

            // With the time box ticked, both bounds are inclusive and carry the pickers' time of
            // day. The date part comes from Date_to_MDY_String, and the time is HH:mm:ss plus a
            // literal ":000" for milliseconds. For example, a From picker at 08:30:15 contributes
            // "08:30:15:000".
            if (chk_Time.Checked == true)
            {
                sSql = sSql + "A.BILLDATE >='" + AppShared.Date_to_MDY_String(dt_fromdate.Value) + " " + Convert.ToDateTime(dt_fromdate.Value).ToString("HH:mm:ss") + ":000' " +
                              "AND A.BILLDATE <='" + AppShared.Date_to_MDY_String(dt_toDate.Value).ToString() + " " + Convert.ToDateTime(dt_toDate.Value).ToString("HH:mm:ss") + ":000' ";
            }
            else
            {
                // Without the time box, whole days are used: the lower bound is midnight on the
                // From date and the upper bound is exclusive at the start of the day after the To
                // date. With From and To both on day D, this gives D 00:00 <= BILLDATE < D+1
                // 00:00, so every time on D is included.
                sSql = sSql + " A.BILLDATE >='" + AppShared.Date_to_MDY_String(dt_fromdate.Value) + " 00:00:000' " +
                     "AND A.BILLDATE < DATEADD(DAY, 1,'" + AppShared.Date_to_MDY_String(dt_toDate.Value) + "')";
            }

            // CTRLDETAIL is left-joined, so once an area is chosen, bills whose station has no
            // matching control row drop out, because a NULL CTRLCODE fails the equality test.
            if (cmbArea.Text != "ALL")
            {
                // Single quotes in the value are doubled so it stays inside the SQL string
                // literal; the same is done for every filter below.
                sSql = sSql + " AND CTRLDETAIL.CTRLCODE='" + Convert.ToString(cmbArea.SelectedValue).Replace("'", "''") + "'";
            }

            if (cmbStation.Text != "ALL")
            {
                sSql = sSql + " AND STATIONMST.STATIONID = '" + Convert.ToString(cmbStation.SelectedValue).Replace("'", "''") + "'";

            }

            if (cmbRoute.Text != "ALL")
            {
                sSql = sSql + " AND ROUTEMST.ROUTEID = '" + Convert.ToString(cmbRoute.SelectedValue).Replace("'", "''") + "'";
            }

            // The fleet filter is a case-insensitive substring match, since both sides are
            // upper-cased; for example, "ab1" matches fleet "XAB12". Empty text skips the filter.
            if (txt_fleetno.Text != "")
            {
                sSql = sSql + " AND UPPER(FLEETMS.FLEETNUMBER) LIKE '%" + txt_fleetno.Text.ToUpper().Replace("'", "''") + "%' ";
            }

            // The Bus combo filters A.FLOCATION, which both bill sources fill from PRD_PTI_CD on
            // the bill detail.
            if (cmbBus.Text != "ALL")
            {
                sSql = sSql + " AND A.FLOCATION ='" + Convert.ToString(cmbBus.SelectedValue).Replace("'", "''") + "'";
            }

            // Rows are grouped by fleet and then sorted by bill date. The CONVERT forces a
            // datetime comparison, so the order is chronological even when BILLDATE is not stored
            // as a datetime.
            sSql = sSql + " ORDER BY A.FLEETCODE,CONVERT(datetime,A.BILLDATE) ASC ";
            // dtBillItems is replaced by the new result; the previous table is no longer
            // referenced by the form.
            dtBillItems = AppShared.GetDataTable(sSql, AppShared.conStr);

            // Any fuelreport.txt left from an earlier run is removed first. The path depends on
            // the process's current working directory, not on the executable's folder.
            AppShared.DeleteFile(Directory.GetCurrentDirectory() + "\\fuelreport.txt");

            // dtReport refers to the same DataTable object as dtBillItems, not a copy.
            var dtReport = dtBillItems;
            var swStreamWriter = new StreamWriter(Directory.GetCurrentDirectory() + "\\fuelreport.txt");

            // The header lists 18 columns; fields the query does not return are written empty so
            // the columns stay aligned. Readers of the file should not expect every column to be filled.
            string sLine = "FLEET NO,BILLNO,BILLDATE,FLLOC,CAPACITY,QTY,AMOUNT,KMS,ODOMETERREADING,FE,RATIO,NO OF TIMES,TIMES (24 HRS),REMARKS,CARRIER_CODE,KM_VALUE,ODO_RUN_KM,FUEL_CAPCITY";

            var woBuilder = new StringBuilder();
            woBuilder.Append(sLine);
            woBuilder.Append("\r\n");


            // Each row follows the header's column order. Values are concatenated through their
            // default string form, so DBNull becomes an empty field, and dates and decimals are
            // formatted by the current culture.
            for (int n = 0; n < dtReport.Rows.Count; n++)
            {
                sLine = dtReport.Rows[n]["FLEETCODE"] + "," + dtReport.Rows[n]["BILLNO"] + "," + dtReport.Rows[n]["BILLDATE"] + "," + dtReport.Rows[n]["FLOCATION"] + "," + dtReport.Rows[n]["F_CAPACITY"]
                    + "," + dtReport.Rows[n]["QTY"] + "," + dtReport.Rows[n]["AMOUNT"] + "," + dtReport.Rows[n]["KMS"] + "," + dtReport.Rows[n]["ODOMETERREADING"] + "," + dtReport.Rows[n]["FE"] + "," + dtReport.Rows[n]["RATIO"] + "," + dtReport.Rows[n]["NO_TIMES"]
                    + ",,," + dtReport.Rows[n]["CARRIER_CODE"] + ",," + dtReport.Rows[n]["ODO_RUN_KM"] + ",";
                woBuilder.Append(sLine);
                woBuilder.Append("\r\n");


            }

            // WriteLine adds one more line break after the last row's own "\r\n", so the file ends
            // with a blank line. An empty result still produces a file holding just the header.
            swStreamWriter.WriteLine(woBuilder.ToString());

            swStreamWriter.Flush();
            // Closing the writer releases the file before its path is handed to the export below.
            swStreamWriter.Close();

            // The export is offered only when the query returned at least one row; otherwise the
            // method ends silently after writing the header-only file.
            if (dtReport.Rows.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show("Do you want to export this report to excel?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    AppShared.ExportDReportToExcel(ref dtBillItems, Directory.GetCurrentDirectory() + "\\fuelreport.txt", "Excel");
                }
            }
        }
    }
}
