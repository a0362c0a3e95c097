/*
 * Before seats are locked or booked, this checks whether any of them would sit beside a female
 * passenger, using the shared seat-layout table dtEventSeatsNBI. It runs only when
 * SyteVel.IsMaleBesideFemale is set. It first drops from the requested seats any that match a BC
 * seat and coach on a Lock. Each remaining seat's row then supplies column indices that drive a
 * series of RowFilter queries over a filtered copy of the table. Every neighbour found is
 * collected into one warning, and the method returns true so the caller can stop the transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
		/// <summary>
		/// Returns true only when at least one requested seat has a qualifying neighbour and the
		/// warning was shown; otherwise it returns false. CoachNos must be at least as long as
		/// SeatNumbers, and BCCoachNos as long as BCSeatNos, because each pair is read by the same
		/// index.
		/// </summary>
		private bool ValidateIfBCNotInThread(AppShared.TransactionType type, string[] SeatNumbers, string[] CoachNos, string[] BCSeatNos, string[] BCCoachNos)
		{
			bool result = false;

			// When the setting is off, the check is skipped and the method returns false straight
			// away.
			if (SyteVel.IsMaleBesideFemale)
			{
				int ind_FemaleColumn = 0, ind_gender = 0, ind_SeatType = 0, ind_SeatLock = 0, ind_SeatSold = 0;
				// Copying keeps the RowFilter and the added column off the shared table, which
				// other code reads.
				var _dtEventSeatsNBI = dtEventSeatsNBI.Copy();
				var _dtThisSeat = new DataTable();

				string FAILED_BC_SEATS = "";
				string SCHEDULE_NOTHING = "";

				if (BCSeatNos != null)
				{
					for (int i = 0; i <= BCSeatNos.Length - 1; i += 1)
					{
						// Each BC seat adds one exclusion, so seats {A2, A5} give " and SeatNo <>
						// 'A2' and SeatNo <> 'A5'", appended to the coach-type filter below.
						SCHEDULE_NOTHING += " and SeatNo <> '" + BCSeatNos[i] + "'";
					}
				}

				try
				{
					if (_dtEventSeatsNBI.Rows.Count > 0)
					{
						// Only rows in the listed coach types, minus BC seats, are searched for
						// neighbours; a filter is not set on an empty table, which passes through
						// unchanged.
						_dtEventSeatsNBI.DefaultView.RowFilter = "CoachType in('" + STR_GETTING_CON_NOT_BESIDE_FEMALE + "')"
							+ (BCSeatNos != null ? SCHEDULE_NOTHING : "");
					}

					_dtEventSeatsNBI = _dtEventSeatsNBI.DefaultView.ToTable();

					DataColumn dc_isIdentifiedAsBC = _dtEventSeatsNBI.Columns.Add("is_BC_NBI", typeof(int));

					// Both arrays keep the original length, so any slot left empty after BC seats
					// are removed stays "" and is skipped by the check at the seat loop below.
					string[] TmpSeatNumber = new string[SeatNumbers.Length],
						TmpCoachno = new string[SeatNumbers.Length];
					for (int i_TmpSeatNumber = 0; i_TmpSeatNumber < TmpSeatNumber.Length; i_TmpSeatNumber += 1)
					{
						TmpSeatNumber[i_TmpSeatNumber] = "";
						TmpCoachno[i_TmpSeatNumber] = "";
					}
					int TmpSeatNumberCount = 0;
					for (int i_dtEventSeatsNBI = 0; i_dtEventSeatsNBI < _dtEventSeatsNBI.Rows.Count; i_dtEventSeatsNBI += 1)
					{
						_dtEventSeatsNBI.Rows[i_dtEventSeatsNBI]["is_BC_NBI"] = 0;
					}

					for (int thisSeat = 0; thisSeat < SeatNumbers.Length; thisSeat += 1)
					{
						bool bool_SetThisSeatIsBC = false;

						// BC seats are removed only for a Lock; for other transaction types every
						// requested seat is checked. A seat counts as BC only when both its seat
						// number and its coach match the same BC entry.
						if (type == AppShared.TransactionType.Lock && BCSeatNos != null)
						{
							for (int i_BCSeatNos = 0; i_BCSeatNos < BCSeatNos.Length; i_BCSeatNos += 1)
							{
								if (BCSeatNos[i_BCSeatNos] == SeatNumbers[thisSeat])
								{
									if (CoachNos[thisSeat] == BCCoachNos[i_BCSeatNos])
									{
										bool_SetThisSeatIsBC = true;
										break;
									}
								}
							}
						}
						if (!bool_SetThisSeatIsBC)
						{
							TmpSeatNumber[TmpSeatNumberCount] = SeatNumbers[thisSeat];
							TmpCoachno[TmpSeatNumberCount] = CoachNos[thisSeat];
							TmpSeatNumberCount += 1;
						}
					}
					// For example, seats {A1, A2, A3} in coach C1 with BC seat A2 in C1 on a Lock
					// become {A1, A3, ""}.
					SeatNumbers = TmpSeatNumber;
					CoachNos = TmpCoachno;

					for (int thisSeat = 0; thisSeat < SeatNumbers.Length; thisSeat += 1)
					{
						bool is_besideFemale = false;

						// Bus-coach entries and the blank padding slots are never flagged.
						if (CoachNos[thisSeat] != AppShared.BusCoachString && SeatNumbers[thisSeat] != "")
						{
							string tmpLockModeMsg = "";

							// The seat's own row comes from the unfiltered table, so it is found
							// even when its coach type or BC status kept it out of the neighbour
							// search.
							_dtThisSeat = dtEventSeatsNBI.Copy();
							if (_dtThisSeat.Rows.Count > 0)
							{
								_dtThisSeat.DefaultView.RowFilter = "SeatNo='" + SeatNumbers[thisSeat] + "'";
							}
							_dtThisSeat = _dtThisSeat.DefaultView.ToTable();

							if (_dtThisSeat.Rows.Count > 0)
							{
								// These values are column positions: each query reads a COL_n
								// column whose n is one of these indices or an offset from it. If
								// no row matches SeatNo, the seat is never flagged.
								ind_FemaleColumn = AppShared.ConvertToInt32(_dtThisSeat.Rows[0]["ind_Female"]);
								ind_gender = AppShared.ConvertToInt32(_dtThisSeat.Rows[0]["ind_Gender"]);
								ind_SeatType = AppShared.ConvertToInt32(_dtThisSeat.Rows[0]["ind_SeatType"]);
								ind_SeatLock = AppShared.ConvertToInt32(_dtThisSeat.Rows[0]["ind_LockSeatNo"]);
								ind_SeatSold = AppShared.ConvertToInt32(_dtThisSeat.Rows[0]["ind_SeatSold"]);

								// The first query looks for a row where both the female and gender
								// columns equal 2 and the seat is normal, unlocked and unsold. A
								// match clears the flag and skips the gender±1 queries, but the
								// female-column offset queries below still run.
								string qry_checkFemale = " Convert(COL_" + ind_FemaleColumn + ", 'System.Int32') ='2' and Convert(COL_" + ind_gender
									+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
									+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') = 0 and Convert(COL_" + ind_SeatSold + ", 'System.Int32') = 0)";

								DataTable _dt_maleFemale = _dtEventSeatsNBI.Copy();
								if (_dt_maleFemale.Rows.Count > 0)
								{
									_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
								}
								_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

								if (_dt_maleFemale.Rows.Count > 0)
								{
									is_besideFemale = false;
								}
								else
								{
									// From here on, a match must be locked or sold. This query
									// moves the gender column one to the right (ind_gender + 1),
									// and the next one moves it one to the left.
									qry_checkFemale = " Convert(COL_" + ind_FemaleColumn + ", 'System.Int32') ='2' and Convert(COL_" + (ind_gender + 1)
										+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
										+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

									_dt_maleFemale = _dtEventSeatsNBI.Copy();
									if (_dt_maleFemale.Rows.Count > 0)
									{
										_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
									}
									_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

									if (_dt_maleFemale.Rows.Count > 0)
									{
										is_besideFemale = true;
										tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
									}
									else
									{
										qry_checkFemale = " Convert(COL_" + ind_FemaleColumn + ", 'System.Int32') ='2' and Convert(COL_" + (ind_gender - 1)
											+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
											+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

										_dt_maleFemale = _dtEventSeatsNBI.Copy();
										if (_dt_maleFemale.Rows.Count > 0)
										{
											_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
										}
										_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

										if (_dt_maleFemale.Rows.Count > 0)
										{
											is_besideFemale = true;
											tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
										}
									}
								}

								// The remaining queries keep the gender column fixed and shift the
								// female column by +1, −1, +2 and −2, stopping at the first match.
								// For ind_Female = 5 and ind_Gender = 8 they test COL_6, COL_4,
								// COL_7 and COL_3, each paired with COL_8.
								if (!is_besideFemale)
								{
									qry_checkFemale = " Convert(COL_" + (ind_FemaleColumn + 1) + ", 'System.Int32') ='2' and Convert(COL_" + ind_gender
										+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
										+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

									_dt_maleFemale = _dtEventSeatsNBI.Copy();
									if (_dt_maleFemale.Rows.Count > 0)
									{
										_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
									}
									_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

									if (_dt_maleFemale.Rows.Count > 0)
									{
										is_besideFemale = true;
										tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
									}
								}

								if (!is_besideFemale)
								{
									qry_checkFemale = " Convert(COL_" + (ind_FemaleColumn - 1) + ", 'System.Int32') ='2' and Convert(COL_" + ind_gender
										+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
										+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

									_dt_maleFemale = _dtEventSeatsNBI.Copy();
									if (_dt_maleFemale.Rows.Count > 0)
									{
										_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
									}
									_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

									if (_dt_maleFemale.Rows.Count > 0)
									{
										is_besideFemale = true;
										tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
									}
								}

								if (!is_besideFemale)
								{
									qry_checkFemale = " Convert(COL_" + (ind_FemaleColumn + 2) + ", 'System.Int32') ='2' and Convert(COL_" + ind_gender
										+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
										+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

									_dt_maleFemale = _dtEventSeatsNBI.Copy();
									if (_dt_maleFemale.Rows.Count > 0)
									{
										_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
									}
									_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

									if (_dt_maleFemale.Rows.Count > 0)
									{
										is_besideFemale = true;
										tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
									}
								}

								if (!is_besideFemale)
								{
									qry_checkFemale = " Convert(COL_" + (ind_FemaleColumn - 2) + ", 'System.Int32') ='2' and Convert(COL_" + ind_gender
										+ ", 'System.Int32')  ='2' and Convert(COL_" + ind_SeatType + ", 'System.Int32') in (" + AppShared.STR_SeatTypeNormal
										+ ") and (Convert(COL_" + ind_SeatLock + ", 'System.Int32') <> 0 or Convert(COL_" + ind_SeatSold + ", 'System.Int32') <> 0)";

									_dt_maleFemale = _dtEventSeatsNBI.Copy();
									if (_dt_maleFemale.Rows.Count > 0)
									{
										_dt_maleFemale.DefaultView.RowFilter = qry_checkFemale;
									}
									_dt_maleFemale = _dt_maleFemale.DefaultView.ToTable();

									if (_dt_maleFemale.Rows.Count > 0)
									{
										is_besideFemale = true;
										tmpLockModeMsg = AppShared.SafeString(_dt_maleFemale.Rows[0]["seatNoWithPrefix"]);
									}
								}
							}

							// The name added is the matching neighbour's seatNoWithPrefix, not the
							// requested seat's, and each name is followed by a separator.
							if (is_besideFemale)
							{
								FAILED_BC_SEATS += tmpLockModeMsg + AppShared.SemiColon;
							}
						}
					}

					// The separator after the last name is trimmed before the list is shown.
					if (FAILED_BC_SEATS.EndsWith(AppShared.SemiColon))
					{
						FAILED_BC_SEATS = FAILED_BC_SEATS.Remove(FAILED_BC_SEATS.Length - 1);
					}

					// The result is set only here, so any seat found makes the whole call fail.
					if (FAILED_BC_SEATS != "")
					{
						result = true;
						ZalviRen.Show("These seats cannot be booked beside a female passenger: " + FAILED_BC_SEATS, "Warning", ZalviRen.MessageIcon.Warning);
					}
				}
				catch (Exception ex)
				{
					// On an exception the error is logged and no warning is shown, so the method
					// returns whatever result held at that point, which is false unless the
					// exception came from the warning display itself.
					AppShared.SetErrorLog("Function ValidateIfBCNotInThread"
						+ "-" + ex.ToString());
				}
			}
			return result;
		}
	}
}
