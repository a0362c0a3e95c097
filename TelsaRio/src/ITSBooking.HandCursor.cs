/*
 * Switches the form's mouse pointer to a hand; the method's signature fits any standard Windows
 * Forms event.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;   // list
using System.Linq;                  //linq
using System.IO;                    // File
using System.Text;                  //StringBuilder
using System.Xml.Linq;              //xdocument
using System.Data.SqlClient;        // sqlconnection
using static TelsaRio.Program;

namespace TelsaRio
{
  public partial class ITSBooking : Form
  {

    private void ShowHandCursor(object sender, System.EventArgs e)
    {
      // Sets the form's own Cursor, so child controls without a cursor of their own also show the
      // hand; nothing here restores it.
      this.Cursor = Cursors.Hand;
    }

  }
}
