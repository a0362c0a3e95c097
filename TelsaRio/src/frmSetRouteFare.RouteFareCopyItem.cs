namespace TelsaRio {
    public partial class frmSetRouteFare : System.Windows.Forms.Form {
        
        /// <summary>
        /// With chkAllJourney off only rows with Undefined = 0 are kept, and that filter stays on
        /// the passed table's DefaultView. Every row left then gets the same six fares.
        /// </summary>
        void SaveRouteFareCopyItem(System.Data.DataTable dtRouteFareCopyItem) {
            if (chkAllJourney.Checked == false) {
                dtRouteFareCopyItem.DefaultView.RowFilter = "Undefined = 0";
                dtRouteFareCopyItem = dtRouteFareCopyItem.DefaultView.ToTable();
            }
            dtRouteFareCopyItem = FilterCityPairs(grdFare, dtRouteFareCopyItem.Copy(), lstFromCity, lstToCity, System.Convert.ToString(0), System.Convert.ToString(0));
            foreach (System.Data.DataRow dr in dtRouteFareCopyItem.Rows) {
                dr["BaseFare"] = ConvertToNumber(c888654d85e1823ae33cd563e92bdb18d.Text);
                dr["RateStepFare"] = ConvertToNumber(c520602f8517a906311a9827938e4c1e3.Text);
                dr["LuggageFare"] = ConvertToNumber(c1ad30293958368503a52d0c44aaf7c1d.Text);
                dr["HalfFare"] = ConvertToNumber(ce44029ed3dc2573587bef0eb79fc543a.Text);
                dr["SectorFare"] = ConvertToNumber(cf2bb0e86fcb77d4971e47ebf68a5cd66.Text);
                dr["ValidityExceedFare"] = ConvertToNumber(cd430550c7e9d32bd2758c2ee21b1a2e6.Text);
                // Commits the whole table on each pass, so the rows end Unchanged, not Modified.
                dtRouteFareCopyItem.AcceptChanges();
            }
            // The field and the grid each get their own copy, so edits to one don't reach the
            // other.
            this.dtFilteredFare = dtRouteFareCopyItem.Copy();
            ShowTableInGrid(grdFare, dtRouteFareCopyItem.Copy(), true);
        }
        
        /// <summary>
        /// Below-zero results become 0: -5 gives 0.
        /// </summary>
        int ConvertToNumber(string xValue) {
            int xConvertInt = AppShared.ConvertToInt32(xValue);
            if (xConvertInt >= 0) {
                return xConvertInt;
            }
            else {
                return 0;
            }
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (componentContainer != null) {
                    componentContainer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
