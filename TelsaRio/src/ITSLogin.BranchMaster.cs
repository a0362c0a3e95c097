/*
 * Loads and binds the branch list for the login form, and runs the update path behind the
 * forgot-password link. Two background workers fetch the branch dataset for the session company
 * and keep only active rows sorted by name. Their completion handlers call FillBranchMaster, which
 * matches that data against dt_CompanyMaster and binds the result to cboCompanyName. Each rebind
 * sets Is_Combo_Change to false and then back to true, so change handlers can ignore selection
 * events raised by the rebind itself. Key handlers move focus between fields, and the link closes
 * other instances, downloads files if needed, starts the downloaded file and ends this process.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSLogin : Form
    {
        /// <summary>
        /// On Enter, narrows the branch rows to one company and rebinds the combo, then focuses the
        /// password box. On Down, clears _PasswordReset and moves to the branch box.
        /// </summary>
        private void txtUserName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                lblSuccess.Text = "";
                lblError.Text = "";

                // A copy is filtered, so RowFilter and ToTable never alter the shared
                // dt_BranchMaster.
                DataTable dtBranch = dt_BranchMaster.Copy();
                // A selected company id above zero is used directly. Otherwise the id comes from
                // the branch box: if cboBranchName's value is 7, the company row with
                // CompanyMasterId=7 supplies its CM_Id_Pk, say 3, and branches are filtered on
                // CM_Id_Pk=3.
                if (dtBranch.Rows.Count > 0 && AppShared.ConvertToInt32(cboCompanyName.SelectedValue) > 0)
                {
                    dtBranch.DefaultView.RowFilter = " CM_Id_Pk=" + AppShared.ConvertToInt32(cboCompanyName.SelectedValue);
                    dtBranch = dtBranch.DefaultView.ToTable();
                }
                else
                {
                    // If no company row matches, dtBranch stays the full copy, so every active
                    // branch gets bound.
                    DataTable dt = dt_CompanyMaster.Copy();
                    if (dt.Rows.Count > 0)
                    {
                        dt.DefaultView.RowFilter = " CompanyMasterId=" + AppShared.ConvertToInt32(cboBranchName.SelectedValue);
                        dt = dt.DefaultView.ToTable();
                        if (dt.Rows.Count > 0)
                        {
                            dtBranch.DefaultView.RowFilter = " CM_Id_Pk=" + dt.Rows[0]["CM_Id_Pk"];
                            dtBranch = dtBranch.DefaultView.ToTable();
                        }
                    }
                }

                // Assigning DataSource raises selection events, and this flag lets handlers tell
                // them apart from user changes until it is set back below.
                Is_Combo_Change = false;



                cboCompanyName.DataSource = dtBranch;
                cboCompanyName.ValueMember = "CM_Id_Pk";
                cboCompanyName.DisplayMember = "CM_Name";

                txtPassword.Focus();

                Is_Combo_Change = true;

            }
            if (e.KeyCode == Keys.Down)
            {
                _PasswordReset = false;
                cboBranchName.Focus();
            }
        }

        private void lblWelcome_Click(object sender, EventArgs e)
        {
            SendKeys.Send(" ");
            lblError.Text = "";
            lblSuccess.Text = "";
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. Any exception is only logged, and the
        /// completion handler still calls FillBranchMaster with whatever dt_BranchMaster holds.
        /// </summary>
        private void BranchMaster_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                if (worker.CancellationPending)
                {

                    e.Cancel = true;
                }
                ds = ITSDatabase.GenerateBranchMaster(AppShared.Company_Id_Session);

                dt_BranchMaster = ds.Tables["CompanyMaster"].Copy();

                // Filtering and then calling ToTable, and sorting and then calling ToTable again,
                // leaves a table whose rows are physically active-only and in CM_Name order.
                dt_BranchMaster.DefaultView.RowFilter = "CM_Status=1";
                dt_BranchMaster = dt_BranchMaster.DefaultView.ToTable();
                dt_BranchMaster.DefaultView.Sort = "CM_Name";
                dt_BranchMaster = dt_BranchMaster.DefaultView.ToTable();


            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Branch Master download fail" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread, so FillBranchMaster can update controls safely from here.
        /// </summary>
        private void BranchMaster_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FillBranchMaster();
        }

        /// <summary>
        /// Starts _BranchId from the first company row. If the branch box's value matches a
        /// CompanyMasterId, narrows dt to that row's CM_Id_Pk and stores the id and Branch_Name. It
        /// then binds dt, selects its first row, and builds a tooltip.
        /// </summary>
        private void FillBranchMaster()
        {
            try
            {
                _BranchId = 0;
                DataTable dt = dt_CompanyMaster.Copy();
                if (dt.Rows.Count > 0)
                {
                    _BranchId = AppShared.ConvertToInt32(dt.Rows[0]["CM_Id_Pk"]);
                    DataTable dtBranch = dt_CompanyMaster.Copy();
                    if (dtBranch.Rows.Count > 0)
                    {
                        dtBranch.DefaultView.RowFilter = " CompanyMasterId=" + AppShared.ConvertToInt32(cboBranchName.SelectedValue);
                        dtBranch = dtBranch.DefaultView.ToTable();
                        if (dtBranch.Rows.Count > 0)
                        {
                            dt.DefaultView.RowFilter = " CM_Id_Pk=" + dtBranch.Rows[0]["CM_Id_Pk"];
                            dt = dt.DefaultView.ToTable();
                            if (dtBranch.Rows.Count > 0)
                            {
                                _BranchId = AppShared.ConvertToInt32(dt.Rows[0]["CM_Id_Pk"]);
                                AppShared.Branch_Name = AppShared.SafeString(dt.Rows[0]["CM_Name"]);
                            }
                        }
                    }
                }

                // The bind and the SelectedValue assignment below raise events. The handler is
                // instead called once at the end, with the final selection.
                Is_Combo_Change = false;

                cboCompanyName.DataSource = dt;
                cboCompanyName.ValueMember = "CM_Id_Pk";
                cboCompanyName.DisplayMember = "CM_Name";

                Is_Combo_Change = true;

                if (dt.Rows.Count > 0)
                {
                    cboCompanyName.SelectedValue = dt.Rows[0]["CM_Id_Pk"];
                }

                tooltipmessag = "";
                // An empty Is_Cost_Center_Based is turned into "0" before conversion, so a blank
                // value counts as not cost-center based.
                if (AppShared.ConvertToBoolean(dt.Rows[0]["Is_Cost_Center_Based"].ToString() == "" ? "0" : dt.Rows[0]["Is_Cost_Center_Based"].ToString()))
                {
                    tooltipmessag += "Cost Center Based\n";
                }
                // An empty active-branch table adds a prompt to create branches to the tooltip
                // text.
                if (dt_BranchMaster.Rows.Count <= 0)
                {
                    tooltipmessag += "Please Add Branch 'Branch Master' Form\n";
                }
                // The combo is enabled only when the company is cost-center based and at least one
                // active branch exists. Every other case disables it.
                if (AppShared.ConvertToBoolean(dt.Rows[0]["Is_Cost_Center_Based"].ToString() == "" ? "0" : dt.Rows[0]["Is_Cost_Center_Based"].ToString()))
                {
                    if (dt_BranchMaster.Rows.Count > 0)
                    {
                        cboCompanyName.Enabled = true;
                    }
                    else
                    {
                        cboCompanyName.Enabled = false;
                    }
                }
                else
                {
                    cboCompanyName.Enabled = false;
                }
                // The tooltip goes on the label only while the combo is disabled, to explain why
                // it cannot be changed.
                if (!cboCompanyName.Enabled)
                {
                    tooltip2.SetToolTip(lblBranchName, tooltipmessag);
                }

                // Called directly because the rebinding above happened with Is_Combo_Change false.
                cboCompanyName_SelectedIndexChanged(cboCompanyName, new EventArgs());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Branch Name fill fail" + ex.ToString());
            }
        }

        /// <summary>
        /// Does the same download and filtering as BranchMaster_DoWork on a separate worker. Both
        /// completion paths end in FillBranchMaster.
        /// </summary>
        private void BranchMasterBranch_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                ds = ITSDatabase.GenerateBranchMaster(AppShared.Company_Id_Session);

                dt_BranchMaster = ds.Tables["CompanyMaster"].Copy();

                dt_BranchMaster.DefaultView.RowFilter = "CM_Status=1";
                dt_BranchMaster = dt_BranchMaster.DefaultView.ToTable();
                dt_BranchMaster.DefaultView.Sort = "CM_Name";
                dt_BranchMaster = dt_BranchMaster.DefaultView.ToTable();


            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Branch Master download fail" + ex.ToString());
            }
        }

        private void BranchMasterBranch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FillBranchMaster();
        }

        /// <summary>
        /// Enter moves focus on to the login code field, continuing the keyboard-only login
        /// sequence.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtLoginCode.Focus();
            }
        }

        private void lblForgototPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChecktheVersionNo();
        }

        /// <summary>
        /// Builds a local path from DownloadTestExeUrl and DownloadTestExeFileName. When no file
        /// exists there, it downloads a batch file and DownloadableNewFileName into the application
        /// folder. Any exception shows a message ending in ex1.Message.
        /// </summary>
        private void ChecktheVersionNo()
        {
            try
            {
                string testTemp = AppShared.DownloadTestExeUrl + AppShared.DownloadTestExeFileName;
                // Other instances are asked to close first, so they do not keep running alongside
                // the file started below.
                KillProcessByName();
                if (!File.Exists(testTemp))
                {
                    bool a = AppShared.DownloadFile(AppShared.DownloadableNewFileUrl + "OpenFile.bat", (AppDomain.CurrentDomain.BaseDirectory) + "OpenFile.bat");
                   bool b = AppShared.DownloadFile(AppShared.DownloadableNewFileUrl + AppShared.DownloadableNewFileName, (AppDomain.CurrentDomain.BaseDirectory) + AppShared.DownloadableNewFileName);
                }
                // Starts the file in the application folder whether or not a download happened in
                // this call.
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + AppShared.DownloadableNewFileName);
                Application.Exit();
                // The kill after Application.Exit ends the process even if remaining threads or
                // forms would keep it alive.
                Process.GetCurrentProcess().Kill();


            }
            catch (Exception ex1)
            {

                ZalviRen.Show("The remote name could not be resolved: 'quickconnect.to'" + ex1.Message, "Local AutoUpdate", ZalviRen.MessageIcon.Error);

            }
        }
        /// <summary>
        /// Looks up processes by a fixed name and fetches each again by id. If that lookup throws,
        /// for example because the process has exited, it shows the exception and moves on. The
        /// current process is skipped.
        /// </summary>
        private void KillProcessByName()
        {
            Process[] procs = Process.GetProcessesByName("mineVan");
            int nProcesses = procs.Length;

            Process currentprocesse = System.Diagnostics.Process.GetCurrentProcess();
            for (int i = 0; i < nProcesses; i++)
            {

                Process proc;
                try
                {
                    proc = Process.GetProcessById(procs[i].Id);
                }
                catch (Exception e)
                {
                    System.Windows.Forms.DialogResult r = MessageBox.Show(e.ToString());
                    continue;
                }

                if (proc.ProcessName == "mineVan")
                {
                    if (currentprocesse.Id != proc.Id)
                    {
                        // CloseMainWindow only sends a close request that the other process may
                        // ignore. Close releases this Process object's resources and does not end
                        // the process.
                        proc.CloseMainWindow();
                        proc.Close();
                    }
                }
            }
        }
    }
}
