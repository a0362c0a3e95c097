/*
 * Saves the route settings edited on this form in background workers and reports the outcome on
 * the UI thread. The save button shows a wait label, disables the fare tab and starts the
 * route-time worker. That worker copies the route-time grid, writes each row to the database and,
 * when a secret key is set, posts a notice with encrypted credentials to a remote endpoint. The
 * route-fare worker copies the fare grid, checks each row's six fare amounts and bulk-saves the
 * accepted rows, setting the result to false on a rejected row or a failed insert.
 * backgroundWorker_RunWorkerCompleted turns an error, a cancellation or a false result into the
 * failure message.
 */
using TelsaRio.Class.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Runs on a worker thread. Each route-time grid row becomes a route-time matrix record
        /// that is passed to two database calls in turn, and an optional remote notice follows. It
        /// never sets e.Result, so a run that ends without an exception reaches the completion
        /// handler with a null result and counts as a success.
        /// </summary>
        private void backgroundWorkerRouteTime_DoWork(object sender, DoWorkEventArgs e)
        {
            // The starting value is always replaced. The first admin login row supplies the id
            // when such a row exists, and otherwise the branch user id is used.
            int userId = 30000;

            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
            {
                userId = AppShared.ConvertToInt32(
                    AppShared.dtAdminUserLogin.Rows[0]["Admin_User_Id"]
                );
            }
            else
            {
                userId = AppShared.Branch_User_Id;
            }

            try
            {
                // The loop reads a copy of the bound table, so the rows enumerated here are
                // separate from the table the grid shows.
                DataTable routeTable = ((DataTable)grdRouteTime.DataSource).Copy();

                foreach (DataRow row in routeTable.Rows)
                {
                    PROP_RouteTimeMatrix routeTimeMatrix = new PROP_RouteTimeMatrix();
                    routeTimeMatrix.RM_RouteID =
                        AppShared.ConvertToInt32(row["RM_RouteID"]);
                    routeTimeMatrix.RT_RouteTimeID =
                        AppShared.ConvertToInt32(row["RT_RouteTimeID"]);
                    routeTimeMatrix.RTM_RouteTimeMatrixID =
                        AppShared.ConvertToInt32(row["RTM_RouteTimeMatrixID"]);
                    routeTimeMatrix.RTM_FromCityID =
                        AppShared.ConvertToInt32(row["RTM_FromCityID"]);
                    routeTimeMatrix.RTM_ToCityID =
                        AppShared.ConvertToInt32(row["RTM_ToCityID"]);
                    // Every record carries the same user id, chosen once before the loop, and
                    // IsForFare fixed at 1.
                    routeTimeMatrix.CUM_UserID = userId;
                    routeTimeMatrix.IsForFare = 1;
                    routeTimeMatrix.RTM_Hour =
                        AppShared.ConvertToInt32(row["RTM_Hour"]);
                    routeTimeMatrix.RTM_Min =
                        AppShared.ConvertToInt32(row["RTM_Min"]);
                    routeTimeMatrix.RTM_Kilometer =
                        AppShared.ConvertToInt32(row["RTM_Kilometer"]);

                    // Each row is written by these two calls in this order. An exception from
                    // either one ends the loop and goes to the catch below.
                    ITSDatabase.SetRouteTimeMatrixSetting(routeTimeMatrix);
                    ITSDatabase.SetRouteTime_PickupSettingInfo(routeTimeMatrix);
                }

                // The remote notice is sent only when a secret key is set. Otherwise the method
                // ends after the database writes.
                if (AppShared.SecretKey != "")
                {
                    // The user name, the password and the branch code are each encrypted with the
                    // same secret key before they go into the URL.
                    string userName = AppShared.EncryptString(
                        AppShared.CurrentUserName,
                        AppShared.SecretKey
                    );
                    string userPassword = AppShared.EncryptString(
                        AppShared.CurrentUserPassword,
                        AppShared.SecretKey
                    );
                    string branchCode = AppShared.EncryptString(
                        AppShared.Branch_Code,
                        AppShared.SecretKey
                    );

                    // URL-encoding the encrypted values stops characters that are reserved in a
                    // query string, such as '+' or '&', from splitting or corrupting the
                    // parameters.
                    userName = System.Web.HttpUtility.UrlEncode(userName);
                    userPassword = System.Web.HttpUtility.UrlEncode(userPassword);
                    branchCode = System.Web.HttpUtility.UrlEncode(branchCode);

                    // Only the first row's route id and route-time id are sent, so the table must
                    // hold at least one row; with none, Rows[0] throws and the catch logs and
                    // rethrows. Both timestamps use the day, the abbreviated month name, a
                    // four-digit year and a 12-hour clock with an AM/PM marker, joined by hyphens.
                    // The assembly version parameter is left empty.
                    string requestUrl = AppShared.DomainName
                        + "B2CMD/processrequest.php?"
                        + "funname=setroutetimematrixsetting&username="
                        + userName
                        + "&userpwd="
                        + userPassword
                        + "&branchcode="
                        + branchCode
                        + "&companyid="
                        + AppShared.Company_Id_Session
                        + "&registrationid="
                        + AppShared.RegistrationID
                        + "&fromid="
                        + AppShared.ConvertToInt32(routeTable.Rows[0]["RM_RouteID"])
                        + "&timeid="
                        + AppShared.ConvertToInt32(routeTable.Rows[0]["RT_RouteTimeID"])
                        + "&currentdatetime="
                        + DateTime.Now.ToString("dd-MMM-yyyy-hh-mm-ss-tt")
                        + "&serverdatetime="
                        + AppShared.GetServerDateTime.ToString("dd-MMM-yyyy-hh-mm-ss-tt")
                        + "&assemblyversion=";

                    // All parameters travel in the query string, and the POST body sent below is
                    // an empty string.
                    System.Net.WebClient webClient = new System.Net.WebClient();

                    //Adding referer header to submit form
                    webClient.Headers.Add("Referer", "Office_" + AppShared.CurrentTelsaRioAssembly);

                    //Getting data in to variable
                    string response = webClient.UploadString(
                        requestUrl,
                        "POST",
                        ""
                    );
                    // The reply is only written to the console. Its content does not change the
                    // worker's outcome.
                    System.Console.WriteLine(response);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the loop or the web call is logged and passed on to the
                // completion handler.
                AppShared.SetErrorLog("Error : frmSetRouteFare : " + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Runs when the worker finishes. It shows the outcome message, hides the wait label
        /// and re-enables the fare tabs.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e
        )
        {
            // A route-time run that ends without an exception leaves e.Result null, which fails
            // the 'is bool' test and so counts as a success. A fare run reports failure either by
            // throwing, which sets e.Error, or by setting e.Result to false after a rejected row
            // or a failed bulk insert.
            if (e.Error != null || e.Cancelled || (e.Result is bool && !(bool)e.Result))
            {
                ZalviRen.Show(
                    "Route Fare could not be saved.",
                    "Route Setup",
                    ZalviRen.MessageIcon.Error
                );
            }
            else
            {
                ZalviRen.Show(
                    "Route Fare updated successfully.",
                    "Route Setup",
                    ZalviRen.MessageIcon.Information
                );
            }
            // These lines run after either message and undo what btnSave_Click set before it
            // started the worker.
            lblWait.Visible = false;
            tabRouteFare.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The wait label is shown and the fare tabs disabled before the worker
            // starts. The completion handler resets them.
            lblWait.Visible = true;
            tabRouteFare.Enabled = false;
            // RunWorkerAsync throws InvalidOperationException if this worker is still busy from an
            // earlier start.
            backgroundWorkerRouteTime.RunWorkerAsync();
        }

        /// <summary>
        /// Builds a typed table, fills it from the fare grid after validating each row's fares and
        /// saves it in one bulk call. The first rejected row stops the whole save before anything
        /// is inserted, and the result is set to false.
        /// </summary>
        private void backgroundWorkerRouteFare_DoWork(
            object sender,
            DoWorkEventArgs e
        )
        {
            // The column names, order and types here define the rows handed to the bulk insert.
            // The six fare amounts are strings, and the kilometre column is float.
            DataTable fareTable = new DataTable();

            DataColumn companyIdColumn = fareTable.Columns.Add(
                "CM_CompanyID",
                typeof(int)
            );
            DataColumn routeIdColumn = fareTable.Columns.Add(
                "RM_RouteID",
                typeof(int)
            );
            fareTable.Columns.Add("RT_RouteTimeID", typeof(int));
            fareTable.Columns.Add("RTM_RouteTimeMatrixID", typeof(int));
            fareTable.Columns.Add("RTM_FromCityID", typeof(int));
            DataColumn toCityIdColumn = fareTable.Columns.Add(
                "RTM_ToCityID",
                typeof(int)
            );

            DataColumn userIdColumn = fareTable.Columns.Add(
                "CUM_UserID",
                typeof(int)
            );
            DataColumn isForFareColumn = fareTable.Columns.Add(
                "IsForFare",
                typeof(int)
            );
            DataColumn kilometerColumn = fareTable.Columns.Add(
                "RTM_Kilometer",
                typeof(float)
            );
            DataColumn hourColumn = fareTable.Columns.Add(
                "RTM_Hour",
                typeof(int)
            );
            DataColumn minColumn = fareTable.Columns.Add(
                "RTM_Min",
                typeof(int)
            );
            DataColumn acSeatColumn =
                fareTable.Columns.Add(
                    "RTM_AcSeat",
                    typeof(string)
                );
            fareTable.Columns.Add("RTM_AcSLP", typeof(string));
            fareTable.Columns.Add("RTM_AcSlmb", typeof(string));
            fareTable.Columns.Add("RTM_NonAcSeat", typeof(string));
            fareTable.Columns.Add("RTM_NonAcSLP", typeof(string));
            fareTable.Columns.Add("RTM_NonAcSlmb", typeof(string));
            DataColumn isActiveColumn = fareTable.Columns.Add(
                "RTM_IsActive",
                typeof(int)
            );
            DataColumn isApiB2CColumn =
                fareTable.Columns.Add(
                    "RTM_IsAPIB2C",
                    typeof(int)
                );
            DataColumn clientIpColumn =
                fareTable.Columns.Add(
                    "RTM_ClientIP",
                    typeof(string)
                );

            // This flag holds only the latest row's check. Because the loop leaves on the first
            // false, every row is valid by the time the bulk insert runs.
            bool isFareValid = false;
            int userId = 30000;

            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
            {
                userId = AppShared.ConvertToInt32(
                    AppShared.dtAdminUserLogin.Rows[0][
                        "Admin_User_Id"
                    ]
                );
            }
            else
            {
                userId = AppShared.Branch_User_Id;
            }

            try
            {
                // As in the route-time worker, the loop reads a copy of the grid's bound table.
                DataTable sourceTable =
                    ((DataTable)grdFare.DataSource).Copy();

                foreach (
                    DataRow row in
                        sourceTable.Rows
                )
                {
                    PROP_RouteTimeMatrix routeTimeMatrix =
                        new PROP_RouteTimeMatrix();
                    routeTimeMatrix.RM_RouteID =
                        AppShared.ConvertToInt32(
                            row["RM_RouteID"]
                        );
                    routeTimeMatrix.RT_RouteTimeID =
                        AppShared.ConvertToInt32(
                            row["RT_RouteTimeID"]
                        );
                    routeTimeMatrix.RTM_RouteTimeMatrixID =
                        AppShared.ConvertToInt32(
                            row[
                                "RTM_RouteTimeMatrixID"
                            ]
                        );
                    routeTimeMatrix.RTM_FromCityID = AppShared.ConvertToInt32(
                        row["RTM_FromCityID"]
                    );
                    routeTimeMatrix.RTM_ToCityID = AppShared.ConvertToInt32(
                        row["RTM_ToCityID"]
                    );
                    routeTimeMatrix.CUM_UserID = userId;
                    routeTimeMatrix.IsForFare = 1;
                    // Fare amounts stay strings in the record and in the table. SafeString reads
                    // each cell, and the amounts are converted to integers only for the validation
                    // call.
                    routeTimeMatrix.RTM_AcSeat = AppShared.SafeString(
                        row["RTM_AcSeat"]
                    );
                    routeTimeMatrix.RTM_AcSLP = AppShared.SafeString(
                        row["RTM_AcSLP"]
                    );
                    routeTimeMatrix.RTM_AcSlmb = AppShared.SafeString(
                        row["RTM_AcSlmb"]
                    );
                    routeTimeMatrix.RTM_NonAcSeat = AppShared.SafeString(
                        row["RTM_NonAcSeat"]
                    );
                    routeTimeMatrix.RTM_NonAcSLP = AppShared.SafeString(
                        row["RTM_NonAcSLP"]
                    );
                    routeTimeMatrix.RTM_NonAcSlmb = AppShared.SafeString(
                        row["RTM_NonAcSlmb"]
                    );
                    routeTimeMatrix.RTM_IsActive = AppShared.ConvertToInt32(
                        row["RTM_IsActive"]
                    );
                    routeTimeMatrix.RTM_IsAPIB2C = AppShared.ConvertToInt32(
                        row["RTM_IsAPIB2C"]
                    );

                    // All six fares, converted to integers, go to ValidateFareValue. Its boolean
                    // alone decides whether the row is kept.
                    isFareValid = ValidateFareValue(
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_AcSeat
                        ),
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_AcSLP
                        ),
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_AcSlmb
                        ),
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_NonAcSeat
                        ),
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_NonAcSLP
                        ),
                        AppShared.ConvertToInt32(
                            routeTimeMatrix.RTM_NonAcSlmb
                        )
                    );
                    if (isFareValid)
                    {
                        DataRow newRow = fareTable.NewRow();
                        // The company id in each row comes from the form's booking variables,
                        // while the bulk call below is given Company_Id_Session.
                        newRow["CM_CompanyID"] =
                            objBookingVars.CM_CompanyID;
                        newRow[
                            "RM_RouteID"
                        ] = routeTimeMatrix.RM_RouteID;
                        newRow["RT_RouteTimeID"] =
                            routeTimeMatrix.RT_RouteTimeID;
                        newRow[
                            "RTM_RouteTimeMatrixID"
                        ] = routeTimeMatrix.RTM_RouteTimeMatrixID;
                        newRow["RTM_FromCityID"] =
                            routeTimeMatrix.RTM_FromCityID;
                        newRow["RTM_ToCityID"] =
                            routeTimeMatrix.RTM_ToCityID;
                        newRow["CUM_UserID"] =
                            routeTimeMatrix.CUM_UserID;
                        newRow["IsForFare"] =
                            routeTimeMatrix.IsForFare;

                        //CODE FOR ROUTE KM - HR - MIN
                        if (routeTimeMatrix.IsForFare == 0)
                        {
                            newRow[
                                "RTM_Kilometer"
                            ] = routeTimeMatrix.RTM_Kilometer;
                            newRow["RTM_Hour"] =
                                routeTimeMatrix.RTM_Hour;
                            newRow["RTM_Min"] =
                                routeTimeMatrix.RTM_Min;
                        }
                        else
                        {
                            // IsForFare was set to 1 above, so this branch is taken. Kilometre,
                            // hour and minute are stored as zero, and the fare worker saves no
                            // distance or travel time.
                            newRow["RTM_Kilometer"] = 0;
                            newRow["RTM_Hour"] = 0;
                            newRow["RTM_Min"] = 0;
                        }
                        //CODE FOR ROUTE KM - HR - MIN

                        //CODE FOR ROUTE FARE
                        newRow["RTM_AcSeat"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_AcSeat
                                : "";
                        newRow["RTM_AcSLP"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_AcSLP
                                : "";
                        newRow["RTM_AcSlmb"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_AcSlmb
                                : "";
                        newRow["RTM_NonAcSeat"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_NonAcSeat
                                : "";
                        newRow["RTM_NonAcSLP"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_NonAcSLP
                                : "";
                        newRow["RTM_NonAcSlmb"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_NonAcSlmb
                                : "";
                        // With IsForFare at 1, each of these ternaries takes its first branch. The
                        // grid's fares, active flag and B2C flag are therefore stored as they were
                        // read.
                        newRow["RTM_IsActive"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_IsActive
                                : 1;
                        newRow["RTM_IsAPIB2C"] =
                            routeTimeMatrix.IsForFare == 1
                                ? routeTimeMatrix.RTM_IsAPIB2C
                                : 0;
                        // The client field joins the live IP and the registration id with ' | '
                        // between them.
                        newRow["RTM_ClientIP"] =
                            AppShared.LiveIP +
                            " | " +
                            AppShared.RegistrationID;
                        //CODE FOR ROUTE FARE

                        fareTable.Rows.Add(newRow);
                    }
                    else
                    {
                        // The first invalid row sets a false result and returns at once. Rows
                        // accepted before it are not saved either, and the completion handler
                        // shows the failure message.
                        e.Result = false;
                        return;
                    }
                }

                // Bulk-saves every collected row (table type RouteTimeMatrix) through
                // SetRouteTimeMatrixSettingBulk, keyed on the from-city and to-city pair.
                bool isInserted = ITSDatabase.BulkInsertData(
                        fareTable,
                        "RouteTimeMatrix",
                        "SetRouteTimeMatrixSettingBulk",
                        0,
                        AppShared.Company_Id_Session
                    );
                // The bulk call's boolean becomes the worker result, and false leads to the
                // failure message.
                e.Result = isInserted;

                // Clearing and disposing the table happen only after the insert. An exception or
                // the early return skips them.
                fareTable.Rows.Clear();
                fareTable.Dispose();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error : frmSetRouteFare : " + ex.ToString());
                // After the error is logged, rethrowing ends the run with e.Error set, in the same
                // way as the route-time worker.
                throw;
            }
        }
    }
}
