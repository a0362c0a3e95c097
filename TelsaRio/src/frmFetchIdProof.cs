/*
 * Collects an ID proof for each seat in AppShared.journeySeats1, one row per seat made of a seat
 * label, a proof-type combo and a proof-number text box. The constructor builds the rows through
 * seatpass (empty rows) or Toggle_Seats (rows prefilled from AppShared.idps). Each row's controls
 * are named by row index, and btnOk_Click finds them again by those names, checks every row and
 * writes the joined result to AppShared.IDProofString. It then clears journeySeats1 and idps.
 * SetTheme runs on Load, after the rows exist, and recolours only the designer-made controls.
 */
using TelsaRio.Class.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Rows are added at run time below the header labels, and the form grows to hold them above
    /// the bottom-docked button panel.
    /// </summary>
    public class frmFetchIdProof : Form
    {
        private IContainer components = null;
        private Label label3;
        private Label label1;
        private Label label2;
        private Label label8;
        private Button btnCancel;
        private Button btnOk;
        private Panel panel1;
        /// <summary>
        /// Replaced in the constructor by the caller's object; only IDPRoofID and SeatNo are read,
        /// and only to choose which row builder runs.
        /// </summary>
        private prop_DIProof DI = new prop_DIProof();

        /// <summary>
        /// Rows are built here, before Load fires, so SetTheme later sees the final set of
        /// controls. Each switch tests a constant, so the first branch always runs seatpass and the
        /// second always runs Toggle_Seats.
        /// </summary>
        public frmFetchIdProof(ref prop_DIProof IDP)
        {
            InitializeComponent();
            DI = IDP;
            // Matches when IDPRoofID is exactly "" or SeatNo is null; a null IDPRoofID does not
            // equal "" and falls through to the next test.
            if (DI.IDPRoofID == "" || DI.SeatNo == null)
            {
                switch (AppShared.TransactionType.FIND)
                {
                    case AppShared.TransactionType.FIND:
                        seatpass();
                        break;

                    case AppShared.TransactionType.Book:
                        Toggle_Seats();
                        break;
                }
            }
            else if (DI.SeatNo != "" || DI.SeatNo == null)
            {
                // This branch is reached only with SeatNo non-null and IDPRoofID not "", so the
                // test reduces to SeatNo != "". When SeatNo is "", no builder runs and the form
                // shows only headers and buttons.
                switch (AppShared.TransactionType.Book)
                {
                    case AppShared.TransactionType.FIND:
                        seatpass();
                        break;

                    case AppShared.TransactionType.Book:
                        Toggle_Seats();
                        break;
                }
            }
        }

        /// <summary>
        /// Turns a hex colour string into a Color, and gives Color.Black when the input is empty or
        /// fails to parse.
        /// </summary>
        private Color HexReader(string HexColor)
        {
            ColorConverter ccr = new ColorConverter();
            Color clr = Color.Black;
            try
            {
                // SafeString guards the empty case, so an empty or missing value skips parsing and
                // returns the Black default.
                if (AppShared.SafeString(HexColor) != "")
                {
                    // Every '#' is stripped and one is put back, so "015518", "#015518" and
                    // "##015518" all reach the converter as "#015518".
                    HexColor = HexColor.Replace(@"#", "");
                    clr = (Color)ccr.ConvertFromString("#" + HexColor);
                }
            }
            catch (Exception ex) { AppShared.SetErrorLog("[frmFetchIdProof.HexReader] " + ex.ToString()); }
            return clr;
        }

        private void frmFetchIdProof_Load(object sender, EventArgs e)
        {
            // Runs after the constructor has built the rows, but SetTheme does not touch the
            // run-time labels, so they keep the Yellow they were created with.
            SetTheme();
        }

        #region Set-Theme

        /// <summary>
        /// Each branch picks the form back colour, the colour of label8's text and the OK button
        /// colours for the current ThemeID. Silver and the other listed themes share one branch.
        /// </summary>
        private void SetTheme()
        {
            if (SyteVel.ThemeID == (int)AppShared.Theme.Default)
            {
                this.BackColor = HexReader("#015518");
                label8.ForeColor = Color.Yellow;
                btnOk.BackColor = AppShared.SearchBackColor;
                btnOk.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == (int)AppShared.Theme.Orange)
            {
                this.BackColor = HexReader("#ff7700");
                label8.ForeColor = Color.GreenYellow;
                btnOk.BackColor = Color.Black;
                btnOk.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == (int)AppShared.Theme.Pink)
            {
                this.BackColor = HexReader("#b8266d");
                label8.ForeColor = Color.Yellow;
                btnOk.BackColor = AppShared.SearchBackColor;
                btnOk.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == (int)AppShared.Theme.Gold)
            {
                this.BackColor = AppShared.SearchBackColor;
                label8.ForeColor = HexReader("#3C3C3C");
                btnOk.BackColor = AppShared.SearchBackColor;
                btnOk.ForeColor = Color.Black;
            }
            else if (SyteVel.ThemeID == (int)AppShared.Theme.Silver ||
               SyteVel.ThemeID == (int)AppShared.Theme.ChampagneGold ||
               SyteVel.ThemeID == (int)AppShared.Theme.RoseGold ||
               SyteVel.ThemeID == (int)AppShared.Theme.RoyalGold ||
               SyteVel.ThemeID == (int)AppShared.Theme.ConfidenceBlue ||
               SyteVel.ThemeID == (int)AppShared.Theme.SliverTrio)
            {
                this.BackColor = AppShared.SearchBackColor;
                label8.ForeColor = HexReader("#3C3C3C");
                btnOk.BackColor = AppShared.SearchBackColor;
                btnOk.ForeColor = Color.White;
            }
            // The copies run after every branch, so Cancel and the other headers always match OK
            // and label8. With an unlisted ThemeID they copy the designer defaults.
            btnCancel.BackColor = btnOk.BackColor;
            btnCancel.ForeColor = btnOk.ForeColor;
            label1.ForeColor = label8.ForeColor;
            label2.ForeColor = label8.ForeColor;
            label3.ForeColor = label8.ForeColor;
        }

        #endregion Set-Theme

        #region Pass-Controls

        /// <summary>
        /// Adds one empty row per seat and resizes the form to fit. The row controls are named so
        /// that btnOk_Click can look them up.
        /// </summary>
        public void seatpass()
        {
            string finstringy = "";
            try
            {
                finstringy = AppShared.journeySeats1;
                // Example: "[A1,A2,,A2" loses the '[' and splits into "A1", "A2", "", "A2". Except
                // then drops the empty entry and, as a set operation, the duplicate, which leaves
                // "A1" and "A2" and a count of 2.
                string value = finstringy.Replace(@"[", string.Empty).ToString();
                char[] stringSeparators = { ',' };
                string[] s = value.Split(stringSeparators);
                string[] gfg = s.Except(new List<string>() { "" }).ToArray();
                int count = gfg.Count();
                if (count > 0)
                {
                    // More than 12 seats, or the company setting turned off, returns before any
                    // row is built; with no seats the loop below simply does nothing.
                    if (count > 12 || count == 0 || ITSCompanySetting.OS_IsAskIDProof == false)
                    {
                        return;
                    }
                }

                for (int i = 0; i < count; i += 1)
                {
                    // Each pass sets the height for the row it builds, so the last pass decides
                    // the final size, for example 190 when there are two seats.
                    if (i == 0)
                    {
                        this.Size = new Size(470, 160);
                    }
                    else if (i == 1)
                    {
                        this.Size = new Size(470, 190);
                    }
                    else if (i == 2)
                    {
                        this.Size = new Size(470, 220);
                    }
                    else if (i == 3)
                    {
                        this.Size = new Size(470, 250);
                    }
                    else if (i == 4)
                    {
                        this.Size = new Size(470, 280);
                    }
                    else if (i == 5)
                    {
                        this.Size = new Size(470, 310);
                    }
                    else if (i == 6)
                    {
                        this.Size = new Size(470, 340);
                    }
                    else if (i == 7)
                    {
                        this.Size = new Size(470, 370);
                    }
                    else if (i == 8)
                    {
                        this.Size = new Size(470, 400);
                    }
                    else if (i == 9)
                    {
                        this.Size = new Size(470, 430);
                    }
                    else if (i == 10)
                    {
                        this.Size = new Size(470, 460);
                    }
                    else if (i == 11)
                    {
                        this.Size = new Size(470, 490);
                    }

                    #region label creation

                    Label label = new Label();
                    // The "tx1i", "cb1i" and "tb1i" prefixes plus the row index are the keys
                    // btnOk_Click uses with Controls[...]; renaming them breaks the OK handling.
                    label.Name = "tx1i" + i;
                    // Labels sit 3px lower than the combo and text box of the same row, and each
                    // row is 30px below the one before.
                    label.Location = new Point(26, 18 + i * 30);
                    label.Size = new Size(120, 30);
                    label.Text = gfg[i];
                    label.ForeColor = Color.Yellow;
                    Controls.Add(label);

                    #endregion label creation

                    #region combobox creation

                    ComboBox combobox = new ComboBox();
                    combobox.Name = "cb1i" + i;
                    combobox.Size = new Size(135, 35);
                    combobox.Location = new Point(160, 15 + i * 30);
                    combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Each combo binds to its own copy of the table, so changing one row's
                    // selection does not move the position of the other combos.
                    combobox.DataSource = ITSDatabase.dt_IDProof.Copy();
                    combobox.ValueMember = "id";
                    combobox.DisplayMember = "LicenseName";
                    combobox.FlatStyle = FlatStyle.Flat;
                    // Enter or an arrow key in the combo moves focus on, through tb1_keydown.
                    combobox.KeyDown += new KeyEventHandler(tb1_keydown);
                    Controls.Add(combobox);

                    #endregion combobox creation

                    #region textbox creation

                    TextBox textbox1 = new TextBox();
                    textbox1.Name = "tb1i" + i;
                    textbox1.Location = new Point(300, 15 + i * 30);
                    textbox1.Size = new Size(135, 30);
                    textbox1.KeyPress += new KeyPressEventHandler(tb1_keypress);
                    // Enter or Down in the number box moves to the next tab stop, through
                    // SetFocusNextControl.
                    textbox1.KeyDown += new KeyEventHandler(SetFocusNextControl);
                    textbox1.CharacterCasing = CharacterCasing.Upper;
                    textbox1.MaxLength = 20;
                    textbox1.TextAlign = HorizontalAlignment.Left;
                    Controls.Add(textbox1);

                    #endregion textbox creation

                    #region control font

                    // Runs over every control on the form on every pass, so the header labels also
                    // take this regular 8.5pt font. The buttons sit inside panel1, which matches
                    // none of the checks, so they keep their own fonts.
                    foreach (Control txtctrl in this.Controls)
                    {
                        if (txtctrl is TextBox)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                        else if (txtctrl is ComboBox)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                        else if (txtctrl is Label)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                    }

                    #endregion control font

                    bool myBool = combobox.Focus();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("[Seatpass Control] " + ex.ToString());
            }
        }

        #endregion Pass-Controls

        #region Other-Events

        /// <summary>
        /// Walks the rows by index and builds AppShared.IDProofString. On the first empty field it
        /// shows a message, focuses the field and returns with the form still open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string finstring = "";
                string stringy = "";
                finstring = AppShared.journeySeats1;
                // Here the string is only trimmed, not stripped of '['. Except still removes empty
                // and duplicate entries, as in the builders.
                string value = finstring.Trim().ToString();
                char[] stringSeparators = { ',' };
                string[] s = value.Split(stringSeparators);
                string[] gfg = s.Except(new List<string>() { "" }).ToArray();
                int count = gfg.Count();
                int i = 0;
                // The index advances by 1, so the controls for every row index are read.
                while (i < Convert.ToInt32(count))
                {
                    Label labelseat = (Label)Controls["tx1i" + i];
                    if (labelseat != null)
                    {
                        if (labelseat.Text != "")
                        {
                            // Each row adds its seat text, the combo's SelectedValue (the id
                            // column) and the proof number, every field followed by "||".
                            stringy = stringy + labelseat.Text.ToString().Trim() + "||";
                        }
                        else
                        {
                            MessageBox.Show("Please Select or Ente ID Proof !");
                            bool myBool = labelseat.Focus();
                            return;
                        }
                    }
                    ComboBox comb = (ComboBox)Controls["cb1i" + i];
                    if (comb.SelectedIndex > -1)
                    {
                        stringy += comb.SelectedValue + "||";
                    }
                    else
                    {
                        ZalviRen.Show("Please Select ID Proof Name !", "Message", ZalviRen.MessageIcon.Information);
                        comb.Focus();
                        return;
                    }

                    TextBox textBoxkk = (TextBox)Controls["tb1i" + i];
                    if (!string.IsNullOrEmpty(textBoxkk.Text))
                    {
                        string approval = textBoxkk.Text.Trim();
                        stringy = stringy + approval.Trim() + "||";
                    }
                    else
                    {
                        ZalviRen.Show("Please Enter ID Proof No !", "Message", ZalviRen.MessageIcon.Information);
                        textBoxkk.Focus();
                        return;
                    }
                    // The number step always leaves a trailing "||", so this removes it every
                    // time.
                    if (stringy.EndsWith("||"))
                    {
                        stringy = stringy.Remove(stringy.Length - 2);
                    }

                    // The "]" stays in stringy and separates rows, and only the copy written to
                    // IDProofString drops the last one. Example with two rows:
                    // "A1||3||X123]A2||5||Y9".
                    stringy = stringy + "]";
                    // The shared string is rewritten after every finished row, so after an early
                    // return it holds the rows checked before the one that failed.
                    AppShared.IDProofString = stringy.Remove(stringy.Length - 1);
                    i += 1;
                }

                // Clearing both shared strings means a later open with the same values finds no
                // seats and builds no rows.
                AppShared.idps = "";
                AppShared.journeySeats1 = "";
                this.Close();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("[btnOk_Click.] " + ex.ToString());
            }
        }

        /// <summary>
        /// Either mandatory setting blocks closing. Otherwise the form closes without touching
        /// IDProofString, journeySeats1 or idps.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (ITSCompanySetting.OS_IsIDProofMandatory)
            {
                ZalviRen.Show("Not Allow to Cancel ID Proof !", "Message", ZalviRen.MessageIcon.Warning);
                return;
            }
            else if (ITSCompanySetting.OS_IsCrossStateIDProofMandatory)
            {
                ZalviRen.Show("Not Allow to Cancel ID Proof !", "Message", ZalviRen.MessageIcon.Warning);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Used by the number boxes and both buttons; Enter or Down marks the key handled, whitens
        /// the sender and sends Tab to move to the next tab stop.
        /// </summary>
        public void SetFocusNextControl(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.Enter))
            {
                e.Handled = true;
                ((Control)sender).BackColor = Color.White;
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.Down))
            {
                e.Handled = true;
                // Both buttons are of type Button, so Down leaves their theme colour alone while
                // text boxes are whitened.
                if (sender.GetType() != btnOk.GetType())
                {
                    ((Control)sender).BackColor = Color.White;
                }
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// function to allow only letters, digits and backspace in edit box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tb1_keypress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Any other character, including space, punctuation and the Enter character, is
            // swallowed. Together with upper casing and MaxLength 20, a proof number is at most 20
            // upper-case letters or digits.
            if (Char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == 0x8)
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Used by the row combos.
        /// </summary>
        private void tb1_keydown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                // Up and Down both move forward in tab order, counting only tab stops, looking
                // inside child controls and wrapping past the last control.
                bool value = SelectNextControl((Control)sender, true, false, true, true);
            }
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.Enter))
            {
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
        }

        #endregion Other-Events

        #region Toggle_Seats

        /// <summary>
        /// Builds the same rows as seatpass, with the same names and layout, but presets each combo
        /// and text box from AppShared.idps by row position.
        /// </summary>
        public void Toggle_Seats()
        {
            try
            {
                string finstring = "";

                finstring = AppShared.journeySeats1;

                string value = finstring.Replace(@"[", string.Empty).ToString();

                char[] stringSeparators = { ',' };

                string[] s = value.Split(stringSeparators);

                string[] gfg = s.Except(new List<string>() { "" }).ToArray();
                int count = gfg.Count();
                string idpspasslist = "";
                idpspasslist = AppShared.idps;
                // Example: "[A1,3,X123|A2,5,Y9" becomes "A1,3,X123" and "A2,5,Y9", so entry i is
                // matched to seat i by position, not by seat name.
                string idps = idpspasslist.Replace(@"[", string.Empty).ToString();
                char[] dash = { '|' };
                string[] sels = idps.Split(dash);

                if (count > 0)
                {
                    if (count > 12 || count == 0 || ITSCompanySetting.OS_IsAskIDProof == false)
                    {
                        return;
                    }
                }

                // The index advances by 1. The height steps by 30px for each row built, from 160
                // at i = 0 to 490 at i = 11.
                for (int i = 0; i < count; i += 1)
                {
                    if (i == 0)
                    {
                        this.Size = new Size(470, 160);
                    }
                    else if (i == 1)
                    {
                        this.Size = new Size(470, 190);
                    }
                    else if (i == 2)
                    {
                        this.Size = new Size(470, 220);
                    }
                    else if (i == 3)
                    {
                        this.Size = new Size(470, 250);
                    }
                    else if (i == 4)
                    {
                        this.Size = new Size(470, 280);
                    }
                    else if (i == 5)
                    {
                        this.Size = new Size(470, 310);
                    }
                    else if (i == 6)
                    {
                        this.Size = new Size(470, 340);
                    }
                    else if (i == 7)
                    {
                        this.Size = new Size(470, 370);
                    }
                    else if (i == 8)
                    {
                        this.Size = new Size(470, 400);
                    }
                    else if (i == 9)
                    {
                        this.Size = new Size(470, 430);
                    }
                    else if (i == 10)
                    {
                        this.Size = new Size(470, 460);
                    }
                    else if (i == 11)
                    {
                        this.Size = new Size(470, 490);
                    }

                    #region label creation

                    Label label = new Label();
                    label.Name = "tx1i" + i;
                    label.Text = gfg[i];
                    // The vertical offset is i * 30, which keeps the rows 30px apart.
                    label.Location = new Point(26, 18 + i * 30);
                    label.Size = new Size(120, 30);
                    label.ForeColor = Color.Yellow;
                    Controls.Add(label);

                    #endregion label creation

                    // A row with no matching entry keeps 2 as its proof id and an empty proof
                    // number.
                    int index = 2;

                    string idpstring = "";
                    // Empty entries, such as those produced by "||", also fall back to the
                    // defaults. Each entry needs at least three comma-separated parts; a short
                    // entry or a non-numeric id throws, is logged below, and leaves the remaining
                    // rows unbuilt.
                    if (i < sels.Length && sels[i].ToString() != "")
                    {
                        string value1 = sels[i];
                        char[] seldash = { ',' };
                        string[] idInr = value1.Split(seldash);
                        index = Convert.ToInt32(idInr[1]);
                        idpstring = idInr[2];
                    }

                    #region combobox creation

                    ComboBox combobox = new ComboBox();
                    combobox.Name = "cb1i" + i;
                    combobox.Size = new Size(135, 35);
                    combobox.Location = new Point(160, 15 + i * 30);
                    combobox.DropDownStyle = ComboBoxStyle.DropDownList;

                    DataTable dtidp = ITSDatabase.dt_IDProof.Copy();
                    dtidp.AcceptChanges();
                    combobox.Items.Clear();
                    // A fresh BindingContext gives the combo its own currency manager, so setting
                    // SelectedValue here cannot shift another row's selection.
                    combobox.BindingContext = new BindingContext();
                    combobox.DataSource = dtidp.Copy();
                    combobox.ValueMember = "id";
                    combobox.DisplayMember = "LicenseName";
                    // SelectedValue is compared as text against the id column. If no match
                    // is found, the list keeps whatever selection the binding gave it.
                    combobox.SelectedValue = Convert.ToString(index);
                    combobox.FlatStyle = FlatStyle.Flat;
                    combobox.KeyDown += new KeyEventHandler(tb1_keydown);
                    Controls.Add(combobox);

                    #endregion combobox creation

                    #region textbox creation

                    TextBox textbox1 = new TextBox();
                    textbox1.Name = "tb1i" + i;
                    textbox1.Location = new Point(300, 15 + i * 30);
                    textbox1.Size = new Size(135, 30);
                    // Prefills the proof number; it is still checked by btnOk_Click like a typed
                    // value.
                    textbox1.Text = idpstring.ToString();
                    textbox1.KeyPress += new KeyPressEventHandler(tb1_keypress);
                    textbox1.KeyDown += new KeyEventHandler(SetFocusNextControl);
                    textbox1.CharacterCasing = CharacterCasing.Upper;
                    textbox1.MaxLength = 20;
                    textbox1.TextAlign = HorizontalAlignment.Left;
                    Controls.Add(textbox1);

                    #endregion textbox creation

                    #region control font

                    foreach (Control txtctrl in this.Controls)
                    {
                        if (txtctrl is TextBox)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                        else if (txtctrl is ComboBox)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                        else if (txtctrl is Label)
                        {
                            txtctrl.Font = new Font("Century Gothic", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                    }

                    #endregion control font

                    // Each pass focuses the newest label, so after the loop the last row's label
                    // has the focus request.
                    bool myBool = label.Focus();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("[frmFetchIdProof.Toggle_Seats] " + ex.ToString());
            }
        }

        #endregion Toggle_Seats

        /// <summary>
        /// Disposes the designer container along with the form; the controls added at run time are
        /// in Controls and are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The header labels sit at x 26, 160 and 300, which are the same columns the run-time
        /// labels, combos and text boxes use. The panel docked at the bottom keeps OK and Cancel
        /// below the rows as the form grows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFetchIdProof));
            this.label3 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label8 = new Label();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Top;
            this.label3.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(454, 10);
            this.label3.TabIndex = 3;
            this.label3.Text = "";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Century Gothic", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(26, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(51, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Seat No";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Century Gothic", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(160, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "ID Proof";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Century Gothic", 8.25F, FontStyle.Bold);
            this.label8.Location = new Point(300, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(80, 16);
            this.label8.TabIndex = 2;
            this.label8.Text = "ID Proof No";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new Point(360, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new KeyEventHandler(this.SetFocusNextControl);
            // 
            // btnOk
            // 
            this.btnOk.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new Point(279, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnOk.KeyDown += new KeyEventHandler(this.SetFocusNextControl);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(454, 40);
            this.panel1.TabIndex = 4;
            // 
            // frmFetchIdProof
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(454, 121);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFetchIdProof";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ID Proof";
            this.Load += new EventHandler(this.frmFetchIdProof_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
