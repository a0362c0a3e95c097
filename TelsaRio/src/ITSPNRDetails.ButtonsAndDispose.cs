 /*
  * Click handlers store a button's tag, converted to an integer, in the form's own Tag; key
  * presses on numeric fields pass through a shared filter, and disposal releases the component
  * container.
  */
 using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSPNRDetails : Form
    {
        private void PrimaryButton_Click(object sender, EventArgs e)
        {
            this.Tag = AppShared.ConvertToInt32(btnCancelledBy.Tag);
        }

        private void SecondaryButton_Click(object sender, EventArgs e)
        {
            this.Tag = AppShared.ConvertToInt32(btnReprintedBy.Tag);
        }

        private void NumericField_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppShared.Numeric_KeyPress(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (componentContainer != null))
            {
                componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
