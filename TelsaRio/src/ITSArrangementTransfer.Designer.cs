using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// The window has no designer layout: its controls are made and set out in field order by
        /// CodeControlLayout, and the load handler is joined here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "ITSArrangementTransfer";
            this.Text = "Arrangement Transfer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            // btnSave and btnClose (ITSArrangementTransfer.cs) are the btn_save and btn_cancel that
            // the handlers use; they go at the top, the other controls are set out under them.
            this.btnSave = this.btn_save;
            this.btnClose = this.btn_cancel;
            this.btn_save.Text = "Save";
            this.btn_cancel.Text = "Close";
            this.btn_save.SetBounds(8, 8, 100, 26);
            this.btn_cancel.SetBounds(112, 8, 100, 26);
            this.Size = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_cancel);
            CodeControlLayout.Place(this);
            this.Load += new System.EventHandler(this.Show_FormLoad);
            this.cmb_from_city.KeyDown += new KeyEventHandler(this.CON_cmb_from_city_KeyDown);
            this.cmb_route_name.KeyDown += new KeyEventHandler(this.CON_cmb_route_name_KeyDown);
            this.dtp_journey_start_date.KeyDown += new KeyEventHandler(this.CON_dtp_journey_start_date_KeyDown);
            this.cmb_bus_name.KeyDown += new KeyEventHandler(this.CON_cmb_bus_name_KeyDown);
            this.cmb_journey_city_and_time.KeyDown += new KeyEventHandler(this.CON_cmb_journey_city_and_time_KeyDown);
            this.cmb_journey_time.KeyDown += new KeyEventHandler(this.CON_cmb_journey_time_KeyDown);
            this.cmb_team_name.KeyDown += new KeyEventHandler(this.CON_cmb_team_name_KeyDown);
            this.cmb_from_city.SelectionChangeCommitted += new System.EventHandler(this.CON_cmb_from_city_SelectionChangeCommitted);
            this.cmb_to_city.SelectionChangeCommitted += new System.EventHandler(this.CON_cmb_to_city_SelectionChangeCommitted);
            this.cmb_journey_city_and_time.SelectionChangeCommitted += new System.EventHandler(this.CON_cmb_journey_city_and_time_SelectionChangeCommitted);
            this.cmb_for_date.SelectionChangeCommitted += new System.EventHandler(this.CON_cmb_for_date_SelectionChangeCommitted);
            this.btn_cancel.Click += new System.EventHandler(this.cancel_button_Click);
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            this.btn_refresh.Click += new System.EventHandler(this.CON_refresh_button_Click);
        }
    }
}
