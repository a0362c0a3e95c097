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
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked)
      {
        sQty = "Every third bus ";
      }
      else if (c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        sQty = "Every other bus ";
      }
      else if (c86346224e89caa56348c9d61c14747b2.Checked)
      {
        sQty = "Every second bus ";
      }
      // The "every second bus" option never carries counts, so its text stays as the bare phrase
      // even when both fields hold numbers.
      if (!c86346224e89caa56348c9d61c14747b2.Checked)
      {
        if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
        {
          sQty += AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text).ToString() + " passengers are picked up at ";
        }
        if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
        {
          // With both counts the text reads as a range. For example, 5 and 9 give "5 passengers
          // are picked up at  through 9 - ". With only the second count it gives "9 - ". A zero or
          // unparsed field adds nothing.
          if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
          {
            sQty = sQty + " through " + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
          }
          else if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
          {
            sQty = sQty + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
          }
        }
      }
      c006fccb1d799e8ae482168e3dea9cb06.Text = c0fa4432d27303a73e4e55c5d8aa1fbc7 + sQty;
      // The confirm button is only re-evaluated when some frequency option is chosen; with none
      // chosen its Enabled state is left as it was. cboqty_TextChanged recomputes it
      // unconditionally.
      if (c86346224e89caa56348c9d61c14747b2.Checked || cbf5b2f1302f7d38a52925ea9d426489a.Checked || c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
      }
    }

    private void cboqty_TextChanged(object sender, EventArgs e)
    {
      string sQty2 = "";
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked)
      {
        sQty2 = "Every third bus ";
      }
      else if (c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        sQty2 = "Every other bus ";
      }
      else if (c86346224e89caa56348c9d61c14747b2.Checked)
      {
        sQty2 = "Every second bus ";
      }
      if (!c86346224e89caa56348c9d61c14747b2.Checked)
      {
        if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
        {
          sQty2 += AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text).ToString() + " passengers are picked up at ";
        }
        if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
        {
          if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
          {
            sQty2 = sQty2 + " through " + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
          }
          else if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
          {
            sQty2 = sQty2 + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
          }
        }
      }
      c006fccb1d799e8ae482168e3dea9cb06.Text = c0fa4432d27303a73e4e55c5d8aa1fbc7 + sQty2;
      // Enabled as soon as either count is non-zero, whichever frequency option is chosen,
      // including none.
      c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
    }

    private void cbostart_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        c7602d0c75306a08aa348d6926efa24f0.Focus();
      }
    }

    private void cboqty_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        c09f37c6e62ada3f1fdf73cbbdbb3308c.Focus();
      }
      // Tab moves focus back to the first count field rather than following the form's tab order.
      if (e.KeyCode == Keys.Tab)
      {
        c6fb72ffc6ec6ab71a4158998bcacef1d.Focus();
      }
    }

    private void cboStopCity_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // Return here confirms the dialog directly, passing the confirm button as sender. It runs
        // even if that button is currently disabled.
        btnOK_Click_1(c2156e991b5565a915bcbd560552eb04d, new EventArgs());
      }
      if (e.KeyCode == Keys.Tab)
      {
        cd9d05d59cc202dba1f90b9cc5ba7f6c3.Focus();
      }
    }

    private void rbo3_CheckedChanged(object sender, EventArgs e)
    {
      string sQty = "Every third bus ";
      if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
      {
        // This text has no "passengers" word, unlike the text built in the cboqty handlers. Each
        // handler builds its own string, so the wording differs depending on which event fired
        // last.
        sQty += AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text).ToString() + " are picked up at ";
      }
      if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
      {
        if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
        {
          sQty = sQty + " through " + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
        }
        else if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
        {
          sQty = sQty + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
        }
      }
      c006fccb1d799e8ae482168e3dea9cb06.Text = c0fa4432d27303a73e4e55c5d8aa1fbc7 + sQty;
      pnlPickUp.Visible = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      cfb6a762526f0441afa7522023668e72e.Visible = c8ff56eb280bd61e593ccc7bb3efb266b.Checked;
      // Switching frequency option clears this checkbox and shows it again, since
      // rboe_CheckedChanged hides it.
      c9fbb58e6f5cc755c54a7e83733a651b9.Checked = false;
      c9fbb58e6f5cc755c54a7e83733a651b9.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      // Resizes the form to the fixed layout used for the counted options; rbo2_CheckedChanged
      // does not resize.
      Size = new System.Drawing.Size(784, 383);
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked || c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
      }
      else
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = false;
      }
    }

    private void rbo1_CheckedChanged(object sender, EventArgs e)
    {
      string sQty = "Every other bus ";
      if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
      {
        sQty += AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text).ToString() + " are picked up at ";
      }
      if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
      {
        if (AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0)
        {
          sQty = sQty + " through " + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
        }
        else if (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0)
        {
          sQty = sQty + AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text).ToString() + " - ";
        }
      }
      c006fccb1d799e8ae482168e3dea9cb06.Text = c0fa4432d27303a73e4e55c5d8aa1fbc7 + sQty;
      pnlPickUp.Visible = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      cfb6a762526f0441afa7522023668e72e.Visible = c8ff56eb280bd61e593ccc7bb3efb266b.Checked;
      c9fbb58e6f5cc755c54a7e83733a651b9.Checked = false;
      c9fbb58e6f5cc755c54a7e83733a651b9.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      Size = new System.Drawing.Size(784, 383);
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked || c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
      }
      else
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = false;
      }
    }

    private void rbo2_CheckedChanged(object sender, EventArgs e)
    {
      // This option uses no counts, so only the fixed phrase is appended to the stored prefix.
      c006fccb1d799e8ae482168e3dea9cb06.Text = c0fa4432d27303a73e4e55c5d8aa1fbc7 + "Every second bus ";
      pnlPickUp.Visible = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      cfb6a762526f0441afa7522023668e72e.Visible = c8ff56eb280bd61e593ccc7bb3efb266b.Checked;
      c9fbb58e6f5cc755c54a7e83733a651b9.Checked = false;
      c9fbb58e6f5cc755c54a7e83733a651b9.Visible = true;
      c8440769565523762fa8417c05b4f4910.Visible = true;
      // Confirm is enabled only when the third or other option is checked together with a non-zero
      // count; in every other case it is disabled.
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked || c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
      }
      else
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = false;
      }
    }

    private void rboe_CheckedChanged(object sender, EventArgs e)
    {
      pnlPickUp.Visible = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      // Both the pickup panel and this control follow the same option here, while the other
      // handlers tie this control to a different checkbox.
      cfb6a762526f0441afa7522023668e72e.Visible = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      cb3bd5b64e652057548d0ab68c986c161.Enabled = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      c92fb9086e81f427e959de70b2963000c.Enabled = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      c00b41e0cf1dd410eed55edc58a93ad6d.Enabled = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      c150ec7a85ddb567637bb514ed3770b9a.Enabled = c1152e6b26b66cda8887edc7f6d61f3a8.Checked;
      c9fbb58e6f5cc755c54a7e83733a651b9.Checked = false;
      // Defaults this control to checked each time the option changes, discarding the user's
      // earlier choice.
      c00b41e0cf1dd410eed55edc58a93ad6d.Checked = true;
      c9fbb58e6f5cc755c54a7e83733a651b9.Visible = false;
      if (cbf5b2f1302f7d38a52925ea9d426489a.Checked || c05c6e4c3afb91a022d2e7fce1471f427.Checked)
      {
        c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text) != 0) || (AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text) != 0));
        return;
      }
      // Without a frequency option, enabling depends on two different count fields instead of the
      // main ones.
      c2156e991b5565a915bcbd560552eb04d.Enabled = ((AppShared.ConvertToInt32(c619bed49744e95c9a7b5eebd4724f5cf.Text) != 0) || (AppShared.ConvertToInt32(c6c990d704c98ef99199cb2c79e765d45.Text) != 0));
      // Filters the cached pickup list to the selected city plus city ID 0, so points stored under
      // 0 appear for every city. A selected value of "0" means no city is chosen, and the pickup
      // list is left unloaded.
      if (cb6617b20178fc6f162f0bfc916f84217.SelectedValue.ToString() != "0")
      {
        try
        {
          // Loaded once here and kept in the field; cboPickUpCity_SelectedIndexChanged refilters
          // this cached table and does not query again, so it relies on this load having run
          // first.
          ca95c6975f444f8f846408b3df35e53ce = ITSDatabase.FetchAllActivePickUpByCityID(cd64bab9a474ed2acbbfaa3e3d1f5fe65);
          // Filters a copy so the cached table's DefaultView keeps no RowFilter between city
          // changes. ToTable then gives the combo a standalone table holding only the matching
          // rows.
          DataTable dtpickupp = ca95c6975f444f8f846408b3df35e53ce.Copy();
          dtpickupp.DefaultView.RowFilter = "PickUpCityID in (0," + cb6617b20178fc6f162f0bfc916f84217.SelectedValue.ToString() + ")";
          dtpickupp = dtpickupp.DefaultView.ToTable();
          this.cbd4866ad9648e99236a0c540d796d354.DataSource = dtpickupp;
          this.cbd4866ad9648e99236a0c540d796d354.DisplayMember = "PickUpPoint";
          this.cbd4866ad9648e99236a0c540d796d354.ValueMember = "XPickUpPoint";
        }
        catch (Exception ex)
        {
          // A load failure is only logged. The combo keeps its previous data and the cached table
          // may stay unset.
          AppShared.SetErrorLog("Frm SMS Load : " + ex);
        }
      }
      else
      {
        ZalviRen.Show("Select City", "Select", ZalviRen.MessageIcon.Error);
        // Unchecks the option so the dialog does not stay in a state that needs a city; this
        // change raises the option's CheckedChanged again.
        cbf5b2f1302f7d38a52925ea9d426489a.Checked = false;
      }
    }

    private void cboPickUpCity_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Skips refiltering while this flag is set, so that rebinding during setup does not run the
      // filter before the cached table exists.
      if (this.c4533acf0195d6b26db935627582c002b) { return; }
      // Refilters only while that option is checked; otherwise the pickup panel is hidden and the
      // list is not in use.
      if (c1152e6b26b66cda8887edc7f6d61f3a8.Checked)
      {
        DataTable dtpickupp = ca95c6975f444f8f846408b3df35e53ce.Copy();
        dtpickupp.DefaultView.RowFilter = "PickUpCityID in (0," + cb6617b20178fc6f162f0bfc916f84217.SelectedValue.ToString() + ")";
        dtpickupp = dtpickupp.DefaultView.ToTable();
        this.cbd4866ad9648e99236a0c540d796d354.DataSource = dtpickupp;
        this.cbd4866ad9648e99236a0c540d796d354.DisplayMember = "PickUpPoint";
        this.cbd4866ad9648e99236a0c540d796d354.ValueMember = "XPickUpPoint";
      }
    }

    private void cboPickUpPoint_DropDown(object sender, EventArgs e)
    {
      // Widens only the dropdown list, not the combo, so long pickup point names stay readable.
      cbd4866ad9648e99236a0c540d796d354.DropDownWidth = 500;
    }
  }

}
