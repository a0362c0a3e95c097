/*
 * Fills the booking form's pickup and drop combo boxes for the trip described by a selected data
 * row. The row's company, route, time and city values are copied into
 * c2b74b71f18f61206f2ef0788f969e3d7, and the marquee data is rebuilt. One pickup/drop table is
 * then fetched using those values plus the stored journey start date. That table is split by its
 * PGM_PhotographerID column into a pickup list and a drop list. Each list is reshaped by
 * TransformPickupPointData, replaced by a placeholder row when empty, and bound to its combo box
 * before BINDDATA runs.
 */
using TelsaRio.Class;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void ShoWNewBookingSummaryReport(DataRow ArowData)
		{
			try
			{
				// Values are copied onto shared state first so that GenerateCompanyMarqueeXML and
				// the parameter object below both see the newly selected trip.
				this.c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID = AppShared.ConvertToInt32(ArowData["CM_CompanyID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime = AppShared.SafeString(ArowData["JM_JourneyStartTime"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(ArowData["RT_RouteTimeID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(ArowData["RM_RouteID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID = AppShared.ConvertToInt32(ArowData["RTM_FromCityID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID = AppShared.ConvertToInt32(ArowData["RTM_ToCityID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyCityTime = AppShared.SafeString(ArowData["JM_JourneyCityTime"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(ArowData["RT_BusCategoryID"]);
				this.c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay = AppShared.ConvertToInt32(ArowData["PSI_IsSameDay"]);
				this.GenerateCompanyMarqueeXML();
				TelsaRio.Class.Properties.dbParameters _dbParameters = new TelsaRio.Class.Properties.dbParameters()
				{
					CM_CompanyID = this.c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
					JM_JourneyFrom = this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID,
					JM_JourneyTo = this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID,
					RM_RouteID = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID,
					RT_RouteTimeID = this.c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID
				};
				// The start date is not read from the row; it is whatever date
				// c2b74b71f18f61206f2ef0788f969e3d7 already holds, sent as day/month/year text.
				DateTime jMJourneyStartDate = this.c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate;
				_dbParameters.JM_JourneyStartDate = jMJourneyStartDate.ToString("dd/MM/yyyy");
				_dbParameters.PSI_IsSameDay = this.c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay;
				this.dtPickUpDrop = ITSDatabase.FetchPickUpDrop(_dbParameters);
				// Columns are appended before any copy is taken, so both the pickup and drop
				// tables carry them into TransformPickupPointData.
				DataColumn dataColumn = this.dtPickUpDrop.Columns.Add("DisplayText", typeof(string));
				this.dtPickUpDrop.Columns.Add("displaytrip", typeof(string));
				DataColumn dataColumn1 = this.dtPickUpDrop.Columns.Add("landmarkname", typeof(string));
				DataColumn dataColumn2 = this.dtPickUpDrop.Columns.Add("JD_JourneyTimeDate", typeof(string));
				DataColumn dataColumn3 = this.dtPickUpDrop.Columns.Add("JM_JourneyCityTime", typeof(int));
				DataColumn dataColumn4 = this.dtPickUpDrop.Columns.Add("OCM_OffCommonPickpPointID", typeof(int));
				// Reset the seat label; it stays "00" unless a pickup point with a positive ID
				// ends up selected.
				this.c805868a99c800b75af244e7a5b894b2c.Text = "00";
				if (this.dtPickUpDrop != null)
				{
					if (this.dtPickUpDrop.Columns.Count > 0)
					{
						// Snapshot of the unfiltered table, taken before the pickup filter
						// replaces dtPickUpDrop, so the drop list is filtered from all fetched
						// rows.
						DataTable dataTable = this.dtPickUpDrop.Copy();
						if (this.dtPickUpDrop.Rows.Count > 0 && this.dtPickUpDrop.Columns.Contains("PGM_PhotographerID"))
						{
							// Rows with value 1 form the pickup list and value 2 forms the drop
							// list; if the column is absent, every row goes into both lists.
							this.dtPickUpDrop.DefaultView.RowFilter = "PGM_PhotographerID = 1";
							this.dtPickUpDrop = this.dtPickUpDrop.DefaultView.ToTable();
						}
						this.cmbPickUpPoint.ForeColor = Color.Black;
						this.CmbDropPoint.ForeColor = Color.Black;
						this.dtPickUpDrop = this.TransformPickupPointData(this.dtPickUpDrop, "PickupPoint");
						// A single row with ID 0 keeps the combo box non-empty and, drawn in red,
						// shows there is nothing to choose; the zero ID also fails the seat check
						// below.
						if (this.dtPickUpDrop.Rows.Count == 0)
						{
							this.dtPickUpDrop = new DataTable();
							this.dtPickUpDrop.Columns.Add("DisplayText", typeof(string));
							this.dtPickUpDrop.Columns.Add("OCM_OffCommonPickpPointID", typeof(int));
							this.dtPickUpDrop.Columns.Add("landmarkname", typeof(string));
							this.dtPickUpDrop.Columns.Add("JD_JourneyTimeDate", typeof(string));
							this.dtPickUpDrop.Columns.Add("displaytrip", typeof(string));
							DataRow dataColumn5 = this.dtPickUpDrop.NewRow();
							dataColumn5["DisplayText"] = "No Point Available For This Route/Time";
							dataColumn5["OCM_OffCommonPickpPointID"] = 0;
							this.dtPickUpDrop.Rows.Add(dataColumn5);
							this.cmbPickUpPoint.ForeColor = Color.Red;
						}
						// The flag is raised before DataSource is assigned so it is already true
						// while binding changes the selection.
						this.Is_Binding = true;
						this.cmbPickUpPoint.DataSource = this.dtPickUpDrop;
						this.cmbPickUpPoint.DisplayMember = "DisplayText";
						this.cmbPickUpPoint.ValueMember = "OCM_OffCommonPickpPointID";
						if (AppShared.ConvertToInt32(this.cmbPickUpPoint.SelectedValue) > 0)
						{
							try
							{
								// The seat count is the third dash-separated part of the shown
								// text, e.g. "Stop - 10:30 - 12" gives "Available Seats : 12";
								// with fewer than three parts the label keeps "00".
								string[] strArrays = this.cmbPickUpPoint.Text.Split(new char[] { '-' });
								if (strArrays.Length > 2)
								{
									this.c805868a99c800b75af244e7a5b894b2c.Text = string.Concat("Available Seats : ", strArrays[2].Trim());
								}
							}
							catch
							{
							}
						}
						this.dtDropPoints = dataTable.Copy();
						if (this.dtDropPoints.Rows.Count > 0 && this.dtDropPoints.Columns.Contains("PGM_PhotographerID"))
						{
							this.dtDropPoints.DefaultView.RowFilter = "PGM_PhotographerID = 2";
							this.dtDropPoints = this.dtDropPoints.DefaultView.ToTable();
						}
						this.dtDropPoints = this.TransformPickupPointData(this.dtDropPoints, "DropPoint");
						if (this.dtDropPoints.Rows.Count == 0)
						{
							this.dtDropPoints = new DataTable();
							this.dtDropPoints.Columns.Add("DisplayText", typeof(string));
							this.dtDropPoints.Columns.Add("OCM_OffCommonPickpPointID", typeof(int));
							this.dtDropPoints.Columns.Add("landmarkname", typeof(string));
							this.dtDropPoints.Columns.Add("JD_JourneyTimeDate", typeof(string));
							this.dtDropPoints.Columns.Add("displaytrip", typeof(string));
							DataRow dataColumn6 = this.dtDropPoints.NewRow();
							dataColumn6["DisplayText"] = "No Point Available For This Route/Time";
							dataColumn6["OCM_OffCommonPickpPointID"] = 0;
							this.dtDropPoints.Rows.Add(dataColumn6);
							this.CmbDropPoint.ForeColor = Color.Red;
						}
						this.CmbDropPoint.DataSource = this.dtDropPoints;
						this.CmbDropPoint.DisplayMember = "DisplayText";
						this.CmbDropPoint.ValueMember = "OCM_OffCommonPickpPointID";
						// Runs only after both combo boxes are bound.
						this.BINDDATA();
					}
				}
			}
			catch (Exception exception)
			{
				// Failures are logged and not rethrown, so the combo boxes may be left partly
				// bound.
				AppShared.SetErrorLog(string.Concat("ITSBooking => ShoWNewBookingSummaryReport", exception.ToString()));
			}
			// Placed after the try/catch, so the flag is cleared whether or not an exception was
			// logged.
			this.Is_Binding = false;
		}
	}
}
