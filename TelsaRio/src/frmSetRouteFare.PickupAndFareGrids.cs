using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private void bgwSavePickup_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < dgvPickup.Rows.Count; i++)
            {
                try
                {
                    DataGridViewRow row = dgvPickup.Rows[i];
                    PROP_PickupSetting_Info info = new PROP_PickupSetting_Info();
                    info.RM_RouteID = objRouteTime.RM_RouteID;
                    info.RT_RouteTimeID = objRouteTime.RT_RouteTimeID;
                    info.IsUpdateOnWeb = i == dgvPickup.Rows.Count - IntTable.Get(45618) ? IntTable.Get(45626) : IntTable.Get(45622);
                    info.CM_CityID = AppShared.ConvertToInt32(txtPickupCity.Tag);
                    info.PSM_PickupID = AppShared.ConvertToInt32(row.Cells[colPickupSettingID.Index].Value);
                    info.PM_PickupID = AppShared.ConvertToInt32(row.Cells[colPickupID.Index].Value);
                    info.PSI_departSign = AppShared.ConvertToInt32(row.Cells[colDepartSign.Index].Value);
                    info.PSI_departDuration = AppShared.ConvertToInt32(row.Cells[colDepartDuration.Index].Value);
                    info.PSI_departTime = AppShared.SafeString(row.Cells[colDepartTime.Index].Value);
                    info.PSI_reportDuration = AppShared.ConvertToInt32(row.Cells[colReportDuration.Index].Value);
                    info.PSI_reportTime = AppShared.SafeString(row.Cells[colReportTime.Index].Value);
                    info.PSI_IsActive = AppShared.ConvertToInt32(row.Cells[colIsActive.Index].Value);
                    info.PSI_IsPickUp = AppShared.ConvertToInt32(row.Cells[colIsPickUp.Index].Value);
                    info.PSI_ISDrop = AppShared.ConvertToInt32(row.Cells[colIsDrop.Index].Value);
                    info.PSI_IsSameDay = AppShared.ConvertToInt32(row.Cells[colIsSameDay.Index].Value);
                    info.PSI_ISPickupVan = AppShared.ConvertToInt32(row.Cells[colIsPickupVan.Index].Value);
                    ITSDatabase.UpdatePickupInfo(info);
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(string.Concat(
                        StringTable.Get(103878),
                        objRouteTime.RT_RouteTimeID,
                        StringTable.Get(35937),
                        txtPickupCity.Tag.ToString(),
                        StringTable.Get(103953),
                        ex.ToString()));
                }
            }
        }

        private void bgwSavePickup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pnlPickupProgress.Visible = IntTable.Get(45662) != 0;
        }

        private void chkFareGrid1SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvFareGrid1.Rows.Count; i++)
            {
                DataGridViewCell cell = dgvFareGrid1.Rows[i].Cells[colFareGrid1Select.Index];
                cell.Value = chkFareGrid1SelectAll.Checked ? IntTable.Get(45674) : IntTable.Get(45670);
            }
        }

        private void chkFareGrid2SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvFareGrid2.Rows.Count; i++)
            {
                DataGridViewCell cell = dgvFareGrid2.Rows[i].Cells[colFareGrid2Select.Index];
                cell.Value = chkFareGrid2SelectAll.Checked ? IntTable.Get(45690) : IntTable.Get(45686);
            }
        }

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFromDate.Value > dtpToDate.Value)
            {
                dtpToDate.Value = dtpFromDate.Value;
            }
        }

        private void FillComboBox(ComboBox comboBox, DataTable table, string displayMember, string valueMember, string sortExpression)
        {
            try
            {
                if (sortExpression != "")
                {
                    table.DefaultView.Sort = sortExpression;
                    table = table.DefaultView.ToTable();
                }

                if (valueMember != "")
                {
                    table = table.DefaultView.ToTable(IntTable.Get(45698) != 0, new string[] { valueMember, displayMember });
                    DataRow defaultRow = table.NewRow();
                    defaultRow[IntTable.Get(45714)] = IntTable.Get(45718);
                    defaultRow[IntTable.Get(45722)] = StringTable.Get(103958);
                    table.Rows.Add(defaultRow);
                    table.DefaultView.Sort = displayMember;
                    table = table.DefaultView.ToTable();
                }
                else
                {
                    table = table.DefaultView.ToTable(IntTable.Get(45726) != 0, new string[] { displayMember });
                    if (comboBox.Name.ToString() != StringTable.Get(103977))
                    {
                        DataRow firstRow = table.NewRow();
                        firstRow[IntTable.Get(45738)] = StringTable.Get(103958);
                        table.Rows.Add(firstRow);
                        table.DefaultView.Sort = StringTable.Get(27981);
                        table = table.DefaultView.ToTable();
                        DataRow lastRow = table.NewRow();
                        lastRow[IntTable.Get(45742)] = StringTable.Get(104002);
                        table.Rows.Add(lastRow);
                    }
                }

                comboBox.DataSource = table;
                comboBox.DisplayMember = displayMember;
                if (valueMember != "")
                {
                    comboBox.ValueMember = valueMember;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void IgnoreEvent(object sender, EventArgs e)
        {
        }

        private void txtFare_Leave(object sender, EventArgs e)
        {
            string format = StringTable.Get(104053);
            string name = (sender as TextBox).Name;

            if (name.Remove(name.Length - IntTable.Get(45746)) == StringTable.Get(104023))
            {
                if (dgvFareGrid1.RowCount > IntTable.Get(45750))
                {
                    if (name == StringTable.Get(104036))
                        ApplyFormat(fareGrid1Field1, format);
                    else if (name == StringTable.Get(104058))
                        ApplyFormat(fareGrid1Field2, format);
                    else if (name == StringTable.Get(104075))
                        ApplyFormat(fareGrid1Field3, format);
                    else if (name == StringTable.Get(104092))
                        ApplyFormat(fareGrid1Field4, format);
                    else if (name == StringTable.Get(104109))
                        ApplyFormat(fareGrid1Field5, format);
                    else if (name == StringTable.Get(104126))
                        ApplyFormat(fareGrid1Field6, format);
                }
            }
            else if (name.Remove(name.Length - IntTable.Get(45754)) == StringTable.Get(104143))
            {
                if (dgvFareGrid2.RowCount > IntTable.Get(45758))
                {
                    if (name == StringTable.Get(104156))
                        ApplyFormat(fareGrid2Field1, format);
                    else if (name == StringTable.Get(104173))
                        ApplyFormat(fareGrid2Field2, format);
                    else if (name == StringTable.Get(104190))
                        ApplyFormat(fareGrid2Field3, format);
                    else if (name == StringTable.Get(104207))
                        ApplyFormat(fareGrid2Field4, format);
                    else if (name == StringTable.Get(104224))
                        ApplyFormat(fareGrid2Field5, format);
                    else if (name == StringTable.Get(104241))
                        ApplyFormat(fareGrid2Field6, format);
                }
            }
            else if (name.Remove(name.Length - IntTable.Get(45762)) == StringTable.Get(104258))
            {
                if (dgvFareGrid3.RowCount > IntTable.Get(45766))
                {
                    if (name == StringTable.Get(104269))
                        ApplyFormat(fareGrid3Field1, format);
                    else if (name == StringTable.Get(104284))
                        ApplyFormat(fareGrid3Field2, format);
                    else if (name == StringTable.Get(104299))
                        ApplyFormat(fareGrid3Field3, format);
                    else if (name == StringTable.Get(104314))
                        ApplyFormat(fareGrid3Field4, format);
                    else if (name == StringTable.Get(104329))
                        ApplyFormat(fareGrid3Field5, format);
                    else if (name == StringTable.Get(104344))
                        ApplyFormat(fareGrid3Field6, format);
                }
            }
            else if (dgvFareGrid4.RowCount > IntTable.Get(45770))
            {
                if (name == StringTable.Get(104359))
                    ApplyFormat(fareGrid4Field1, format);
                else if (name == StringTable.Get(104384))
                    ApplyFormat(fareGrid4Field2, format);
                else if (name == StringTable.Get(104409))
                    ApplyFormat(fareGrid4Field3, format);
                else if (name == StringTable.Get(104432))
                    ApplyFormat(fareGrid4Field4, format);
                else if (name == StringTable.Get(104463))
                    ApplyFormat(fareGrid4Field5, format);
                else if (name == StringTable.Get(104494))
                    ApplyFormat(fareGrid4Field6, format);
            }

            ApplyFormat(sender, format);
        }
    }
}
