using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;

namespace TelsaRio
{
    public partial class ITSMessage : Form
    {

        /// <summary>
        /// Designer-managed container for the form's components; assigned by InitializeComponent,
        /// which is not shown here.
        /// </summary>
        private IContainer components;
        private string MessageName;
        private int MessageResult;

        public DateTime PaxBirthDate;

        private ZalviRen.MessageButtons CallerMessageButton;
        private ZalviRen.MessageDefaultButton CallerDefaultButton;

        private DataTable TablePax;
        private DataTable TableBirthCert;

        private PictureBox imgIcon;
        private Panel pnlMessage;
        public TextBox txtFocus;
        private Button btnYes;
        private Button btnOk;
        private Button btnCancel;
        public Label lblMessage;
        private Label lblTitle;
        private Button btnRetry;
        private Button btnAbort;
        private CheckBox chkOption;
        private Button btnIgnore;
        private Label label1;
        private Panel pnlPax;
        private TextBox txtInput1;
        private Label label2;
        private TextBox txtInput2;
        private Label label3;
        private TextBox txtInput3;
        private Label label4;
        private Label label5;
        private TextBox txtInput4;
        private Panel pnlInput;
        private Panel pnlOption;
        private RadioButton rdoOption1;
        private Label label6;
        private RadioButton rdoOption2;
        private Panel pnlSelect;
        private ComboBox cboSelect1;
        private Label label7;
        private ComboBox cboSelect2;
        private Label label8;
        private ComboBox cboSelect3;
        private Label label9;
        private TextBox txtInput5;
        private Panel pnlSelect2;
        private ComboBox cboSelect4;
        private ComboBox cboSelect5;
        private Label label10;
        private Label label11;
        private Button btnNo;
        private RadioButton rdoOption3;

#if OUTDUP // this copy sets the buttons from hidden values; the plain copy (ITSMessage.BlacklistForms.cs) is built
        public ITSMessage(string paraMessageName, string messageTitle, ZalviRen.MessageButtons CallerMessageButton, ZalviRen.MessageDefaultButton CallerDefaultButton, ZalviRen.MessageIcon CallerMessageIcon)
        {
            // MessageName is reset before InitializeComponent runs, then overwritten with the
            // caller's name once the controls exist.
            MessageName = String.Empty;
            // Both tables start empty here, so code reading them before a prompt fills them sees
            // zero rows rather than null.
            TablePax = new DataTable();
            TableBirthCert = new DataTable();

            // InitializeComponent must run before any control is touched below; until it runs,
            // lblTitle and the buttons are null and the assignments would throw.
            InitializeComponent();

            lblTitle.Text = messageTitle;
            MessageName = paraMessageName;
            // The parameters share their names with these fields, so "this." is required; without
            // it each parameter would be assigned to itself and the fields would stay at their
            // defaults.
            this.CallerMessageButton = CallerMessageButton;
            this.CallerDefaultButton = CallerDefaultButton;

            //Show/Hide 
            if (this.CallerMessageButton == ZalviRen.MessageButtons.OK || (int)this.CallerMessageButton == ValueTable.Get(221098))
            {
                // Each button's visibility comes from ValueTable.Get(...) != 0, so any nonzero
                // value shows the button and zero hides it.
                btnCancel.Visible = ValueTable.Get(221102) != 0;
                btnOk.Visible = ValueTable.Get(221106) != 0;
                btnNo.Visible = ValueTable.Get(221110) != 0;
                btnYes.Visible = ValueTable.Get(221114) != 0;
                btnRetry.Visible = ValueTable.Get(221118) != 0;
                btnAbort.Visible = ValueTable.Get(221122) != 0;
            }

            // These checks are separate ifs, not an else-if chain, so a button set that matches
            // more than one stored value has the block of each match applied in turn, and the last
            // matching block decides each button's visibility.
            if ((int)this.CallerMessageButton == ValueTable.Get(221126))
            {
                btnCancel.Visible = ValueTable.Get(221130) != 0;
                btnOk.Visible = ValueTable.Get(221134) != 0;
                btnYes.Visible = ValueTable.Get(221138) != 0;
                btnRetry.Visible = ValueTable.Get(221142) != 0;
                btnAbort.Visible = ValueTable.Get(221146) != 0;
                btnNo.Visible = ValueTable.Get(221150) != 0;
            }

            // A button a block does not mention keeps its visibility from the designer or from an
            // earlier matching block.
            if ((int)this.CallerMessageButton == ValueTable.Get(221154))
            {
                btnCancel.Visible = ValueTable.Get(221158) != 0;
                btnOk.Visible = ValueTable.Get(221162) != 0;
                btnRetry.Visible = ValueTable.Get(221166) != 0;
                btnNo.Visible = ValueTable.Get(221170) != 0;
                btnYes.Visible = ValueTable.Get(221174) != 0;
                btnAbort.Visible = ValueTable.Get(221178) != 0;
            }

            // btnIgnore is set only in this block and three later ones; for every other button set
            // it keeps whatever visibility it already had.
            if ((int)this.CallerMessageButton == ValueTable.Get(221182))
            {
                btnIgnore.Visible = ValueTable.Get(221186) != 0;
                btnCancel.Visible = ValueTable.Get(221190) != 0;
                btnOk.Visible = ValueTable.Get(221194) != 0;
                btnRetry.Visible = ValueTable.Get(221198) != 0;
                btnNo.Visible = ValueTable.Get(221202) != 0;
                btnYes.Visible = ValueTable.Get(221206) != 0;
                btnAbort.Visible = ValueTable.Get(221210) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221214))
            {
                btnIgnore.Visible = ValueTable.Get(221218) != 0;
                btnCancel.Visible = ValueTable.Get(221222) != 0;
                btnOk.Visible = ValueTable.Get(221226) != 0;
                btnRetry.Visible = ValueTable.Get(221230) != 0;
                btnYes.Visible = ValueTable.Get(221234) != 0;
                btnAbort.Visible = ValueTable.Get(221238) != 0;
                btnNo.Visible = ValueTable.Get(221242) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221246))
            {
                btnCancel.Visible = ValueTable.Get(221250) != 0;
                btnOk.Visible = ValueTable.Get(221254) != 0;
                btnAbort.Visible = ValueTable.Get(221258) != 0;
                btnYes.Visible = ValueTable.Get(221262) != 0;
                btnRetry.Visible = ValueTable.Get(221266) != 0;
                btnNo.Visible = ValueTable.Get(221270) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221274))
            {
                btnCancel.Visible = ValueTable.Get(221278) != 0;
                btnOk.Visible = ValueTable.Get(221282) != 0;
                btnAbort.Visible = ValueTable.Get(221286) != 0;
                btnYes.Visible = ValueTable.Get(221290) != 0;
                btnRetry.Visible = ValueTable.Get(221294) != 0;
                btnNo.Visible = ValueTable.Get(221298) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221302))
            {
                btnCancel.Visible = ValueTable.Get(221306) != 0;
                btnOk.Visible = ValueTable.Get(221310) != 0;
                btnRetry.Visible = ValueTable.Get(221314) != 0;
                btnYes.Visible = ValueTable.Get(221318) != 0;
                btnAbort.Visible = ValueTable.Get(221322) != 0;
                btnNo.Visible = ValueTable.Get(221326) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221330))
            {
                btnCancel.Visible = ValueTable.Get(221334) != 0;
                btnOk.Visible = ValueTable.Get(221338) != 0;
                btnAbort.Visible = ValueTable.Get(221342) != 0;
                btnYes.Visible = ValueTable.Get(221346) != 0;
                btnRetry.Visible = ValueTable.Get(221350) != 0;
                btnNo.Visible = ValueTable.Get(221354) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221358))
            {
                btnCancel.Visible = ValueTable.Get(221362) != 0;
                btnOk.Visible = ValueTable.Get(221366) != 0;
                btnNo.Visible = ValueTable.Get(221370) != 0;
                btnYes.Visible = ValueTable.Get(221374) != 0;
                btnRetry.Visible = ValueTable.Get(221378) != 0;
                btnAbort.Visible = ValueTable.Get(221382) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221386))
            {
                btnIgnore.Visible = ValueTable.Get(221390) != 0;
                btnCancel.Visible = ValueTable.Get(221394) != 0;
                btnOk.Visible = ValueTable.Get(221398) != 0;
                btnNo.Visible = ValueTable.Get(221402) != 0;
                btnRetry.Visible = ValueTable.Get(221406) != 0;
                btnYes.Visible = ValueTable.Get(221410) != 0;
                btnAbort.Visible = ValueTable.Get(221414) != 0;
            }

            if ((int)this.CallerMessageButton == ValueTable.Get(221418))
            {
                btnCancel.Visible = ValueTable.Get(221422) != 0;
                btnOk.Visible = ValueTable.Get(221426) != 0;
                btnRetry.Visible = ValueTable.Get(221430) != 0;
                btnNo.Visible = ValueTable.Get(221434) != 0;
                btnYes.Visible = ValueTable.Get(221438) != 0;
                btnAbort.Visible = ValueTable.Get(221442) != 0;
            }

            // If no block matches the caller's button set, no visibility is changed, and the form
            // shows its buttons as the designer left them.
            if ((int)this.CallerMessageButton == ValueTable.Get(221446))
            {
                btnIgnore.Visible = ValueTable.Get(221450) != 0;
                btnCancel.Visible = ValueTable.Get(221454) != 0;
                btnOk.Visible = ValueTable.Get(221458) != 0;
                btnRetry.Visible = ValueTable.Get(221462) != 0;
                btnYes.Visible = ValueTable.Get(221466) != 0;
                btnAbort.Visible = ValueTable.Get(221470) != 0;
                btnNo.Visible = ValueTable.Get(221474) != 0;
            }
            // Graphic
            if (CallerMessageIcon == ZalviRen.MessageIcon.Information)
            {
                // As with the buttons, the icon checks are separate ifs, so a later match replaces
                // the image set by an earlier one.
                imgIcon.Image = MessageImage.Information;
            }
            // If no check matches, imgIcon.Image is left as the designer set it.
            if ((int)CallerMessageIcon == ValueTable.Get(221478))
            {
                imgIcon.Image = MessageImage.Exclamation;
            }
            if ((int)CallerMessageIcon == ValueTable.Get(221482))
            {
                imgIcon.Image = MessageImage.Error;
            }

        }
#endif
    }
}
