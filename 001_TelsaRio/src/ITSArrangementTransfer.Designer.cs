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
            CodeControlLayout.Place(this);
            this.Load += new System.EventHandler(this.Show_FormLoad);
        }
    }
}
