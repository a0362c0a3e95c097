/*
 * Collects an admin user ID and password, passes both through AppShared.SafeString, and checks
 * them with ITSDatabase.AdminLogin_Verify. Key handlers move focus between the two text boxes and
 * the submit button, and one key in the password box runs the same submit path as a click. On a
 * match, the result is stored in the shared AppShared.dtAdminUserLogin and the form closes.
 * Otherwise a ZalviRen prompt decides between a retry and ending the application.
 */
using System;
using System.Windows.Forms;
using A;

namespace TelsaRio
{
    /// <summary>
    /// Admin sign-in dialog. On success it stores the matched user's rows in
    /// AppShared.dtAdminUserLogin and closes. On failure it either lets the user retry or ends the
    /// application.
    /// </summary>
    public class frmAdminLogin : Form
    {
        /// <summary>
        /// InitializeComponent runs first, so every control already exists when the form is passed
        /// to CodeControlLayout.Place.
        /// </summary>
        public frmAdminLogin()
        {
            InitializeComponent();
            CodeControlLayout.Place(this);
        }

        /// <summary>
        /// One specific key moves focus from the user ID box to the password box. Any other key is
        /// left to the text box.
        /// </summary>
        private void txtLoginUserID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == (Keys)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41198))
            {
                txtLoginPassword.Focus();
            }
        }

        /// <summary>
        /// Two different key codes are tested in turn. The first submits and the second sends focus
        /// back to the user ID box. Any other key falls through untouched.
        /// </summary>
        private void txtLoginPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == (Keys)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41202))
            {
                // Routes the key through the same handler as the button, so both paths verify
                // credentials identically.
                btnSubmitLogin_Click(btnSubmitLogin, new EventArgs());
            }
            else if (e.KeyCode == (Keys)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41206))
            {
                txtLoginUserID.Focus();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing here leaves AppShared.dtAdminUserLogin untouched, so callers cannot treat a
            // closed dialog as a successful sign-in.
            Close();
        }

        /// <summary>
        /// From the submit button, one key returns focus to the password box without submitting.
        /// </summary>
        private void btnSubmitLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == (Keys)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41210))
            {
                txtLoginPassword.Focus();
            }
        }

        /// <summary>
        /// This Load handler is wired in InitializeComponent, so input starts in the user ID box
        /// each time the form opens.
        /// </summary>
        private void AdminLogin_Load(object sender, EventArgs e)
        {
            txtLoginUserID.Focus();
        }

        private void btnSubmitLogin_Click(object sender, EventArgs e)
        {
            // Both fields pass through SafeString before reaching the database query.
            string val = AppShared.SafeString(txtLoginUserID.Text);
            string adminPassPhrase = AppShared.SafeString(txtLoginPassword.Text);
            // The returned table is read for its row count and then copied. Only the success
            // branch disposes it.
            System.Data.DataTable adminUserInfo = ITSDatabase.AdminLogin_Verify(val, adminPassPhrase);

            // Any row count above the shared threshold counts as a successful sign-in. Nothing
            // else in the returned table is checked.
            if (adminUserInfo.Rows.Count > c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41182))
            {
                // Copy before Dispose so the shared table outlives the query result; swapping
                // these two lines would store a disposed table.
                AppShared.dtAdminUserLogin = adminUserInfo.Copy();
                adminUserInfo.Dispose();
                Close();
            }
            else
            {
                // The user's answer to this prompt decides the next step, either a retry or an
                // application exit.
                ZalviRen.DialogResult dialogResult = ZalviRen.Show(
                    c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99067),
                    c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274),
                    (ZalviRen.MessageButtons)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41186),
                    (ZalviRen.MessageDefaultButton)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41190),
                    (ZalviRen.MessageIcon)c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41194)
                );
                if (dialogResult == ZalviRen.DialogResult.Ok)
                {
                    // Only the password is cleared, so the user ID stays for the retry.
                    txtLoginPassword.Text = "";
                    // Focus returns to the user ID box rather than the cleared password box, so
                    // the user can correct the ID before typing the password again.
                    txtLoginUserID.Focus();
                }
                else
                {
                    // Any answer other than OK ends the whole application, not just this dialog.
                    Application.Exit();
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The container is released only when disposing managed resources and it is non-null.
        /// Form's own Dispose still runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All seven controls are configured between SuspendLayout and ResumeLayout, so layout is
        /// computed once. Every Click, KeyDown and Load handler is attached here, so a handler not
        /// wired in this method never fires.
        /// </summary>
        private void InitializeComponent()
        {
            lblLoginUserID = new System.Windows.Forms.Label();
            lblLoginPassword = new System.Windows.Forms.Label();
            txtLoginPassword = new System.Windows.Forms.TextBox();
            txtLoginUserID = new System.Windows.Forms.TextBox();
            btnSubmitLogin = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            lblLoginTitle = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            // lblLoginUserID
            //
            lblLoginUserID.AutoSize = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41214) != 0;
            lblLoginUserID.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9701), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41218), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41222), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41226), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41230));
            lblLoginUserID.ForeColor = System.Drawing.Color.FromArgb(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41234), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41238), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41242), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41246));
            lblLoginUserID.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41250), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41254));
            lblLoginUserID.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(11593);
            lblLoginUserID.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41258), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41262));
            lblLoginUserID.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41266);
            lblLoginUserID.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99209);
            //
            // lblLoginPassword
            //
            lblLoginPassword.AutoSize = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41270) != 0;
            lblLoginPassword.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9701), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41274), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41278), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41282), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41286));
            lblLoginPassword.ForeColor = System.Drawing.Color.FromArgb(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41290), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41294), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41298), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41302));
            lblLoginPassword.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41306), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41310));
            lblLoginPassword.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(11569);
            lblLoginPassword.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41314), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41318));
            lblLoginPassword.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41322);
            lblLoginPassword.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99240);
            //
            // txtLoginPassword
            //
            txtLoginPassword.BackColor = System.Drawing.Color.White;
            txtLoginPassword.BorderStyle = (System.Windows.Forms.BorderStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41326);
            txtLoginPassword.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(8975), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41330), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41334), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41338), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41342));
            txtLoginPassword.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41346), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41350));
            txtLoginPassword.MaxLength = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41354);
            txtLoginPassword.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99273);
            txtLoginPassword.PasswordChar = (char)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41358);
            txtLoginPassword.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41362), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41366));
            txtLoginPassword.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41370);
            txtLoginPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(txtLoginPassword_KeyDown);
            //
            // txtLoginUserID
            //
            txtLoginUserID.BackColor = System.Drawing.Color.White;
            txtLoginUserID.BorderStyle = (System.Windows.Forms.BorderStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41374);
            txtLoginUserID.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(8975), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41378), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41382), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41386), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41390));
            txtLoginUserID.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41394), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41398));
            txtLoginUserID.MaxLength = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41402);
            txtLoginUserID.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99306);
            txtLoginUserID.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41406), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41410));
            txtLoginUserID.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41414);
            txtLoginUserID.KeyDown += new System.Windows.Forms.KeyEventHandler(txtLoginUserID_KeyDown);
            //
            // btnSubmitLogin
            //
            btnSubmitLogin.BackgroundImage = (System.Drawing.Image)A.c180f811748d2a43e4970676aff6885db.login;
            btnSubmitLogin.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41418);
            btnSubmitLogin.FlatStyle = (System.Windows.Forms.FlatStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41422);
            btnSubmitLogin.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9606), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41426), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41430), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41434), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41438));
            btnSubmitLogin.ForeColor = System.Drawing.Color.Gainsboro;
            btnSubmitLogin.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41442), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41446));
            btnSubmitLogin.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99339);
            btnSubmitLogin.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41450), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41454));
            btnSubmitLogin.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41458);
            btnSubmitLogin.TextImageRelation = (System.Windows.Forms.TextImageRelation)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41462);
            btnSubmitLogin.UseVisualStyleBackColor = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41466) != 0;
            btnSubmitLogin.Click += new System.EventHandler(btnSubmitLogin_Click);
            btnSubmitLogin.KeyDown += new System.Windows.Forms.KeyEventHandler(btnSubmitLogin_KeyDown);
            //
            // btnExit
            //
            btnExit.BackColor = System.Drawing.Color.Gainsboro;
            btnExit.BackgroundImage = (System.Drawing.Image)A.c180f811748d2a43e4970676aff6885db.exit;
            btnExit.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41470);
            btnExit.FlatAppearance.BorderSize = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41474);
            btnExit.FlatStyle = (System.Windows.Forms.FlatStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41478);
            btnExit.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9606), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41482), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41486), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41490), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41494));
            btnExit.ForeColor = System.Drawing.Color.Yellow;
            btnExit.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41498), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41502));
            btnExit.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(31544);
            btnExit.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41506), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41510));
            btnExit.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41514);
            btnExit.UseVisualStyleBackColor = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41518) != 0;
            btnExit.Click += new System.EventHandler(btnExit_Click);
            //
            // lblLoginTitle
            //
            lblLoginTitle.Dock = (System.Windows.Forms.DockStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41522);
            lblLoginTitle.Font = CodeControlLayout.HiddenFont(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9701), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41526), (System.Drawing.FontStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41530), (System.Drawing.GraphicsUnit)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41534), (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41538));
            lblLoginTitle.ForeColor = System.Drawing.Color.FromArgb(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41542), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41546), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41550), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41554));
            lblLoginTitle.Location = new System.Drawing.Point(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41558), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41562));
            lblLoginTitle.Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(11453);
            lblLoginTitle.Size = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41566), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41570));
            lblLoginTitle.TabIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41574);
            lblLoginTitle.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99366);
            lblLoginTitle.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41578));
            //
            // frmAdminLogin
            //
            AutoScaleDimensions = new System.Drawing.SizeF(A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41582), A.c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(41586));
            AutoScaleMode = (System.Windows.Forms.AutoScaleMode)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41590);
            BackColor = System.Drawing.Color.FromArgb(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41594), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41598), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41602));
            ClientSize = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41606), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41610));
            Controls.Add(lblLoginTitle);
            Controls.Add(btnExit);
            Controls.Add(btnSubmitLogin);
            Controls.Add(lblLoginUserID);
            Controls.Add(lblLoginPassword);
            Controls.Add(txtLoginPassword);
            Controls.Add(txtLoginUserID);
            FormBorderStyle = (System.Windows.Forms.FormBorderStyle)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41614);
            MaximumSize = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41618), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41622));
            MinimumSize = new System.Drawing.Size(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41626), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41630));
            Name = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99389);
            StartPosition = (System.Windows.Forms.FormStartPosition)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41634);
            Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99366);
            Load += new System.EventHandler(AdminLogin_Load);
            ResumeLayout(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(41638) != 0);
            PerformLayout();
        }

        /// <summary>
        /// This is disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSubmitLogin;
        private System.Windows.Forms.Label lblLoginUserID;
        private System.Windows.Forms.Label lblLoginPassword;
        private System.Windows.Forms.TextBox txtLoginUserID;
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblLoginTitle;

        #endregion Windows Form Designer generated code
    }
}
