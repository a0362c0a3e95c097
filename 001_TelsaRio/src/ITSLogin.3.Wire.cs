using System.Windows.Forms;

namespace TelsaRio
{
    // Joins the controls to the handlers of ITSLogin.3.cs; built with that file, which waits for
    // ITSBooking (part P3).
    public partial class ITSLogin
    {
        partial void WireBookingHandlers()
        {
            this.FormClosed += new FormClosedEventHandler(this.ITSLogin_FormClosed);
            this.KeyDown += new KeyEventHandler(this.Diagnostics_KeyDown);
            this.txtLoginCode.KeyDown += new KeyEventHandler(this.Login_KeyDown);
            this.chkConsent.KeyDown += new KeyEventHandler(this.Navigation_KeyDown);
            this.c92d504295255596d05e79eeda5e41e12.KeyDown += new KeyEventHandler(this.EnterNavigation_KeyDown);
            this.txtUserName.Enter += new System.EventHandler(this.FirstTextBox_Enter);
            this.txtPassword.Enter += new System.EventHandler(this.SecondTextBox_Enter);
            this.btnLogin.MouseEnter += new System.EventHandler(this.Login_MouseEnter);
            this.btnLogin.MouseLeave += new System.EventHandler(this.Login_MouseLeave);
            this.btnCancel.Click += new System.EventHandler(this.Exit_Click);
            this.btnCancel.MouseEnter += new System.EventHandler(this.Exit_MouseEnter);
            this.btnCancel.MouseLeave += new System.EventHandler(this.Exit_MouseLeave);
            this.picClose.Click += new System.EventHandler(this.Close_Click);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.SelectionChangeCommitted += new System.EventHandler(this.CompanyCombo_Changed);
            this.c92d504295255596d05e79eeda5e41e12.DropDown += new System.EventHandler(this.Combo_DropDown);
            this.c92d504295255596d05e79eeda5e41e12.DropDownClosed += new System.EventHandler(this.Combo_DropDownClosed);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.DropDown += new System.EventHandler(this.Combo_DropDown);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.DropDownClosed += new System.EventHandler(this.Combo_DropDownClosed);
            this.c5d2ed78755526578ebeff0a90022039e.Tick += new System.EventHandler(this.RevealTimer_Tick);
            this.cb5b3fa4fc56cb500ebf6f5ebb6894c2c.Tick += new System.EventHandler(this.GrowTimer_Tick);
            this.c7e380900ce2a9597b4e3f680d9aeb956.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ApplyHomeImage);
        }

        // The step after the routes are loaded: the booking window.
        partial void c797232e4a5489eef25056971d7ee3193()
        {
            OpenBooking();
        }
    }
}
