/*
 * Builds the preview subject in lblEmailSubject from the chart-mode checkboxes and the hours and
 * minutes combos, and decides when btnConfirm is enabled. Most handlers repeat one pattern: pick a
 * lead phrase from whichever mode checkbox is checked, append the hour and minute values only when
 * they convert to nonzero, then prefix subjectPrefix. A nonzero hour or minute is what enables
 * confirmation. The pickup handlers load active pickups into the shared dtActivePickups table and
 * bind a city-filtered copy to cmbPickupPoint; skipPickupRefilter can suppress that refiltering.
 * Key handlers move focus on Return or Tab.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
  public partial class ITSChartSMS : Form
  {
    private void cboqty_Leave(object sender, EventArgs e)
    {
      string sQty = "";
      // The first checked mode wins, in the order first-time, before-release, update. With none
      // checked the lead phrase stays empty.
      if (chkNewChartFirstTime.Checked)
      {
        sQty = "Every third bus ";
      }
      else if (chkNewChartBeforeRelease.Checked)
      {
        sQty = "Every other bus ";
      }
      else if (chkUpdateChartSms.Checked)
      {
        sQty = "Every second bus ";
      }
      // In update mode the time values are left out, so the subject is just "Every second bus ".
      if (!chkUpdateChartSms.Checked)
      {
        if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
        {
          sQty += AppShared.ConvertToInt32(cmbHours.Text).ToString() + " passengers are picked up at ";
        }
        if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
        {
          // Example with hours 5, minutes 30 and first-time mode: "Every third bus 5 passengers
          // are picked up at  through 30 - ". With hours 0 and minutes 30 it is "Every third bus
          // 30 - ".
          if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
          {
            sQty = sQty + " through " + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
          }
          else if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
          {
            sQty = sQty + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
          }
        }
      }
      lblEmailSubject.Text = subjectPrefix + sQty;
      // On leaving the combo, btnConfirm is only updated when a mode is checked; otherwise it
      // keeps its current state.
      if (chkUpdateChartSms.Checked || chkNewChartFirstTime.Checked || chkNewChartBeforeRelease.Checked)
      {
        btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
      }
    }

    private void cboqty_TextChanged(object sender, EventArgs e)
    {
      string sQty2 = "";
      if (chkNewChartFirstTime.Checked)
      {
        sQty2 = "Every third bus ";
      }
      else if (chkNewChartBeforeRelease.Checked)
      {
        sQty2 = "Every other bus ";
      }
      else if (chkUpdateChartSms.Checked)
      {
        sQty2 = "Every second bus ";
      }
      if (!chkUpdateChartSms.Checked)
      {
        if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
        {
          sQty2 += AppShared.ConvertToInt32(cmbHours.Text).ToString() + " passengers are picked up at ";
        }
        if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
        {
          if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
          {
            sQty2 = sQty2 + " through " + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
          }
          else if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
          {
            sQty2 = sQty2 + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
          }
        }
      }
      lblEmailSubject.Text = subjectPrefix + sQty2;
      // Unlike the Leave handler, this handler sets btnConfirm on every text change, whatever mode
      // is checked.
      btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
    }

    private void cbostart_KeyUp(object sender, KeyEventArgs e)
    {
      // Return on the hours combo moves to the minutes combo, letting the time be typed without
      // the mouse.
      if (e.KeyCode == Keys.Return)
      {
        cmbMinutes.Focus();
      }
    }

    private void cboqty_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        c09f37c6e62ada3f1fdf73cbbdbb3308c.Focus();
      }
      // Tab sends focus back to the hours combo rather than following the form's tab order.
      if (e.KeyCode == Keys.Tab)
      {
        cmbHours.Focus();
      }
    }

    private void cboStopCity_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Return submits through the same click handler as the confirm button, passing btnConfirm
        // as the sender.
        btnOK_Click_1(btnConfirm, new EventArgs());
      }
      if (e.KeyCode == Keys.Tab)
      {
        chkSendEmail.Focus();
      }
    }

    private void rbo3_CheckedChanged(object sender, EventArgs e)
    {
      // Fixed lead phrase, whatever mode is checked. Unlike the combo handlers, the hours text
      // omits the word "passengers".
      string sQty = "Every third bus ";
      if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
      {
        sQty += AppShared.ConvertToInt32(cmbHours.Text).ToString() + " are picked up at ";
      }
      if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
      {
        if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
        {
          sQty = sQty + " through " + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
        }
        else if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
        {
          sQty = sQty + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
        }
      }
      lblEmailSubject.Text = subjectPrefix + sQty;
      pnlPickUp.Visible = chkAddPassengerSms.Checked;
      pnlMinuteMsg.Visible = chkMinuteMsg.Checked;
      chkSelectedPassengers.Checked = false;
      chkSelectedPassengers.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      // Resets the form to 784 by 383 pixels.
      Size = new System.Drawing.Size(784, 383);
      // Outside the first-time and before-release modes, confirmation is switched off even when a
      // time is set.
      if (chkNewChartFirstTime.Checked || chkNewChartBeforeRelease.Checked)
      {
        btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
      }
      else
      {
        btnConfirm.Enabled = false;
      }
    }

    private void rbo1_CheckedChanged(object sender, EventArgs e)
    {
      string sQty = "Every other bus ";
      if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
      {
        sQty += AppShared.ConvertToInt32(cmbHours.Text).ToString() + " are picked up at ";
      }
      if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
      {
        if (AppShared.ConvertToInt32(cmbHours.Text) != 0)
        {
          sQty = sQty + " through " + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
        }
        else if (AppShared.ConvertToInt32(cmbMinutes.Text) != 0)
        {
          sQty = sQty + AppShared.ConvertToInt32(cmbMinutes.Text).ToString() + " - ";
        }
      }
      lblEmailSubject.Text = subjectPrefix + sQty;
      pnlPickUp.Visible = chkAddPassengerSms.Checked;
      pnlMinuteMsg.Visible = chkMinuteMsg.Checked;
      chkSelectedPassengers.Checked = false;
      chkSelectedPassengers.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      Size = new System.Drawing.Size(784, 383);
      if (chkNewChartFirstTime.Checked || chkNewChartBeforeRelease.Checked)
      {
        btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
      }
      else
      {
        btnConfirm.Enabled = false;
      }
    }

    private void rbo2_CheckedChanged(object sender, EventArgs e)
    {
      // The subject carries no time values here, and the form is not resized.
      lblEmailSubject.Text = subjectPrefix + "Every second bus ";
      pnlPickUp.Visible = chkAddPassengerSms.Checked;
      pnlMinuteMsg.Visible = chkMinuteMsg.Checked;
      chkSelectedPassengers.Checked = false;
      chkSelectedPassengers.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      if (chkNewChartFirstTime.Checked || chkNewChartBeforeRelease.Checked)
      {
        btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
      }
      else
      {
        btnConfirm.Enabled = false;
      }
    }

    private void rboe_CheckedChanged(object sender, EventArgs e)
    {
      pnlPickUp.Visible = chkAddPassengerSms.Checked;
      pnlMinuteMsg.Visible = chkAddPassengerSms.Checked;
      chkSelectedPickup.Enabled = chkAddPassengerSms.Checked;
      chkAllPickup.Enabled = chkAddPassengerSms.Checked;
      chkAllPickupReleased.Enabled = chkAddPassengerSms.Checked;
      c150ec7a85ddb567637bb514ed3770b9a.Enabled = chkAddPassengerSms.Checked;
      chkSelectedPassengers.Checked = false;
      // Selecting this option always resets the pickup choice to the released-pickups box and
      // hides per-passenger selection.
      chkAllPickupReleased.Checked = true;
      chkSelectedPassengers.Visible = false;
      if (chkNewChartFirstTime.Checked || chkNewChartBeforeRelease.Checked)
      {
        btnConfirm.Enabled = ((AppShared.ConvertToInt32(cmbHours.Text) != 0) || (AppShared.ConvertToInt32(cmbMinutes.Text) != 0));
        // In the new-chart modes only the time decides confirmation, and the pickup list is not
        // reloaded.
        return;
      }
      // Otherwise confirmation depends on the new pickup time labels, not the hour and minute
      // combos.
      btnConfirm.Enabled = ((AppShared.ConvertToInt32(lblNewPickupHour.Text) != 0) || (AppShared.ConvertToInt32(lblNewPickupMinute.Text) != 0));
      // Filters the cached pickup list to the selected city plus city ID 0, so points stored under
      // 0 appear for every city. A selected value of "0" (or none selected) means no city is
      // chosen, and the pickup list is left unloaded.
      if (AppShared.ConvertToInt32(cmbPickupCity.SelectedValue) != 0)
      {
        try
        {
          // Rows are fetched by the pickupCityId field, then narrowed again below by the combo's
          // current value.
          dtActivePickups = ITSDatabase.FetchAllActivePickUpByCityID(pickupCityId);
          // Filtering a copy leaves the DefaultView of the shared dtActivePickups unchanged for
          // cboPickUpCity_SelectedIndexChanged.
          DataTable dtpickupp = dtActivePickups.Copy();
          dtpickupp.DefaultView.RowFilter = "PickUpCityID in (0," + cmbPickupCity.SelectedValue.ToString() + ")";
          // ToTable turns the filtered view into a new table, so the combo binds only the matching
          // rows.
          dtpickupp = dtpickupp.DefaultView.ToTable();
          this.cmbPickupPoint.DataSource = dtpickupp;
          this.cmbPickupPoint.DisplayMember = "PickUpPoint";
          this.cmbPickupPoint.ValueMember = "XPickUpPoint";
        }
        catch (Exception ex)
        {
          // On failure the error is only logged, and cmbPickupPoint keeps whatever it was bound to
          // before.
          AppShared.SetErrorLog("Frm SMS Load : " + ex);
        }
      }
      else
      {
        ZalviRen.Show("Select City", "Select", ZalviRen.MessageIcon.Error);
        // Unchecks the pickup option so the dialog does not stay in a state that needs a city;
        // this change raises the option's CheckedChanged again.
        chkAddPassengerSms.Checked = false;
      }
    }

    private void cboPickUpCity_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The flag lets code change the city selection without rebinding the pickup list.
      if (this.skipPickupRefilter) { return; }
      // The list is refiltered only while the pickup option is checked, reusing dtActivePickups
      // instead of querying again. Example: city 7 keeps rows with PickUpCityID 0 or 7.
      if (chkAddPassengerSms.Checked)
      {
        DataTable dtpickupp = dtActivePickups.Copy();
        dtpickupp.DefaultView.RowFilter = "PickUpCityID in (0," + cmbPickupCity.SelectedValue.ToString() + ")";
        dtpickupp = dtpickupp.DefaultView.ToTable();
        this.cmbPickupPoint.DataSource = dtpickupp;
        this.cmbPickupPoint.DisplayMember = "PickUpPoint";
        this.cmbPickupPoint.ValueMember = "XPickUpPoint";
      }
    }

    private void cboPickUpPoint_DropDown(object sender, EventArgs e)
    {
      // Widens the drop-down to 500 pixels each time it opens so long point names are readable,
      // without widening the combo itself.
      cmbPickupPoint.DropDownWidth = 500;
    }
  }

}
