#region USING
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
#endregion

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region  EVENTS FUNCTIONS
        /// <summary>
        /// Runs after the bus number box loses focus; looks the number up in the shared bus list
        /// and loads that bus's last odometer reading.
        /// </summary>
        void txtBusNumber_Validated(object sender, EventArgs e)
        {
            if (!c8bd202cb20c8d0eed0524e2a13925011)
            {
                // Hidden before the check below, so the inner block always runs while the flag is
                // false.
                cfb391746ae0bcd266d04fcc12a16fba5.Visible = false;

                if (!cfb391746ae0bcd266d04fcc12a16fba5.Visible)
                {
                    if (cd646ddd0fbfbeea473c9c984c2d9d50a.Text.ToString().Trim() != "")
                    {
                        // Filters a copy so the shared bus table's default view keeps its own row
                        // filter.
                        DataTable blTable = AppShared.dttxtBusNumber.Copy();

                        // Upper-cases the input and doubles single quotes so a quote in the number
                        // cannot break the filter expression.
                        blTable.DefaultView.RowFilter = "txtBusNumber = '" + cd646ddd0fbfbeea473c9c984c2d9d50a.Text.Trim().ToUpper().Replace("'", "''") + "'";
                        blTable = blTable.DefaultView.ToTable();

                        // Exactly one match is required; zero or duplicate rows both count as an
                        // invalid bus number.
                        if (blTable.Rows.Count == 1)
                        {
                            cd646ddd0fbfbeea473c9c984c2d9d50a.Tag = AppShared.ConvertToInt32(blTable.Rows[0]["BM_BusID"].ToString());
                            TelsaRio.Class.Properties.PROP_CurrentReading currentReading = new TelsaRio.Class.Properties.PROP_CurrentReading();
                            currentReading.BM_BusID = AppShared.ConvertToInt32(cd646ddd0fbfbeea473c9c984c2d9d50a.Tag.ToString());
                            // Starts at zero; getCurrentKm fills in the stored reading for this
                            // bus ID.
                            currentReading.CK_CurrentKM = 0;

                            getCurrentKm(currentReading);
                        }
                        else
                        {
                            ZalviRen.Show("Invalid Bus Number!", "ETM", ZalviRen.MessageIcon.Error);
                            // Focus goes back so the user must correct the number before moving
                            // on.
                            cd646ddd0fbfbeea473c9c984c2d9d50a.Focus();
                        }
                    }
                    else
                        cd646ddd0fbfbeea473c9c984c2d9d50a.Focus();
                }
            }
        }

        void currentKm_Validating(object sender, EventArgs e)
        {
            if (c9d62383d71444dd7c87e4ab3c735fd75.Text.ToString().Trim() != "")
            {
                // The previous reading is kept in the Tag, so a reading equal to it is rejected as
                // well as a lower one.
                if (AppShared.ConvertToInt32(c9d62383d71444dd7c87e4ab3c735fd75.Text.ToString()) <= AppShared.ConvertToInt32(c9d62383d71444dd7c87e4ab3c735fd75.Tag.ToString()))
                {
                    // This flag suppresses the warning, as it suppresses the bus lookup above.
                    if (!c8bd202cb20c8d0eed0524e2a13925011)
                    {
                        ZalviRen.Show("Entered reading is less than or equal to previous entered km ! Please clear the last km reading value.", "ETM", ZalviRen.MessageIcon.Error);
                    }
                }
            }
        }

        void cmbFromCity_VisibleChanged(object sender, EventArgs e)
        {
            ca90bcbe2812a660f28ef42a143e12452.Visible = false;

        }

        void cmbFromCity_DropDown(object sender, EventArgs e)
        {
            ca90bcbe2812a660f28ef42a143e12452.Visible = false;
        }

        void ITSBooking_VisibleChanged(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        #endregion

        #region  COMBO EVENTS FUNCTIONS

        void cmbCombo_DropDown(object sender, EventArgs e)
        {
            ComboBox cmbCombo = sender as ComboBox;
            cmbCombo.Font = new Font(AppShared.FontConfiguration.FontName, 14, FontStyle.Bold);
            cmbCombo.BackColor = Color.WhiteSmoke;
            cmbCombo.ForeColor = Color.Black;
            
            // Remembers the route selected before the list opens.
            LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
            LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
        }

        void cmbToCity_DropDown(object sender, EventArgs e)
        {
            c31865be07ae9f07de8af5c7a035c07a8.DropDownWidth = 400;
            c31865be07ae9f07de8af5c7a035c07a8.ForeColor = Color.DarkBlue;
        }

#if REPEAT // cmbToCity_SelectedIndexChanged stands fuller in ITSBooking.CityAndRouteComboEvents.cs
        void cmbToCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBoardingPlaceValidating(sender, "txtToCity");
            if (!suppressAutoTab)
            {
                // Sends a Tab to move focus to the next field after a selection, unless the flag
                // is set.
                SendKeys.Send("\t");
            }
        }
#endif

        void cmbFromCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cmbCombo = sender as ComboBox;
                cmbCombo.MaxDropDownItems = 20;
            }
            catch
            {
            }
        }

        void cmbToCity_VisibleChanged(object sender, EventArgs e)
        {
            ComboBox cmbCombo = sender as ComboBox;
            if (cmbCombo == null || !cmbCombo.Visible || cmbCombo.SelectedIndex < 0)
                return;
            txtBoardingPlaceValidating(sender, "txtToCity");
            if (!suppressAutoTab)
            {
                SendKeys.Send("\t");
            }
        }

        void cmbCombo_Leave(object sender, EventArgs e)
        {
            try
            {
                // The as cast gives null for a sender that is not a ComboBox; the empty catch
                // swallows the resulting exception.
                ComboBox cmbCombo = sender as ComboBox;
                cmbCombo.ForeColor = Color.Black;
                cmbCombo.BackColor = Color.White;
            }
            catch
            {
            }
        }
        #endregion
    }
}
