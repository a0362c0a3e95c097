namespace TelsaRio {
    public partial class frmSetRouteFare : System.Windows.Forms.Form {
        
        void SaveRouteFareCopyItem(System.Data.DataTable dtRouteFareCopyItem) {
            if (c6ee3e1316cebb0238082d4f7ac75e6b6.Checked == false) {
                dtRouteFareCopyItem.DefaultView.RowFilter = "Undefined = 0";
                dtRouteFareCopyItem = dtRouteFareCopyItem.DefaultView.ToTable();
            }
            dtRouteFareCopyItem = c9a8fa257061f6f08bc4382222dc61fb5(cfd73b608d72a71671ccf99bfc402aadc, dtRouteFareCopyItem.Copy(), c678c5b04d28e79459689af42f1ebf17a, cecc06a796bf30fcfaada9283e1ab6dcb, System.Convert.ToString(0), System.Convert.ToString(0));
            foreach (System.Data.DataRow dr in dtRouteFareCopyItem.Rows) {
                dr["BaseFare"] = ConvertToNumber(c888654d85e1823ae33cd563e92bdb18d.Text);
                dr["RateStepFare"] = ConvertToNumber(c520602f8517a906311a9827938e4c1e3.Text);
                dr["LuggageFare"] = ConvertToNumber(c1ad30293958368503a52d0c44aaf7c1d.Text);
                dr["HalfFare"] = ConvertToNumber(ce44029ed3dc2573587bef0eb79fc543a.Text);
                dr["SectorFare"] = ConvertToNumber(cf2bb0e86fcb77d4971e47ebf68a5cd66.Text);
                dr["ValidityExceedFare"] = ConvertToNumber(cd430550c7e9d32bd2758c2ee21b1a2e6.Text);
                dtRouteFareCopyItem.AcceptChanges();
            }
            this.c1c5bf6ebcea1822974aa4a02a2668e84 = dtRouteFareCopyItem.Copy();
            c4d744c1b9d58dc6b8e2505ef0259af4e(cfd73b608d72a71671ccf99bfc402aadc, dtRouteFareCopyItem.Copy(), true);
        }
        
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
                if (c07526ae4f4ed817167a84f1216e2b29c != null) {
                    c07526ae4f4ed817167a84f1216e2b29c.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
