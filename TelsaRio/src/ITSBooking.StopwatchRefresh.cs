/*
 * Runs a set of stopwatch-gated housekeeping jobs each time this handler is invoked, and refreshes
 * a date caption. Each block compares one Stopwatch field's elapsed component with a threshold. It
 * then resets that stopwatch and either restarts it or leaves it stopped for another block to
 * start. Some jobs therefore form chains: the desktop-message block restarts the marquee-settings
 * stopwatch, and the process-check block starts the delete-file stopwatch, which in turn restarts
 * the process check. The two helpers at the end reset a stopwatch and either leave it stopped or
 * start it again from zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Management;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Every check reads Elapsed.Minutes or Elapsed.Seconds, which are components of the
        /// TimeSpan, so each threshold is compared with that component alone; 10 minutes 30 seconds
        /// gives Minutes 10 and Seconds 30. Blocks run top to bottom in one call, so a stopwatch
        /// started by an earlier block is seen by a later block in the same call.
        /// </summary>
        void OnFormClosing(object sender, EventArgs e)
        {
            // Rebuilding the date from day, month and year drops any time-of-day part, so the
            // caption depends only on the calendar date.
            int iSelectedDay = dateTimeMini.Day;
            int iSelectedMonth = dateTimeMini.Month;
            int iSelectedYear = dateTimeMini.Year;
            DateTime DTSelected = new DateTime(iSelectedYear, iSelectedMonth, iSelectedDay);


            // The whole prefix, including the default DateTime text, is upper-cased; the label
            // then joins prefix, sort date and day with " # ".
            string iRName = string.Format("Date Mode @ {0}", DTSelected).ToUpper();
            string iSortby = sortbyInMini.ToString("MMM dd, yyyy");
            lCurrentDate.Text = iRName + " # " + "Sort: " + iSortby + " # " + "Day:" + " " + DTSelected.ToString("MMM dd, ddd, yyyy");

            // Fires once the minutes component reaches 10; StartStopWatch resets again, so after
            // these two calls the stopwatch runs from zero before the search is refreshed.
            if (swCounterMain.Elapsed.Minutes >= 10)
            {
                ResetStopWatch(swCounterMain);
                StartStopWatch(swCounterMain);
                OnRefreshMainSearch();
            }
            // Strict greater-than, so this fires when the minutes component reaches 6, not 5; the
            // stopwatch restarts only after the worker call and both XML writers return.
            const int iSaveTimer = 5;
            if (swCounterStyle.Elapsed.Minutes > iSaveTimer)
            {
                bwMarqueeMessage.RunWorkerAsync();
                GenerateCompanyMarqueeXML();
                GenerateITSMarqueeXML();
                ResetStopWatch(swCounterStyle);
                StartStopWatch(swCounterStyle);
            }

            #region "Marquee Background Panel"
            // After a minute the marquee panel is hidden and this stopwatch is left stopped at
            // zero, so this block does nothing more until other code starts it.
            if (swCounterTimerPanel.Elapsed.Minutes >= 1)
            {
                swCounterTimerPanel.Reset();
                swCounterTimerPanel.Stop();
                if (panelMarquee.Visible)
                {
                    panelMarquee.Visible = false;
                }
            }
            #endregion

            #region "Singleton Login from 0 Minimum"

            // Session checks run only when multiple logins are disallowed; the stopwatch restarts
            // from zero after the worker is launched, so the next check comes a minute later.
            if (!AppShared.UserRightsGA.GA_AllowMultipleLogin)
            {
                if (swCounterSessionLogin.Elapsed.Minutes >= 1)
                {
                    swCounterSessionLogin.Reset();
                    swCounterSessionLogin.Stop();
                    //Check User if Login some PC
                    bwCounterSessionLogin.RunWorkerAsync();
                    swCounterSessionLogin.Start();
                }
            }

            #endregion

            // Shared by the next two blocks; with greater-than they fire when the minutes
            // component reaches 2.
            const int iIOMin = 1;
            #region "Marquee IO BROWSER SCALE"
            ///This Process for Displaying Desktop Message
            if (swCounterMarqueeIOFile.Elapsed.Minutes > iIOMin)
            {
                try
                {
                    // Both stopwatches are stopped first and only the success path restarts them,
                    // so a missing key row, another config value, a closed registration or an
                    // exception leaves both stopped.
                    swCounterMarqueeIOFile.Reset();
                    swCounterMarqueeIOFile.Stop();

                    swCounterMarquee.Reset();
                    swCounterMarquee.Stop();

                    bool isFound = false;
                    // A copy is read so the shared table is not touched; only its first row is
                    // checked, and ds is reused below for the registration query.
                    DataTable ds = AppShared.tbl_XMLKey.Copy();
                    if (ds.Rows.Count > 0)
                    {
                        if (AppShared.ConvertToInt32(ds.Rows[0][AppCode.IK_Col_xXML_CONFIG]) == (int)AppCode.NXIK.PA_POPUP_MARQUEE)
                        {
                            string cMarqueeMsg = AppShared.SafeString(ds.Rows[0][AppCode.IK_Col_xXML_FILE]);

                            // Re-reads the current registration row; an IS_CLOSE of 0 is the
                            // condition for showing the message.
                            ds = ITSDatabase.GetDataTable("SELECT * FROM XIK_LOGIN_REGISTRATION WHERE REGISTRATION_ID = " + AppShared.RegistrationID);
                            if (ds.Rows.Count > 0)
                            {
                                if (AppShared.ConvertToInt32(ds.Rows[0]["IS_CLOSE"]) == 0)
                                {
                                    string rCarrier = cMarqueeMsg;
                                    // Each separator-delimited piece of the stored message becomes
                                    // one line of the temp text file, so a message with three
                                    // pieces writes three lines.
                                    string[] InISPNameList = rCarrier.Split(AppCode.IKbar);
                                    if (!Directory.Exists(AppShared.ITSXmlFilePath))
                                    {
                                        DirectoryInfo di = Directory.CreateDirectory(AppShared.ITSXmlFilePath);
                                    }
                                    // The files are created when missing; the StreamWriter blocks
                                    // that follow overwrite any earlier contents anyway.
                                    if (!File.Exists(AppShared.ITSXmlFilePath + "DisplayMSG.bat"))
                                    {
                                        using (FileStream fs = File.Create(AppShared.ITSXmlFilePath + "DisplayMSG.bat"))
                                        {
                                            fs.Close();
                                        }
                                    }
                                    // The batch file is rewritten on every run and holds the
                                    // single line ECHO OFF.
                                    using (StreamWriter w = new StreamWriter(AppShared.ITSXmlFilePath + "DisplayMSG.bat"))
                                    {
                                        w.WriteLine("ECHO OFF");
                                        w.Close();
                                    }
                                    if (!File.Exists(AppShared.ITSXmlFilePath + "DisplayNewMsg_Tmp.txt"))
                                    {
                                        using (FileStream fs = File.Create(AppShared.ITSXmlFilePath + "DisplayNewMsg_Tmp.txt"))
                                        {
                                            fs.Close();
                                        }
                                    }
                                    using (StreamWriter w = new StreamWriter(AppShared.ITSXmlFilePath + "DisplayNewMsg_Tmp.txt"))
                                    {
                                        for (int i = 0; i < InISPNameList.Length; i = i + 1)
                                        {
                                            w.WriteLine(InISPNameList[i]);
                                        }
                                        w.Close();
                                    }
                                    // The batch runs hidden with the message folder as its working
                                    // directory; Process.Start returns without waiting for it.
                                    ProcessStartInfo Psi = new ProcessStartInfo(AppShared.ITSXmlFilePath + "DisplayMSG.bat");
                                    Psi.UseShellExecute = false;
                                    Psi.CreateNoWindow = true;
                                    Psi.RedirectStandardOutput = false;
                                    Psi.RedirectStandardInput = false;
                                    Psi.WindowStyle = ProcessWindowStyle.Hidden;
                                    Psi.WorkingDirectory = AppShared.ITSXmlFilePath;
                                    Process.Start(Psi);

                                    //Reset Counter
                                    swCounterMarquee.Reset();
                                    // Restarting the marquee stopwatch from zero arms the
                                    // marquee-settings block below, which fires when its minutes
                                    // component reaches 2.
                                    swCounterMarquee.Stop();
                                    swCounterMarquee.Start();

                                    isFound = true;
                                }
                            }

                        }
                    }

                    // The IO stopwatch restarts only after a message was written and launched.
                    if (isFound)
                    {
                        swCounterMarqueeIOFile.Reset();
                        swCounterMarqueeIOFile.Stop();
                        swCounterMarqueeIOFile.Start();
                    }
                }
                catch (Exception x)
                {
                    // Errors are logged, and both stopwatches stay stopped in that case.
                    AppShared.SetErrorLog("SEND DESKTOP MESSAGE =======   " + x.ToString());
                }
            }
            #endregion

            #region "Getting Marquee Settings "
            if (swCounterMarquee.Elapsed.Minutes > iIOMin)
            {
                try
                {
                    // Left stopped; only the desktop-message block restarts it, so the stop worker
                    // runs at most once per message shown.
                    swCounterMarquee.Reset();
                    swCounterMarquee.Stop();
                    DataTable ds = new DataTable();
                    ds = ITSDatabase.GetDataTable("SELECT * FROM XIK_LOGIN_REGISTRATION WHERE REGISTRATION_ID = " + AppShared.RegistrationID);
                    if (ds.Rows.Count > 0)
                    {
                        // Only a still-open registration triggers the stop worker; any error in
                        // this block is swallowed.
                        if (AppShared.ConvertToInt32(ds.Rows[0]["IS_CLOSE"]) == 0)
                        {
                            bwStopMarqueeMessage.RunWorkerAsync();
                        }
                    }
                }
                catch
                {
                }
            }
            #endregion

            #region "IE Kill Process  "
            // KillBrowserMIN is compared with the seconds component; the stopwatch is stopped here
            // and, in this file, restarted only by the delete-file block.
            if (swCounterStyleInit.Elapsed.Seconds >= SyteVel.KillBrowserMIN)
            {
                swCounterStyleInit.Reset();
                swCounterStyleInit.Stop();
                // For non-administrators or a setting of zero or less, the delete-file stopwatch
                // is not started here, so this chain stays stopped.
                if (AppShared.UserRightsGA.SiteAccess == AppCode.NXSA.Administrator && SyteVel.KillBrowserMIN > 0)
                {
                    try
                    {
                        string[] rCarrier = SyteVel.KillBrowserList.Split(AppCode.IKbar);
                        Process[] InISPNameList;
                        // isFound starts true and turns false as soon as any listed process is
                        // running; false is what triggers the message and the kill loop.
                        bool isFound = true;

                        // The last piece of the split list is skipped, so the list is expected to
                        // end with a separator.
                        for (int i = 0; i < (rCarrier.Length - 1); i = i + 1)
                        {
                            // Each entry loses its last character, then ".exe" and surrounding
                            // spaces, so "app.exe" plus one trailing character is looked up as
                            // "app"; an empty entry makes Substring throw, which the catch below
                            // logs.
                            InISPNameList = System.Diagnostics.Process.GetProcessesByName(rCarrier[i].Substring(0, rCarrier[i].Length - 1).Replace(".exe", "").Trim());
                            if (InISPNameList.Length > 0)
                            {
                                isFound = false;
                                break;
                            }
                        }

                        if (!isFound)
                        {
                            // Shows an error message naming the current SiteAccess value before
                            // the kills are issued.
                            ZalviRen.Show("USER RIGHTS !  SiteAccess : " + AppShared.UserRightsGA.SiteAccess, AppCode.ITS_Msg_Title_ERROR, ZalviRen.MessageIcon.Error);

                            // Each entry that the check above looked up is passed to TaskKill,
                            // unchanged and including its extension.
                            for (int i = 0; i < (rCarrier.Length - 1) && isFound == false; i = i + 1)
                            {
                                // Empty entries are skipped here.
                                if (AppShared.SafeString(rCarrier[i]) != "")
                                {
                                    ProcessStartInfo Psi = new ProcessStartInfo("TaskKill.exe", "/IM " + rCarrier[i]);
                                    Psi.UseShellExecute = false;
                                    Psi.CreateNoWindow = true;
                                    Psi.RedirectStandardOutput = false;
                                    Psi.RedirectStandardInput = false;
                                    Psi.WindowStyle = ProcessWindowStyle.Hidden;
                                    Psi.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + @"Applications\";
                                    Process.Start(Psi);
                                }
                            }
                        }

                        // Started whether or not anything was killed; it later deletes the temp
                        // message file and re-arms the process check.
                        swCounterDeleteFile.Start();
                    }
                    catch (Exception x)
                    {
                        AppShared.SetErrorLog("DeCTIVE PROCESS =======   " + x.ToString());
                    }
                }
            }
            #endregion

            #region "Delete File  "
            // Fires when the seconds component exceeds SIDTwo; the delete is attempted once and
            // its errors are ignored.
            if (swCounterDeleteFile.Elapsed.Seconds > AppCode.SIDTwo)
            {
                try
                {
                    swCounterDeleteFile.Reset();
                    swCounterDeleteFile.Stop();
                    File.Delete(AppShared.ITSXmlFilePath + "DisplayNewMsg_Tmp.txt");
                }
                catch
                {
                }

                // Outside the try, so the process check is re-armed even if the delete fails; that
                // stopwatch was reset when it fired, so it starts from zero.
                swCounterStyleInit.Start();
            }


            #endregion

            // Once the seconds component passes SIDTwo, the auto-refresh label is hidden and this
            // stopwatch is left stopped.
            if (swCounterRegistrationActive.Elapsed.Seconds > AppCode.SIDTwo)
            {
                swCounterRegistrationActive.Reset();
                swCounterRegistrationActive.Stop();

                // !(true) is false, so this always hides the label.
                lblAutoRefresh.Visible = !(true);
            }
        }

        #region GENERIC ZONE

        /// <summary>
        /// Reset alone already zeroes and stops the stopwatch; the result is zero elapsed and not
        /// running.
        /// </summary>
        void ResetStopWatch(Stopwatch swObject)
        {
            swObject.Reset();
            swObject.Stop();
        }

        /// <summary>
        /// Works as a restart: elapsed drops to zero and timing begins again, whatever the prior
        /// state.
        /// </summary>
        void StartStopWatch(Stopwatch swObject)
        {
            swObject.Reset();
            swObject.Start();
        }

        #endregion
    }

}
