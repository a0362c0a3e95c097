/*
 * Builds a booking summary from a selected SMS log row, encrypts it into a query string and opens
 * the resulting address through the shell, then rebinds the form's records. dgSMSLog_Fill reads
 * the row's key and sequence number, fetches the log through GetSMSLog and writes the customer id
 * back into lblSMSPath. LookAndFillGridView styles any grid passed to it, using SyteVel.ThemeID
 * and the panel colours.
 */
using TelsaRio;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void dgSMSLog_Fill(int pRowIndex)
		{
			try
			{
				DataTable resultsTable = new DataTable();
				string pPrimarykey = AppShared.SafeString(dgvSMSLog.Rows[pRowIndex].Cells["Access_Key"].Value);
				int pSMSSeqNo = AppShared.ConvertToInt32(dgvSMSLog.Rows[pRowIndex].Cells["SMS_Seq_No"].Value);
				string resultString;
				// The lookup is keyed on the grid row's Access_Key and SMS_Seq_No plus the journey
				// start date, formatted as, for example, 05-Mar-2024.
				resultsTable = GetSMSLog(pPrimarykey, pSMSSeqNo, Cur_Booking_Vars.JM_JourneyStartDate.ToString("dd-MMM-yyyy"));
				string a = lblSMSPath.Text;
				char[] separator = new char[1]
				{
					'?'
				};
				// Keeps only the part before the first '?', so each fill replaces the old query
				// instead of appending another, e.g. "page?pCust_Id=7" becomes "page".
				a = AppShared.SafeString(a.Split(separator)[0]);
				string text = "";
				// With no rows, text stays empty and the label keeps its base path, but an empty
				// payload is still encrypted and opened below.
				if (resultsTable.Rows.Count > 0)
				{
					DataRow dataRow = resultsTable.Rows[0];
					string text4 = text;
					// Fields are joined in a fixed order with "_0_" as the separator, ending with
					// the schedule, company, branch and user values.
					text = text4 + AppShared.SafeString(dataRow["Booking_Id"]) + "_0_" + AppShared.SafeString(dataRow["CX_Name"]) + "_0_" + AppShared.SafeString(dataRow["CX_Mobile"]) + "_0_" + AppShared.SafeString(dataRow["Source_Branch_Name"]) + "_0_" + AppShared.SafeString(dataRow["Destination_Branch_Name"]) + "_0_" + AppShared.SafeString(dataRow["Departure_DateTime"]) + "_0_" + AppShared.SafeString(dataRow["Vehicle_Registration_No"]) + "_0_" + AppShared.SafeString(dataRow["Seat_No_Array"]) + "_0_" + AppShared.SafeString(dataRow["Number_Of_Seats"]) + "_0_" + AppShared.SafeString(dataRow["Total_Amount"]) + "_0_" + AppShared.SafeString(dataRow["Customer_Id"]) + "_0_" + Cur_Booking_Vars.BusSchedule + "_0_" + AppShared.Company_Id_Session + "_0_" + AppShared.Branch_Id + "_0_" + AppShared.Branch_User_Id;
					lblSMSPath.Text = a + "?pCust_Id=" + AppShared.SafeString(dataRow["Customer_Id"]);
				}
				ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
				ServicePointManager.Expect100Continue = true;
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
				WebClient webClient = new WebClient();
				webClient.Headers.Add("user-agent", "ITS_" + AppShared.CurrentTelsaRioAssembly);
				// Makes the encrypted text fit a URL: '+' becomes '-', '/' becomes '_' and '='
				// padding is dropped.
				resultString = AppShared.EncryptString(AppShared.SafeString(text), AppShared.SMS_Key).Replace("+", "-").Replace("/", "_")
					.Replace("=", "");
				// '%' is escaped first so the escapes added after it are not escaped again.
				resultString = resultString.Replace("%", "%25").Replace("£", "%C2%A3").Replace("€", "%E2%82%AC")
					.Replace("/", "%2F");
				resultString = AppShared.DomainName + "?pSearchData=" + resultString;
				txtSMS.Text = "";
				Process process = new Process();
				// Shell execution lets a URL string be opened by its default handler.
				process.StartInfo.UseShellExecute = true;
				process.StartInfo.FileName = resultString;
				process.Start();
			}
			catch
			{
			}
			// Runs after the try block, so the records rebind and the grid is shown even when any
			// step above throws.
			RecordBind(btnMoveFirst: false, btnMoveLast: true);
			dgvSMSLog.Visible = true;
		}

		private void LookAndFillGridView(ref DataGridView pDataGridName)
		{
			pDataGridName.RowHeadersVisible = false;
			pDataGridName.AllowUserToAddRows = false;
			// Lavendar and BlackXP headers use Panel3's colour; all other themes use Panel2's
			// colour with WhiteSmoke text.
			if (SyteVel.ThemeID != Enums.ITSThemeSetting.Lavendar)
			{
				if (SyteVel.ThemeID != Enums.ITSThemeSetting.BlackXP)
				{
					pDataGridName.ColumnHeadersDefaultCellStyle.BackColor = Panel2.BackColor;
					pDataGridName.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
				}
				else
				{
					pDataGridName.ColumnHeadersDefaultCellStyle.BackColor = Panel3.BackColor;
					pDataGridName.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
				}
			}
			else
			{
				pDataGridName.ColumnHeadersDefaultCellStyle.BackColor = Panel3.BackColor;
				pDataGridName.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
			}
			pDataGridName.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			pDataGridName.RowsDefaultCellStyle.BackColor = Panel1.BackColor;
			// Only these three themes set the row text colour; any other theme keeps the grid's
			// current value.
			switch (SyteVel.ThemeID)
			{
			case Enums.ITSThemeSetting.Lavendar:
				pDataGridName.RowsDefaultCellStyle.ForeColor = Color.Black;
				break;
			case Enums.ITSThemeSetting.BlackXP:
				pDataGridName.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
				break;
			case Enums.ITSThemeSetting.GlazedOrange:
				pDataGridName.RowsDefaultCellStyle.ForeColor = Color.Black;
				break;
			}
			pDataGridName.BackgroundColor = Panel1.BackColor;
			pDataGridName.DefaultCellStyle.SelectionBackColor = Color.White;
			pDataGridName.DefaultCellStyle.SelectionForeColor = Color.Red;
			pDataGridName.AllowUserToResizeRows = false;
			pDataGridName.AllowUserToResizeColumns = false;
		}

		private void ITSBooking_Shown(object sender, EventArgs e)
		{
		}
	}
}
