/*
 * Subscribes the login window's handlers to its form, text boxes, check box, buttons, close
 * picture, branch combos, two timers and a background worker, and opens the booking window once
 * routes are loaded. Every subscription uses +=, so each call of WireBookingHandlers adds one more
 * copy of each handler, and an event then runs that handler once per call.
 */
using System.Windows.Forms;

namespace TelsaRio
{
    // Joins the controls to the handlers of ITSLogin.WindowHandlers.cs; built with that file, which uses
    // ITSBooking.
    public partial class ITSLogin
    {
        partial void WireBookingHandlers()
        {
            this.FormClosed += new FormClosedEventHandler(this.ITSLogin_FormClosed);
            this.KeyDown += new KeyEventHandler(this.Diagnostics_KeyDown);
            this.txtLoginCode.KeyDown += new KeyEventHandler(this.Login_KeyDown);
            this.chkConsent.KeyDown += new KeyEventHandler(this.Navigation_KeyDown);
            // cmbRegisteredBranch gets this Enter-navigation KeyDown handler here and, further
            // down, the same drop-down handler pair as cmbLoginBranch.
            this.cmbRegisteredBranch.KeyDown += new KeyEventHandler(this.EnterNavigation_KeyDown);
            this.txtUserName.Enter += new System.EventHandler(this.FirstTextBox_Enter);
            this.txtPassword.Enter += new System.EventHandler(this.SecondTextBox_Enter);
            this.btnLogin.MouseEnter += new System.EventHandler(this.Login_MouseEnter);
            this.btnLogin.MouseLeave += new System.EventHandler(this.Login_MouseLeave);
            this.btnCancel.Click += new System.EventHandler(this.Exit_Click);
            this.btnCancel.MouseEnter += new System.EventHandler(this.Exit_MouseEnter);
            this.btnCancel.MouseLeave += new System.EventHandler(this.Exit_MouseLeave);
            this.picClose.Click += new System.EventHandler(this.Close_Click);
            this.cmbLoginBranch.SelectionChangeCommitted += new System.EventHandler(this.CompanyCombo_Changed);
            // Both branch combos share one DropDown handler and one DropDownClosed handler, so
            // those handlers serve either combo, and the sender argument is the combo that raised
            // the event.
            this.cmbRegisteredBranch.DropDown += new System.EventHandler(this.Combo_DropDown);
            this.cmbRegisteredBranch.DropDownClosed += new System.EventHandler(this.Combo_DropDownClosed);
            this.cmbLoginBranch.DropDown += new System.EventHandler(this.Combo_DropDown);
            this.cmbLoginBranch.DropDownClosed += new System.EventHandler(this.Combo_DropDownClosed);
            this.RevealTimer.Tick += new System.EventHandler(this.RevealTimer_Tick);
            this.GrowTimer.Tick += new System.EventHandler(this.GrowTimer_Tick);
            // ApplyHomeImage runs once the worker's background work has finished, and gets the
            // result or error through RunWorkerCompletedEventArgs.
            this.c7e380900ce2a9597b4e3f680d9aeb956.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ApplyHomeImage);
        }

        // The step after the routes are loaded: the booking window.
        partial void AfterRoutesLoaded()
        {
            OpenBooking();
        }
    }
}
