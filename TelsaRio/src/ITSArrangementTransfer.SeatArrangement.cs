/*
 * Colors and labels the bus buttons on the source or target panel of the arrangement transfer form
 * from fetched seat data, and shows call details in a tooltip when a marked button is hovered.
 * LoadSeatArrangement fetches rows through ITSDatabase into dtSeatStatus and writes each matched
 * button's BackColor, Text markers and Tag. BusButton_MouseHover later reads that Tag and passes
 * it to ShowCallInformationToolTip, which filters dtToolTipData by it, so tooltips depend on a
 * prior load. When the fetch returns no rows, buttons listed as "Fetched" in the bus arrangement
 * XML are shown or hidden depending on which panel is loaded.
 */
#pragma warning disable IDE1006
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaRio  
{
    public partial class ITSArrangementTransfer:Form
    {
        /// <summary>
        /// The Tag written by LoadSeatArrangement, the matched row's CashCollected value, decides
        /// whether this button gets a tooltip.
        /// </summary>
        void BusButton_MouseHover(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Cursor = Cursors.Default;

            // An empty Tag clears any earlier tooltip text, so details from a previous load are
            // not shown on this button.
            if (AppShared.SafeString(btn.Tag)=="") { seatToolTip.SetToolTip(btn, ""); return; }
            try
            {
                int CashAmount = 0;
                string _ShowAmountInBus = AppShared.SafeString(btn.Tag);
                if (_ShowAmountInBus == "" || _ShowAmountInBus==null) { return; }
                // The Tag must parse as a whole number above zero: "0", "12.5" or other text leave
                // CashAmount at 0 and no tooltip is set. The original Tag string, not the parsed
                // number, is passed on as the filter key.
                int.TryParse(_ShowAmountInBus, out CashAmount);
                string _ButtonText = btn.Text;
                if (CashAmount > 0)
                {
                    ShowCallInformationToolTip(btn,_ShowAmountInBus);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Hit a error : " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the tooltip text for one button from every dtToolTipData row whose AssignValues
        /// equals assignValue, then assigns it to seatToolTip; any exception leaves the tooltip as
        /// it was.
        /// </summary>
        void ShowCallInformationToolTip(Control control, string assignValue)
        {
           
            try
            {
             
                string _Module = "";
               
                DataTable dt = new DataTable();
                try
                {
                    // Filtering works on a copy of the current view, so the RowFilter set here
                    // does not change the view of the shared dtToolTipData table.
                    dt = dtToolTipData.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        // The value goes in unquoted, so the filter compares numerically; a Tag of
                        // "5" gives "AssignValues = 5".
                        dt.DefaultView.RowFilter = "AssignValues = " + assignValue + "";
                    }
                    dt = dt.DefaultView.ToTable();
                }
                catch { }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The heading and table opening are added once, and only when at least one
                        // row matched.
                        if (_Module == "")
                        {
                            _Module = "<b>Date : </b><br><br>";
                            _Module += "<table style='border-spacing:5px;font-size:12px;'>";
                        }
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string _LastSeat = "Last Seat : <b>" + AppShared.SafeString(dt.Rows[i]["_LastSeat"]) + "</b>";
                        string _LastRow = AppShared.SafeString(dt.Rows[i]["_LastRow"]).ToUpper().ToUpper();
                        string _ChangeRowDue = AppShared.SafeString(dt.Rows[i]["_ChangeRowDue"]);
                        double _CashCollected = AppShared.ConvertToDouble(dt.Rows[i]["_CashCollected"]);
                       
                        // With several matching rows each entry gets a 1-based number plus its
                        // change-row and row values; with a single row they are appended
                        // unnumbered, and "Last Row" is added when the hovered button's text
                        // contains "-".
                        if (dt.Rows.Count > 1)
                        {
                            if (_Module != "") { _Module += "<br>"; }
                            _Module += (i + 1) + ": </td><td>Same Row : <b>No</b></td><td>Change Row To : <b>" + AppShared.SafeString(dt.Rows[i]["_ChangeRowTo"]).ToUpper();
                            _Module += "</b></td><td>Row : <b>" + AppShared.SafeString(dt.Rows[i]["_RowValue"]).ToUpper();
                        }
                        else
                        {
                            if (i != 0) { _Module += "<br>"; }
                            string _LastRowDisplay =control.Text.Contains(("-"))?"<br> Last Row":"";
                            _Module = _Module + AppShared.SafeString(dt.Rows[i]["_ChangeRowTo"]).ToUpper() + "</b></td><td>Row : <b>" + AppShared.SafeString(dt.Rows[i]["_RowValue"]).ToUpper() + _LastRowDisplay;
                            if (i == 0)
                            {
                                _Module += "<table style='border-spacing:5px;font-size:12px;'>";
                            }
                        }

                        if (_LastRow!= "")
                        {
                            _Module += "<br>" + _LastRow;
                        }
                        if (_ChangeRowDue != "")
                        {
                            _Module += "<br>" + _ChangeRowDue;
                        }
                        _Module += "<br>" + _LastSeat;
                        // The amount always shows two decimals, e.g. 1500 becomes "1,500.00" under
                        // the current culture.
                        _Module += "<tr><td></td><td>" + "Call Amount : " + _CashCollected.ToString("N2");
                        _Module += "<br>" + AppShared.SafeString(dt.Rows[i]["_CashCollected_By"]).ToUpper();
                        try
                        {
                            // A convertible date is shown as dd/MM/yyyy hh:mm:ss tt followed by
                            // its short time; if conversion fails, the raw value is shown under a
                            // "Call Time" label instead.
                            DateTime _CashCollected_Date = Convert.ToDateTime(dt.Rows[i]["_CashCollected_Date"]);
                            _Module += "<br>" +_CashCollected_Date.ToString("dd/MM/yyyy hh:mm:ss tt")+"&nbsp;"+
                                _CashCollected_Date.ToShortTimeString();
                        }
                        catch
                        {
                            _Module += "<tr><td></td><td>" + "Call Time :"+ AppShared.SafeString(dt.Rows[i]["_CashCollected_Date"]);
                        }
                        _Module += "<tr><td></td><td>" + "Agent : <b>"+AppShared.SafeString(dt.Rows[i]["_OpenForClosingASM"]).ToUpper()+"</b>"; 
                        _Module += "<tr><td></td><td>" + "Employee : " + AppShared.SafeString(dt.Rows[i]["_EmpName"]); 
                        // Entries are separated by a break, with none after the last.
                        if (i != dt.Rows.Count - 1)
                        {
                            _Module += "<br>";
                        }
                    }
                    // Balloon style follows SyteVel.DefaultToolTip, while the icon and title are
                    // fixed.
                    seatToolTip.IsBalloon = (SyteVel.DefaultToolTip == true);
                    seatToolTip.ToolTipIcon = ToolTipIcon.Warning;
                    seatToolTip.ToolTipTitle = "Call Information";

                    seatToolTip.SetToolTip(control, _Module);
                    
                }
            
            }
            catch { }
           
        }

        /// <summary>
        /// Returns the part before the first colon when the text has one or two colons, so "10:30"
        /// and "10:30:00" both give "10". Text with no colon, or with three or more such as
        /// "1:2:3:4", comes back whole, only trimmed.
        /// </summary>
        string GetScheduleHour(string scheduleText)
        {
            string _ScheduleData = scheduleText;
            string[] _HourMinArr = _ScheduleData.Split(':');
            if (_HourMinArr.Length == 3) { return _HourMinArr[0].Trim(); }
            else if (_HourMinArr.Length == 2) { return _HourMinArr[0].Trim(); }
            else { return scheduleText.Trim();  }
            
        }

        /// <summary>
        /// "PlantingData" selects the source panel and booking data; any other value selects the
        /// target panel and temporary arrangement data.
        /// </summary>
        void LoadSeatArrangement(string dataType)
        {
            try
            {
                Panel seatViewPlantint = (dataType == "PlantingData") ?
                    pnlSourceSeats : pnlTargetSeats;

                // The chosen panel is hidden at the start, and nothing in this method makes it
                // visible again.
                seatViewPlantint.Visible = false;
                int intSelectedFilterDDLVal = 0;
                string DepartureTime = AppShared.ConvertToDateTime((object)dtpArrangementDate.Value).ToString("dd/MM/yyyy");
                int fromCityId = 0, toCityId = 0, routeId = 0, stage = 0;

                // Each combo is read only when its backing table has rows, otherwise its id stays
                // 0. A SelectedValue that is not an integer throws and ends the load in the outer
                // catch.
                if (dtTransferFrom.Rows.Count > 0) { fromCityId = Convert.ToInt32(cmbTransferFromCity.SelectedValue.ToString()); }
                if (dtTransferTo.Rows.Count > 0) { toCityId = Convert.ToInt32(cmbTransferToCity.SelectedValue.ToString()); }
                if (dtTransferRoutes.Rows.Count > 0) { routeId = Convert.ToInt32(cmbTransferRoute.SelectedValue.ToString()); }
                // stage is taken from cmbSourceTime and filters both dtSourceTimes and
                // dtTargetTimes.
                if (dtSourceTimes.Rows.Count > 0) { stage = Convert.ToInt32(cmbSourceTime.SelectedValue.ToString()); }

                if (dataType == "PlantingData")
                {
                    DataTable dt = dtSourceTimes.Copy();
                    dt.DefaultView.RowFilter = "AssignValues =" + stage;
                    dt = dt.DefaultView.ToTable();
                    // The _Reserve value of the first matching time row is passed to the fetch; it
                    // stays 0 when no row matches.
                    if (dt.Rows.Count > 0) { intSelectedFilterDDLVal = AppShared.ConvertToInt32(dt.Rows[0]["_Reserve"]); }
                    // Only the source fetch receives the schedule hour, e.g. "09" from "09:15".
                    string _ScheduleData = GetScheduleHour(cmbSourceTime.Text);
                    dtSeatStatus =
                        ITSDatabase.FetchBookingDataForArrangement(AppShared.Company_Id_Session, fromCityId,
                        toCityId, DepartureTime, arrangementStartTime, _ScheduleData, routeId,
                        routeTimeId, sourceArrangementId, intSelectedFilterDDLVal);
                    // This copy is refreshed only by PlantingData loads; target loads replace
                    // dtSeatStatus but leave it unchanged.
                    cd81d22efab95002ff330fe220b31d41d = dtSeatStatus.Copy();
                }
                else
                {
                    DataTable dt = dtTargetTimes.Copy();
                    dt.DefaultView.RowFilter = "AssignValues =" + stage;
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0) { intSelectedFilterDDLVal = AppShared.ConvertToInt32(dt.Rows[0]["_Reserve"]); }
                    dtSeatStatus =
                        ITSDatabase.FetchTempArrangementData(AppShared.Company_Id_Session, fromCityId, 
                        toCityId, DepartureTime, arrangementStartTime, routeId, 
                        routeTimeId, targetArrangementId, intSelectedFilterDDLVal);
                }


                //Starting the display color alloted against Schedule based on the status of transfered/temporary

                Control.ControlCollection ctrl = seatViewPlantint.Controls;
                string value = "";

                foreach (object obj in ctrl)
                {
                    Control _Control = (Control)obj;
                    if (_Control is Button)
                    {
                        // Button text and each row's busNo have "<b>" and "-" removed before
                        // comparing, so "12-" and "12" are treated as the same bus.
                        value = (_Control as Button).Text.ToString().Replace("<b>", "");
                        value = value.Replace("-", "");
                        // The Tag is cleared first, so a button with no applied row gives no
                        // tooltip from an earlier load.
                        _Control.Tag = "";
                        string _GetBusTNo = null;
                        if (dtSeatStatus.Rows.Count > 0)
                        {
                            for (int j = 0; j < dtSeatStatus.Rows.Count; j++)
                            {
                                _GetBusTNo = Convert.ToString(dtSeatStatus.Rows[j]["busNo"].ToString());
                                _GetBusTNo = _GetBusTNo.Replace("<b>", "");
                                _GetBusTNo = _GetBusTNo.Replace("-", "");
                                // An empty IsDataFound counts as 0; other non-integer text throws.
                                int _IsDataFound = Convert.ToInt32((dtSeatStatus.Rows[j]["IsDataFound"].ToString()=="")?"0": dtSeatStatus.Rows[j]["IsDataFound"].ToString());
                                if (_GetBusTNo.ToString() == value)
                                {
                                    String _ColorCode = dtSeatStatus.Rows[j]["ColorCode"].ToString();
                                    String _TransferStatus = dtSeatStatus.Rows[j]["TransferStatus"].ToString();
                                    // A matching row with an empty ColorCode is passed over, and
                                    // the search goes on to later rows.
                                    if (_ColorCode != String.Empty || _ColorCode == null)
                                    {
                                        ColorConverter colorConv = new ColorConverter();
                                        // The code is stored without "#", e.g. "FF8800" becomes
                                        // "#FF8800".
                                        Color col = (Color)colorConv.ConvertFromString("#" + _ColorCode);
                                        (_Control as Button).BackColor = col;
                                        (_Control as Button).Tag = Convert.ToString(dtSeatStatus.Rows[j]["CashCollected"].ToString());
                                        // Text markers are applied in order: TransferStatus "T"
                                        // appends "<b>", and IsDataFound and _CashCollected both
                                        // equal to 1 append "*". A transferred, collected bus "12"
                                        // ends up as "12<b>*".
                                        if (_TransferStatus == "T")
                                        {
                                            (_Control as Button).Text = _GetBusTNo + "<b>";
                                        }
                                        // _CashCollected is a separate column from CashCollected,
                                        // which supplies the Tag.
                                        int _CashCollected = AppShared.ConvertToInt32(dtSeatStatus.Rows[j]["_CashCollected"]);
                                        if (_IsDataFound == 1 && _CashCollected == 1)
                                        {
                                            if (_TransferStatus == "T")
                                            {
                                                (_Control as Button).Text = _GetBusTNo + "<b>*";
                                            }
                                            else
                                            {
                                                (_Control as Button).Text = _GetBusTNo + "*";
                                            }
                                        }
                                        if (_GetBusTNo.Contains("-")) { (_Control as Button).Visible = false; }
                                        // The first matching row with a color is applied, and any
                                        // later rows for the same bus are ignored.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //Completed the display color alloted against Schedule based on the status of transfered/temporary

                System.Data.DataSet ds = new System.Data.DataSet();
                // When XmlSourceMemory is false, the decrypted XML file is read; otherwise a copy
                // of the in-memory dataset is used, so the filter below does not touch the shared
                // one.
                if (AppShared.XmlSourceMemory == false)
                {
                    ds = AppShared.Decrypt_ReadXml("ITSTransXml/BusArrangement.xml");
                }
                else
                {
                    ds = ITSDatabase.ds_BusArrangement.Copy();
                }
                DataTable dtXML = new DataTable();
                if (ds.Tables.Count > 0)
                {
                    // Both panels filter by sourceArrangementId.
                    ds.Tables[0].DefaultView.RowFilter = "_SystemIP = " + sourceArrangementId;
                    dtXML = ds.Tables[0].DefaultView.ToTable();
                }

                // This runs only when the fetch returned no rows. Buttons whose stripped text
                // equals a "Fetched" busNo become visible only when dataType is exactly
                // "TemporaryData" and are hidden for any other value.
                if (dtSeatStatus.Rows.Count == 0)
                {
                    for (int y = 0; y < dtXML.Rows.Count; y++)
                    {

                        foreach (Control _Control in seatViewPlantint.Controls)
                        {
                            if (_Control is Button)
                            {
                                (_Control as Button).Text = (_Control as Button).Text.ToString().Replace("<b>", "");
                                (_Control as Button).Text = (_Control as Button).Text.ToString().Replace("-", "");

                                string _Status = dtXML.Rows[y]["Status"].ToString();
                                string _BusNo = dtXML.Rows[y]["busNo"].ToString();
                                if ((_Control as Button).Text == _BusNo)
                                {
                                    if (_Status == "Fetched")
                                    {
                                        (_Control as Button).Visible = (dataType == "TemporaryData");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere is logged, and the panel stays hidden with whatever styling
                // was already applied.
                AppShared.SetErrorLog("Error in Exe, Etxt is :" + ex.ToString());
            }
        }
    }
}
