namespace TelsaRio
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmSetRouteFare : Form
    {
        private void frmSetRouteFare_Resize(object Sender, EventArgs e)
        {
            System.Drawing.Point Position = this.FindForm().PointToClient(this.PointToScreen(this.Location));
            this.c358168758f0d073f0f4fc29ba9404e71.Size = new Size((int)(AppShared.MulDiv(600, this.Width, 0x400)), (int)AppShared.MulDiv(380, this.Height, 0x274));
            this.c358168758f0d073f0f4fc29ba9404e71.Location = new System.Drawing.Point(((Position.X + (this.Width / 2)) - (this.c358168758f0d073f0f4fc29ba9404e71.Width / 2)), ((Position.Y + (this.Height / 2)) - (this.c358168758f0d073f0f4fc29ba9404e71.Height / 2)));
            this.c6e0d17ba0850d5f33c2f0a8710061660.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(270, (this.Height - (Position.Y * 2)), 0x274));
            this.c05099df094d433e74a7e67eb8afc6fbb.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(120, (this.Height - (Position.Y * 2)), 0x274));
            this.c15d75a7ac1950135f5f03ea3b727c26b.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(200, (this.Height - (Position.Y * 2)), 0x274));
            this.CheckTabPageVisible();
            this.SetSelectedTabPage(this.c2684697532d84e6cacf131bd5d1367f9.SelectedTab);
        }

        private void CheckTabPageVisible()
        {

            if (!(AppShared.UserRightsGA.GA_AllowBusScheduleOnEXE))
            {
                string[] tabRemove = { UP.GetLanguageWord(793) };
                this.RemoveTab(tabRemove);
            }

            if (!AppShared.UserRightsGA.GA_AllowCopyTime_Exe)
            {
                string[] tabRemove = { UP.GetLanguageWord(796), UP.GetLanguageWord(803), UP.GetLanguageWord(801) };

                this.RemoveTab(tabRemove);
            }

            if (!AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe)
            {
                string[] tabRemove = { UP.GetLanguageWord(793), UP.GetLanguageWord(803), UP.GetLanguageWord(804), UP.GetLanguageWord(794), UP.GetLanguageWord(795) };

                this.RemoveTab(tabRemove);
            }

            if (this.c1e4915858f79a5c2d57af616611bb7a2.CM_CompanyID != AppShared.Company_Id_Session)
            {
                string[] tabRemove = { UP.GetLanguageWord(796), UP.GetLanguageWord(803), UP.GetLanguageWord(801), UP.GetLanguageWord(793), UP.GetLanguageWord(791) };
                this.RemoveTab(tabRemove);
            }

            if (AppShared.UserRightsGA.AllowFareChange)
            {

                bool IsReturnRouteBooking;
                if (AppShared.Branch_CityId == this.c1e4915858f79a5c2d57af616611bb7a2.RTM_FromCityID)
                {
                    IsReturnRouteBooking = false;
                }
                else if (this.c1e4915858f79a5c2d57af616611bb7a2.RTM_FromCityID == 2)
                {
                    IsReturnRouteBooking = true;
                }
                else
                {
                    IsReturnRouteBooking = false;
                }

                if ((!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking))
                {
                    if (IsReturnRouteBooking)
                    {
                        string[] tabRemove = { UP.GetLanguageWord(793), UP.GetLanguageWord(795), UP.GetLanguageWord(794), UP.GetLanguageWord(791) };
                        this.RemoveTab(tabRemove);
                    }
                }

            }
        }
        private void RemoveTab(string[] tabRemove)
        {

            foreach (string Tab in tabRemove)
            {

                if (c2684697532d84e6cacf131bd5d1367f9.TabPages.ContainsKey(Tab))
                    c2684697532d84e6cacf131bd5d1367f9.TabPages.RemoveByKey(Tab);
            }

        }

        private void allowCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            string checkBoxName = ((CheckBox)sender).Name.ToString();
            string columnName = "";
            if (checkBoxName == "ChkAllowWalking")
            {
                columnName = ce9a54135a77cbec7cf6802778aa651df.Name.ToString();
            }
            else if (checkBoxName == "ChkAllowBooking")
            {
                columnName = c362b224b4c4aeabaa029a98756ffd317.Name.ToString();
            }

            int i = 0;
            while (i < cfd73b608d72a71671ccf99bfc402aadc.Rows.Count)
            {
                DataGridViewCheckBoxCell checkBox = cfd73b608d72a71671ccf99bfc402aadc.Rows[i].Cells[columnName] as DataGridViewCheckBoxCell;
                checkBox.Value = ((CheckBox)sender).Checked;
                i = i + 1;

            }
        }

        private void grdFare_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);

        }

        private void GridViewcellEdit(int ColmnIndex, int RowIndex)
        {
            try
            {
                int Departure = RowIndex - 1;
                if ((ColmnIndex == c2f32122fc25b441eaee97268c1621ad4.Index || ColmnIndex == c20ef66a8e5ead2a50c3101448f18fbf5.Index || ColmnIndex == ce7f0a53b0c2420b27264afa634a27198.Index))
                {
                    string Strtimetype = "";
                    int Time = 0;
                    int hour = 0;
                    int Minute = 0;
                    string StrDaytype = "";
                    int Daytype = 0;
                    if (RowIndex == 0)
                    {
                        Strtimetype = c4e25386547d74c236d270bb1025d1596.ToString("yyyy-MM-dd");
                        Time = 0;
                    }
                    else
                    {
                        Strtimetype = AppShared.SafeString(c7318df697d3bd2d36be61a0af962434a.Rows[Departure].Cells[cf955607fd030ba089bbd8b2e98adbcac.Index].Value);
                        Time = AppShared.ConvertToInt32(c7318df697d3bd2d36be61a0af962434a.Rows[Departure].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value);
                    }
                    hour = AppShared.ConvertToInt32(c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[c2f32122fc25b441eaee97268c1621ad4.Index].Value);
                    Minute = AppShared.ConvertToInt32(c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[c20ef66a8e5ead2a50c3101448f18fbf5.Index].Value);
                    StrDaytype = AppShared.SafeString(c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[cf955607fd030ba089bbd8b2e98adbcac.Index].Value);
                    c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time;
                    if ((StrDaytype == "Before") && (hour != 0))
                    {
                        hour = hour + 24;
                    }
                    if ((StrDaytype == "After") && (hour == 24))
                    {
                        hour = 0;
                    }
                    if ((RowIndex == 0) && (Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(c4e25386547d74c236d270bb1025d1596.ToString("HH"))) && (hour == 0))
                    {
                        c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time + 1;
                        hour = 0;
                    }
                    else if ((RowIndex == 0) && (Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(c4e25386547d74c236d270bb1025d1596.ToString("HH"))))
                    {
                        c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time + 1;
                        hour = hour + 24;
                    }
                    else if ((Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(c4e25386547d74c236d270bb1025d1596.ToString("HH"))))
                    {
                        c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time;
                    }
                    else if ((Strtimetype == "Before") && (Strtimetype != StrDaytype))
                    {
                        c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time + 1;
                    }
                    else if ((Strtimetype == "After") && (Strtimetype != StrDaytype))
                    {
                        c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value = Time;
                    }
                    if ((StrDaytype == "Before") && (hour == 0))
                    {
                        hour = 0x18;
                    }
                    Daytype = AppShared.ConvertToInt32(c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[ce7f0a53b0c2420b27264afa634a27198.Index].Value);
                    System.DateTime DepartureTime = new System.DateTime(c4e25386547d74c236d270bb1025d1596.Year, c4e25386547d74c236d270bb1025d1596.Month, 1, 0, Minute, 0).AddHours(hour).AddDays(c4e25386547d74c236d270bb1025d1596.Day - 1 + Daytype);
                    System.TimeSpan DepTime = DepartureTime - c4e25386547d74c236d270bb1025d1596;
                    c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[c4ca8c70a3c85acaf6d09910d606d015a.Index].Value = Math.Floor(DepTime.TotalHours);
                    c7318df697d3bd2d36be61a0af962434a.Rows[RowIndex].Cells[c45332fae461d10d524218b64fe161851.Index].Value = DepTime.Minutes;
                 }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }


        }

        private void grdFare_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);
        }

        private void grdFare_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);
        }

        private void grdFare_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {

            try
            {
                PROP_FareCaption FareCaptionProperty = new PROP_FareCaption();
                if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                {

                    FareCaptionProperty.UM_UserID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UM_userId"]);

                }

                else
                {
                    FareCaptionProperty.UM_UserID = AppShared.Branch_User_Id;

                }
                FareCaptionProperty.CM_CompanyID = AppShared.Company_Id_Session;
                FareCaptionProperty.RT_RouteTimeID = AppShared.ConvertToInt32(cdb8811e41a81f5219ccd59e43191c379.Tag);
                FareCaptionProperty.FC_ACFare = c565678bf68c76a1322067ac925de3be5.Text;
                FareCaptionProperty.FC_NonACFare = cf863d3754c04216c36cf590b28cbeee5.Text;
                FareCaptionProperty.FC_ACSeat = c8cef0cd0300a8ad3a9ed4155e2728fd6.Text;
                FareCaptionProperty.FC_ACSLP = c851c5ed26936f3d22457ac41c4992031.Text;
                FareCaptionProperty.FC_ACSlmb = cadc92ab4b4b9027b564364d91fd49c2c.Text;
                FareCaptionProperty.FC_NonACSeat = cbda75207a10c87bc95ba2d98eb7e6666.Text;
                FareCaptionProperty.FC_NonACSLP = c16de70d5d607347adfe73e0914697eaf.Text;
                FareCaptionProperty.FC_NonACSlmb = c73b5f2c7f857c481cc7be303ffe16f42.Text;
                FareCaptionProperty.IsCaptionChange = 1;
                if (c565678bf68c76a1322067ac925de3be5.Text == "" && cf863d3754c04216c36cf590b28cbeee5.Text == "" && c8cef0cd0300a8ad3a9ed4155e2728fd6.Text == "" && c851c5ed26936f3d22457ac41c4992031.Text == "" && cadc92ab4b4b9027b564364d91fd49c2c.Text == "" && cbda75207a10c87bc95ba2d98eb7e6666.Text == "" && c16de70d5d607347adfe73e0914697eaf.Text == "" && c73b5f2c7f857c481cc7be303ffe16f42.Text=="")
                {
                    FareCaptionProperty.IsCaptionChange = 0;
                }
                bool Result = ITSDatabase.FareCaption_Insert(FareCaptionProperty);
                if (Result)
                {
                    ZalviRen.Show(UP.GetLanguageWord(9126),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                }
                else
                {
                    ZalviRen.Show(UP.GetLanguageWord(9180),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show(UP.GetLanguageWord(9257),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                AppShared.SetErrorLog("SaveBtn_Click():" + ex.ToString());
            }

        }

        private void OncloseMouse(object sender=null,EventArgs e=null)
        {
            this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
            this.ceb548830bad8f507713c885a1d866042.RunWorkerAsync();
        }
    }
}
