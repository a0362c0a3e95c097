/*
 * Sets up and adjusts the booking form: its first-show state, combo drop-down widths,
 * per-booking-type options, other-branch ticket rights, fare-box visibility and a popup panel
 * placed beside a button. When the shown handler finds text in c68dc84860702a575e1889ab2bcbee094,
 * it clears the form, may run a GST check, copies six rates from c2b74b71f18f61206f2ef0788f969e3d7
 * into fare text boxes and sets the seat range. When that text is empty, it resets the entry
 * fields instead. Bty_OtherCharges_Label later reads those fare box texts to decide visibility.
 * Shared state includes transactionMode, modifyBookingData and static settings on SyteVel,
 * ITSCompanySetting and AppShared.
 */
using TelsaRio.Class;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		/// <summary>
		/// Calls the resize handler first so layout matches the current size before any field is
		/// filled. The method then takes one of two paths, depending on whether the trimmed text of
		/// c68dc84860702a575e1889ab2bcbee094 is empty.
		/// </summary>
		private void BusBookingTicket_Shown(object sender, System.EventArgs e)
		{
			this.BusBookingTicket_Resize(sender, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(104523));
			// Text made only of spaces trims to empty, so it takes the reset path further down
			// rather than the fill path.
			if (this.c68dc84860702a575e1889ab2bcbee094.Text.Trim() != "")
			{
				this.BTC_ClearAll();
				// The GST check and BC_GetGSTBookingValues run only when OS_IsNewDiscountScheme is
				// false; under the new scheme they are skipped and the rates are copied straight
				// away.
				if (!ITSCompanySetting.OS_IsNewDiscountScheme)
				{
					// When BC_ShowGSTUnRegMsg returns false, the method stops here: the whole text
					// is selected and focused so the user can retype it, and no rates, discount or
					// seat range are set.
					if (!this.BC_ShowGSTUnRegMsg(this.c68dc84860702a575e1889ab2bcbee094.Text.Trim(), AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue), this.DtpDateTime.Value.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(14208)), "", AppShared.ConvertToInt32((object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157785)), this.c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID))
					{
						this.c68dc84860702a575e1889ab2bcbee094.SelectionStart = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157789);
						this.c68dc84860702a575e1889ab2bcbee094.SelectionLength = this.c68dc84860702a575e1889ab2bcbee094.Text.Length;
						this.c68dc84860702a575e1889ab2bcbee094.Focus();
						return;
					}
					// Runs only after the GST check has passed, so the GST values are never loaded
					// for text that failed the check.
					this.BC_GetGSTBookingValues();
				}
				// Six rates are copied as text, in this order: AC seat, AC sleeper, AC slumber,
				// non-AC seat, non-AC sleeper, non-AC slumber. Bty_OtherCharges_Label compares
				// these same box texts to decide which boxes and labels are shown.
				this.c886f00ed8bd72b0044fad0ba8cef849b.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSeatRate.ToString();
				this.c684c50b5796039b57cda93f9c2dbad77.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSleeperRate.ToString();
				this.c97305c24bc034428b12ec2e3ec055fe9.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSlumberRate.ToString();
				this.cfd37a142f914ce5e13e843f9293e6275.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSeatRate.ToString();
				this.ce87f1e114c80737769d9dc3fd3d219e0.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSleeperRate.ToString();
				this.c633dc173cfe8716ef6406bb2fb7ed290.Text = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_NonAcSlumberRate.ToString();
				this.RM_Discount_Enable(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157793) != 0);
				this.cd441d5727eef1261333141ec2e50a891.Checked = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157797) != 0);
				this.cd441d5727eef1261333141ec2e50a891.Enabled = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157801) != 0);
				// Chooses pnlSeatsMulti when the checkbox set just above is checked or
				// OS_AllowToFetchAllPaxDetail is on; otherwise it uses pnlSeats. The checkbox must
				// be set before this line, or the panel choice would use its old state.
				System.Windows.Forms.Panel panel = this.cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail ? this.pnlSeatsMulti : this.pnlSeats;
				if (this.transactionMode == AppShared.TransactionType.Booking)
				{
					// The seat range is set only in Booking mode. If the text of
					// ced0e3fea6ace2167feca21729f26436e converts to 0, a fixed fallback count is
					// passed in place of that number.
					this.BC_SetSeatsRange((AppShared.ConvertToInt32(this.ced0e3fea6ace2167feca21729f26436e.Text) == 0) ? A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157805) : AppShared.ConvertToInt32(this.ced0e3fea6ace2167feca21729f26436e.Text), panel);
				}
				// Lets pending paint and layout messages run so the filled fields show before the
				// handler returns.
				System.Windows.Forms.Application.DoEvents();
				return;
			}
			// Reset path: sets the label text, clears c16c652e78b3c7c7dee099e627f6ffad2, restores
			// a black fore colour and the read-only state on ced0e3fea6ace2167feca21729f26436e,
			// then focuses it.
			this.c796eaf6daf3084223e7ed59ca66140ce.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(169683);
			this.c16c652e78b3c7c7dee099e627f6ffad2.Text = "";
			this.ced0e3fea6ace2167feca21729f26436e.ForeColor = System.Drawing.Color.Black;
			this.ced0e3fea6ace2167feca21729f26436e.ReadOnly = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157809) != 0);
			this.ced0e3fea6ace2167feca21729f26436e.Focus();
			// The checkbox enable state depends on transactionMode: Booking mode takes one integer
			// and every other mode takes another, each turned into a bool by comparing it with
			// zero.
			this.cd441d5727eef1261333141ec2e50a891.Enabled = ((this.transactionMode == AppShared.TransactionType.Booking) ? A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157817) : A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157813)) != 0;
			this.couponCodeId = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157821);
			// If the company of c2b74b71f18f61206f2ef0788f969e3d7 matches the session company,
			// discount editing follows the user's AllowFareChange right. Otherwise it follows the
			// setting whose name is passed to RM_Discount_EnableBySetting.
			if (this.c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID == AppShared.Company_Id_Session)
			{
				this.RM_Discount_Enable(AppShared.UserRightsGA.AllowFareChange);
				return;
			}
			this.RM_Discount_EnableBySetting(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(263500));
		}
		/// <summary>
		/// Widens the drop-down so the longest item text fits. The width starts at the current
		/// DropDownWidth, so it never shrinks here. Example: current width 120, items measuring 90
		/// and 150, more items than MaxDropDownItems and a 17-pixel scroll bar give 150 + 17 = 167.
		/// </summary>
		private void ComboBox_MouseEnter(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;
			try
			{
				int num = comboBox.DropDownWidth;
				System.Drawing.Graphics graphics = comboBox.CreateGraphics();
				System.Drawing.Font font = comboBox.Font;
				// The scroll bar width is added to each measured item only when the item count is
				// above MaxDropDownItems, because that is when the list shows a scroll bar.
				int num2 = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157825);
				System.Collections.IEnumerator enumerator = ((System.Windows.Forms.ComboBox)sender).Items.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						object objectValue = enumerator.Current;
						// Each item must be a DataRowView, so the combo has to be bound to table
						// data. Any other item type throws and falls to the catch below.
						System.Data.DataRow row = ((System.Data.DataRowView)objectValue).Row;
						string text = row[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157829)].ToString();
						int num3 = (int)graphics.MeasureString(text.ToString(), font).Width + num2;
						if (num < num3)
						{
							num = num3;
						}
					}
				}
				finally
				{
					// Disposes the enumerator if it implements IDisposable, which matches what a
					// foreach loop does.
					System.IDisposable disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				comboBox.DropDownWidth = num;
			}
			catch
			{
				// On any failure, such as a bad cast or a missing column, the drop-down width is
				// reset to the combo's own width.
				comboBox.DropDownWidth = ((System.Windows.Forms.ComboBox)sender).Width;
			}
		}
		/// <summary>
		/// Copies the table so the row filter does not change the shared dataset's default view. It
		/// then filters the copy to rows matching intBookingType and turns the filtered view into a
		/// new table.
		/// </summary>
		private void BC_BookingTypeCombo(int intBookingType)
		{
			System.Data.DataTable dataTable = ITSDatabase.ds_BookingType_Other.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157833)].Copy();
			dataTable.DefaultView.RowFilter = string.Concat((object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(212503), (object)intBookingType);
			dataTable = dataTable.DefaultView.ToTable();
			// With enough matching rows, the coupon and reprint flags are read from a row of the
			// filtered table. Otherwise only the coupon flag is set, and OCBR_AllowReprint keeps
			// whatever value it had before.
			if (dataTable.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157837))
			{
				SyteVel.OBRS_AllowCouponCode = AppShared.ConvertToBoolean(dataTable.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157841)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(263539)]);
				SyteVel.OCBR_AllowReprint = AppShared.ConvertToBoolean(dataTable.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157845)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(263580)]);
			}
			else
			{
				SyteVel.OBRS_AllowCouponCode = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157849) != 0);
			}
			// Other charges use cmbBookingType.SelectedValue, not the intBookingType parameter, so
			// the two can differ if the caller passes another type.
			AppShared.BookingType curBookingType = (AppShared.BookingType)AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue);
			this.OC_SetOtherCharges(curBookingType);
		}
		/// <summary>
		/// Returns the initial result unless the branch comparison below sets flag. In that case
		/// the right is read from UserRightsOtherBranch: Cancel rights in Cancellation mode and
		/// Modify rights in Booking mode, one for each of six booking types.
		/// </summary>
		private bool OC_AccessRights(AppShared.BookingType InsTickettType)
		{
			bool result = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157853) != 0;
			bool flag = (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157857) != 0;
			// Turns the check of whether AppShared.Branch_Id equals the ticket's BM_BranchID into
			// 1 or 0, then compares it with an integer. This comparison decides whether the
			// other-branch rights below are consulted.
			flag = (AppShared.Branch_Id == this.modifyBookingData.BM_BranchID ? 1 : 0) == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157861);
			if (flag)
			{
				// The Cancellation and Booking blocks are separate ifs, but transactionMode holds
				// one value, so at most one block runs. Any other mode, or a booking type not
				// listed, keeps the initial result.
				if (this.transactionMode == AppShared.TransactionType.Cancellation)
				{
					if (InsTickettType == AppShared.BookingType.ConfirmBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelConfirmTKT;
					}
					else if (InsTickettType == AppShared.BookingType.GuestBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelGuestTKT;
					}
					else if (InsTickettType == AppShared.BookingType.OnlineBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelBankCardTKT;
					}
					else if (InsTickettType == AppShared.BookingType.BalanceBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelCompanyCardTKT;
					}
					else if (InsTickettType == AppShared.BookingType.WalletBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelOnlineWallet;
					}
					else if (InsTickettType == AppShared.BookingType.RemoteBooking)
					{
						result = AppShared.UserRightsOtherBranch.CancelRemotePayment;
					}
				}
				if (this.transactionMode == AppShared.TransactionType.Booking)
				{
					if (InsTickettType == AppShared.BookingType.ConfirmBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyConfirmTKT;
					}
					else if (InsTickettType == AppShared.BookingType.GuestBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyGuestTKT;
					}
					else if (InsTickettType == AppShared.BookingType.OnlineBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyBankCardTKT;
					}
					else if (InsTickettType == AppShared.BookingType.BalanceBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyCompanyCardTKT;
					}
					else if (InsTickettType == AppShared.BookingType.WalletBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyOnlineWallet;
					}
					else if (InsTickettType == AppShared.BookingType.RemoteBooking)
					{
						result = AppShared.UserRightsOtherBranch.ModifyRemotePayment;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Sets which fare boxes and their labels are shown, hides the two group headers when all
		/// their boxes are hidden, and may show the total-fare-change controls.
		/// </summary>
		private void Bty_OtherCharges_Label()
		{
			this.ccc3ca87d188ccb01196b965248d6e8da.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157921) != 0;
			this.c25219b30bc50fba67e77da3c64897348.Visible = this.ccc3ca87d188ccb01196b965248d6e8da.Visible;
			this.cf8a6f125b42270c43485c23375b84548.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157925) != 0;
			this.c2c86ecf96b22da6ea5a0074c54ae6d7d.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157929) != 0;
			// Each of the six fare boxes follows the same rule. When its text equals the compared
			// string and OS_DisplayAllFareBox is off, it gets one visibility value. In every other
			// case, including when OS_DisplayAllFareBox is on, it gets the other.
			if (this.c886f00ed8bd72b0044fad0ba8cef849b.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.c886f00ed8bd72b0044fad0ba8cef849b.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157933) != 0;
			}
			else
			{
				this.c886f00ed8bd72b0044fad0ba8cef849b.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157937) != 0;
			}
			if (this.c684c50b5796039b57cda93f9c2dbad77.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.c684c50b5796039b57cda93f9c2dbad77.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157941) != 0;
			}
			else
			{
				this.c684c50b5796039b57cda93f9c2dbad77.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157945) != 0;
			}
			if (this.c97305c24bc034428b12ec2e3ec055fe9.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.c97305c24bc034428b12ec2e3ec055fe9.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157949) != 0;
			}
			else
			{
				this.c97305c24bc034428b12ec2e3ec055fe9.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157953) != 0;
			}
			if (this.cfd37a142f914ce5e13e843f9293e6275.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.cfd37a142f914ce5e13e843f9293e6275.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157957) != 0;
			}
			else
			{
				this.cfd37a142f914ce5e13e843f9293e6275.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157961) != 0;
			}
			if (this.ce87f1e114c80737769d9dc3fd3d219e0.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.ce87f1e114c80737769d9dc3fd3d219e0.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157965) != 0;
			}
			else
			{
				this.ce87f1e114c80737769d9dc3fd3d219e0.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157969) != 0;
			}
			if (this.c633dc173cfe8716ef6406bb2fb7ed290.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) && !SyteVel.OS_DisplayAllFareBox)
			{
				this.c633dc173cfe8716ef6406bb2fb7ed290.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157973) != 0;
			}
			else
			{
				this.c633dc173cfe8716ef6406bb2fb7ed290.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157977) != 0;
			}
			// Each label copies the visibility of its matching fare box, so a box and its label
			// are always shown or hidden together.
			this.cbc74934a832b69b349cd1e8c6407223d.Visible = this.c886f00ed8bd72b0044fad0ba8cef849b.Visible;
			this.cd8c4e69197c2667567305bc4cf48edbd.Visible = this.c684c50b5796039b57cda93f9c2dbad77.Visible;
			this.c310c897895801d1a7c5b5c387b98b9e7.Visible = this.c97305c24bc034428b12ec2e3ec055fe9.Visible;
			this.c20a27a0227ec065ea16442abb8be67a1.Visible = this.cfd37a142f914ce5e13e843f9293e6275.Visible;
			this.c7661d89ff1a47189d1d943f3ad0d7e02.Visible = this.ce87f1e114c80737769d9dc3fd3d219e0.Visible;
			this.c773850dfaf20eaa616fd9ce678179c94.Visible = this.c633dc173cfe8716ef6406bb2fb7ed290.Visible;
			if (!this.cbc74934a832b69b349cd1e8c6407223d.Visible && !this.cd8c4e69197c2667567305bc4cf48edbd.Visible && !this.c310c897895801d1a7c5b5c387b98b9e7.Visible)
			{
				this.cf8a6f125b42270c43485c23375b84548.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157981) != 0;
			}
			if (!this.c20a27a0227ec065ea16442abb8be67a1.Visible && !this.c7661d89ff1a47189d1d943f3ad0d7e02.Visible && !this.c773850dfaf20eaa616fd9ce678179c94.Visible)
			{
				this.c2c86ecf96b22da6ea5a0074c54ae6d7d.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157985) != 0;
			}
			// Only applies when CDH_AllowTotalFareChange equals the compared value and the user
			// has AllowFareChange. The flag starts from one value and is replaced by another when
			// the user lacks the return-booking fare-change right, the branch city differs from
			// RTM_FromCityID, and RTM_FromCityID is not 0.
			if (SyteVel.CDH_AllowTotalFareChange == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157989) && AppShared.UserRightsGA.AllowFareChange)
			{
				bool flag = (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157993) != 0;
				if (!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking && AppShared.Branch_CityId != this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID && this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID != 0)
				{
					flag = (byte)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(157997) != 0;
				}
				if (flag)
				{
					// Shows the total-fare controls according to CDH_AllowTotalFareChange and
					// gives both controls the colours of c6a770ab12dfc945a771c99f1b65ba393.
					this.ccc3ca87d188ccb01196b965248d6e8da.Visible = AppShared.ConvertToBoolean((object)SyteVel.CDH_AllowTotalFareChange);
					this.c25219b30bc50fba67e77da3c64897348.Visible = this.ccc3ca87d188ccb01196b965248d6e8da.Visible;
					this.ccc3ca87d188ccb01196b965248d6e8da.ForeColor = this.c6a770ab12dfc945a771c99f1b65ba393.ForeColor;
					this.ccc3ca87d188ccb01196b965248d6e8da.BackColor = this.c6a770ab12dfc945a771c99f1b65ba393.BackColor;
					this.c25219b30bc50fba67e77da3c64897348.ForeColor = this.c6a770ab12dfc945a771c99f1b65ba393.ForeColor;
					this.c25219b30bc50fba67e77da3c64897348.BackColor = this.c6a770ab12dfc945a771c99f1b65ba393.BackColor;
				}
			}
			// Called last, after all visibility in this method has been set.
			this.CB_AC_SetACSleeperLabel();
		}
		/// <summary>
		/// Fills the header and detail text, then sizes the panel from the detail label: its height
		/// is the label height plus pnlheight, and its width is the label width plus a margin. The
		/// panel is moved, shown and its timer started only when the header text equals the
		/// compared string. Otherwise it is resized but stays where it was.
		/// </summary>
		public void ShowToolTipPNL(string HeaderDetail, string ToolTipDetail, int pnlheight, object Sender)
		{
			this.cf8a6f125b42270c43485c23375b84548.Text = HeaderDetail;
			this.ce22a8cfb21ce7a5ca61e2e3e9bc63da6.Text = ToolTipDetail.Replace(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(32151), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(156754)).Replace(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(263615), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(195578));
			// Lets pending layout and paint messages run before the detail label's Height and
			// Width are read for sizing.
			System.Windows.Forms.Application.DoEvents();
			this.ca90bcbe2812a660f28ef42a143e12452.Padding = new System.Windows.Forms.Padding(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158001), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158005), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158009), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158013));
			this.ca90bcbe2812a660f28ef42a143e12452.Height = this.ce22a8cfb21ce7a5ca61e2e3e9bc63da6.Height + pnlheight;
			this.ca90bcbe2812a660f28ef42a143e12452.Width = this.ce22a8cfb21ce7a5ca61e2e3e9bc63da6.Width + A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158017);
			this.ca90bcbe2812a660f28ef42a143e12452.BackColor = this.ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
			this.ca90bcbe2812a660f28ef42a143e12452.ForeColor = System.Drawing.Color.White;
			if (this.cf8a6f125b42270c43485c23375b84548.Text.ToString() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(147585))
			{
				// Sender must be a Button, or this cast throws. The button's location is converted
				// from its parent's coordinates to screen coordinates and then to form
				// coordinates, so a button inside nested containers is placed correctly.
				System.Windows.Forms.Button button = (System.Windows.Forms.Button)Sender;
				System.Drawing.Point point = button.FindForm().PointToClient(button.Parent.PointToScreen(button.Location));
				int num = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158021);
				if (this.placePopupsLeft)
				{
					// The top is the button's Y minus part of the panel height. It is raised to
					// popupTopBound if it falls above it; otherwise, if the bottom passes
					// popupBottomBound, it is moved up by the overflow. Example: top 450, height
					// 200, bottom bound 600 gives overflow 50, so the top becomes 400 and the
					// bottom sits at 600.
					num = point.Y - this.ca90bcbe2812a660f28ef42a143e12452.Height / A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158025);
					if (num < this.popupTopBound)
					{
						num = this.popupTopBound;
					}
					else if (num + this.ca90bcbe2812a660f28ef42a143e12452.Height > this.popupBottomBound)
					{
						num -= num + this.ca90bcbe2812a660f28ef42a143e12452.Height - this.popupBottomBound;
					}
					// Left placement puts the panel's right edge a gap to the left of the button's
					// X.
					this.ca90bcbe2812a660f28ef42a143e12452.Location = new System.Drawing.Point(point.X - (this.ca90bcbe2812a660f28ef42a143e12452.Width + A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158029)), num);
				}
				else
				{
					num = point.Y - this.ca90bcbe2812a660f28ef42a143e12452.Height / A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158033);
					if (num < this.popupTopBound)
					{
						num = this.popupTopBound;
					}
					else if (num + this.ca90bcbe2812a660f28ef42a143e12452.Height > this.popupBottomBound)
					{
						num -= num + this.ca90bcbe2812a660f28ef42a143e12452.Height - this.popupBottomBound;
					}
					// Right placement puts the panel's left edge a gap past the button's right
					// edge.
					this.ca90bcbe2812a660f28ef42a143e12452.Location = new System.Drawing.Point(point.X + button.Width + A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158037), num);
				}
				this.ca90bcbe2812a660f28ef42a143e12452.Visible = (A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158041) != 0);
				// Brings the panel to the front so it draws above sibling controls, then starts
				// ca639ac92966aaf4710897009d2189494 once the panel is visible.
				this.ca90bcbe2812a660f28ef42a143e12452.BringToFront();
				this.ca639ac92966aaf4710897009d2189494.Start();
			}
		}
		private void btnToolTip_Enter(object sender, System.EventArgs e)
		{
			// Hides any tooltip btn_ToolTip is showing on this form before its style changes. The
			// new IsBalloon value, taken from DefaultToolTip compared with an integer, applies to
			// the next tooltip shown.
			this.btn_ToolTip.Hide(this);
			this.btn_ToolTip.IsBalloon = ((SyteVel.DefaultToolTip ? 1 : 0) == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(158045));
		}
	}
}
