/*
 * Builds a feedback questionnaire at run time inside splitContainer2.Panel2 from the rows of
 * AppShared.dtAdminQuestions: one panel per question holding its text and up to four radio
 * options, then a footer with two text boxes and two buttons. The Submit button looks up the
 * executive chosen in cmbConductor, stores that executive's full name in cmbConductor.Tag and
 * sends a request to the executive's photo path URL. The Cancel button reads the generated
 * controls back by name and writes one feedback record per question, but only when the comment box
 * text equals the name stored in the Tag. FillExecutives fills cmbConductor with the executives of
 * the location chosen in cmbLocation.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Net;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking: Form
    {
        #region AdminQuestions
        /// <summary>
        /// Creates every questionnaire control and sets the height of pnlAdminQuestions from the
        /// running total yP; it adds AQPanel to Panel2 first, so Panel2 is no longer empty even if
        /// building the questions fails.
        /// </summary>
        private void InitializeAdminQuestions()
        {
            // Dynamic AdminQuestions
            FlowLayoutPanel AQPanel = new FlowLayoutPanel();
            // btnCloseAdminvFeedBack_Click finds AQPanel, Q_Panel, Q_txt, Opt1_rdo to Opt4_rdo,
            // T_Comment and T_BlankField by these name strings, so renaming any of them stops
            // answers from being saved.
            AQPanel.Name = "AQPanel";
            AQPanel.Dock = DockStyle.Fill;
            AQPanel.AutoSize = true;
            AQPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AQPanel.AutoScroll = true;
            this.splitContainer2.Panel2.Controls.Add(AQPanel);
            // yP holds the height pnlAdminQuestions needs. It starts 10 pixels below Panel1 and
            // grows by 15 or 20 for each question's text, 20 for each options row and 20 for the
            // footer.
            int yP = splitContainer2.Panel1.Height + 10;
            try
            {
                int i = 0;
                // The row index i is appended to every control name, so each question's controls
                // get unique names such as Q_txt0 and Opt2_rdo0.
                while (i < AppShared.dtAdminQuestions.Rows.Count)
                {
                    #region FlowLayout Panels
                    FlowLayoutPanel Q_Panel = new FlowLayoutPanel();
                    Q_Panel.Name = "Q_Panel" + i.ToString();
                    Q_Panel.Dock = DockStyle.Top;
                    // Questions of up to 100 characters get a 185-pixel panel and longer ones get
                    // 200. For example, an 80-character question gives 180 + 5 and a 120-character
                    // one gives 195 + 5.
                    Q_Panel.Size = new System.Drawing.Size(AQPanel.Width - 20, ((AppShared.dtAdminQuestions.Rows[i]["AFM_Questions"].ToString().Length <= 100) ? 180 : 195) + 5);
                    AQPanel.Controls.Add(Q_Panel as Control);
                    #endregion
                    #region Question Serial No.
                    Label Q_lbl = new Label();
                    Q_lbl.Name = "Q_lbl" + i.ToString();
                    Q_lbl.ForeColor = lblCaller.ForeColor;
                    Q_lbl.Text = (i + 1).ToString() + ".";
                    Q_lbl.AutoSize = true;
                    Q_Panel.Controls.Add(Q_lbl as Control);
                    #endregion
                    #region Question
                    Label Q_txt = new Label();
                    Q_txt.Name = "Q_txt" + i.ToString();
                    Q_txt.ForeColor = lblCaller.ForeColor;
                    Q_txt.Text = AppShared.dtAdminQuestions.Rows[i]["AFM_Questions"].ToString();
                    // The question's AFM_ID rides in the Tag as text, and the save handler turns
                    // it back into an int with ConvertToInt32.
                    Q_txt.Tag = AppShared.dtAdminQuestions.Rows[i]["AFM_ID"].ToString(); // Question ID
                    Q_txt.AutoSize = true;
                    Q_Panel.Controls.Add(Q_txt as Control);
                    // The 100-character threshold matches the panel height choice above. A long
                    // question gets a 40-pixel-high label and adds 20 to yP; a short one gets 20
                    // pixels and adds 15.
                    if (AppShared.dtAdminQuestions.Rows[i]["AFM_Questions"].ToString().Length > 100)
                    {
                        yP = yP + 20;
                        Q_txt.Size = new System.Drawing.Size(Q_Panel.Width - 10, 40);
                        Q_lbl.Size = new System.Drawing.Size(20, 20);
                    }
                    else
                    {
                        yP = yP + 15;
                        Q_txt.Size = new System.Drawing.Size(Q_Panel.Width - 10, 20);
                        Q_lbl.Size = new System.Drawing.Size(20, 20);
                    }
                    #endregion
                    #region New Line
                    var N_lbl = new Label();
                    N_lbl.Name = "N_lbl" + i.ToString();
                    N_lbl.ForeColor = lblCaller.ForeColor;
                    N_lbl.Text = "";
                    N_lbl.AutoSize = true;
                    N_lbl.Size = new System.Drawing.Size(10, 20);
                    Q_Panel.Controls.Add(N_lbl as Control);
                    #endregion
                    #region Options
                    // All four radio buttons share Q_Panel as their container, so they form one
                    // exclusive group per question. The first one starts checked, which gives
                    // every question a default answer.
                    RadioButton Opt1_rdo = new RadioButton();
                    Opt1_rdo.Name = "Opt1_rdo" + i.ToString();
                    Opt1_rdo.ForeColor = lblCaller.ForeColor;
                    Opt1_rdo.Text = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans1"].ToString();
                    Opt1_rdo.AutoSize = true;
                    Opt1_rdo.Checked = true;
                    // Options with empty answer text are hidden. If AFM_Ans1 is empty, the hidden
                    // first option still starts checked, so the saved answer is empty unless the
                    // user picks another option.
                    Opt1_rdo.Visible = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans1"].ToString() != "" ? true : false;
                    Q_Panel.Controls.Add(Opt1_rdo as Control);

                    RadioButton Opt2_rdo = new RadioButton();
                    Opt2_rdo.Name = "Opt2_rdo" + i.ToString();
                    Opt2_rdo.ForeColor = lblCaller.ForeColor;
                    Opt2_rdo.Text = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans2"].ToString();
                    Opt2_rdo.AutoSize = true;
                    Opt2_rdo.Visible = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans2"].ToString() != "" ? true : false;
                    Q_Panel.Controls.Add(Opt2_rdo as Control);

                    RadioButton Opt3_rdo = new RadioButton();
                    Opt3_rdo.Name = "Opt3_rdo" + i.ToString();
                    Opt3_rdo.ForeColor = lblCaller.ForeColor;
                    Opt3_rdo.Text = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans3"].ToString();
                    Opt3_rdo.AutoSize = true;
                    Opt3_rdo.Visible = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans3"].ToString() != "" ? true : false;
                    Q_Panel.Controls.Add(Opt3_rdo as Control);

                    RadioButton Opt4_rdo = new RadioButton();
                    Opt4_rdo.Name = "Opt4_rdo" + i.ToString();
                    Opt4_rdo.ForeColor = lblCaller.ForeColor;
                    Opt4_rdo.Text = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans4"].ToString();
                    Opt4_rdo.AutoSize = true;
                    Opt4_rdo.Visible = AppShared.dtAdminQuestions.Rows[i]["AFM_Ans4"].ToString() != "" ? true : false;
                    Q_Panel.Controls.Add(Opt4_rdo as Control);
                    // This adds one 20-pixel options row to yP per question, whatever the number
                    // of visible options.
                    yP = yP + 20;
                    #endregion
                    i = i + 1;
                }
                #region Comment
                // The footer is created once, after all questions. Its name does not contain
                // "Q_Panel", so the save loop skips it.
                FlowLayoutPanel F_Panel = new FlowLayoutPanel();
                F_Panel.Name = "F_Panel";
                F_Panel.Dock = DockStyle.Top;
                F_Panel.Size = new System.Drawing.Size(AQPanel.Width - 10, 50);
                AQPanel.Controls.Add(F_Panel as Control);
                var F_Submit = new Button();
                F_Submit.Name = "F_Submit";
                F_Submit.Text = "Submit ";
                // Submit only performs the executive lookup that sets cmbConductor.Tag; it does
                // not store any answers.
                F_Submit.Click += new EventHandler(btnSaveAdminFeedBack_Click);
                F_Panel.Controls.Add(F_Submit as Control);
                var L_Comment = new Label();
                L_Comment.Name = "L_Comment";
                L_Comment.ForeColor = lblCaller.ForeColor;
                L_Comment.Text = "Comment : ";
                L_Comment.AutoSize = true;
                F_Panel.Controls.Add(L_Comment as Control);
                var T_Comment = new TextBox();
                T_Comment.Name = "T_Comment";
                T_Comment.Text = "";
                T_Comment.AutoSize = true;
                // T_Comment is limited to 200 characters. The save handler compares its text with
                // the executive's full name.
                T_Comment.MaxLength = 200;
                F_Panel.Controls.Add(T_Comment as Control);
                var L_BlankField = new Label();
                L_BlankField.Name = "L_BlankField";
                L_BlankField.ForeColor = lblCaller.ForeColor;
                L_BlankField.Text = "Leave Blank : ";
                L_BlankField.AutoSize = true;
                F_Panel.Controls.Add(L_BlankField as Control);
                var T_BlankField = new TextBox();
                T_BlankField.Name = "T_BlankField";
                T_BlankField.Text = "";
                T_BlankField.AutoSize = true;
                // T_BlankField is one pixel wide and accepts a single character. Its text is
                // passed unchanged to every database insert.
                T_BlankField.Width = 1;
                T_BlankField.MaxLength = 1;
                F_Panel.Controls.Add(T_BlankField as Control);
                var F_Cancel = new Button();
                F_Cancel.Name = "F_Cancel";
                F_Cancel.Text = "Cancel";
                // Cancel runs the handler that checks the comment and writes the answers to the
                // database.
                F_Cancel.Click += new EventHandler(btnCloseAdminvFeedBack_Click);
                F_Panel.Controls.Add(F_Cancel as Control);
                yP = yP + 20;
                #endregion
            }
            catch (Exception ex)
            {
                // If building fails partway, the controls already added stay in place and yP keeps
                // its partial total, which is still applied below.
                AppShared.SetErrorLog("Error : FormLoad -->:" + ex);
            }
            // If all Questions Occupy only one span, them show it
            // If more than one span is required then resize.
            if (AppShared.dtAdminQuestions.Rows.Count <= 10) // No of questions.
            {
                // With ten or fewer questions, the panel fits its content. For example, three
                // short questions give Panel1.Height + 10 + 3 × (15 + 20) + 20 = Panel1.Height +
                // 135.
                pnlAdminQuestions.Height = yP;
            }
            else
            {
                // Beyond ten questions, the height is fixed at 410, and AQPanel's AutoScroll lets
                // the user scroll to the rest.
                pnlAdminQuestions.Height = 410;
            }
            pnlAdminQuestions.BringToFront();
        }

        /// <summary>
        /// Rebinds cmbConductor to the executives whose K_LocationID matches cmbLocation's selected
        /// value, showing EM_FullName and returning EM_ID.
        /// </summary>
        private void FillExecutives()
        {
            int iConductorID = AppShared.ConvertToInt32(cmbLocation.SelectedValue);
            try
            {
                // Filtering a copy leaves the DefaultView of the shared
                // AppShared.dtExecutiveMaster unchanged; ToTable then keeps only the matching
                // rows.
                System.Data.DataTable dt = AppShared.dtExecutiveMaster.Copy();
                dt.DefaultView.RowFilter = "K_LocationID = " + iConductorID;
                dt = dt.DefaultView.ToTable();
                // WinForms does not allow Items to be changed while a DataSource is bound, so
                // binding is cleared before either branch.
                cmbConductor.DataSource = null;
                if (dt.Rows.Count > 0)
                {
                    cmbConductor.DisplayMember = "EM_FullName";
                    cmbConductor.ValueMember = "EM_ID";
                    cmbConductor.DataSource = dt;
                }
                else
                {
                    // With no matching executives, a plain text item is shown instead of bound
                    // rows, so it carries no EM_ID value.
                    cmbConductor.Items.Insert(0, "No Executives");
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("table.FillExecutives" + ex.ToString()); ;
            }
        }
        private void btnAdminFeedBack_Click(object sender_, LinkLabelLinkClickedEventArgs e_)
        {
            // Panel2 stays empty until InitializeAdminQuestions adds AQPanel, so later clicks only
            // show the existing panel.
            pnlAdminQuestions.Visible = true;
            // The questions are loaded (GetAdminFbQuestions) and built once a window.
            if (!GetAdminFbQuestions.IsBusy && splitContainer2.Panel2.Controls.Count == 0)
                GetAdminFbQuestions.RunWorkerAsync();
        }
        /// <summary>
        /// Resolves cmbConductor's selected EM_ID to a single executive row. In the code shown,
        /// this is where cmbConductor.Tag gets the name the save handler checks, so Submit has to
        /// run before Cancel.
        /// </summary>
        private void btnSaveAdminFeedBack_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = AppShared.dtExecutiveMaster.Copy();
            dt.DefaultView.RowFilter = "EM_ID = " + cmbConductor.SelectedValue;
            dt = dt.DefaultView.ToTable();
            // Resetting to "Unknown" on every click means a failed lookup also cancels a name
            // found on an earlier click.
            cmbConductor.Tag = "Unknown";
            // A missing ID or duplicate rows both leave the Tag as "Unknown" and skip the web
            // request.
            if (dt.Rows.Count == 1)
            {
                cmbConductor.Tag = dt.Rows[0]["EM_FullName"].ToString();
                string strURL = dt.Rows[0]["EM_UserPhotoPath"].ToString();
                // ServicePointManager settings apply to the whole process, so they also affect
                // other web requests the application makes later.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; // Use TLS 1.2 for security.
                var webClient = new WebClient();
                webClient.Headers.Add("user-agent", "TelsaRio" + AppShared.CurrentTelsaRioAssembly);
                // The second argument is used as the HTTP method with an empty body, and the
                // response is ignored. Any failure is logged and does not leave this
                // handler.
                try
                {
                    var sResult = webClient.UploadString(strURL, "UpdateUserPhotoCount", "");
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("btnSaveAdminFeedBack_Click" + ex.ToString());
                }
            }
        }
        /// <summary>
        /// Saves the answers only when the Tag holds a resolved name and the comment box text
        /// matches it exactly. Otherwise it shows a prompt and moves focus back to cmbLocation.
        /// </summary>
        private void btnCloseAdminvFeedBack_Click(object sender, EventArgs e)
        {
            string sBlankTest = "";
            // Passing true makes Controls.Find search nested containers, so it reaches the text
            // boxes inside F_Panel within AQPanel.
            TextBox txtComment = this.Controls.Find("T_Comment", true).FirstOrDefault() as TextBox;
            TextBox txtBlank = this.Controls.Find("T_BlankField", true).FirstOrDefault() as TextBox;
            sBlankTest = txtBlank.Text.ToString();
            if (cmbConductor.Tag.ToString() != "Unknown")
            {
                // The match is an exact, case-sensitive string comparison, so extra spaces in the
                // comment box cause it to fail.
                if (txtComment.Text.ToString() == cmbConductor.Tag.ToString())
                {
                    foreach (Control c in this.splitContainer2.Panel2.Controls) // Check FlowLayoutPanel
                    {
                        if (c.Name.ToString() == "AQPanel")
                        {
                            foreach (Control y in c.Controls) // Check Question by Panel
                            {
                                // Each matching question panel produces exactly one inserted
                                // record.
                                if (y.Name.Contains("Q_Panel")) // Questions Panel's inside Panel
                                {
                                    // A new property object is created per question, so values
                                    // from one question never carry into the next.
                                    TelsaRio.Class.Properties.Prop_AdminQuestions prop = new TelsaRio.Class.Properties.Prop_AdminQuestions();
                                    foreach (Control z in y.Controls)
                                    {
                                        // The question text and ID come from the label, and each
                                        // option's text comes from its radio button, matched by
                                        // name prefix.
                                        if (z.Name.Contains("Q_txt"))
                                        {
                                            prop.AFM_Questions = z.Text.ToString();
                                            prop.AFM_ID = AppShared.ConvertToInt32(z.Tag.ToString());
                                        }
                                        else if (z.Name.Contains("Opt1_rdo"))
                                        {
                                            prop.AFM_Ans1 = z.Text.ToString();
                                        }
                                        else if (z.Name.Contains("Opt2_rdo"))
                                        {
                                            prop.AFM_Ans2 = z.Text.ToString();
                                        }
                                        else if (z.Name.Contains("Opt3_rdo"))
                                        {
                                            prop.AFM_Ans3 = z.Text.ToString();
                                        }
                                        else if (z.Name.Contains("Opt4_rdo"))
                                        {
                                            prop.AFM_Ans4 = z.Text.ToString();
                                        }
                                        // Because the options are exclusive within the panel, at
                                        // most one is checked, and its text becomes AFM_Answer.
                                        if (z is RadioButton)
                                        {
                                            if (((RadioButton)z).Checked)
                                            {
                                                prop.AFM_Answer = z.Text.ToString();
                                            }
                                        }
                                    }
                                    // Every record gets the EM_ID currently selected in
                                    // cmbConductor, not the ID from the earlier lookup.
                                    prop.EM_ID = AppShared.ConvertToInt32(cmbConductor.SelectedValue);
                                    // Rows are inserted one question at a time in panel order.
                                    // Each insert receives the same blank-field text.
                                    ITSDatabase.InsertUserAdminFeedBack(prop, sBlankTest);
                                }
                            }
                        }
                    }
                    // This message appears after the loop regardless of how many records were
                    // inserted.
                    ZalviRen.Show("Responces saved scussesfully!", "ITS", ZalviRen.MessageIcon.Information);
                    // Hiding the panel keeps its controls, so reopening shows the same answers
                    // without rebuilding them.
                    pnlAdminQuestions.Visible = false;
                    bool focus = cmbFromCity.Focus();
                    return;
                }
            }
            ZalviRen.Show("Please Enter Conductor id Properly!", "ITS", ZalviRen.MessageIcon.Information);
            cmbLocation.Focus();
        }
        #endregion
    }
}
