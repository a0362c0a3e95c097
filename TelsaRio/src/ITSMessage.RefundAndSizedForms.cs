/*
 * Builds the ITSMessage dialog in three ways: a plain form that always records the OK_Cancel
 * button set, a refund form that also fills the refund and remaining-amount labels and shows the
 * refund-by and branch/user panels on request, and a sized form that records a message height,
 * raised when the branch/user panel is shown. Each constructor resets the message name and two
 * DataTables, calls InitializeComponent before touching any control, and then sets the title, the
 * button visibility for the chosen MessageButtons value and the icon image. SelectedRefundType
 * reads the refund-by radio buttons once the user has chosen.
 */
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static TelsaRio.ZalviRen;

namespace TelsaRio
{
    public partial class ITSMessage : Form
    {

        // Fields
        public static string IsDataForm = "";
        /// <summary>
        /// Also static and shared across instances; as an int field it starts at 0 until something
        /// assigns it.
        /// </summary>
        public static int IsBookingType;

        /// <summary>
        /// Plain constructor with no button or default-button parameter: the button set is fixed to
        /// OK_Cancel, and the default-button field is left at its initial value.
        /// </summary>
        public ITSMessage(string paraMessageName, string messageTitle, MessageIcon CallerMessageIcon)
        {
            // The message name and both tables are set before InitializeComponent; the name is
            // overwritten with the caller's value a few lines later.
            this.c620c9d261050b6808cbb4505b8e9f2da = "";
            this.dtBranches = new DataTable();
            this.c92823fa9c65560818936cd6b523e32ac = new DataTable();
            // Every control used below is created by InitializeComponent, so no control may be
            // touched above this call without a NullReferenceException.
            this.InitializeComponent();
            this.cd0dd001748fbdac92ea76c418b885d4f.Text = messageTitle;
            this.c620c9d261050b6808cbb4505b8e9f2da = paraMessageName;
            // Information, Warning and Question select the Information, Exclamation and Error
            // images. Any other MessageIcon value leaves the image the designer set.
            if (CallerMessageIcon == MessageIcon.Information)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Information;
            }
            if (CallerMessageIcon == MessageIcon.Warning)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Exclamation;
            }
            if (CallerMessageIcon == MessageIcon.Question)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Error;
            }
            this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
            this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK_Cancel == MessageButtons.Cancel) || (MessageButtons.OK_Cancel == MessageButtons.OK_Cancel);
            this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK_Cancel != MessageButtons.RetryCancel) && (MessageButtons.OK_Cancel != MessageButtons.AbortRetryIgnore);
            this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
            this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
            // Records OK_Cancel as this dialog's button set, matching the visibility just applied.
            this.c04fe65536e4b853c1befbbf3182ec081 = MessageButtons.OK_Cancel;
            this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK_Cancel == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK_Cancel == MessageButtons.YesNoCancel);
        }

        /// <summary>
        /// Refund constructor. It shows the refund panel, the refund-by panel and the branch/user
        /// panel according to the flags, and fills the refund and remaining-amount labels. Button
        /// visibility follows CallerMessageButton.
        /// </summary>
        public ITSMessage(string paraMessageName, string messageTitle, MessageButtons CallerMessageButton, MessageDefaultButton CallerDefaultButton, MessageIcon CallerMessageIcon, int ShowRefundPnl, string RefundAmount, double TicketAmount, bool ShowRefundBy, bool ShowBranchUserPanel)
        {
            this.c620c9d261050b6808cbb4505b8e9f2da = "";
            this.dtBranches = new DataTable();
            this.c92823fa9c65560818936cd6b523e32ac = new DataTable();
            this.InitializeComponent();
            this.cd0dd001748fbdac92ea76c418b885d4f.Text = messageTitle;
            // AppShared.ConvertToBoolean turns the int flag into the panel's visibility, so
            // callers pass a number here rather than a bool.
            this.panRefund.Visible = AppShared.ConvertToBoolean(ShowRefundPnl);
            this.panRefundBy.Visible = ShowRefundBy;
            // The branch/user panel's visibility comes straight from its own flag. The nested
            // check below assigns the same value again when refund-by is also shown.
            this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = ShowBranchUserPanel;
            if (ShowRefundBy == true)
            {
                if (ShowBranchUserPanel == true)
                {
                    c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = ShowBranchUserPanel;
                }
            }
            // RefundAmount is a string; a null value throws here on ToString. The raw text is kept
            // in both Tag and Text.
            this.lblRefundAmount.Tag = RefundAmount.ToString();
            this.lblRefundAmount.Text = RefundAmount.ToString();
            // Tag holds the ticket amount formatted with "n2", which gives two decimals and, in
            // cultures that group digits, separators. For example, 1250.5 gives "1,250.50" under a
            // comma-grouping culture.
            this.ccc683f2e41650a4dff04a2044b2048f3.Tag = TicketAmount.ToString("n2");
            // Text shows ticket amount minus refund, read back from the Tag. If ConvertToDouble
            // reads both as numbers, a ticket of 500 with a refund of "120" shows "380". The
            // difference uses plain ToString, not "n2".
            this.ccc683f2e41650a4dff04a2044b2048f3.Text = (AppShared.ConvertToDouble(this.ccc683f2e41650a4dff04a2044b2048f3.Tag) - AppShared.ConvertToDouble(RefundAmount)).ToString();
            this.c620c9d261050b6808cbb4505b8e9f2da = paraMessageName;
            // The button set and default button are stored before the checks below, which branch
            // on the stored field rather than on the parameter.
            this.c04fe65536e4b853c1befbbf3182ec081 = CallerMessageButton;
            this.cc1d1d98f1bfeaad5f16edbb4398aadbe = CallerDefaultButton;
            // OK and Abort share one layout. The blocks that follow are separate ifs, not
            // else-ifs; they cannot overlap because each tests a different value. A button set not
            // named in any check leaves every button in its designer state.
            if ((this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK) || (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Abort))
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK == MessageButtons.Cancel) || (MessageButtons.OK == MessageButtons.OK_Cancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK != MessageButtons.RetryCancel) && (MessageButtons.OK != MessageButtons.AbortRetryIgnore);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
            }
            // In this layout c68a5bece2b8150f18236beba10002abf is certainly shown, because the
            // second comparison is OK_Cancel against itself.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK_Cancel)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK_Cancel == MessageButtons.Cancel) || (MessageButtons.OK_Cancel == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK_Cancel != MessageButtons.RetryCancel) && (MessageButtons.OK_Cancel != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK_Cancel == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK_Cancel == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
            }
            // Close and Cancel are the only layouts that also set
            // c7372a733e7c773b9aa9c7200a67299e7, computed as not equal to OK_Close.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Close)
            {
                this.c7372a733e7c773b9aa9c7200a67299e7.Visible = MessageButtons.Close != MessageButtons.OK_Close;
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.Close == MessageButtons.Cancel) || (MessageButtons.Close == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.Close != MessageButtons.RetryCancel) && (MessageButtons.Close != MessageButtons.AbortRetryIgnore);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.Close == MessageButtons.AbortRetryIgnore) || (MessageButtons.Close == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
            }
            // c68a5bece2b8150f18236beba10002abf is certainly visible here, because Cancel ==
            // Cancel is true whatever the other comparison gives.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Cancel)
            {
                this.c7372a733e7c773b9aa9c7200a67299e7.Visible = MessageButtons.Cancel != MessageButtons.OK_Close;
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.Cancel != MessageButtons.YesNo) && (MessageButtons.Cancel != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.Cancel == MessageButtons.Cancel) || (MessageButtons.Cancel == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.Cancel != MessageButtons.RetryCancel) && (MessageButtons.Cancel != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.Cancel == MessageButtons.AbortRetryIgnore) || (MessageButtons.Cancel == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.Cancel != MessageButtons.YesNo) && (MessageButtons.Cancel != MessageButtons.YesNoCancel);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.Cancel != MessageButtons.YesNo) && (MessageButtons.Cancel != MessageButtons.YesNoCancel);
            }
            // OK_Close sets the same six buttons as OK_Cancel but leaves
            // c7372a733e7c773b9aa9c7200a67299e7 untouched.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK_Close)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK_Close != MessageButtons.YesNo) && (MessageButtons.OK_Close != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK_Close == MessageButtons.Cancel) || (MessageButtons.OK_Close == MessageButtons.OK_Cancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK_Close != MessageButtons.YesNo) && (MessageButtons.OK_Close != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK_Close == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK_Close == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK_Close != MessageButtons.RetryCancel) && (MessageButtons.OK_Close != MessageButtons.AbortRetryIgnore);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.OK_Close != MessageButtons.YesNo) && (MessageButtons.OK_Close != MessageButtons.YesNoCancel);
            }
            // For VisitHelp, c68a5bece2b8150f18236beba10002abf uses a single inequality against
            // Cancel instead of the paired test the other layouts use.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.VisitHelp)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.VisitHelp != MessageButtons.YesNo) && (MessageButtons.VisitHelp != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = MessageButtons.VisitHelp != MessageButtons.Cancel;
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.VisitHelp != MessageButtons.YesNo) && (MessageButtons.VisitHelp != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.VisitHelp == MessageButtons.AbortRetryIgnore) || (MessageButtons.VisitHelp == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.VisitHelp != MessageButtons.RetryCancel) && (MessageButtons.VisitHelp != MessageButtons.AbortRetryIgnore);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.VisitHelp != MessageButtons.YesNo) && (MessageButtons.VisitHelp != MessageButtons.YesNoCancel);
            }
            // For YesNo, ce0fd2a9bccb827de775928e749f0af3b, c8cb9d2311e500ad20522af4073eee6ed and
            // c62281c8ddfae03e11a24872de7daf8f1 are certainly hidden, because YesNo != YesNo is
            // false and makes each && false.
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.YesNo)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.YesNo != MessageButtons.YesNo) && (MessageButtons.YesNo != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.YesNo == MessageButtons.Cancel) || (MessageButtons.YesNo == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.YesNo != MessageButtons.RetryCancel) && (MessageButtons.YesNo != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.YesNo == MessageButtons.AbortRetryIgnore) || (MessageButtons.YesNo == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.YesNo != MessageButtons.YesNo) && (MessageButtons.YesNo != MessageButtons.YesNoCancel);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.YesNo != MessageButtons.YesNo) && (MessageButtons.YesNo != MessageButtons.YesNoCancel);
            }
            // The icon is applied after the buttons. As in the plain constructor, Question selects
            // the Error image, and unlisted icons keep the designer image.
            if (CallerMessageIcon == MessageIcon.Information)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Information;
            }
            if (CallerMessageIcon == MessageIcon.Warning)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Exclamation;
            }
            if (CallerMessageIcon == MessageIcon.Question)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Error;
            }
        }

        /// <summary>
        /// Sized constructor. It fills no refund labels, so those keep their designer text. It
        /// stores frmHeight, adjusted for the branch/user panel, in defaultMessageHeight.
        /// </summary>
        public ITSMessage(string paraMessageName, string messageTitle, MessageButtons CallerMessageButton, MessageDefaultButton CallerDefaultButton, MessageIcon CallerMessageIcon, int frmHeight, bool ShowBranchUserPanel)
        {
            this.c620c9d261050b6808cbb4505b8e9f2da = "";
            this.dtBranches = new DataTable();
            this.c92823fa9c65560818936cd6b523e32ac = new DataTable();
            this.InitializeComponent();
            this.cd0dd001748fbdac92ea76c418b885d4f.Text = messageTitle;
            this.c620c9d261050b6808cbb4505b8e9f2da = paraMessageName;
            this.c04fe65536e4b853c1befbbf3182ec081 = CallerMessageButton;
            this.cc1d1d98f1bfeaad5f16edbb4398aadbe = CallerDefaultButton;
            // Showing the branch/user panel adds 50 to the requested height. For example, 200
            // becomes 250 before it is stored, so the form can make room for the panel.
            if (ShowBranchUserPanel == true)
            {
                this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = true;
                frmHeight = frmHeight + 50;
            }
            // The height is stored after the panel adjustment, so defaultMessageHeight already
            // includes the extra 50 when the panel is shown.
            this.defaultMessageHeight = frmHeight;
            // The button blocks mirror the refund constructor's. Outside the Close branch, this
            // constructor never sets c62281c8ddfae03e11a24872de7daf8f1, so that button keeps its
            // designer visibility for the other button sets.
            if ((this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK) || (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Abort))
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK == MessageButtons.Cancel) || (MessageButtons.OK == MessageButtons.OK_Cancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK != MessageButtons.RetryCancel) && (MessageButtons.OK != MessageButtons.AbortRetryIgnore);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK != MessageButtons.YesNo) && (MessageButtons.OK != MessageButtons.YesNoCancel);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK_Cancel)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK_Cancel == MessageButtons.Cancel) || (MessageButtons.OK_Cancel == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK_Cancel != MessageButtons.RetryCancel) && (MessageButtons.OK_Cancel != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK_Cancel == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK_Cancel == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK_Cancel != MessageButtons.YesNo) && (MessageButtons.OK_Cancel != MessageButtons.YesNoCancel);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Close)
            {
                // Close and Cancel again set c7372a733e7c773b9aa9c7200a67299e7 as not equal to
                // OK_Close; the other layouts leave it alone.
                this.c7372a733e7c773b9aa9c7200a67299e7.Visible = MessageButtons.Close != MessageButtons.OK_Close;
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.Close == MessageButtons.Cancel) || (MessageButtons.Close == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.Close != MessageButtons.RetryCancel) && (MessageButtons.Close != MessageButtons.AbortRetryIgnore);
                this.c62281c8ddfae03e11a24872de7daf8f1.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.Close == MessageButtons.AbortRetryIgnore) || (MessageButtons.Close == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.Close != MessageButtons.YesNo) && (MessageButtons.Close != MessageButtons.YesNoCancel);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.Cancel)
            {
                this.c7372a733e7c773b9aa9c7200a67299e7.Visible = MessageButtons.Cancel != MessageButtons.OK_Close;
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.Cancel != MessageButtons.YesNo) && (MessageButtons.Cancel != MessageButtons.YesNoCancel);
                // Certainly true, because Cancel is compared with itself, so
                // c68a5bece2b8150f18236beba10002abf is shown for the Cancel layout.
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.Cancel == MessageButtons.Cancel) || (MessageButtons.Cancel == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.Cancel != MessageButtons.RetryCancel) && (MessageButtons.Cancel != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.Cancel == MessageButtons.AbortRetryIgnore) || (MessageButtons.Cancel == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.Cancel != MessageButtons.YesNo) && (MessageButtons.Cancel != MessageButtons.YesNoCancel);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.OK_Close)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.OK_Close != MessageButtons.YesNo) && (MessageButtons.OK_Close != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.OK_Close == MessageButtons.Cancel) || (MessageButtons.OK_Close == MessageButtons.OK_Cancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.OK_Close != MessageButtons.YesNo) && (MessageButtons.OK_Close != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.OK_Close == MessageButtons.AbortRetryIgnore) || (MessageButtons.OK_Close == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.OK_Close != MessageButtons.RetryCancel) && (MessageButtons.OK_Close != MessageButtons.AbortRetryIgnore);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.VisitHelp)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.VisitHelp != MessageButtons.YesNo) && (MessageButtons.VisitHelp != MessageButtons.YesNoCancel);
                // A single inequality against Cancel decides c68a5bece2b8150f18236beba10002abf for
                // VisitHelp.
                this.c68a5bece2b8150f18236beba10002abf.Visible = MessageButtons.VisitHelp != MessageButtons.Cancel;
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.VisitHelp != MessageButtons.YesNo) && (MessageButtons.VisitHelp != MessageButtons.YesNoCancel);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.VisitHelp == MessageButtons.AbortRetryIgnore) || (MessageButtons.VisitHelp == MessageButtons.YesNoCancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.VisitHelp != MessageButtons.RetryCancel) && (MessageButtons.VisitHelp != MessageButtons.AbortRetryIgnore);
            }
            if (this.c04fe65536e4b853c1befbbf3182ec081 == MessageButtons.YesNo)
            {
                this.ce0fd2a9bccb827de775928e749f0af3b.Visible = (MessageButtons.YesNo != MessageButtons.YesNo) && (MessageButtons.YesNo != MessageButtons.YesNoCancel);
                this.c68a5bece2b8150f18236beba10002abf.Visible = (MessageButtons.YesNo == MessageButtons.Cancel) || (MessageButtons.YesNo == MessageButtons.OK_Cancel);
                this.c7eaa51262858f57943f8bdd129375cef.Visible = (MessageButtons.YesNo != MessageButtons.RetryCancel) && (MessageButtons.YesNo != MessageButtons.AbortRetryIgnore);
                this.c56f90c9f1e958be0d7daf20d1f2f1854.Visible = (MessageButtons.YesNo == MessageButtons.AbortRetryIgnore) || (MessageButtons.YesNo == MessageButtons.YesNoCancel);
                this.c8cb9d2311e500ad20522af4073eee6ed.Visible = (MessageButtons.YesNo != MessageButtons.YesNo) && (MessageButtons.YesNo != MessageButtons.YesNoCancel);
            }
            // Icon mapping matches the other constructors: Information, Exclamation and Error
            // images for Information, Warning and Question.
            if (CallerMessageIcon == MessageIcon.Information)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Information;
            }
            if (CallerMessageIcon == MessageIcon.Warning)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Exclamation;
            }
            if (CallerMessageIcon == MessageIcon.Question)
            {
                this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Image = ITSwRes.Error;
            }
        }

        /// <summary>
        /// Reads the radios in a fixed order: c1cc03be6626a0a7fc56b83d94b9b7b8a gives BookedUser,
        /// otherwise c888a957ae38768ecd41724ef063a7c0a gives OtherUser. Otherwise the result is
        /// MyAccount, including when neither is checked or the refund-by panel was never shown.
        /// </summary>
        public ZalviRen.RefundType SelectedRefundType
        {
            get
            {
                // The refund-by radios (My account, Booked user, Other user) hold the choice.
                return c1cc03be6626a0a7fc56b83d94b9b7b8a.Checked ? ZalviRen.RefundType.BookedUser : c888a957ae38768ecd41724ef063a7c0a.Checked ? ZalviRen.RefundType.OtherUser : ZalviRen.RefundType.MyAccount;
            }
        }
    }
}
