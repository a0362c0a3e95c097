using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Booking
{
    // The amenity windows (ITSAmenities_Multiple: one grid of the amenities a seat; ITSAmenities: one
    // grid for the booking), walked with the arrow keys.
    public class AmenityGridKeyTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        // Up on the third amenity row of a seat's grid goes to the second row and marks the key
        // handled, so the grid does not move up a second time (DataGridView.OnKeyDown of the .NET
        // Framework skips its own move for a handled key; Mono's WinForms moves anyway).
        [Fact]
        public void UpGoesToTheRowAboveAndIsHandled()
        {
            DataTable amenities = new DataTable();
            amenities.Columns.Add("Amenity");
            amenities.Columns.Add("Remark");
            amenities.Columns.Add("Seat");
            amenities.Rows.Add("Water Bottle", "20", "1");
            amenities.Rows.Add("Blanket", "50", "1");
            amenities.Rows.Add("Pillow", "30", "1");
            using (ITSAmenities_Multiple form = new ITSAmenities_Multiple(amenities, "Mumbai - Pune", new[] { "5" }))
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = (DataGridView)form.Controls.Find("dataGridView0", true).Single();
                grid.CurrentCell = grid.Rows[2].Cells["ID"];
                KeyEventArgs up = new KeyEventArgs(Keys.Up);
                typeof(ITSAmenities_Multiple).GetMethod("dataGridView1_KeyDown", Flags).Invoke(form, new object[] { grid, up });
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.True(up.Handled);
            }
        }

        // The same in the amenity window of one booking (ITSAmenities): Up on the third row goes to
        // the second row's Qty and is handled.
        [Fact]
        public void UpInTheOneBookingWindowGoesToTheRowAboveAndIsHandled()
        {
            DataTable amenities = new DataTable();
            amenities.Columns.Add("AmenityName");
            amenities.Columns.Add("UnitPrice", typeof(int));
            amenities.Columns.Add("AmenitySeatsToAllot");
            amenities.Rows.Add("Water Bottle", 20, "1");
            amenities.Rows.Add("Blanket", 50, "1");
            amenities.Rows.Add("Pillow", 30, "1");
            using (ITSAmenities form = new ITSAmenities(amenities, "Mumbai - Pune", null, 1))
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = (DataGridView)typeof(ITSAmenities).GetField("dgvAmenity", Flags).GetValue(form);
                grid.CurrentCell = grid.Rows[2].Cells["Qty"];
                KeyEventArgs up = new KeyEventArgs(Keys.Up);
                typeof(ITSAmenities).GetMethod("dgvAmenity_KeyDown", Flags).Invoke(form, new object[] { grid, up });
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.True(up.Handled);
            }
        }
    }
}
