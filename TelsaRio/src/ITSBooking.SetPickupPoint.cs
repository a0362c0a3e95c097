/*
 * Selects the pickup combo entry whose row's PickPointID matches the branch pickup ID, and logs
 * any error instead of throwing.
 */
using System;
using System.Data;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void SetPickupPoint()
        {
            try
            {
                // Filtering a copy leaves the shared table's default view untouched.
                DataTable dtPoint = dtPickUpDrop.Copy();

                if (dtPoint.Rows.Count > 0)
                {
                    dtPoint.DefaultView.RowFilter = "PickPointID=" + AppShared.Branch_PickUpID;
                    dtPoint = dtPoint.DefaultView.ToTable();
                }

                // With no matching row the table is empty, so the current selection stays as it
                // was.
                if (dtPoint.Rows.Count > 0)
                {
                    // Only the first match is used.
                    cmbPickUpPoint.SelectedValue = AppShared.ConvertToInt32(dtPoint.Rows[0]["ID"]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SetPickupPoint:" + ex.ToString());
            }
        }
    }
}
