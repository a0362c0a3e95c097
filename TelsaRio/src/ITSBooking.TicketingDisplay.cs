/*
 * Builds the ticket list shown in the gdTicket grid from a booking table whose TableName selects
 * one of several layouts. ItsTiketingDisplay copies the input into the dtDiplay field and builds a
 * second table holding only the display columns for that layout. It fills that table with
 * passengers grouped by fare type (Adult, Child, Senior, Student), each group led by a label row.
 * It then empties dtDiplay and copies the grouped rows back into it with passenger name and phone
 * masked, and binds dtDiplay to the grid. The rest sets theme colours, widths, headers, tooltips
 * and visibility column by column from SyteVel settings and the isshow field; any exception stops
 * that work part way and is only logged.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Linq.Expressions;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Expects a table holding both raw source fields (faretype, dpt_name, tname, returnno and
        /// so on) and the display-named columns written back at the end (ลำดับ, DptSt, dpt, Arrt,
        /// ผู้โดยสาร and so on). Output rows are made with dtDiplay.NewRow(), so they have the
        /// input's schema. The recognised TableName values are odbkc_bd, booking_bus, odbus_bd and
        /// five suffixed odbus_bd_ names. Any other name takes neither grouping branch, so no
        /// grouped rows are built and dtDiplay keeps the input rows as they came.
        /// </summary>
        void ItsTiketingDisplay(DataTable displayData)
        {
            try
            {


                // dtDiplay is a form field, so this copy outlives the call: it is emptied,
                // refilled and finally bound to gdTicket. Copy() takes schema and rows, so nothing
                // done below changes the caller's table.
                dtDiplay = displayData.Copy();
                // Reassigning the parameter only changes the local reference. From here
                // displayData is the display schema being built, and it gets rows only when it is
                // replaced by a copy of the grouped table.
                displayData = new DataTable();
                // ลำดับ is the one column every layout starts with. It later holds either a group
                // label or a running number.
                DataColumn cn = displayData.Columns.Add("ลำดับ", typeof(string));

                // The copy loop reads DptSt, DptSt_1 and ArrSt for every layout, so each layout
                // that builds grouped rows needs them, even odbkc_bd, whose builders never fill
                // them. This first test also adds Bording_time for its four names, and none of the
                // builders below writes to it.
                if (dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus")
                {

                    DataColumn cnheaderbd = displayData.Columns.Add("Bording_time", typeof(string));
                    DataColumn cnheaderstDp = displayData.Columns.Add("DptSt", typeof(string));
                    DataColumn cnheaderstDp2 = displayData.Columns.Add("DptSt_1", typeof(string));
                    DataColumn cnheaderstArr = displayData.Columns.Add("ArrSt", typeof(string));
                }

                else if (dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {       
                    // Only the five suffixed odbus_bd_ names reach this branch, because the other
                    // names in the condition are taken by the test above. They get the same three
                    // time columns but no Bording_time.
                    DataColumn cnstDp = displayData.Columns.Add("DptSt", typeof(string));
                    DataColumn cnstDp1 = displayData.Columns.Add("DptSt_1", typeof(string));
                    DataColumn cnstArr = displayData.Columns.Add("ArrSt", typeof(string));
                }

                if (dtDiplay.TableName == "booking_bus")
                {
                    // Only booking_bus carries the original-route block. Its row builders fill
                    // dateOriginalDeparture, routeOriginalName and CalendarDay from the source
                    // columns of the same names.
                    DataColumn cndateOriginalDeparture = displayData.Columns.Add("dateOriginalDeparture", typeof(string));
                    displayData.Columns.Add("routeOriginalID", typeof(string));
                    DataColumn cnroutename = displayData.Columns.Add("routeOriginalName", typeof(string));
                    DataColumn cnCalendarDay = displayData.Columns.Add("CalendarDay", typeof(string));
                }

                // dpt and Arrt are present in every layout. The builders fill them from dpt_name
                // and Arr_name, so every grouped source needs those two columns.
                DataColumn cndpt = displayData.Columns.Add("dpt", typeof(string));
                DataColumn cnArrt = displayData.Columns.Add("Arrt", typeof(string));
                // The ticket-number column has a different name per layout: ทะเบียน for odbkc_bd
                // and rno for the bus layouts. Both are filled from returnno, and the copy loop
                // and the grid later look the value up under the name its layout uses.
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    DataColumn cnrno = displayData.Columns.Add("ทะเบียน", typeof(string));
                }
                if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    DataColumn cnrno = displayData.Columns.Add("rno", typeof(string));
                }

                // สายรถ and หมายเลขรถ exist in every layout and are filled from fdesc and busid.
                DataColumn cnfdesc = displayData.Columns.Add("สายรถ", typeof(string));
                DataColumn cnbusid = displayData.Columns.Add("หมายเลขรถ", typeof(string));
                // DataColumnCollection.Add throws DuplicateNameException on a repeated name.
                // ที่นั่ง is therefore added here for the bus layouts and in the next block for
                // odbkc_bd, so each layout gets it exactly once. countTicket is carried to
                // dtDiplay by the copy loop.
                if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    displayData.Columns.Add("countTicket", typeof(string));
                    DataColumn cnseat = displayData.Columns.Add("ที่นั่ง", typeof(string));
                }
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    DataColumn cnseat = displayData.Columns.Add("ที่นั่ง", typeof(string));
                }

                // All nine recognised names get tcard and ผู้โดยสาร. The copy loop reads tcard
                // from here and replaces the passenger name with a mask.
                if (dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    displayData.Columns.Add("tcard", typeof(string));
                    DataColumn cnpname = displayData.Columns.Add("ผู้โดยสาร", typeof(string));

                }

                // เบอร์โทร is always present, because the copy loop reads and masks it for every
                // layout.
                DataColumn cnttel = displayData.Columns.Add("เบอร์โทร", typeof(string));                
                if (dtDiplay.TableName == "booking_bus")
                {
                    // CreateDate is filled from BookingTime, and counterCodeBooking keeps the
                    // booking's counter code.
                    DataColumn cnCreateDate = displayData.Columns.Add("CreateDate", typeof(string));
                    DataColumn cncounterCodeBooking = displayData.Columns.Add("counterCodeBooking", typeof(string));
                }

                // The time columns differ by layout. odbkc_bd gets เวลาขึ้น and เวลารถ.
                // booking_bus gets three columns, fed by BookingTime, confirmDate, and the
                // departure date joined to the boarding time. Every other layout gets only
                // เวลาขึ้น.
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    DataColumn cnbd = displayData.Columns.Add("เวลาขึ้น", typeof(string));
                    DataColumn cnbd1 = displayData.Columns.Add("เวลารถ", typeof(string));
                }else if (dtDiplay.TableName == "booking_bus")
                {
                    DataColumn cnbd = displayData.Columns.Add("เวลาทำรายการ", typeof(string));
                    DataColumn cnbd1 = displayData.Columns.Add("เวลายืนยัน", typeof(string));
                    DataColumn cnbd2 = displayData.Columns.Add("เวลาขึ้น", typeof(string));
                }
                else
                {
                    DataColumn cnbd = displayData.Columns.Add("เวลาขึ้น", typeof(string));
                }
               
                if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    
                    // The bus layouts carry Roundtrip, source and VoucherCode, taken from the
                    // source's Roundtrip, sourcesale and VoucherCode columns.
                    DataColumn cntmrk = displayData.Columns.Add("Roundtrip", typeof(string));
                    DataColumn cntmrk1 = displayData.Columns.Add("source", typeof(string));
                    DataColumn cnVoucherCode = displayData.Columns.Add("VoucherCode", typeof(string));
                }

                if (dtDiplay.TableName == "odbkc_bd")
                {
                    // Every path of this if/else adds CaptainCode, so the copy loop's
                    // unconditional read of CaptainCode always finds the column.
                    DataColumn cncaid = displayData.Columns.Add("CaptainCode", typeof(string));
                }else if(dtDiplay.TableName == "booking_bus")
                {
                    displayData.Columns.Add("CaptainCode", typeof(string));
                }
                else
                {
                    DataColumn cncaid = displayData.Columns.Add("CaptainCode", typeof(string));
                }

                if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // CreateDateSql exists only for the bus layouts. Its value is worked out per
                    // passenger in the bus branch from date_depart_org_c and the source's own
                    // CreateDateSql.
                    DataColumn cnCreateDateSql = displayData.Columns.Add("CreateDateSql", typeof(string));

                }
                // DocumentID holds each passenger's document id. For the Senior label row it holds
                // the first source row's Senior value instead.
                DataColumn cndm = displayData.Columns.Add("DocumentID", typeof(string));
                displayData.Columns.Add("tstno", typeof(string));
                displayData.Columns.Add("เวลาขาย", typeof(string));
                displayData.Columns.Add("คนขับ", typeof(string));
                if (dtDiplay.TableName == "booking_bus")
                {
                    // Column order in displayData does not set the grid's column order. The grid
                    // is bound to dtDiplay, whose columns are the input's, and displayData only
                    // carries values from the builders to the copy loop.
                    displayData.Columns.Add("longitude_Depart", typeof(string));
                    displayData.Columns.Add("latitude_Depart", typeof(string));
                    displayData.Columns.Add("longitude_Arrival", typeof(string));
                    displayData.Columns.Add("latitude_Arrival", typeof(string));
                    displayData.Columns.Add("assignment", typeof(string));
                    displayData.Columns.Add("TicketCode", typeof(string));
                    displayData.Columns.Add("tcard_name", typeof(string));
                    displayData.Columns.Add("start_discount", typeof(string));
                    displayData.Columns.Add("end_discount", typeof(string));
                    displayData.Columns.Add("Line_id", typeof(string));
                }


                // dtt collects the grouped rows, dt4 holds one fare type's filtered rows at a
                // time, and diban is the row currently being filled.
                DataTable dtt, dt4;
                DataRow diban;
                // Passengers go in the fixed group order Adult, Child, Senior, Student. Each
                // non-empty group adds a label row with only the group's Thai name in ลำดับ, then
                // one row per passenger numbered from 1 within the group. Rows whose faretype is
                // none of these four are dropped. Example: Adult A, Adult B and Child C give five
                // rows: label, 1 A, 2 B, label, 1 C.
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    dtt = new DataTable();
                    // Clone copies only the schema. Every column a builder writes must already
                    // exist in displayData, because assigning to an unknown column name on a
                    // DataRow throws ArgumentException.
                    dtt = displayData.Clone();
                    // Each group starts from a fresh copy of the whole source, because ToTable
                    // below replaces dt4 with only the rows that passed the filter.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        // The filter is set only when there are rows. On an empty copy, ToTable
                        // returns an empty table and the group adds neither a label row nor
                        // passengers.
                        dt4.DefaultView.RowFilter = "faretype = 'Adult'";
                    }
                    // ToTable turns the filtered view into a new table in the view's order, so
                    // passengers keep their source order within a group.
                    dt4 = dt4.DefaultView.ToTable();
                    diban = null;
                    if (dt4.Rows.Count > 0)
                    {
                        // The label row carries text only in ลำดับ. Its other cells stay null
                        // until the copy loop reads them.
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "ผู้ใหญ่";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        // Numbering restarts at 1 in each group, so with two adults and one child
                        // the numbers run 1, 2, then 1.
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["ทะเบียน"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        // Sale time is upper-cased. Seat, boarding time and driver get fixed text
                        // in this layout instead of source values.
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "ไม่ระบุ";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);
                        dtt.Rows.Add(diban);
                    }





                    // The Child group repeats the Adult steps with its own label. Only faretype
                    // values equal to Child pass the filter.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Child'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "เด็ก";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["ทะเบียน"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "ไม่ระบุ";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);
                        dtt.Rows.Add(diban);
                    }

                    // The Senior group repeats the same steps. Its label row also takes DocumentID
                    // from the Senior column of the first source row, so the source needs a Senior
                    // column whenever a Senior passenger exists.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Senior'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "ผู้สูงอายุ";
                        // dtDiplay.Rows[0] exists here, because dt4 is non-empty only when the
                        // source had rows.
                        diban["DocumentID"] = AppShared.SafeString(dtDiplay.Rows[0]["Senior"]);
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["ทะเบียน"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "ไม่ระบุ";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);
                        dtt.Rows.Add(diban);
                    }

                    // The Student group is the last one and uses the same steps and fixed values
                    // as the Adult group.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Student'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "นักศึกษา";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["ทะเบียน"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "ไม่ระบุ";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);
                        dtt.Rows.Add(diban);
                    }
                    // In this layout the grouped rows become the display table, and dtDiplay is
                    // emptied so the loop below refills it with formatted rows only.
                    displayData = dtt.Copy();
                    // Naming the grouped table odbkc_bd keeps this layout's name when it is copied
                    // onto dtDiplay after the copy loop.
                    displayData.TableName = "odbkc_bd";
                    dtDiplay.Rows.Clear();

                }
                else if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // Every bus-type source is grouped here with the same four fare groups, but
                    // the four loop bodies differ. The Student loop leaves DptSt, DptSt_1 and
                    // ArrSt unset, and only the Senior loop forces CaptainCode. Only Adult and
                    // Student reapply the counter-code rule for CreateDateSql, and Adult alone
                    // calls GetCaptainCode twice.
                    dtt = new DataTable();
                    dtt = displayData.Clone();
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        // Each filter works on a fresh full copy, as in the odbkc_bd branch, so
                        // one group's filtering never affects the next.
                        dt4.DefaultView.RowFilter = "faretype = 'Adult'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    diban = null;
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "ผู้ใหญ่";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        // The ticket number goes into rno, the bus layouts' name for it.
                        diban["rno"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        // เวลาขึ้น starts as "-". booking_bus rows replace it further down with
                        // the departure date and boarding time.
                        diban["เวลาขึ้น"] = "-";
                        diban["คนขับ"] = "ไม่ระบุ";
                        // Roundtrip, source and VoucherCode are read for every bus source, so each
                        // bus-type input needs Roundtrip, sourcesale and VoucherCode columns.
                        diban["Roundtrip"] = AppShared.SafeString(dt4.Rows[i]["Roundtrip"]);
                        diban["source"] = AppShared.SafeString(dt4.Rows[i]["sourcesale"]);
                        diban["VoucherCode"] = AppShared.SafeString(dt4.Rows[i]["VoucherCode"]);
                        // DptSt, DptSt_1 and ArrSt take bording_time, departTime and arrivalTime,
                        // so all bus sources need those three columns.
                        diban["DptSt"] = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                        diban["DptSt_1"] = AppShared.SafeString(dt4.Rows[i]["departTime"]);
                        diban["ArrSt"] = AppShared.SafeString(dt4.Rows[i]["arrivalTime"]);
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);


                        // CreateDateSql is decided in three steps. First, date_depart_org_c is
                        // used if non-empty, otherwise the source's own CreateDateSql. Next, for
                        // the two counter codes tested below, dt4's CreateDateSql is overwritten
                        // with date_depart_org_c. Last, the row takes dt4's CreateDateSql,
                        // replacing the first choice. Net result: those two codes show
                        // date_depart_org_c even when it is empty, and every other code shows its
                        // own CreateDateSql.
                        var CreateDateSql = AppShared.SafeString(dt4.Rows[i]["date_depart_org_c"]);
                        if (CreateDateSql != "")
                        {
                            diban["CreateDateSql"] = CreateDateSql;
                        }
                        else
                        {
                            diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);
                        }


                        // dt4 is a copy, so this write never reaches dtDiplay or the caller's
                        // table. counterCodeBooking is read for every bus source here, so each
                        // needs that column.
                        if (dt4.Rows[i]["counterCodeBooking"].ToString() == "demo_uat" || dt4.Rows[i]["counterCodeBooking"].ToString() == "12go")
                        {
                            dt4.Rows[i]["CreateDateSql"] = CreateDateSql;
                        }

                        // This assignment runs last and so decides the Adult row's final
                        // CreateDateSql.
                        diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);

                        if (dtDiplay.TableName == "booking_bus")
                        { 

                            // booking_bus rows add route, booking, captain, location and discount
                            // fields. Where a field is assigned twice in this block from the same
                            // source column, the second write leaves the same value.
                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);
                            // CaptainCode comes from SyteVel.GetCaptainCode, given the row's
                            // mi_member_no as text.
                            diban["CaptainCode"] = SyteVel.GetCaptainCode(AppShared.SafeString(dt4.Rows[i]["mi_member_no"]));

                            diban["longitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["longitude_Depart"]);
                            diban["latitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["latitude_Depart"]);
                            diban["longitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["longitude_Arrival"]);
                            diban["latitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["latitude_Arrival"]);
                            diban["assignment"] = AppShared.SafeString(dt4.Rows[i]["assignment"]);
                            diban["TicketCode"] = AppShared.SafeString(dt4.Rows[i]["TicketCode"]);
                            diban["tcard_name"] = AppShared.SafeString(dt4.Rows[i]["tcard_name"]);
                            diban["start_discount"] = AppShared.SafeString(dt4.Rows[i]["start_discount"]);
                            diban["end_discount"] = AppShared.SafeString(dt4.Rows[i]["end_discount"]);



                            // issuedDate, bd and confirmDate feed the three booking_bus time
                            // columns: transaction time, boarding time and confirmation time.
                            string issuedDate = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            string bd = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                            string confirmDate = AppShared.SafeString(dt4.Rows[i]["confirmDate"]);

                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);
                            diban["CaptainCode"] = SyteVel.GetCaptainCode(AppShared.SafeString(dt4.Rows[i]["mi_member_no"]));

                            string datedptsb = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);

                            diban["เวลาทำรายการ"] = issuedDate;
                            // เวลาขึ้น joins dateOriginalDeparture and bording_time with one
                            // space. A date D and a time 08:30 give "D 08:30", and an empty date
                            // leaves the string starting with a space.
                            diban["เวลาขึ้น"] = datedptsb + " " + bd;
                            diban["เวลายืนยัน"] = confirmDate;

                        }
                        if (dtDiplay.TableName != "booking_bus")
                        {

                            // Non-booking sources get the upper-cased sale time again here, the
                            // same value set at the top of the loop.
                            diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        }



                        dtt.Rows.Add(diban);
                    }

                    // Child rows follow the Adult steps but without the counter-code override.
                    // Their CreateDateSql stays date_depart_org_c when that is non-empty,
                    // otherwise the source's CreateDateSql.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Child'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "เด็ก";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["rno"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "-";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["Roundtrip"] = AppShared.SafeString(dt4.Rows[i]["Roundtrip"]);
                        diban["source"] = AppShared.SafeString(dt4.Rows[i]["sourcesale"]);
                        diban["VoucherCode"] = AppShared.SafeString(dt4.Rows[i]["VoucherCode"]);
                        diban["DptSt"] = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                        diban["DptSt_1"] = AppShared.SafeString(dt4.Rows[i]["departTime"]);
                        diban["ArrSt"] = AppShared.SafeString(dt4.Rows[i]["arrivalTime"]);
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);

                        // Here the if/else result is final, because nothing later in this loop
                        // reassigns CreateDateSql.
                        var CreateDateSql = AppShared.SafeString(dt4.Rows[i]["date_depart_org_c"]);
                        if (CreateDateSql != "")
                        {
                            diban["CreateDateSql"] = CreateDateSql;
                        }
                        else
                        {
                            diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);
                        }

                        if (dtDiplay.TableName == "booking_bus")
                        { 

                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);
                            diban["CaptainCode"] = SyteVel.GetCaptainCode(AppShared.SafeString(dt4.Rows[i]["mi_member_no"]));


                            diban["longitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["longitude_Depart"]);
                            diban["latitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["latitude_Depart"]);
                            diban["longitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["longitude_Arrival"]);
                            diban["latitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["latitude_Arrival"]);
                            diban["assignment"] = AppShared.SafeString(dt4.Rows[i]["assignment"]);
                            diban["TicketCode"] = AppShared.SafeString(dt4.Rows[i]["TicketCode"]);
                            diban["tcard_name"] = AppShared.SafeString(dt4.Rows[i]["tcard_name"]);
                            diban["start_discount"] = AppShared.SafeString(dt4.Rows[i]["start_discount"]);
                            diban["end_discount"] = AppShared.SafeString(dt4.Rows[i]["end_discount"]);



                            string issuedDate = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            string bd = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                            string confirmDate = AppShared.SafeString(dt4.Rows[i]["confirmDate"]);

                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);

                            string datedptsb = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);


                            diban["เวลาทำรายการ"] = issuedDate;
                            diban["เวลาขึ้น"] = datedptsb + " " + bd;
                            diban["เวลายืนยัน"] = confirmDate;

                        }
                        if (dtDiplay.TableName != "booking_bus")
                        {

                            diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        }



                        dtt.Rows.Add(diban);
                    }

                    // Senior rows use the same filter-and-label steps. The label row again takes
                    // DocumentID from the first source row's Senior column.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Senior'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "ผู้สูงอายุ";
                        diban["DocumentID"] = AppShared.SafeString(dtDiplay.Rows[0]["Senior"]);
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["rno"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "-";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["Roundtrip"] = AppShared.SafeString(dt4.Rows[i]["Roundtrip"]);
                        diban["source"] = AppShared.SafeString(dt4.Rows[i]["sourcesale"]);
                        diban["VoucherCode"] = AppShared.SafeString(dt4.Rows[i]["VoucherCode"]);
                        diban["DptSt"] = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                        diban["DptSt_1"] = AppShared.SafeString(dt4.Rows[i]["departTime"]);
                        diban["ArrSt"] = AppShared.SafeString(dt4.Rows[i]["arrivalTime"]);
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);

                        // As with Child rows, CreateDateSql is date_depart_org_c when non-empty
                        // and the source's CreateDateSql otherwise, with no counter-code override.
                        var CreateDateSql = AppShared.SafeString(dt4.Rows[i]["date_depart_org_c"]);
                        if (CreateDateSql != "")
                        {
                            diban["CreateDateSql"] = CreateDateSql;
                        }
                        else
                        {
                            diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);
                        }

                        if (dtDiplay.TableName == "booking_bus")
                        { 

                            
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);
                            // For booking_bus this GetCaptainCode result does not last, because
                            // the Senior loop overwrites CaptainCode before adding the row.
                            diban["CaptainCode"] = SyteVel.GetCaptainCode(AppShared.SafeString(dt4.Rows[i]["mi_member_no"]));





                            diban["longitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["longitude_Depart"]);
                            diban["latitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["latitude_Depart"]);
                            diban["longitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["longitude_Arrival"]);
                            diban["latitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["latitude_Arrival"]);
                            diban["assignment"] = AppShared.SafeString(dt4.Rows[i]["assignment"]);
                            diban["TicketCode"] = AppShared.SafeString(dt4.Rows[i]["TicketCode"]);
                            diban["tcard_name"] = AppShared.SafeString(dt4.Rows[i]["tcard_name"]);
                            diban["start_discount"] = AppShared.SafeString(dt4.Rows[i]["start_discount"]);
                            diban["end_discount"] = AppShared.SafeString(dt4.Rows[i]["end_discount"]);



                            string issuedDate = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            string bd = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                            string confirmDate = AppShared.SafeString(dt4.Rows[i]["confirmDate"]);

                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);

                            string datedptsb = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);


                            diban["เวลาทำรายการ"] = issuedDate;
                            diban["เวลาขึ้น"] = datedptsb + " " + bd;
                            diban["เวลายืนยัน"] = confirmDate;



                        }

                        if (dtDiplay.TableName != "booking_bus")
                        {

                            diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        }



                        // Whatever the booking_bus block set, every Senior passenger row ends with
                        // CaptainCode equal to ไม่ระบุ, because this assignment runs last.
                        diban["CaptainCode"] = "ไม่ระบุ";
                        dtt.Rows.Add(diban);
                    }

                    // Student rows never set DptSt, DptSt_1 or ArrSt, so those cells stay null in
                    // the grouped table. Like Adult rows, they reapply the counter-code override
                    // to CreateDateSql.
                    dt4 = dtDiplay.Copy();
                    if (dt4.Rows.Count > 0)
                    {
                        dt4.DefaultView.RowFilter = "faretype = 'Student'";
                    }
                    dt4 = dt4.DefaultView.ToTable();
                    if (dt4.Rows.Count > 0)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = "นักศึกษา";
                        dtt.Rows.Add(diban);
                    }
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        diban = dtt.NewRow();
                        diban["ลำดับ"] = (i + 1).ToString();
                        diban["dpt"] = AppShared.SafeString(dt4.Rows[i]["dpt_name"]);
                        diban["Arrt"] = AppShared.SafeString(dt4.Rows[i]["Arr_name"]);
                        diban["ผู้โดยสาร"] = AppShared.SafeString(dt4.Rows[i]["tname"]);
                        diban["rno"] = AppShared.SafeString(dt4.Rows[i]["returnno"]);
                        diban["สายรถ"] = AppShared.SafeString(dt4.Rows[i]["fdesc"]);
                        diban["หมายเลขรถ"] = AppShared.SafeString(dt4.Rows[i]["busid"]);
                        diban["เบอร์โทร"] = AppShared.SafeString(dt4.Rows[i]["ttel"]);
                        diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        diban["ที่นั่ง"] = "ผ1";
                        diban["เวลาขึ้น"] = "-";
                        diban["คนขับ"] = "ไม่ระบุ";
                        diban["Roundtrip"] = AppShared.SafeString(dt4.Rows[i]["Roundtrip"]);
                        diban["source"] = AppShared.SafeString(dt4.Rows[i]["sourcesale"]);
                        diban["VoucherCode"] = AppShared.SafeString(dt4.Rows[i]["VoucherCode"]);
                        diban["DocumentID"] = AppShared.SafeString(dt4.Rows[i]["DocumentID"]);

                        var CreateDateSql = AppShared.SafeString(dt4.Rows[i]["date_depart_org_c"]);
                        if (CreateDateSql != "")
                        {
                            diban["CreateDateSql"] = CreateDateSql;
                        }
                        else
                        {
                            diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);
                        }

                        if (dt4.Rows[i]["counterCodeBooking"].ToString() == "demo_uat" || dt4.Rows[i]["counterCodeBooking"].ToString() == "12go")
                        {
                            dt4.Rows[i]["CreateDateSql"] = CreateDateSql;
                        }

                        // As in the Adult loop, this final read replaces the if/else choice above.
                        // The two tested counter codes get date_depart_org_c, and the others get
                        // their own CreateDateSql.
                        diban["CreateDateSql"] = AppShared.SafeString(dt4.Rows[i]["CreateDateSql"]);

                        if (dtDiplay.TableName == "booking_bus")
                        { 

                            
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);
                            diban["CaptainCode"] = SyteVel.GetCaptainCode(AppShared.SafeString(dt4.Rows[i]["mi_member_no"]));




                            diban["longitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["longitude_Depart"]);
                            diban["latitude_Depart"] = AppShared.SafeString(dt4.Rows[i]["latitude_Depart"]);
                            diban["longitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["longitude_Arrival"]);
                            diban["latitude_Arrival"] = AppShared.SafeString(dt4.Rows[i]["latitude_Arrival"]);
                            diban["assignment"] = AppShared.SafeString(dt4.Rows[i]["assignment"]);
                            diban["TicketCode"] = AppShared.SafeString(dt4.Rows[i]["TicketCode"]);
                            diban["tcard_name"] = AppShared.SafeString(dt4.Rows[i]["tcard_name"]);
                            diban["start_discount"] = AppShared.SafeString(dt4.Rows[i]["start_discount"]);
                            diban["end_discount"] = AppShared.SafeString(dt4.Rows[i]["end_discount"]);




                            string issuedDate = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            string bd = AppShared.SafeString(dt4.Rows[i]["bording_time"]);
                            string confirmDate = AppShared.SafeString(dt4.Rows[i]["confirmDate"]);

                            diban["dateOriginalDeparture"] = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);
                            diban["routeOriginalName"] = AppShared.SafeString(dt4.Rows[i]["routeOriginalName"]);
                            diban["CalendarDay"] = AppShared.SafeString(dt4.Rows[i]["CalendarDay"]);
                            diban["CreateDate"] = AppShared.SafeString(dt4.Rows[i]["BookingTime"]);
                            diban["counterCodeBooking"] = AppShared.SafeString(dt4.Rows[i]["counterCodeBooking"]);

                            string datedptsb = AppShared.SafeString(dt4.Rows[i]["dateOriginalDeparture"]);


                            diban["เวลาทำรายการ"] = issuedDate;
                            diban["เวลาขึ้น"] = datedptsb + " " + bd;
                            diban["เวลายืนยัน"] = confirmDate;

                        }


                        if (dtDiplay.TableName != "booking_bus")
                        {

                            diban["เวลาขาย"] = AppShared.SafeString(dt4.Rows[i]["sale_time"]).ToUpper();
                        }

                        dtt.Rows.Add(diban);
                    }
                    // TableName is forced to "odbus_bd", except that booking_bus keeps its own
                    // name. When it is copied onto dtDiplay after the row loop, every later layout
                    // check sees that name for all sources handled in this branch.
                    displayData = dtt.Copy();
                    displayData.TableName = dtDiplay.TableName == "booking_bus" ? "booking_bus" : "odbus_bd";
                    // Only the rows are cleared. dtDiplay keeps the input's columns, which the
                    // copy loop writes into and the grid later shows.
                    dtDiplay.Rows.Clear();
                }

                // This loop rebuilds dtDiplay from the grouped rows. The TableName tests inside
                // still see the input's own name, because the rename comes after the loop, so a
                // suffixed odbus_bd_ source is still matched by its suffixed name here. Every
                // column written must exist in the input table, since each new row has its schema.
                for (int i = 0; i < displayData.Rows.Count; i++)
                {
                    DataRow dtd = dtDiplay.NewRow();
                    // Only an odbus_bd source keeps ลำดับ as built, so its label rows show the
                    // group name and passengers restart at 1 in each group. Every other layout
                    // renumbers all rows from 1, label rows included. With the five-row example,
                    // odbus_bd gives label, 1, 2, label, 1, and the others give 1 to 5.
                    string dtnam = dtDiplay.TableName == "odbus_bd" ? AppShared.SafeString(displayData.Rows[i]["ลำดับ"]) : (i + 1).ToString();
                    dtd["ลำดับ"] = dtnam;
                    // These three reads need DptSt, DptSt_1 and ArrSt in displayData for every
                    // layout, which the schema step adds for the nine recognised names.
                    dtd["DptSt"] = AppShared.SafeString(displayData.Rows[i]["DptSt"]);
                    dtd["DptSt_1"] = AppShared.SafeString(displayData.Rows[i]["DptSt_1"]);
                    dtd["ArrSt"] = AppShared.SafeString(displayData.Rows[i]["ArrSt"]);
                    dtd["dpt"] = AppShared.SafeString(displayData.Rows[i]["dpt"]);
                    dtd["Arrt"] = AppShared.SafeString(displayData.Rows[i]["Arrt"]);
                    if (dtDiplay.TableName == "odbkc_bd")
                    {
                        // The ticket number is copied into the column its layout uses: ทะเบียน
                        // here, rno for the bus names in the next test.
                        dtd["ทะเบียน"] = AppShared.SafeString(displayData.Rows[i]["ทะเบียน"]);
                    }

                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        dtd["rno"] = AppShared.SafeString(displayData.Rows[i]["rno"]);
                    }
                    dtd["สายรถ"] = AppShared.SafeString(displayData.Rows[i]["สายรถ"]);
                    dtd["หมายเลขรถ"] = AppShared.SafeString(displayData.Rows[i]["หมายเลขรถ"]);
                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        // countTicket is copied but no builder fills it, so its value is whatever
                        // SafeString returns for an unset cell.
                        dtd["countTicket"] = AppShared.SafeString(displayData.Rows[i]["countTicket"]);
                        dtd["ที่นั่ง"] = AppShared.SafeString(displayData.Rows[i]["ที่นั่ง"]);
                    }
                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        // The passenger name is replaced by 13 literal X characters.
                        dtd["ผู้โดยสาร"] = "XXXXXXXXXXXXX";
                        dtd["tcard"] = AppShared.SafeString(displayData.Rows[i]["tcard"]);
                    }
                    if (dtDiplay.TableName == "odbkc_bd")
                    {
                        // odbkc_bd rows get the fixed seat B1 in place of the builder's value, and
                        // the same 13-character name mask as the bus layouts.
                        dtd["ที่นั่ง"] = "B1";
                        dtd["ผู้โดยสาร"] = "XXXXXXXXXXXXX";
                        dtd["tcard"] = AppShared.SafeString(displayData.Rows[i]["tcard"]);
                    }

                    // The phone number keeps everything from its fifth character on, behind eight
                    // X characters. "ABCDEFGHIJ" (10 characters) becomes "XXXXXXXXEFGHIJ" (14
                    // characters). A value shorter than four characters, such as "ABC", is kept
                    // unchanged.
                    string tel = AppShared.SafeString(displayData.Rows[i]["เบอร์โทร"]);
                    dtd["เบอร์โทร"] = tel.Length >= 4 ? "XXXXXXXX" + tel.Substring(4) : tel;
                    dtd["เวลาขาย"] = AppShared.SafeString(displayData.Rows[i]["เวลาขาย"]);

                    // odbkc_bd times are fixed text and are not copied. booking_bus copies its
                    // three time columns plus route, location and discount fields. Every other
                    // layout copies only เวลาขึ้น.
                    if (dtDiplay.TableName == "odbkc_bd")
                    {
                        dtd["เวลาขึ้น"] = "ไม่ระบุ";
                        dtd["เวลารถ"] = "ไม่ระบุ";
                    }else if(dtDiplay.TableName == "booking_bus")
                    {
                        dtd["CreateDate"] = AppShared.SafeString(displayData.Rows[i]["CreateDate"]);
                        dtd["เวลาทำรายการ"] = AppShared.SafeString(displayData.Rows[i]["เวลาทำรายการ"]);
                        dtd["เวลาขึ้น"] = AppShared.SafeString(displayData.Rows[i]["เวลาขึ้น"]);
                        dtd["เวลายืนยัน"] = AppShared.SafeString(displayData.Rows[i]["เวลายืนยัน"]);

                        dtd["longitude_Depart"] = AppShared.SafeString(displayData.Rows[i]["longitude_Depart"]);
                        dtd["latitude_Depart"] = AppShared.SafeString(displayData.Rows[i]["latitude_Depart"]);
                        dtd["longitude_Arrival"] = AppShared.SafeString(displayData.Rows[i]["longitude_Arrival"]);
                        dtd["latitude_Arrival"] = AppShared.SafeString(displayData.Rows[i]["latitude_Arrival"]);
                        dtd["assignment"] = AppShared.SafeString(displayData.Rows[i]["assignment"]);
                        dtd["TicketCode"] = AppShared.SafeString(displayData.Rows[i]["TicketCode"]);
                        dtd["tcard_name"] = AppShared.SafeString(displayData.Rows[i]["tcard_name"]);
                        dtd["start_discount"] = AppShared.SafeString(displayData.Rows[i]["start_discount"]);
                        dtd["end_discount"] = AppShared.SafeString(displayData.Rows[i]["end_discount"]);
                        dtd["dateOriginalDeparture"] = AppShared.SafeString(displayData.Rows[i]["dateOriginalDeparture"]);
                        dtd["routeOriginalName"] = AppShared.SafeString(displayData.Rows[i]["routeOriginalName"]);
                        dtd["CalendarDay"] = AppShared.SafeString(displayData.Rows[i]["CalendarDay"]);
                   
                    }
                    else
                    {
                        dtd["เวลาขึ้น"] = AppShared.SafeString(displayData.Rows[i]["เวลาขึ้น"]);
                    }


                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        // Roundtrip, source and VoucherCode are copied for the bus names, matching
                        // the columns added to displayData for them.
                        dtd["Roundtrip"] = AppShared.SafeString(displayData.Rows[i]["Roundtrip"]);
                        dtd["source"] = AppShared.SafeString(displayData.Rows[i]["source"]);
                        dtd["VoucherCode"] = AppShared.SafeString(displayData.Rows[i]["VoucherCode"]);
                    }

                    // CaptainCode is copied for every layout, since every schema path adds it.
                    dtd["CaptainCode"] = AppShared.SafeString(displayData.Rows[i]["CaptainCode"]);

                    // CreateDateSql is copied for the bus sources other than booking_bus.
                    // booking_bus rows in dtDiplay leave it unset.
                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        dtd["CreateDateSql"] = AppShared.SafeString(displayData.Rows[i]["CreateDateSql"]);
                    }

                    dtd["DocumentID"] = AppShared.SafeString(displayData.Rows[i]["DocumentID"]);


                    dtDiplay.Rows.Add(dtd);
                }
                // From here on, every TableName check sees the display table's name. For the bus
                // branch that is "odbus_bd", or "booking_bus" for booking sources.
                dtDiplay.TableName = displayData.TableName;
                // Grid colours follow SyteVel.ThemeID. The grid background matches panel1, and
                // text is black for theme 100 and white for any other theme.
                this.gdTicket.BackColor = this.panel1.BackColor;
                if (SyteVel.ThemeID == 100)
                {
                    this.gdTicket.ForeColor = Color.Black;
                }
                else
                {
                    this.gdTicket.ForeColor = Color.White;
                }

                // GdGrvfore is a second grid given a fixed size and position. Only its styling and
                // tooltips are set in this method.
                this.label3GrvForo.ForeColor = Color.White;
                this.GdGrvfore.Height = 20;
                this.GdGrvfore.Width = 150;
                this.GdGrvfore.Location = new Point(15, 51);
                // Header colours depend on the theme: themes 104 and 102 use panel5's background
                // with black or white text, and every other theme uses panel1's background with
                // WhiteSmoke text.
                if (SyteVel.ThemeID == 104)
                {
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.BackColor = this.panel5.BackColor;
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == 102)
                {
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.BackColor = this.panel5.BackColor;
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                }
                else
                {
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.BackColor = this.panel1.BackColor;
                    this.GdGrvfore.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                }
                this.GdGrvfore.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                this.GdGrvfore.RowsDefaultCellStyle.BackColor = this.panel4.BackColor;
                // Rows use black text for the odd theme IDs 101 to 117 listed here and WhiteSmoke
                // for any other theme.
                if (
                    SyteVel.ThemeID == 101
                    ||
                    SyteVel.ThemeID == 103
                    ||
                    SyteVel.ThemeID == 105
                    ||
                    SyteVel.ThemeID == 107
                    ||
                    SyteVel.ThemeID == 109
                    ||
                    SyteVel.ThemeID == 111
                    ||
                    SyteVel.ThemeID == 113
                    ||
                    SyteVel.ThemeID == 115
                    ||
                    SyteVel.ThemeID == 117
                    )
                {
                    this.GdGrvfore.RowsDefaultCellStyle.ForeColor = Color.Black;
                }
                else
                {
                    this.GdGrvfore.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;

                }
                this.GdGrvfore.BackgroundColor = this.panel4.BackColor;
                // The selection background equals the grid background, so a selected cell shows
                // only through its text colour. That colour is set for themes 113, 103 and 115;
                // other themes keep the one already in place.
                this.GdGrvfore.DefaultCellStyle.SelectionBackColor = this.GdGrvfore.BackgroundColor;

                if (SyteVel.ThemeID == 113)
                {
                    this.GdGrvfore.DefaultCellStyle.SelectionForeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == 103)
                {
                    this.GdGrvfore.DefaultCellStyle.SelectionForeColor = Color.WhiteSmoke;
                }
                else if (SyteVel.ThemeID == 115)
                {
                    this.GdGrvfore.DefaultCellStyle.SelectionForeColor = Color.Black;
                }
                this.GdGrvfore.RowHeadersVisible = false;

                this.lbl1.Width = 10;

                // ddline carries the list title and is visible only when dtDiplay has rows.
                this.ddline.Text = "รายการตั๋วจำหน่าย";
                this.ddline.BringToFront();
                this.ddline.Visible = dtDiplay.Rows.Count > 0;
                this.ddline.TextAlign = ContentAlignment.MiddleRight;
                this.ddline.ForeColor = Color.Yellow;
                this.ddline.Font = new Font("Tahoma", 11F, FontStyle.Bold);

                // With no rows, for example when every source row had a faretype outside the four
                // groups, the grid columns are cleared and the no-data label and cb_ex are shown.
                // rb_Date is called with true as its first argument, the print button is hidden,
                // and the method returns before any grid column is looked up.
                if (dtDiplay.Rows.Count == 0)
                {
                    this.gdTicket.Columns.Clear();
                    this.lbl1.Text = "ไม่พบข้อมูล";
                    this.lbl1.Location = new Point(338, 133);
                    this.lbl1.BringToFront();
                    this.lbl1.Visible = true;
                    this.cb_ex.Visible = true;
                    this.lbl1.BackColor = this.panel4.BackColor;
                    this.cb_ex.BringToFront();
                    this.rb_Date(true, false);
                    this.btntoPDFAndPrint.Visible = false;
                    return;
                }
                // Columns are cleared before rebinding so the grid builds them from dtDiplay. From
                // here each gdTicket.Columns[name] refers to one of the input table's columns. A
                // name the input lacks returns null, and setting a property on it throws into the
                // catch below, which skips the rest of the layout.
                this.gdTicket.Columns.Clear();
                this.gdTicket.DataSource = dtDiplay;
                this.gdTicket.Refresh();
                // displayData is disposed after binding, because the grid is bound to dtDiplay and
                // no longer needs it.
                displayData.Dispose();

                if (dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // Widths are set in several passes, and later passes win. For odbus_bd, ลำดับ
                    // ends at 70, and dpt and Arrt go from 90 and 100 to 240 each. For
                    // booking_bus, ลำดับ goes from 120 to 70, dpt stays 90, and Arrt goes to 240.
                    this.gdTicket.Columns["ลำดับ"].Width = 70;
                    this.gdTicket.Columns["dpt"].Width = 90;
                    this.gdTicket.Columns["Arrt"].Width = 100;
                    this.lbl1.Size = new Size(1160, 200);
                    this.lbl1.Location = new Point(340, 133);
                }
                if (dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    this.gdTicket.Columns["dpt"].Width = 90;
                    this.gdTicket.Columns["Arrt"].Width = 100;
                    if (dtDiplay.TableName == "odbkc_bd")
                    {
                        // lbl1 gets a layout-specific text for odbkc_bd and odbus_bd, while
                        // booking_bus gets the general no-data text in the next block.
                        this.lbl1.Text = "ไม่พบข้อมูลตั๋ว Sleeper";
                    }
                    else if (dtDiplay.TableName == "odbus_bd")
                    {
                        this.lbl1.Text = "ไม่พบข้อมูลตั๋ว Bus";
                    }
                    this.lbl1.Size = new Size(1160, 200);
                    this.lbl1.Location = new Point(340, 133);
                }
                if (dtDiplay.TableName == "booking_bus")
                {
                    this.gdTicket.Columns["ลำดับ"].Width = 120;
                    this.gdTicket.Columns["dpt"].Width = 90;
                    this.gdTicket.Columns["Arrt"].Width = 100;
                    this.lbl1.Text = "ไม่พบข้อมูล";
                    this.lbl1.Size = new Size(1160, 200);
                    this.lbl1.Location = new Point(340, 133);
                }
                this.gdTicket.Refresh();
                // This overrides the ลำดับ widths set above: 80 for odbkc_bd and 70 for every
                // other layout.
                this.gdTicket.Columns["ลำดับ"].Width = dtDiplay.TableName == "odbkc_bd" ? 80 : 70;
                this.gdTicket.Columns["DptSt"].Width = 190;


                if
                    (
                    dtDiplay.TableName == "odbkc_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd_ibus"
                    ||
                    dtDiplay.TableName == "odbus_bd_mhenika"
                    ||
                    dtDiplay.TableName == "odbus_bd_shemis"
                    ||
                    dtDiplay.TableName == "odbus_bd_gzzy"
                    ||
                    dtDiplay.TableName == "odbus_bd_f12go"
                        )
                {
                    // dpt is widened to 240 for the names listed here, so booking_bus keeps the 90
                    // set earlier.
                    this.gdTicket.Columns["dpt"].Width = 240;
                }
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    this.gdTicket.Columns["Arrt"].Width = 240;
                }
                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    this.gdTicket.Columns["Arrt"].Width = 240;
                }
                if (
                    dtDiplay.TableName == "odbkc_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd_ibus"
                    ||
                    dtDiplay.TableName == "booking_bus"
                    ||
                    dtDiplay.TableName == "odbus_bd_shemis"
                    ||
                    dtDiplay.TableName == "odbus_bd_gzzy"
                    ||
                    dtDiplay.TableName == "odbus_bd_mhenika"
                    ||
                    dtDiplay.TableName == "odbus_bd_ktic"
                    ||
                    dtDiplay.TableName == "odbus_bd_f12go"
                        )
                {
                    // The passenger column is 250 wide here, then 200 for odbkc_bd a few steps
                    // below.
                    this.gdTicket.Columns["ผู้โดยสาร"].Width = 250;
                }

                if (dtDiplay.TableName == "booking_bus")
                {
                    // The transaction-time column exists only in the booking_bus display schema,
                    // so its width is set only for that layout.
                    this.gdTicket.Columns["เวลาทำรายการ"].Width = 170;
                }
                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd")
                {
                    this.gdTicket.Columns["เวลาขึ้น"].Width = 200;
                }

                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // tcard gets 162 here and is set again to 140 a few steps below for the same
                    // names, so 140 is its final width.
                    this.gdTicket.Columns["tcard"].Width = 162;
                }
                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus")
                {
                    this.gdTicket.Columns["source"].Width = 162;
                }

                if (dtDiplay.TableName == "odbkc_bd")
                {
                    this.gdTicket.Columns["ผู้โดยสาร"].Width = 200;
                    // wn must be a column of an odbkc_bd input table. It gets a width and header
                    // here and is hidden further down.
                    this.gdTicket.Columns["wn"].Width = 80;
                    this.gdTicket.Columns["wn"].HeaderText = "เวลารอรถ";
                }


                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // The bus layouts show rno and tcard under their own headers, with final
                    // widths 80 and 140.
                    this.gdTicket.Columns["rno"].Width = 80;
                    this.gdTicket.Columns["rno"].HeaderText = "เลขตั๋ว";
                    this.gdTicket.Columns["tcard"].Width = 140;
                    this.gdTicket.Columns["tcard"].HeaderText = "หมายเลขบัตร";

                }

                if (dtDiplay.TableName == "odbkc_bd")
                {
                    this.gdTicket.Columns["หมายเลขรถ"].Width = 80;
                    this.gdTicket.Columns["สายรถ"].Width = 130;
                }
                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                {

                    this.gdTicket.Columns["countTicket"].Width = 95;
                    // cuser must be a column of every bus-type input. Its header is set here, and
                    // its visibility follows isshow and, for booking_bus, SyteVel's flags further
                    // down.
                    this.gdTicket.Columns["cuser"].HeaderText = "ชื่อคนขาย";
                    this.gdTicket.Columns["countTicket"].HeaderText = "จำนวนคน";
                    this.gdTicket.Columns["CaptainCode"].HeaderText = "ไอดีคนขาย";

                }
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    this.gdTicket.Columns["wn"].Visible = false;

                }
                // The isshow field sets whether DocumentID, CaptainCode and cuser are shown. For
                // booking_bus, CaptainCode and cuser are overridden later by SyteVel flags.
                this.gdTicket.Columns["DocumentID"].Visible = isshow;

                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus")
                {
                    // Roundtrip, source and VoucherCode follow isshow here, but the later hide
                    // tests still apply. An odbus_bd grid ends with Roundtrip and VoucherCode
                    // hidden whatever isshow is.
                    this.gdTicket.Columns["Roundtrip"].Visible = isshow;
                    this.gdTicket.Columns["source"].Visible = isshow;
                    this.gdTicket.Columns["VoucherCode"].Visible = isshow;
                }

                this.gdTicket.Columns["CaptainCode"].Visible = isshow;

                // The tooltip set is chosen from the first row's counterCodeBooking alone, so one
                // row decides for the whole grid. This branch needs more input columns
                // (incomeType, participant, wealp_all and others), and any absent one throws into
                // the catch.
                if (dtDiplay.TableName == "booking_bus" && (dtDiplay.Rows[0]["counterCodeBooking"].ToString() == "12go" || dtDiplay.Rows[0]["counterCodeBooking"].ToString() == "demo_uat"))
                {

                    this.gdTicket.Columns["Arrt"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["ลำดับ"].ToolTipText = "ข้อมูลการซื้อตั๋ว: ใบสั่งจอง, ยกเลิก ฯลฯ";
                    this.gdTicket.Columns["dateOriginalDeparture"].ToolTipText = "วันเดินทาง";
                    this.gdTicket.Columns["routeOriginalName"].ToolTipText = "สาย";
                    this.gdTicket.Columns["ผู้โดยสาร"].ToolTipText = "ชื่อผู้โดยสาร";
                    this.gdTicket.Columns["หมายเลขรถ"].ToolTipText = "หมายเลขรถ";
                    this.gdTicket.Columns["เบอร์โทร"].ToolTipText = "เบอร์โทรผู้สั่งจอง";
                    this.gdTicket.Columns["Roundtrip"].ToolTipText = "ไป-กลับ";
                    this.gdTicket.Columns["incomeType"].ToolTipText = "ประเภทการขาย";
                    this.gdTicket.Columns["source"].ToolTipText = "แหล่งขาย";
                    this.gdTicket.Columns["VoucherCode"].ToolTipText = "รหัสโปรโมชั่น";
                    this.gdTicket.Columns["participant"].ToolTipText = "พนักงาน ktc,gzzy";
                    this.gdTicket.Columns["participant_name"].ToolTipText = "ชื่อพนักงาน ktc,gzzy";
                    this.gdTicket.Columns["TicketCode"].ToolTipText = "TicketCode";
                    this.gdTicket.Columns["CaptainCode"].ToolTipText = "ไอดีพนักงาน 12go/f12go";
                    this.gdTicket.Columns["cuser"].ToolTipText = "ชื่อพนักงาน 12go/f12go";
                    this.gdTicket.Columns["tcard_name"].ToolTipText = "ประเภทส่วนลด";
                    this.gdTicket.Columns["countTicket"].ToolTipText = "จำนวนคน";
                    this.gdTicket.Columns["cardDiscountID"].ToolTipText = "หมายเลขบัตร";
                    this.gdTicket.Columns["CalendarDay"].ToolTipText = "Calendar Day";
                    this.gdTicket.Columns["DptSt"].ToolTipText = "เวลาขึ้น";
                    this.gdTicket.Columns["CreateDate"].ToolTipText = "วันเวลาที่ทำรายการ";
                    this.gdTicket.Columns["tcard"].ToolTipText = "หมายเลขบัตรประชาชน";
                    this.gdTicket.Columns["ttel"].ToolTipText = "เบอร์โทรผู้โดยสาร";
                    this.gdTicket.Columns["wealp"].ToolTipText = "ส่วนลด";
                    this.gdTicket.Columns["wealp_all"].ToolTipText = "ส่วนลดทั้งหมด";
                    this.gdTicket.Columns["temoney"].ToolTipText = "ราคารวม";
                    this.gdTicket.Columns["start_discount"].ToolTipText = "ราคาก่อนลด";
                    this.gdTicket.Columns["end_discount"].ToolTipText = "ราคาหลังลด";

                    this.gdTicket.Columns["longitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["latitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["longitude_Arrival"].ToolTipText = "จุดลง";
                    this.gdTicket.Columns["latitude_Arrival"].ToolTipText = "จุดลง";

                    // These tooltips belong to GdGrvfore, so that grid must have
                    // dateOriginalDeparture, routeOriginalName and BlackListBus columns as well.
                    GdGrvfore.Columns["dateOriginalDeparture"].ToolTipText = "วันเดินทาง";
                    GdGrvfore.Columns["routeOriginalName"].ToolTipText = "สาย";

                    this.gdTicket.Columns["longitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["latitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["longitude_Arrival"].ToolTipText = "จุดลง";
                    this.gdTicket.Columns["latitude_Arrival"].ToolTipText = "จุดลง";

                    GdGrvfore.Columns["dateOriginalDeparture"].ToolTipText = "วันเดินทาง";
                    GdGrvfore.Columns["routeOriginalName"].ToolTipText = "สาย";
                    GdGrvfore.Columns["BlackListBus"].ToolTipText = "อาจถูกยกเลิก";
                }
                else
                {
                    this.gdTicket.Columns["Arrt"].ToolTipText = "จุดลง";
                    // The ลำดับ tooltip depends on the layout: a booking-status legend for
                    // booking_bus, a plain label for odbkc_bd, and a sequence/ticket legend for
                    // every other layout.
                    this.gdTicket.Columns["ลำดับ"].ToolTipText = dtDiplay.TableName == "booking_bus" ? "สถานะใบจอง     1 = ยืนยัน     100 = รอยืนยัน     999 = ผ่านการยืนยัน/ชำระ" : (dtDiplay.TableName == "odbkc_bd" ? "ลำดับ" : "ลำดับ/เลขตั๋ว    T = ยกเลิก  , * = กลับตั๋ว");
                    this.gdTicket.Columns["dateOriginalDeparture"].ToolTipText = "วันเดินทาง";
                    this.gdTicket.Columns["routeOriginalName"].ToolTipText = "สาย";
                    this.gdTicket.Columns["ผู้โดยสาร"].ToolTipText = "ชื่อผู้โดยสาร";
                    this.gdTicket.Columns["หมายเลขรถ"].ToolTipText = "หมายเลขรถ";
                    this.gdTicket.Columns["เวลาทำรายการ"].ToolTipText = "วันเวลาที่ทำรายการ";
                    this.gdTicket.Columns["เบอร์โทร"].ToolTipText = "เบอร์โทรผู้สั่งจอง";
                    this.gdTicket.Columns["Roundtrip"].ToolTipText = "ไป-กลับ";
                    this.gdTicket.Columns["source"].ToolTipText = "แหล่งขาย";

                    this.gdTicket.Columns["DptSt_1"].ToolTipText = "เวลา Call สาย";
                    this.gdTicket.Columns["ArrSt"].ToolTipText = "เวลาถึงปลายทาง";
                    this.gdTicket.Columns["VoucherCode"].ToolTipText = "VoucherCode";
                    this.gdTicket.Columns["CaptainCode"].ToolTipText = "ไอดี Captain/Captain ID";
                    this.gdTicket.Columns["countTicket"].ToolTipText = "จำนวนตั๋ว";
                    this.gdTicket.Columns["DptSt"].ToolTipText = "เวลาขึ้น";
                    this.gdTicket.Columns["CreateDate"].ToolTipText = "วันเวลาที่ทำรายการ";
                    this.gdTicket.Columns["ttel"].ToolTipText = "Traveller Phone";
                    this.gdTicket.Columns["CreateDateSql"].ToolTipText = "Confirm TimeStamp";
                    this.gdTicket.Columns["longitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["latitude_Depart"].ToolTipText = "จุดขึ้น";
                    this.gdTicket.Columns["longitude_Arrival"].ToolTipText = "จุดลง";
                    this.gdTicket.Columns["latitude_Arrival"].ToolTipText = "จุดลง";

                    this.gdTicket.Columns["TicketCode"].ToolTipText = "TicketCode";
                    this.gdTicket.Columns["tcard_name"].ToolTipText = "ประเภทส่วนลด";
                    this.gdTicket.Columns["start_discount"].ToolTipText = "ราคาก่อนลด";
                    this.gdTicket.Columns["end_discount"].ToolTipText = "ราคาหลังลด";

                    this.gdTicket.Columns["CalendarDay"].ToolTipText = "Calendar Day";

                    GdGrvfore.Columns["dateOriginalDeparture"].ToolTipText = "วันเดินทาง";
                    GdGrvfore.Columns["routeOriginalName"].ToolTipText = "สาย";


                    GdGrvfore.Columns["BlackListBus"].ToolTipText = "อาจถูกยกเลิก";
                }

                // remark gets its tooltip on GdGrvfore in both branches.
                GdGrvfore.Columns["remark"].ToolTipText = "หมายเหตุเพิ่มเติม";

                this.gdTicket.Columns["cuser"].Visible = isshow;
                // canCancelTicket is always hidden, whatever the layout or isshow.
                this.gdTicket.Columns["canCancelTicket"].Visible = false;

                if (
                    dtDiplay.TableName == "odbkc_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd"
                    ||
                    dtDiplay.TableName == "odbus_bd_ibus"
                    ||
                    dtDiplay.TableName == "booking_bus"
                    ||
                    dtDiplay.TableName == "odbus_bd_mhenika"
                    ||
                    dtDiplay.TableName == "odbus_bd_ktic"
                    ||
                    dtDiplay.TableName == "odbus_bd_shemis"
                    ||
                    dtDiplay.TableName == "odbus_bd_gzzy"
                    ||
                    dtDiplay.TableName == "odbus_bd_f12go"
                        )
                {
                    // For all recognised names, the seat column is hidden, tcard and ทะเบียน are
                    // shown, and the charge, commission, discount and total columns are hidden.
                    // Their headers are still set so the text is ready if they are shown again.
                    this.gdTicket.Columns["ทะเบียน"].Visible = true;
                    this.gdTicket.Columns["ที่นั่ง"].Visible = false;
                    this.gdTicket.Columns["tcard"].Visible = true;

                    this.gdTicket.Columns["ดอกเบี้ย"].Visible = false;
                    this.gdTicket.Columns["คงแถม"].Visible = false;
                    this.gdTicket.Columns["commission"].Visible = false;
                    this.gdTicket.Columns["wealp"].Visible = false;
                    this.gdTicket.Columns["temoney"].Visible = false;

                    this.gdTicket.Columns["ดอกเบี้ย"].HeaderText = "ค่าดำเนินการ";
                    this.gdTicket.Columns["ผู้โดยสาร"].HeaderText = "ชื่อ-นามสกุล ผู้โดยสาร";
                    this.gdTicket.Columns["ลำดับ"].HeaderText = "ลำดับ";
                    this.gdTicket.Columns["DptSt"].HeaderText = "เวลาขึ้น";
                    if (dtDiplay.TableName == "booking_bus")
                    {
                        this.gdTicket.Columns["tcard_name"].ToolTipText = "ประเภทส่วนลด";

                    }
                    if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbkc_bd" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        // TicketCode, tcard_name, the two discount columns and CalendarDay are
                        // hidden for every name listed, which leaves them as they were only for
                        // odbus_bd_ibus.
                        this.gdTicket.Columns["TicketCode"].Visible = false;
                        this.gdTicket.Columns["tcard_name"].Visible = false;
                        this.gdTicket.Columns["start_discount"].Visible = false;
                        this.gdTicket.Columns["end_discount"].Visible = false;
                        this.gdTicket.Columns["CalendarDay"].Visible = false;
                    }
                }
                // ลำดับ is centred so group labels and numbers line up in the same way.
                this.gdTicket.Columns["ลำดับ"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    this.gdTicket.Columns["หมายเลขรถ"].Width = 80;
                }
                // This lookup is the only one guarded by a Columns.Contains check, so an input
                // without VoucherCode skips it instead of throwing.
                if (dtDiplay.Columns.Contains("VoucherCode"))
                {
                    this.gdTicket.Columns["VoucherCode"].HeaderText = "VoucherCode";
                }

                // These flags name the current layout once. Since the rename, only ftype, fdp and
                // fbus can be true for inputs that went through a grouping branch.
                bool ftype = dtDiplay.TableName == "odbkc_bd";

                bool fdp = dtDiplay.TableName == "booking_bus";

                bool fbus = dtDiplay.TableName == "odbus_bd";

                bool fibus = dtDiplay.TableName == "odbus_bd_ibus";

                bool fmhenika = dtDiplay.TableName == "odbus_bd_mhenika";

                bool fktic = dtDiplay.TableName == "odbus_bd_ktic";

                bool fshemis = dtDiplay.TableName == "odbus_bd_shemis";

                bool fgzzy = dtDiplay.TableName == "odbus_bd_gzzy";

                bool ff12go = dtDiplay.TableName == "odbus_bd_f12go";



                this.GdGrvfore.Visible = true;
                this.GdGrvfore.BringToFront();
                this.label3GrvForo.BackColor = this.panel4.BackColor;
                // label3GrvForo is shown only while the grid has rows.
                if (this.gdTicket.Rows.Count > 0)
                {
                    this.label3GrvForo.Visible = true;
                }
                else
                {
                    this.label3GrvForo.Visible = false;
                }

                // rb_Date is called here with false as its first argument, where the empty-data
                // path above passed true.
                rb_Date(false, false);
                if (ftype || fbus || fibus || fdp || fmhenika || fktic || fshemis || fgzzy || ff12go)
                {
                    // Every recognised layout gets short headers for ลำดับ and สายรถ, and the bus
                    // names listed also shorten หมายเลขรถ.
                    this.gdTicket.Columns["ลำดับ"].HeaderText = "ลำ.";
                    this.gdTicket.Columns["สายรถ"].HeaderText = "รถ";
                    if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        this.gdTicket.Columns["หมายเลขรถ"].HeaderText = "รถ.";

                    }
                }
                if (ftype)
                {
                    // odbkc_bd inputs must have ดอกเบี้ย, comm, คงแถม, wealp and พ/ซ columns, and
                    // dTicketSub's background follows panel4.
                    this.gdTicket.Columns["ดอกเบี้ย"].HeaderText = "ค/ด";
                    this.gdTicket.Columns["comm"].HeaderText = "คอม";
                    this.gdTicket.Columns["คงแถม"].HeaderText = "คงแถม";
                    this.gdTicket.Columns["wealp"].HeaderText = "ส่วนลด";
                    this.gdTicket.Columns["พ/ซ"].HeaderText = "พ/ซ";
                    dTicketSub.BackColor = this.panel4.BackColor;
                }
                if (fdp == true)
                {
                    // Several headers are set twice in this block, and the later value wins: ลำดับ
                    // ends as ลำ., incomeType as ป.ขาย and remark as หหห. booking_bus inputs need
                    // every column named here.
                    this.gdTicket.Columns["Arrt"].HeaderText = "จุด";

                    this.gdTicket.Columns["incomeType"].HeaderText = "ประเภทการขาย";
                    this.gdTicket.Columns["incomeType"].ToolTipText = "ประเภทการขาย";
                    this.gdTicket.Columns["คงแถม"].HeaderText = "ส่วนลด";
                    this.gdTicket.Columns["cardDiscountID"].HeaderText = "หมายเลขบัตร";
                    this.gdTicket.Columns["CreateDate"].HeaderText = "วันเวลาจอง";
                    this.gdTicket.Columns["remark"].HeaderText = "หมายเหตุ";
                    this.gdTicket.Columns["counterCodeBooking"].HeaderText = "ตู้";
                    this.gdTicket.Columns["asvab"].HeaderText = "VIP";
                    this.gdTicket.Columns["cancelticketdate"].HeaderText = "วันที่ยกเลิก";
                    this.gdTicket.Columns["ผู้เข้า"].HeaderText = "+";
                    this.gdTicket.Columns["totalPrice"].HeaderText = "คอม";
                    this.gdTicket.Columns["c_Username"].HeaderText = "แคป";

                    this.gdTicket.Columns["ลำดับ"].HeaderText = "ลำ.";
                    this.gdTicket.Columns["incomeType"].HeaderText = "ป.ขาย";
                    this.gdTicket.Columns["remark"].HeaderText = "หหห";

                }
                if (fbus == true)
                {
                    // odbus_bd inputs need ชาร์จ and positiveValue columns for these two headers.
                    this.gdTicket.Columns["ชาร์จ"].HeaderText = "ค/ด";
                    this.gdTicket.Columns["positiveValue"].HeaderText = "ตย";
                }
                if (dtDiplay.TableName == "odbus_bd_shemis"
                        || dtDiplay.TableName == "odbus_bd_gzzy"
                        || dtDiplay.TableName == "odbus_bd_mhenika"
                        || dtDiplay.TableName == "odbus_bd_ktic"
                        || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    this.gdTicket.Columns["อัพเดทโดย"].HeaderText = "โ/ด";
                }
                if (fdp)
                {
                    // SelectedValue is cast to int, so cbbusn must hold an int value; null or
                    // another type throws into the catch. When the value is above 0, the
                    // bus-number column is hidden and the route header becomes the first row's
                    // route text.
                    if ((int)this.cbbusn.SelectedValue > 0)
                    {
                        this.gdTicket.Columns["หมายเลขรถ"].Visible = false;
                        if (dtDiplay.Rows.Count > 0)
                            this.gdTicket.Columns["สายรถ"].HeaderText = AppShared.SafeString(dtDiplay.Rows[0]["สายรถ"]);
                    }
                    this.gdTicket.Columns["tcard"].Visible = false;
                }

                if (dtDiplay.TableName != "booking_bus" && dtDiplay.TableName != "odbus_bd_ibus" && dtDiplay.TableName != "odbus_bd_mhenika" && dtDiplay.TableName != "odbus_bd_ktic" && dtDiplay.TableName != "odbus_bd_shemis" && dtDiplay.TableName != "odbus_bd_gzzy" && dtDiplay.TableName != "odbus_bd_f12go")
                {
                    // Roundtrip is hidden for odbkc_bd, odbus_bd and any name not excluded here,
                    // overriding the isshow setting above.
                    this.gdTicket.Columns["Roundtrip"].Visible = false;
                }

                if (dtDiplay.TableName != "booking_bus" && dtDiplay.TableName != "odbus_bd_ibus")
                {
                    // VoucherCode stays visible only for booking_bus and odbus_bd_ibus.
                    this.gdTicket.Columns["VoucherCode"].Visible = false;
                }

                if (dtDiplay.TableName != "booking_bus" && dtDiplay.TableName != "odbus_bd" && dtDiplay.TableName != "odbus_bd_ibus")
                {
                    // source stays visible only for booking_bus, odbus_bd and odbus_bd_ibus.
                    this.gdTicket.Columns["source"].Visible = false;
                }

                if (fbus || fibus || fmhenika || fktic || fshemis || fgzzy || ff12go)
                {
                    // CreateDateSql is shown for the bus names listed, which after the rename
                    // means odbus_bd grids.
                    this.gdTicket.Columns["CreateDateSql"].Visible = true;
                    int wcol = 4;
                    // The loop runs four steps in order, j from 0 to 3, one branch per step, and
                    // the break on the last step ends it where the bound would. ลำดับ is shown at
                    // width 70 unless the booking_bus counter-code test holds. wn, ข/ม and พ/ห are
                    // shown at width 70, and ทะเบียน is hidden in favour of rno.
                    for (int j = 0; j < wcol; j++)
                    {
                        if (j <= 0)
                        {
                            if (dtDiplay.TableName == "booking_bus" && (dtDiplay.Rows[0]["counterCodeBooking"].ToString() == "12go" || dtDiplay.Rows[0]["counterCodeBooking"].ToString() == "demo_uat"))
                            {
                                this.gdTicket.Columns["ลำดับ"].Visible = false;
                            }
                            else
                            {
                                this.gdTicket.Columns["ลำดับ"].Visible = true;
                                this.gdTicket.Columns["ลำดับ"].Width = 70;
                            }
                        }
                        if (j == 1)
                        {
                            this.gdTicket.Columns["wn"].Visible = true;
                            this.gdTicket.Columns["wn"].Width = 70;
                            this.gdTicket.Columns["ทะเบียน"].Visible = false;
                        }
                        if (j == 2)
                        {
                            this.gdTicket.Columns["ข/ม"].Visible = true;
                            this.gdTicket.Columns["ข/ม"].Width = 70;
                        }
                        if (j == 3)
                        {
                            this.gdTicket.Columns["พ/ห"].Visible = true;
                            this.gdTicket.Columns["พ/ห"].Width = 70;
                        }

                        if (j == wcol - 1)
                        {
                            break;
                        }
                    }
                    this.gdTicket.Columns["ดอกเบี้ย"].Visible = false;
                    this.gdTicket.Columns["คงแถม"].Visible = false;
                    this.gdTicket.Columns["commission"].Visible = false;
                    this.gdTicket.Columns["wealp"].Visible = false;
                    this.gdTicket.Columns["temoney"].Visible = false;
                    this.gdTicket.Columns["wealp_all"].Visible = false;
                    // Index 53 reads the first row's 54th column by position. If it equals the
                    // literal tested, tcard is hidden, so the input table must have at least 54
                    // columns for this test to run.
                    if (!(this.gdTicket.Columns["tcard"] == null) && AppShared.SafeString(dtDiplay.Rows[0][53]) == "righttime_gds")
                    {
                        this.gdTicket.Columns["tcard"].Visible = false;
                    }
                    if (fibus)
                    {
                        // An ibus grid hides the route column. An odbus_bd grid instead hides the
                        // phone column together with label29, tbslabe and gd.
                        this.gdTicket.Columns["สายรถ"].Visible = false;

                    }
                    else if (fbus)
                    {
                        this.gdTicket.Columns["เบอร์โทร"].Visible = false;
                        this.label29.Visible = false;
                        this.tbslabe.Visible = false;
                        this.gd.Visible = false;

                    }
                }
                if (fdp)
                {
                    // booking_bus always hides the passenger name. Phone, tcard, รหัสใบจอง,
                    // Roundtrip and CaptainCode follow SyteVel.IsDepartData, and cuser needs
                    // IsDepartDataForCuser as well.
                    this.gdTicket.Columns["ผู้โดยสาร"].Visible = false;
                    this.gdTicket.Columns["เบอร์โทร"].Visible = SyteVel.IsDepartData;
                    this.gdTicket.Columns["tcard"].Visible = SyteVel.IsDepartData;
                    this.gdTicket.Columns["รหัสใบจอง"].Visible = SyteVel.IsDepartData;
                    this.gdTicket.Columns["Roundtrip"].Visible = SyteVel.IsDepartData;
                    if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                    {
                        this.gdTicket.Columns["cuser"].Visible = (SyteVel.IsDepartData && SyteVel.IsDepartDataForCuser);
                    }
                    this.gdTicket.Columns["CaptainCode"].Visible = SyteVel.IsDepartData;
                    // IsNotDp overrides the settings just made and hides the point, passenger,
                    // phone, card, booking-code, round-trip, seller and captain columns.
                    if (SyteVel.IsNotDp)
                    {
                        this.gdTicket.Columns["Arrt"].Visible = false;
                        this.gdTicket.Columns["ผู้โดยสาร"].Visible = false;
                        this.gdTicket.Columns["เบอร์โทร"].Visible = false;
                        this.gdTicket.Columns["tcard"].Visible = false;
                        this.gdTicket.Columns["รหัสใบจอง"].Visible = false;
                        this.gdTicket.Columns["Roundtrip"].Visible = false;
                        if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                        {
                            this.gdTicket.Columns["cuser"].Visible = false;
                        }
                        this.gdTicket.Columns["CaptainCode"].Visible = false;
                    }
                }

                // Only the first pass of this loop does anything: it sets lblNotClean's visibility
                // from SyteVel.IsBusLantaHead. The second pass breaks at once.
                for (int j = 0; j < 2; j++)
                {
                    if (j == 0)
                    {
                        this.lblNotClean.Visible = SyteVel.IsBusLantaHead;
                    }
                    if (j == 1)
                    {
                        break;
                    }
                }

                // CreateDate, CreateDateSql and DocumentID always get their own text colours, so
                // every input needs those three columns.
                this.gdTicket.Columns["CreateDate"].DefaultCellStyle.ForeColor = Color.Blue;
                this.gdTicket.Columns["CreateDateSql"].DefaultCellStyle.ForeColor = Color.DeepPink;
                this.gdTicket.Columns["DocumentID"].DefaultCellStyle.ForeColor = Color.Orange;
                if (dtDiplay.TableName == "booking_bus" || dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    // Bus-type grids colour Roundtrip and source blue-violet and VoucherCode
                    // orange.
                    this.gdTicket.Columns["Roundtrip"].DefaultCellStyle.ForeColor = Color.BlueViolet;
                    this.gdTicket.Columns["source"].DefaultCellStyle.ForeColor = Color.BlueViolet;
                    this.gdTicket.Columns["VoucherCode"].DefaultCellStyle.ForeColor = Color.Orange;

                }
                if (dtDiplay.TableName == "odbkc_bd")
                {
                    // The route columns are shown in blue for all recognised layouts, and odbkc_bd
                    // and booking_bus also colour ลำดับ blue.
                    this.gdTicket.Columns["ลำดับ"].DefaultCellStyle.ForeColor = Color.Blue;
                    this.gdTicket.Columns["dpt"].DefaultCellStyle.ForeColor = Color.Blue;

                    this.gdTicket.Columns["Arrt"].DefaultCellStyle.ForeColor = Color.Blue;
                }

                if (dtDiplay.TableName == "odbus_bd" || dtDiplay.TableName == "odbus_bd_ibus" || dtDiplay.TableName == "odbus_bd_ktic" || dtDiplay.TableName == "odbus_bd_mhenika" || dtDiplay.TableName == "odbus_bd_shemis" || dtDiplay.TableName == "odbus_bd_gzzy" || dtDiplay.TableName == "odbus_bd_f12go")
                {
                    this.gdTicket.Columns["dpt"].DefaultCellStyle.ForeColor = Color.Blue;
                    this.gdTicket.Columns["Arrt"].DefaultCellStyle.ForeColor = Color.Blue;
                }

                if (dtDiplay.TableName == "booking_bus")
                {
                    this.gdTicket.Columns["ลำดับ"].DefaultCellStyle.ForeColor = Color.Blue;
                    this.gdTicket.Columns["dpt"].DefaultCellStyle.ForeColor = Color.Blue;
                    this.gdTicket.Columns["Arrt"].DefaultCellStyle.ForeColor = Color.Blue;
                }

                this.gdTicket.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Sorting is turned off for every column. A sort would move label rows away from
                // the passengers under them.
                foreach (DataGridViewColumn dgvc in this.gdTicket.Columns)
                {
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // The search box is hidden only for a booking_bus grid with at most one row.
                this.txtfind.Visible = !(dtDiplay.TableName == "booking_bus") || dtDiplay.Rows.Count > 1;
                this.gdTicket.Refresh();
                return;
            }
            catch (System.Exception ex)
            {
                // Any failure above, such as an absent column name or the cbbusn cast, ends up
                // here. The grid keeps whatever layout was applied before the failure, lbl1 is
                // hidden, and only the message is logged with the method prefix.
                this.lbl1.Visible = false;
                AppShared.SetErrorLog("ITSTiketingDisplay : " + ex.Message);
            }
        }

    }
}
