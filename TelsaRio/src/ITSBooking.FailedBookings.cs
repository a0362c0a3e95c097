/*
 * Loads the shared table of failed bookings into the dataGridView3 grid. It then sizes, styles,
 * relabels and shows or hides the grid's columns, and sets up checkBox1 alongside it. Each size,
 * visibility flag and font setting is read from ConstantTable by integer key, and any nonzero
 * value counts as true. All layout runs inside one try block, so a failure there stops only the
 * styling. The final UpdateBookingView call still runs with two flags from the same table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
		/// <summary>
		/// Has the (sender, EventArgs) shape of an event handler, so it can be wired to a control
		/// or form event. It reads AppShared.DtBookingFailed and AppShared.Branch_UserName, which
		/// must be filled before it runs.
		/// </summary>
		private void LoadFailedBookings(object sender, EventArgs e)
		{
			// The grid binds to a copy of the table's structure and rows, so edits or reordering
			// done through the grid don't reach AppShared.DtBookingFailed.
			global::System.Data.DataTable dataTable = AppShared.DtBookingFailed.Copy();
			// Set before the try block, so the label still appears even if the layout steps below
			// throw.
			checkBox1.Text = "Show Veltra Orders - " + AppShared.Branch_UserName;
			// The catch is empty, so if any step throws, the remaining steps in this block are
			// skipped and control goes straight to UpdateBookingView. For example, looking up a
			// column name the bound table lacks returns null, and setting its property then
			// throws.
			try
			{
				checkBox1.Width = ConstantTable.GetInt(145365);
				checkBox1.Height = ConstantTable.GetInt(145369);
				checkBox1.Location = new Point(ConstantTable.GetInt(145373), ConstantTable.GetInt(145377));
				dataGridView3.Width = ConstantTable.GetInt(145381);
				dataGridView3.Height = ConstantTable.GetInt(145385);
				// Nonzero hides nothing and zero hides the checkbox; the same nonzero rule holds
				// for every Visible flag below.
				checkBox1.Visible = ConstantTable.GetInt(145389) != 0;
				// Header colours follow the shared search background and RichTextBox1's text
				// colour, so the grid changes whenever those change.
				dataGridView3.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
				dataGridView3.ColumnHeadersDefaultCellStyle.ForeColor = RichTextBox1.ForeColor;
				dataGridView3.DefaultCellStyle.BackColor = Color.White;
				dataGridView3.DefaultCellStyle.ForeColor = Color.Black;
				dataGridView3.DefaultCellStyle.SelectionBackColor = Color.DimGray;
				dataGridView3.DefaultCellStyle.SelectionForeColor = Color.White;
				dataGridView3.BackgroundColor = Color.White;
				dataGridView3.ColumnHeadersHeight = ConstantTable.GetInt(145393);
				// Nonzero shows the row-header strip to the left of the rows; zero removes it.
				dataGridView3.RowHeadersVisible = ConstantTable.GetInt(145397) != 0;
				// Binding must come before any Columns["name"] lookup, because the columns are
				// generated from the copied table's schema when the DataSource is set.
				dataGridView3.DataSource = dataTable;
				dataGridView3.Refresh();
				// Widths are set only for the columns named here; any other column keeps the width
				// the grid gave it on binding.
				dataGridView3.Columns["surname"].Width = ConstantTable.GetInt(145401);
				dataGridView3.Columns["first_name"].Width = ConstantTable.GetInt(145405);
				dataGridView3.Columns["traveldata"].Width = ConstantTable.GetInt(145409);
				dataGridView3.Columns["traveltime"].Width = ConstantTable.GetInt(145413);
				dataGridView3.Columns["vehicletype"].Width = ConstantTable.GetInt(145417);
				dataGridView3.Columns["passport"].Width = ConstantTable.GetInt(145421);
				dataGridView3.Columns["flightnumber"].Width = ConstantTable.GetInt(145425);
				dataGridView3.Columns["number_persons"].Width = ConstantTable.GetInt(145429);
				dataGridView3.Columns["passengersphone"].Width = ConstantTable.GetInt(145433);
				dataGridView3.Columns["driverfee"].Width = ConstantTable.GetInt(145437);
				dataGridView3.Columns["cost"].Width = ConstantTable.GetInt(145441);
				dataGridView3.Columns["total"].Width = ConstantTable.GetInt(145445);
				dataGridView3.Columns["returnjourneydata"].Width = ConstantTable.GetInt(145449);
				dataGridView3.Columns["returnjourneytime"].Width = ConstantTable.GetInt(145453);
				dataGridView3.Columns["timestampbooking"].Width = ConstantTable.GetInt(145457);
				dataGridView3.Columns["payment_status"].Width = ConstantTable.GetInt(145461);
				dataGridView3.Columns["return_driverfee"].Width = ConstantTable.GetInt(145465);
				dataGridView3.Columns["number_children"].Width = ConstantTable.GetInt(145469);
				dataGridView3.Columns["route_back"].Width = ConstantTable.GetInt(145473);
				dataGridView3.Columns["route_out"].Width = ConstantTable.GetInt(145477);
				dataGridView3.Columns["email"].Width = ConstantTable.GetInt(145481);
				dataGridView3.Columns["travelstatus"].Width = ConstantTable.GetInt(145485);
				dataGridView3.Columns["arrival_time"].Width = ConstantTable.GetInt(145489);
				dataGridView3.Columns["rtn_route_id"].Width = ConstantTable.GetInt(145493);
				dataGridView3.Columns["route_id"].Width = ConstantTable.GetInt(145497);
				dataGridView3.Columns["phone"].Width = ConstantTable.GetInt(145501);
				dataGridView3.Columns["return_price"].Width = ConstantTable.GetInt(145505);
				dataGridView3.Columns["transfer_reference"].Width = ConstantTable.GetInt(145509);
				dataGridView3.Columns["number_luggages"].Width = ConstantTable.GetInt(145513);
				dataGridView3.Columns["returnflightnumber"].Width = ConstantTable.GetInt(145517);
				dataGridView3.Columns["first_booking"].Width = ConstantTable.GetInt(145521);
				dataGridView3.Columns["reference_success"].Width = ConstantTable.GetInt(145525);
				dataGridView3.Columns["security_code"].Width = ConstantTable.GetInt(145529);
				dataGridView3.Columns["reference_failed"].Width = ConstantTable.GetInt(145533);
				dataGridView3.Columns["location_id"].Width = ConstantTable.GetInt(145537);
				dataGridView3.Columns["name_board"].Width = ConstantTable.GetInt(145541);
				dataGridView3.Columns["transaction_id"].Width = ConstantTable.GetInt(145545);
				dataGridView3.Columns["domain"].Width = ConstantTable.GetInt(145549);
				dataGridView3.Columns["parent_id"].Width = ConstantTable.GetInt(145553);
				dataGridView3.Columns["lte"].Width = ConstantTable.GetInt(145557);
				dataGridView3.Columns["operator"].Width = ConstantTable.GetInt(145561);
				// Header text and visibility are assigned column by column. A column given only a
				// Visible flag, such as transferhour, keeps its generated header and width.
				dataGridView3.Columns["surname"].HeaderText = "surname";
				dataGridView3.Columns["first_name"].HeaderText = "Passenger Name";
				// Some columns appear here for the first time; if the bound table has no column
				// with one of these names, the lookup fails and the rest of the block is skipped.
				dataGridView3.Columns["transferhour"].Visible = ConstantTable.GetInt(145565) != 0;
				dataGridView3.Columns["traveldata"].HeaderText = "Travel Date";
				dataGridView3.Columns["traveltime"].HeaderText = "traveltime";
				dataGridView3.Columns["vehicletype"].HeaderText = "vehicletype";
				dataGridView3.Columns["transfer2"].Visible = ConstantTable.GetInt(145569) != 0;
				dataGridView3.Columns["vip"].Visible = ConstantTable.GetInt(145573) != 0;
				// Each header string is the label users see; it can differ from the column's field
				// name, and code that looks up columns by name still uses the field name.
				dataGridView3.Columns["passport"].HeaderText = "passengersphone";
				dataGridView3.Columns["flightnumber"].Visible = ConstantTable.GetInt(145577) != 0;
				dataGridView3.Columns["nright"].Visible = ConstantTable.GetInt(145581) != 0;
				dataGridView3.Columns["number_persons"].HeaderText = "Fare & Vat";
				dataGridView3.Columns["passengersphone"].HeaderText = "Transfer Date";
				dataGridView3.Columns["driverfee"].HeaderText = "Transfer Time";
				dataGridView3.Columns["cost"].HeaderText = "cost";
				dataGridView3.Columns["total"].Visible = ConstantTable.GetInt(145585) != 0;
				dataGridView3.Columns["returnjourneydata"].Visible = ConstantTable.GetInt(145589) != 0;
				dataGridView3.Columns["meetnpay"].Visible = ConstantTable.GetInt(145593) != 0;
				dataGridView3.Columns["message_passenger"].Visible = ConstantTable.GetInt(145597) != 0;
				dataGridView3.Columns["returnjourneytime"].Visible = ConstantTable.GetInt(145601) != 0;
				dataGridView3.Columns["timestampbooking"].Visible = ConstantTable.GetInt(145605) != 0;
				dataGridView3.Columns["payment_status"].Visible = ConstantTable.GetInt(145609) != 0;
				dataGridView3.Columns["driver_comp"].Visible = ConstantTable.GetInt(145613) != 0;
				dataGridView3.Columns["pay_driver"].Visible = ConstantTable.GetInt(145617) != 0;
				dataGridView3.Columns["return_driverfee"].Visible = ConstantTable.GetInt(145621) != 0;
				dataGridView3.Columns["number_children"].HeaderText = "Phone";
				dataGridView3.Columns["route_back"].HeaderText = "Transfer & Vat";
				dataGridView3.Columns["route_out"].HeaderText = "transfer_reference";
				dataGridView3.Columns["email"].HeaderText = "No of Passengers";
				dataGridView3.Columns["travelstatus"].HeaderText = "Flight Return";
				dataGridView3.Columns["arrival_time"].HeaderText = "arrival_time";
				dataGridView3.Columns["rtn_route_id"].Visible = ConstantTable.GetInt(145625) != 0;
				dataGridView3.Columns["route_id"].Visible = ConstantTable.GetInt(145629) != 0;
				dataGridView3.Columns["phone"].HeaderText = "reference_failed";
				dataGridView3.Columns["return_price"].Visible = ConstantTable.GetInt(145633) != 0;
				dataGridView3.Columns["transfer_reference"].Visible = ConstantTable.GetInt(145637) != 0;
				dataGridView3.Columns["number_luggages"].Visible = ConstantTable.GetInt(145641) != 0;
				dataGridView3.Columns["returnflightnumber"].Visible = ConstantTable.GetInt(145645) != 0;
				dataGridView3.Columns["first_booking"].Visible = ConstantTable.GetInt(145649) != 0;
				dataGridView3.Columns["reference_success"].Visible = ConstantTable.GetInt(145653) != 0;
				dataGridView3.Columns["security_code"].Visible = ConstantTable.GetInt(145657) != 0;
				dataGridView3.Columns["supplier_time_stamp"].Visible = ConstantTable.GetInt(145661) != 0;
				dataGridView3.Columns["supplier_reference"].Visible = ConstantTable.GetInt(145665) != 0;
				dataGridView3.Columns["arrivalhour"].Visible = ConstantTable.GetInt(145669) != 0;
				dataGridView3.Columns["arrival2"].Visible = ConstantTable.GetInt(145673) != 0;
				// reference_failed is sized above and its visibility is set here, so a zero flag
				// hides it even though it has a width.
				dataGridView3.Columns["reference_failed"].Visible = ConstantTable.GetInt(145677) != 0;
				dataGridView3.Columns["location_id"].Visible = ConstantTable.GetInt(145681) != 0;
				dataGridView3.Columns["name_board"].Visible = ConstantTable.GetInt(145685) != 0;
				dataGridView3.Columns["transaction_id"].Visible = ConstantTable.GetInt(145689) != 0;
				dataGridView3.Columns["domain"].Visible = ConstantTable.GetInt(145693) != 0;
				dataGridView3.Columns["parent_id"].Visible = ConstantTable.GetInt(145697) != 0;
				dataGridView3.Columns["lte"].HeaderText = "lte";
				dataGridView3.Columns["operator"].HeaderText = "operator";
				// Draws the checkbox above the grid in z-order, so it stays visible and clickable
				// if the two controls overlap.
				checkBox1.BringToFront();
				// The style integer is cast to the FontStyle flags enum. For example, 1 gives
				// Bold, and 3 gives Bold combined with Italic. The size is a float in points.
				// Being the last step in the try block, it is skipped if any earlier line throws.
				dataGridView3.DefaultCellStyle.Font = new Font("Montserrat", ConstantTable.GetFloat(145701), (FontStyle)ConstantTable.GetInt(145705));
			}
			catch
			{
			}
			// Outside the try block, so it runs after both a full layout and an aborted one; each
			// of its two arguments is true only when its ConstantTable value is nonzero.
			UpdateBookingView(ConstantTable.GetInt(145709) != 0, ConstantTable.GetInt(145713) != 0);
		}
    }
}
