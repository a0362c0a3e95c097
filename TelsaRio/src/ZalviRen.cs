/*
 * Shows a modal ITSMessage form and turns the stock Windows Forms result it returns into this
 * class's own DialogResult. Every returning Show follows the same path: it builds the form from
 * its arguments and runs ShowDialog. It then maps the stock result through an else-if chain keyed
 * on the button set, starting from Yes, and finally disposes the form, forces a garbage collection
 * and pumps pending window messages before returning. The overloads differ in the extra data they
 * hand the form and in which button sets they map. The birth-date overload also copies a date back
 * through its ref parameter.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public static partial class ZalviRen
    {
        /// <summary>
        /// This enum shadows System.Windows.Forms.DialogResult inside this class, which is why
        /// every stock result below is written fully qualified. Each Show converts the stock result
        /// into one of these values.
        /// </summary>
        public enum DialogResult
        {
            /// <summary>
            /// Yes is 0 in this enum, while the stock Windows Forms Yes is 6, so casting one enum
            /// to the other would misread results. The Show methods therefore map with explicit
            /// comparisons, one value at a time.
            /// </summary>
            Yes,
            /// <summary>
            /// No comes from the stock No code. For YesNo it also comes from any code other than
            /// Yes. For YesEditNo it comes from any code other than Yes and Retry, in every
            /// overload except the blacklist one.
            /// </summary>
            No,
            /// <summary>
            /// Cancel is returned only by branches that test for the stock Cancel code. YesNo never
            /// yields it. YesEditNo yields it only in the blacklist overload, because the others
            /// fold Cancel into No.
            /// </summary>
            Cancel,
            Ok,
            /// <summary>
            /// Edit always comes from the stock Retry code, in YesEditNo, YesEditNoQR and the two
            /// YesYes_Print sets.
            /// </summary>
            Edit,
            /// <summary>
            /// Continue is produced from different stock codes depending on the set. It comes from
            /// Retry for YesConfirmNo, Abort for YesContinueCancel and Ignore for RetryCancel. In
            /// the blacklist overload it also comes from OK for RetryWebCancel.
            /// </summary>
            Continue,
            /// <summary>
            /// Only the two YesYes_Print sets assign YesAndPrint, and in both it comes from the
            /// stock OK code.
            /// </summary>
            YesAndPrint,
            YesAndPrintNo,
            /// <summary>
            /// Retry is passed through unchanged for RetryCancel, RetryWebCancel, YesPrintNo and
            /// YesPrintNoQR. In other sets the same stock code becomes Edit, Continue or QR, so a
            /// caller must know which set it asked for.
            /// </summary>
            Retry,
            QR,
            None,
            noButton2,
            noButton3
        }

        /// <summary>
        /// Each Show maps results separately for each value. A new value needs a branch in every
        /// Show that should handle it; without one, that Show returns Yes.
        /// </summary>
        public enum MessageButtons
        {
            /// <summary>
            /// Every returning overload maps YesNo the same way. Yes gives Yes and any other result
            /// gives No, so this set never yields Cancel.
            /// </summary>
            YesNo,
            /// <summary>
            /// How Cancel is mapped here depends on the overload. The blacklist overload returns
            /// Cancel and returns Yes for unmapped codes, while the other overloads turn everything
            /// but Yes and Retry into No.
            /// </summary>
            YesEditNo,
            /// <summary>
            /// Every returning overload returns Ok for this set without looking at the form's
            /// result.
            /// </summary>
            OK,
            /// <summary>
            /// The stock Retry code becomes Continue for this set in every returning overload.
            /// </summary>
            YesConfirmNo,
            /// <summary>
            /// Every returning overload maps only Yes, Abort and Cancel for this set, so a stock No
            /// gives Yes.
            /// </summary>
            YesContinueCancel,
            YesYes_PrintEditNoQR,
            /// <summary>
            /// Only the first Show maps this set. Every other returning overload returns Yes for
            /// it, whatever the user pressed.
            /// </summary>
            YesPrintNo,
            RetryCancel,
            RetryWebCancel,
            /// <summary>
            /// No Show maps the QR set itself, so it keeps the Yes fallback in every overload. The
            /// QR result value comes only from the combined sets such as YesNoQR.
            /// </summary>
            QR,
            /// <summary>
            /// Only the first Show and the birth-date overload map YesNoQR and YesEditNoQR. The
            /// blacklist, panel and refund overloads return Yes for both.
            /// </summary>
            YesNoQR,
            YesEditNoQR,
            /// <summary>
            /// Only the first Show maps YesPrintNoQR and YesYes_PrintEditNo.
            /// </summary>
            YesPrintNoQR,
            YesYes_PrintEditNo,
            /// <summary>
            /// Only the first Show maps YesNoCancel. There, any code other than Yes, No or Cancel
            /// stays Yes.
            /// </summary>
            YesNoCancel,
            /// <summary>
            /// OK_Cancel and every set listed after it have no branch in any Show. Each of them
            /// returns Yes whatever button closed the form.
            /// </summary>
            OK_Cancel,
            Cancel,
            AbortRetryIgnore,
            Close,
            OK_Close,
            VisitHelp,
            Abort,
            RetryIgnore,
            ContinueAbort,
            ContinueCancel,
            AbortRetry,
            AbortIgnore,
            yes,
            yesno1,
            yesno2,
            yesno3
        }

        /// <summary>
        /// The Show methods only pass this value to the form's constructor. No branch in this class
        /// depends on it.
        /// </summary>
        public enum MessageDefaultButton
        {
            Yes,
            No,
            Ok,
            None,
            YesPrint,
            Button1,
            Button2,
            Button3
        }

        /// <summary>
        /// The icon is forwarded to the form's constructor unchanged. The mapping of results never
        /// looks at it.
        /// </summary>
        public enum MessageIcon
        {
            Information,
            Warning,
            Error,
            Question
        }

        /// <summary>
        /// Because MyAccount is 0, it cannot be combined or tested as a flag. HasFlag(MyAccount) is
        /// true for every value, and a value means MyAccount only when it equals 0. BookedUser |
        /// OtherUser gives 3.
        /// </summary>
        [Flags()]
        public enum RefundType
        {
            MyAccount = 0,
            BookedUser = 1,
            OtherUser = 2
        }

        /// <summary>
        /// This is the only overload with branches for every button set except QR.
        /// </summary>
        public static ZalviRen.DialogResult Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageButtons messageBoxButton, ZalviRen.MessageDefaultButton messageDefaultButton, ZalviRen.MessageIcon messageicon)
        {
            // Yes is the fallback. It is returned whenever the button set has no branch below, or
            // when the form's result matches none of that branch's cases.
            var retValue = DialogResult.Yes;
            // The form also receives the button set, so the form and the branches below must agree
            // on which stock code each button produces. This overload maps every set from YesNo to
            // YesNoCancel in the MessageButtons list except QR. QR and every set from OK_Cancel on
            // keep the Yes fallback.
            ITSMessage frm = new ITSMessage(DisplayMessage, MessageTitle, messageBoxButton, messageDefaultButton, messageicon);
            // ShowDialog can only return stock Windows Forms results, so the form reuses them as
            // codes, and their meaning depends on the button set. Retry stands for Continue, Edit,
            // Retry or QR. OK stands for YesAndPrint or QR. Ignore stands for QR, Continue or Yes.
            // Abort stands for Continue. When a button's result changes in the form, the matching
            // branch below must change with it.
            System.Windows.Forms.DialogResult msgResult = frm.ShowDialog();
            // Each test compares the button set with one value, so at most one branch runs and
            // reordering the branches would not change any result.
            if (messageBoxButton == MessageButtons.YesNo)
            {
                // Any result other than Yes gives No, including closing the window, which
                // ShowDialog reports as Cancel.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNo)
            {
                // Retry maps to Edit, as in the blacklist overload, and every other result other
                // than Yes maps to No.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesConfirmNo)
            {
                // Here every stock code other than Yes, Retry, No and Cancel leaves the Yes
                // fallback in place. For example, Abort gives Yes for this set, whereas YesNo
                // turns every other code into No.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // Retry is the code that becomes Continue for YesConfirmNo.
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Closing the window gives Cancel, as in the other overloads.
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesContinueCancel)
            {
                // This set has no No branch. A stock No, OK or Retry therefore leaves retValue at
                // Yes.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Abort)
                {
                    // Abort is the code that becomes Continue for YesContinueCancel.
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNoQR)
            {
                // For example, a form result of OK gives YesAndPrint and Ignore gives QR. A stock
                // No leaves the Yes fallback, because this set has no No branch.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // Retry is the code for Edit here and OK the code for YesAndPrint.
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    // Ignore is the QR button's code only in the two YesYes_Print sets. YesNoQR
                    // uses Retry for QR, and YesEditNoQR and YesPrintNoQR use OK.
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryCancel)
            {
                // Only Retry, Ignore and Cancel are mapped here. A stock OK or Abort from this set
                // returns Yes.
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    // Ignore becomes Continue in RetryCancel but Yes in RetryWebCancel. The same
                    // code therefore means different things depending on the set.
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryWebCancel)
            {
                // Both Ignore and any unmapped code come back as Yes here, so the caller cannot
                // tell them apart from the return value.
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    // Ignore is reported to the caller as Yes in this set.
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.OK)
            {
                // The form's result is not read here. Ok is returned however the window was
                // closed.
                retValue = DialogResult.Ok;
            }
            else if (messageBoxButton == MessageButtons.YesPrintNo)
            {
                // Cancel is kept apart from No in this set, unlike YesNo, so a closed window is
                // reported as Cancel rather than No.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // Retry is returned unchanged here, not as YesAndPrint, so callers of this set
                    // must test for Retry.
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesNoQR)
            {
                // Any code not tested here, such as OK or Ignore, returns Yes.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;

                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // Retry means QR in this set. In YesPrintNoQR, Retry stays Retry and OK gives
                    // QR instead.
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNoQR)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    // OK carries QR here because Retry already carries Edit in this set.
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesPrintNoQR)
            {
                // These are the same cases as YesEditNoQR except Retry, which is returned as Retry
                // here rather than Edit.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // These are the same codes as YesYes_PrintEditNoQR, minus the Ignore case for
                    // QR.
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesNoCancel)
            {
                // The three mapped codes keep the same names. Any other code, such as Retry, gives
                // Yes.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            // This runs only after msgResult has been read. A form shown with ShowDialog is not
            // disposed when it closes, so without this call its window handles would stay alive
            // until finalization.
            frm.Dispose();
            // GC.Collect runs a blocking collection of all generations before returning. The form
            // that was just disposed can then be reclaimed now rather than at a later collection.
            System.GC.Collect();
            // This lets queued window messages, such as repaints of the area the dialog covered,
            // run before the caller continues.
            System.Windows.Forms.Application.DoEvents();
            // retValue is either the Yes fallback or the value set by the one branch whose case
            // matched.
            return retValue;
        }

        /// <summary>
        /// This works like the first Show, but the form is also given the blacklist check option.
        /// Branches exist only for YesNo, YesEditNo, YesConfirmNo, YesContinueCancel,
        /// YesYes_PrintEditNoQR, RetryCancel, RetryWebCancel and Ok; every other set returns Yes.
        /// </summary>
        public static ZalviRen.DialogResult Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageButtons messageBoxButton, ZalviRen.MessageDefaultButton messageDefaultButton, ZalviRen.MessageIcon messageicon, bool showChkBlackList)
        {
            // Starting from Yes means that YesNoQR with a stock No, for example, returns Yes from
            // this overload, while the first Show returns No for the same input.
            var retValue = DialogResult.Yes;
            // showChkBlackList is the only extra argument, and it only reaches the form. This
            // method reads nothing back from the form, so the caller gets only the mapped result.
            ITSMessage frm = new ITSMessage(DisplayMessage, MessageTitle, messageBoxButton, messageDefaultButton, messageicon, showChkBlackList);
            // ShowDialog blocks until the form closes. The stock result is captured once, and
            // every branch compares against this single value.
            System.Windows.Forms.DialogResult msgResult = frm.ShowDialog();
            if (messageBoxButton == MessageButtons.YesNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNo)
            {
                // No and Cancel are kept apart here, unlike the first Show. Any other code, such
                // as Abort, gives Yes instead of No.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    // As in the first overload, Retry maps to Edit here.
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesConfirmNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesContinueCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Abort)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNoQR)
            {
                // These are the same six cases as in the first Show, so a stock No still returns
                // Yes for this set.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryWebCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    // Together with the OK branch below, this overload can return Yes, Continue,
                    // Retry or Cancel for RetryWebCancel. The first Show never returns Continue
                    // for it.
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    // OK is a case only this overload has for RetryWebCancel, and it becomes
                    // Continue.
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.OK)
            {
                retValue = DialogResult.Ok;
            }
            // The form is disposed only after msgResult has been mapped. Nothing is read from the
            // form at this point.
            frm.Dispose();
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
            return retValue;
        }

        /// <summary>
        /// Branches cover the same sets as the blacklist overload plus YesNoQR and YesEditNoQR.
        /// YesPrintNo, YesPrintNoQR, YesYes_PrintEditNo and QR return Yes.
        /// </summary>
        public static ZalviRen.DialogResult Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageButtons messageBoxButton, ZalviRen.MessageDefaultButton messageDefaultButton, ZalviRen.MessageIcon messageicon, ref DateTime PaxBirthDate)
        {
            var retValue = DialogResult.Yes;
            // The caller's date is handed to the form's constructor by reference. The value the
            // caller finally sees is the one read back from the form after the dialog closes.
            ITSMessage frm = new ITSMessage(DisplayMessage, MessageTitle, messageBoxButton, messageDefaultButton, messageicon, ref PaxBirthDate);
            System.Windows.Forms.DialogResult msgResult = frm.ShowDialog();
            // A ref parameter cannot be kept by the form's constructor, so the date the user
            // entered reaches the caller only through this copy. It runs before any mapping and
            // before Dispose, so the caller gets the form's date whichever button closed the
            // dialog, No included.
            PaxBirthDate = frm.PaxBirthDate;
            // From here on, the mapping matches the blacklist overload with two differences. For
            // YesEditNo, everything but Yes and Retry becomes No, and RetryWebCancel has no OK
            // case. YesNoQR and YesEditNoQR are mapped as in the first Show.
            if (messageBoxButton == MessageButtons.YesNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesConfirmNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesContinueCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Abort)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNoQR)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryWebCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.OK)
            {
                // OK sits in the middle of this chain, but each test is an exact match, so its
                // position does not change any result.
                retValue = DialogResult.Ok;
            }
            else if (messageBoxButton == MessageButtons.YesNoQR)
            {
                // For example, a stock Retry gives QR in this set, while the same code in
                // YesEditNoQR below gives Edit.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;

                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNoQR)
            {
                // OK gives QR here, the same as in the first Show, because Retry is already taken
                // by Edit.
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            // The date was already copied out above, so disposing here cannot lose it.
            frm.Dispose();
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
            return retValue;
        }

        /// <summary>
        /// This dialog takes no button set and returns nothing; the result from ShowDialog is
        /// discarded.
        /// </summary>
        public static void Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageIcon messageIcon)
        {
            // No button set or default button is passed, so there is nothing to map. The call only
            // blocks until the form closes and then cleans up.
            ITSMessage msg = new ITSMessage(DisplayMessage, MessageTitle, messageIcon);
            System.Windows.Forms.DialogResult d = msg.ShowDialog();
            msg.Dispose();
            msg.BringToFront();
            // As in the returning overloads, a collection and a message pump follow the dialog, so
            // pending repaints run before the caller resumes.
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// These are process-wide statics that start at 0. Nothing in this class writes or resets
        /// them, so a value stays until something else stores a new one, and every caller shares
        /// it.
        /// </summary>
        public static int ModifyBranchID = 0;
        public static int ModifyUserID = 0;
        public static int BookedBranchID = 0;
        public static int BookedUserID = 0;
        /// <summary>
        /// frmHeight and ShowBranchUserPanel are only passed to the form. Branches cover YesNo,
        /// YesEditNo, YesConfirmNo, YesContinueCancel, YesYes_PrintEditNoQR, RetryCancel,
        /// RetryWebCancel and Ok; any other set returns Yes. For YesEditNo, Retry maps to Edit and
        /// everything else but Yes to No.
        /// </summary>
        public static ZalviRen.DialogResult Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageButtons messageBoxButton, ZalviRen.MessageDefaultButton messageDefaultButton, ZalviRen.MessageIcon messageicon, int frmHeight, bool ShowBranchUserPanel)
        {
            // The fallback is Yes, so YesNoCancel with a stock No, for example, returns Yes here
            // but No from the first Show.
            var retValue = DialogResult.Yes;
            // This method reads nothing back from the form, so the return value is the caller's
            // only output from this dialog.
            ITSMessage frm = new ITSMessage(DisplayMessage, MessageTitle, messageBoxButton, messageDefaultButton, messageicon, frmHeight, ShowBranchUserPanel);
            // The stock result is read once here. The branches below only compare against it and
            // never touch the form again.
            System.Windows.Forms.DialogResult msgResult = frm.ShowDialog();
            // For these eight sets, the mapping matches the birth-date overload. YesNoQR and
            // YesEditNoQR, which that overload maps, fall back to Yes here.
            if (messageBoxButton == MessageButtons.YesNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesConfirmNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesContinueCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Abort)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNoQR)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryWebCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.OK)
            {
                retValue = DialogResult.Ok;
            }
            // Cleanup runs only after retValue is settled, since msgResult was captured before any
            // branch ran.
            frm.Dispose();
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
            return retValue;
        }

        /// <summary>
        /// The refund arguments are only passed to the form. RefundAmount arrives as a string and
        /// TicketAmount as a double, with no conversion here. Branches and fallback are the same as
        /// in the branch and user panel overload.
        /// </summary>
        public static ZalviRen.DialogResult Show(string DisplayMessage, string MessageTitle, ZalviRen.MessageButtons messageBoxButton, ZalviRen.MessageDefaultButton messageDefaultButton, ZalviRen.MessageIcon messageicon, int ShowRefundPnl,string RefundAmount,double TicketAmount, bool ShowRefundBy, bool ShowBranchUserPanel)
        {
            // With YesPrintNo and a stock Retry, for example, this overload returns Yes, whereas
            // the first Show returns Retry.
            var retValue = DialogResult.Yes;
            // The refund and panel arguments are forwarded in the order the constructor lists
            // them. As in the other overloads, nothing is read back from the form afterwards.
            ITSMessage frm = new ITSMessage(DisplayMessage, MessageTitle, messageBoxButton, messageDefaultButton, messageicon, ShowRefundPnl, RefundAmount,TicketAmount, ShowRefundBy, ShowBranchUserPanel);
            System.Windows.Forms.DialogResult msgResult = frm.ShowDialog();
            // These branches are identical to the branch and user panel overload. A change to one
            // mapping has to be repeated there, and in every other overload that maps the same
            // set, to keep results consistent across overloads.
            if (messageBoxButton == MessageButtons.YesNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesEditNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else
                {
                    retValue = DialogResult.No;
                }
            }
            else if (messageBoxButton == MessageButtons.YesConfirmNo)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.No)
                {
                    retValue = DialogResult.No;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesContinueCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Abort)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.YesYes_PrintEditNoQR)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Edit;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.OK)
                {
                    retValue = DialogResult.YesAndPrint;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    retValue = DialogResult.YesAndPrintNo;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.QR;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Continue;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.RetryWebCancel)
            {
                if (msgResult == System.Windows.Forms.DialogResult.Retry)
                {
                    retValue = DialogResult.Retry;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Ignore)
                {
                    retValue = DialogResult.Yes;
                }
                else if (msgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    retValue = DialogResult.Cancel;
                }
            }
            else if (messageBoxButton == MessageButtons.OK)
            {
                retValue = DialogResult.Ok;
            }
            // Disposal, collection and message pumping follow the same order as in every other
            // overload.
            frm.Dispose();
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
            // retValue holds Yes unless the one matching branch replaced it.
            return retValue;
        }
    }
}
