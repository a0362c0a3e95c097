namespace TelsaRio
{
    public partial class ITSCrystalReports : System.Windows.Forms.Form
    {
        void FirstPicture_MouseEnter(object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
            toolTipSlide.ToolTipTitle = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(102193);
            toolTipSlide.ToolTipIcon = (System.Windows.Forms.ToolTipIcon)(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(200290));
            toolTipSlide.SetToolTip(picSlideOpen, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(307403));
        }

        void FirstPicture_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        void FirstPicture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            picSlideOpen.BorderStyle = (System.Windows.Forms.BorderStyle)(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(200294));
        }

        void FirstPicture_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            picSlideOpen.BorderStyle = (System.Windows.Forms.BorderStyle)(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(200298));
        }

        void SecondPicture_MouseEnter(object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
            toolTipSlide.ToolTipTitle = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(102193);
            toolTipSlide.ToolTipIcon = (System.Windows.Forms.ToolTipIcon)(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(200302));
            toolTipSlide.SetToolTip(picSlideClose, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(307450));
        }

        void SecondPicture_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        void ITSCrystalReports_Load(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (componentContainer != null)
                {
                    componentContainer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
